/*
 * Config for a UI object flying from a start to a target world position. Nullable sizes and
 * duration can be left unset, and callbacks run when the view loads and when the flight completes.
 */
using System;

using UnityEngine;

namespace Belsavel.UI
{
	public struct FlyingUIObjectViewControllerConfig
	{
		public String prefabName;
		public String imageUrl;
		
		public Vector2 startWorldPosition;
		public Vector2 targetWorldPosition;
		public Vector2? startSize;
		public Vector2? targetSize;
		
		public float? duration;
		public int count;
		public float delay;
		
		public Action viewLoadedCallback;
		public Action completionCallback;
	}
}
