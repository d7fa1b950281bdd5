/*
 * Disables all CTAs through CTABehaviour on start and enables them on end, without recording their
 * earlier state.
 */
using UnityEngine;
using Belsavel.CellBoard;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionHideCTAs : TutorialAction
	{
		public TutorialActionHideCTAs()
		{
		}

		public override void OnActionStarted()
		{
			CTABehaviour.DisableCTAs();
		}

		public override void OnActionEnded()
		{
			CTABehaviour.EnableCTAs();
		}
	}
}
