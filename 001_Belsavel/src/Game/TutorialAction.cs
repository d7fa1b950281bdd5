/*
 * Base class for tutorial steps, plus a static event hub that links game and UI code to those
 * steps. Game or UI code calls the static On/Start methods, which raise the matching static
 * events. A concrete step subscribes to one of those events in OnStepEnter and calls
 * ActionCompleted when it fires, which hands control to Tutorial.Transition. OnStepExit calls
 * CleanUp to remove that handler, because static events outlive the step. Input code asks the
 * current step through the Valid* methods and BlockInput whether a touch, swap or boost choice is
 * allowed.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public abstract class TutorialAction
    {
        /// <summary>
        /// Each event starts with a no-op handler, so raising it needs no null check even when no
        /// step is listening.
        /// </summary>
        public static event Action SwapMade = () => { };
        public static event Action DialogClosed = () => { };
        public static event Action BoostSelected = () => { };
        public static event Action<IBoost> BoostUsedOnSlot = (a) => { };
        public static event Action CollectionAnimationFinished = () => { };
        public static event Action PlayCollectionAnimation = () => { };
        public static event Action CollectionButtonPressed = () => { };
        public static event Action CloseDialog = () => { };

        public static void OnSwapMade()
        {
            SwapMade();
        }

        public static void OnDialogClosed()
        {
            DialogClosed();
        }

        public static void OnBoostSelected()
        {
            BoostSelected();
        }

        public static void OnBoostUsedOnSlot(IBoost boostUsed)
        {
            BoostUsedOnSlot(boostUsed);
        }

        public static void OnCollectionAnimationFinished()
        {
            CollectionAnimationFinished();
        }

        public static void StartCollectionAnimation()
        {
            PlayCollectionAnimation();
        }

        public static void OnCollectionButtonPressed()
        {
            CollectionButtonPressed();
        }

        public static void StartCloseDialog()
        {
            CloseDialog();
        }

        public abstract void SetupWithMessage(ProtobufMessage message);

        public abstract void OnStepEnter(AppPuzzleBoard board);

        public abstract void OnStepExit(AppPuzzleBoard board);

        public abstract void CleanUp();

        public abstract TutorialActionType ActionType();

        /// <summary>
        /// By default a step rejects every touch, move and boost choice; subclasses override only
        /// the checks they allow.
        /// </summary>
        public virtual bool ValidTouch(TileSlot slot)
        {
            return false;
        }

        public virtual bool ValidMove(TileSlot[] tileSlotsSwapped)
        {
            return false;
        }

        public virtual bool ValidBoostSelected(BonusType bonusType)
        {
            return false;
        }

        public virtual bool ValidBoostSlotSelected(TileSlot slot)
        {
            return false;
        }

        /// <summary>
        /// The default blocks input; TutorialActionSwap returns false until its swap is made.
        /// </summary>
        public virtual bool BlockInput()
        {
            return true;
        }

        public void ActionCompleted()
        {
            Tutorial.Transition();
        }
    }
}
