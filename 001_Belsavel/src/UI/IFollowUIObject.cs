using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Makes a UI object follow a target transform with a plain and a world-space offset,
	/// optionally destroying itself if the target is lost.
	/// </summary>
	public interface IFollowUIObject
	{
		Transform TargetTransform { set; }
		
		Vector3 Offset { set; }
		Vector3 WorldSpaceOffset { set; }
		bool DestroyIfTargetLost { set; }

	}
}
