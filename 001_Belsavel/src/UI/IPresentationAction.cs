/*
 * A presentation action that can be ordered and checked for equality, with a priority, a
 * background delay, and a check for whether to push it onto a manager.
 */
using System;
using UnityEngine;

namespace Belsavel.UI
{
	public interface IPresentationAction : IComparable<IPresentationAction>, IEquatable<IPresentationAction>
    {
        int Priority { get; }
		float BackgroundDelay { get; }
        
        Action PresentationAction { get; }
        
        void Process();
        bool ShouldPushAction(IViewPresentationManager viewPresentationManager);
    }
}
