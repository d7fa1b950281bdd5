/*
 * Returns, as a list, the local notifications that a collector has scheduled.
 */
using System.Collections.Generic;

namespace Belsavel.Core {

	public interface ILocalNotificationCollector {
		
		List <ILocalNotification> FetchScheduledLocalNotification();
	}
}
