/*
 * Progress for one gate by source id: time reached, friend invites and third-party ids, all
 * settable except the id.
 */
using System.Collections.Generic;

namespace Belsavel.Gate {
	public interface IGateProgress {

		int sourceId {get;}
		int timeReached {get;set;}
		List<string> friendInvites	{ get; set; }
		List<string> thirdPartyIds { get; set; }
	}
}
