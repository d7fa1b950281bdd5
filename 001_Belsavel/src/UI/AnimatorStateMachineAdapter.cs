/*
 * Lets code subscribe to the enter and exit of named states of the Animator beside it. The states
 * report through an AnimatorStateEventBehaviour placed on them; the adapter runs the callbacks
 * registered for that state name and event. It also forwards parameter changes to the Animator.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.UI
{
	public delegate void StateEventCallback();

	[RequireComponent(typeof(Animator))]
	public class AnimatorStateMachineAdapter : MonoBehaviour
	{
		private class StateCallback
		{
			public string stateName;
			public AnimatorStateEventBitmask events;
			public StateEventCallback callback;
		}

		private Animator _animator;
		private List<StateCallback> _callbacks = new List<StateCallback>();

		private Animator Animator
		{
			get
			{
				if (_animator == null)
				{
					_animator = GetComponent<Animator>();
				}
				return _animator;
			}
		}

		public StateEventCallback GetAnimatorStateCallback(string stateName, AnimatorStateEventBitmask events)
		{
			StateCallback entry = Find(stateName, events);
			return entry != null ? entry.callback : null;
		}

		public void AddAnimatorStateCallback(string stateName, AnimatorStateEventBitmask events, StateEventCallback callback)
		{
			StateCallback entry = Find(stateName, events);
			if (entry == null)
			{
				entry = new StateCallback { stateName = stateName, events = events };
				_callbacks.Add(entry);
			}
			entry.callback += callback;
		}

		public void SetTrigger(string name)
		{
			Animator.SetTrigger(name);
		}

		public void ResetTrigger(string name)
		{
			Animator.ResetTrigger(name);
		}

		public void SetBool(string name, bool value)
		{
			Animator.SetBool(name, value);
		}

		/// <summary>
		/// Called by the state behaviours; runs every callback whose state name and event match.
		/// </summary>
		public void OnAnimatorStateEvent(AnimatorStateInfo stateInfo, AnimatorStateEventBitmask stateEvent)
		{
			foreach (StateCallback entry in _callbacks.ToArray())
			{
				if ((entry.events & stateEvent) != 0 && stateInfo.IsName(entry.stateName) && entry.callback != null)
				{
					entry.callback();
				}
			}
		}

		private StateCallback Find(string stateName, AnimatorStateEventBitmask events)
		{
			return _callbacks.Find(entry => entry.stateName == stateName && entry.events == events);
		}
	}

	/// <summary>
	/// Placed on an Animator state; reports its enter and exit to the AnimatorStateMachineAdapter
	/// of the animated object.
	/// </summary>
	public class AnimatorStateEventBehaviour : StateMachineBehaviour
	{
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			Report(animator, stateInfo, AnimatorStateEventBitmask.StateEnter);
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			Report(animator, stateInfo, AnimatorStateEventBitmask.StateExit);
		}

		private static void Report(Animator animator, AnimatorStateInfo stateInfo, AnimatorStateEventBitmask stateEvent)
		{
			AnimatorStateMachineAdapter adapter = animator.GetComponent<AnimatorStateMachineAdapter>();
			if (adapter != null)
			{
				adapter.OnAnimatorStateEvent(stateInfo, stateEvent);
			}
		}
	}
}
