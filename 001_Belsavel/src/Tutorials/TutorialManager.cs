/*
 * Runs tutorials one at a time, with a NullTutorial in _currentTutorial meaning none is running.
 * PlayTutorial checks eligibility and loads the tutorial from a list model. It then resumes from
 * the saved step or starts fresh. The manager listens to the running tutorial's events, records
 * progress in a user progress model and re-raises the events as static events. Both models are
 * created as children in InitGameContextModel, which has to run before any play or query call.
 * Game context updates rebuild the tutorial list, and a sync error marks the running tutorial to
 * be reported as skipped the next time it is requested.
 */
using UnityEngine;
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.API;

namespace Belsavel.Tutorials {
	public class TutorialManager : Singleton<TutorialManager>, IGameContextModel {

		private TutorialListModel _tutorialListModel;
		private UserProgressMapModel _userProgressMapModel;
		/// <summary>
		/// A null object instead of null, so IsPlaying, Stop and event subscription can be called
		/// when nothing is running.
		/// </summary>
		private ITutorial _currentTutorial = new NullTutorial();

		/// <summary>
		/// Empty default delegates let these static events be raised without a null check.
		/// </summary>
		public static event System.Action<int, int> TutorialAdvancedToStep = delegate {};
		public static event System.Action<int> TutorialComplete = delegate {};
		public static event System.Action<int> TutorialSkipped = delegate {};

		public bool disableTutorials;
		/// <summary>
		/// Set by a sync error while a tutorial plays; the next PlayTutorial for that same id
		/// reports it skipped instead of playing, then clears it.
		/// </summary>
		private int? _autocompleteTutorialIdAfterSyncError = null;

		public bool PlayTutorial(int tutorialId) {
			if (_autocompleteTutorialIdAfterSyncError.HasValue && _autocompleteTutorialIdAfterSyncError.Value == tutorialId) {
				// Only a change event is queued here; the progress model is not updated and the
				// static TutorialSkipped event is not raised.
				TutorialSkippedChangeEventMessage changeEvent = new TutorialSkippedChangeEventMessage(tutorialId);
				ChangeEventController.Instance.AddChangeEvent(changeEvent);
				_autocompleteTutorialIdAfterSyncError = null;
				return false;
			}

			if (!CanPlayTutorial(tutorialId)) {
				return false;
			}

			_currentTutorial = _tutorialListModel.LoadById(tutorialId);
			// Listeners are attached before Play or PlayFromStep so that events raised during the
			// start are recorded.
			AddListeners();

			// A saved Started state resumes at its stored step and returns PlayFromStep's result;
			// a fresh start always returns true.
			if (_userProgressMapModel.IsUserInTutorial(tutorialId)) {
				int currentStepId = _userProgressMapModel.StepIdForTutorial(tutorialId);
				return _currentTutorial.PlayFromStep(currentStepId);
			} else {
				_currentTutorial.Play();
				return true;
			}
		}

		/// <summary>
		/// Refuses while any tutorial is playing, for an id absent from the loaded list, for a
		/// tutorial completed or skipped, or when disableTutorials is set.
		/// </summary>
		private bool CanPlayTutorial(int tutorialId) {
			if (IsUserInTutorial()) {
				return false;
			}
			
			if (!_tutorialListModel.TutorialExists(tutorialId)) {
				return false;
			}

			if (_userProgressMapModel.HasUserCompletedTutorial(tutorialId)) {
				return false;
			}

			if (disableTutorials) {
				return false;
			}

			return true;
		}

		public bool IsTutorialComplete(int tutorialId) {
			return _userProgressMapModel.HasUserCompletedTutorial(tutorialId);
		}

		public bool IsUserInTutorial() {
			return _currentTutorial.IsPlaying();
		}

		/// <summary>
		/// Nothing is written to the progress model here, unlike the skip and complete handlers.
		/// </summary>
		public void SkipCurrentTutorial() {
			_currentTutorial.Stop();
			_currentTutorial = new NullTutorial();
		}

		private void AddListeners() {
			_currentTutorial.TutorialAdvancedToStep += HandleTutorialAdvancedToStep;
			_currentTutorial.TutorialComplete += HandleTutorialComplete;
			_currentTutorial.TutorialSkipped += HandleTutorialSkipped;
		}

		private void RemoveListeners() {
			_currentTutorial.TutorialAdvancedToStep -= HandleTutorialAdvancedToStep;
			_currentTutorial.TutorialComplete -= HandleTutorialComplete;
			_currentTutorial.TutorialSkipped -= HandleTutorialSkipped;
		}

		private void HandleTutorialAdvancedToStep(ITutorial tutorial, ITutorialStep step) {
			// Progress is saved and flushed before the static event fires, so its listeners see
			// the step already stored.
			_userProgressMapModel.UpdateTutorialProgress(tutorial.TutorialId, step.StepId);
			TutorialAdvancedToStep(tutorial.TutorialId, step.StepId);
		}

		private void HandleTutorialSkipped(ITutorial tutorial) {
			// Skipped counts as done in HasUserCompletedTutorial, so CanPlayTutorial refuses this
			// id from then on.
			_userProgressMapModel.SetTutorialSkipped(tutorial.TutorialId);
			_currentTutorial = new NullTutorial();
			RemoveListeners();

			TutorialSkipped(tutorial.TutorialId);
		}

		private void HandleTutorialComplete(ITutorial tutorial) {
			_userProgressMapModel.SetTutorialComplete(tutorial.TutorialId);
			_currentTutorial = new NullTutorial();
			RemoveListeners();

			TutorialComplete(tutorial.TutorialId);
		}

		private void Awake() {
			// This avoids a race condition occurring during the Login flow, where adding
			// the listeners in InitGameContextModel would sometimes not work.
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			StormAPI.OnSyncError += HandleOnSyncError;
		}

		protected override void OnDestroy() {
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			StormAPI.OnSyncError -= HandleOnSyncError;
			base.OnDestroy();
		}

		public void InitGameContextModel(GameContextController gcController) {
			// Each model lives on its own child object; the list uses the Tutorials key with
			// system caching and the progress uses TutorialProgress with user caching, both
			// optional.
			GameObject tutorialListObject = this.transform.AddChild("TutorialList");

			_tutorialListModel = tutorialListObject.AddComponent<TutorialListModel>();
			_tutorialListModel.propertyName = "Tutorials";
			_tutorialListModel.optional = true;
			_tutorialListModel.InitGameContextModel(gcController);
			_tutorialListModel.cacheType = CacheDataType.System;

			GameObject userProgressMapObject = this.transform.AddChild("TutorialUserProgress");

			_userProgressMapModel = userProgressMapObject.AddComponent<UserProgressMapModel>();
			_userProgressMapModel.propertyName = "TutorialProgress";
			_userProgressMapModel.optional = true;
			_userProgressMapModel.InitGameContextModel(gcController);
			_userProgressMapModel.cacheType = CacheDataType.User;
		}

		private void HandleOnGameContextUpdated(System.Collections.Generic.Dictionary<string, object> updatedKeys) {
			// Only rebuilds the tutorial map when the update contains the list's key; progress
			// updates are not handled here.
			if (updatedKeys.ContainsKey(this._tutorialListModel.propertyName)) {
				this._tutorialListModel.ReloadTutorials();
			}
		}

		private void HandleOnSyncError(IAPIRequest request, ResponseMessage response) {
			// Nothing is remembered when no tutorial is playing, and a later error overwrites an
			// earlier remembered id.
			if (IsUserInTutorial()) {
				_autocompleteTutorialIdAfterSyncError = _currentTutorial.TutorialId;
			}
		}

		public void DebugPlayTutorial(int tutorialId, int stepId)
		{
			// Writing the step as Started first makes PlayTutorial resume from it, provided
			// CanPlayTutorial passes.
			this._userProgressMapModel.UpdateTutorialProgress(tutorialId, stepId);
			this.PlayTutorial(tutorialId);
		}

		public void DebugClearProgess()
		{
			this._userProgressMapModel.ClearProgress();
		}

		private class TutorialListModel : GameContextModel<TutorialListMessage>
		{
			private System.Collections.Generic.IEnumerable<TutorialMessage> TutorialList
			{
				// An empty array stands in when no data or values have arrived, so ReloadTutorials
				// yields an empty map.
				get { return (this.Data == null || this.Data.values == null) ? new TutorialMessage[0] : this.Data.values; }
			}

			private System.Collections.Generic.Dictionary<int, Tutorial> _tutorialMap = new System.Collections.Generic.Dictionary<int, Tutorial>();

			public bool TutorialExists(int tutorialId) {
				return _tutorialMap.ContainsKey(tutorialId);
			}
			
			public ITutorial LoadById(int tutorialId) {
				if (!TutorialExists(tutorialId)) {
					return new NullTutorial();
				}
				return _tutorialMap[tutorialId];
			}

			public void ReloadTutorials() {
				// Rebuilt from scratch; two messages with the same TutorialId make Dictionary.Add
				// throw an ArgumentException, leaving the map partly filled.
				_tutorialMap.Clear();
				foreach (TutorialMessage message in TutorialList) {
					Tutorial tutorial = message.MakeTutorial();
					_tutorialMap.Add(tutorial.TutorialId, tutorial);
				}
			}
		}

		private class UserProgressMapModel : GameContextModel<UserTutorialProgressDictionaryMessage>
		{
			private UserTutorialProgressMessage LoadById(int tutorialId) {
				// A missing map or entry yields a fresh message with only the id set, so unseen
				// tutorials read default values; it is not stored until SaveProgress runs.
				if (this.Data == null || this.Data.data == null || !this.Data.data.ContainsKey(tutorialId)) {
					return new UserTutorialProgressMessage { tutorialId = tutorialId };
				}
				return this.Data.data[tutorialId];
			}

			private void SaveProgress(UserTutorialProgressMessage progressMessage) {
				// Writes into Data.data directly, so progress data has to be loaded first.
				this.Data.data[progressMessage.tutorialId] = progressMessage;
			}

			public bool IsUserInTutorial(int tutorialId) {
				UserTutorialProgressMessage progress = LoadById(tutorialId);
				return progress.IsInProgress();
			}

			public int StepIdForTutorial(int tutorialId) {
				UserTutorialProgressMessage progress = LoadById(tutorialId);
				return progress.stepId;
			}

			public bool HasUserCompletedTutorial(int tutorialId) {
				UserTutorialProgressMessage progress = LoadById(tutorialId);
				return progress.IsCompletedOrSkipped();
			}

			/// <summary>
			/// Each of the three setters saves the new state and then queues and flushes a change
			/// event at once. For example, UpdateTutorialProgress(3, 5) stores step 5 as Started
			/// under key 3 and sends a progress event for (3, 5).
			/// </summary>
			public void UpdateTutorialProgress(int tutorialId, int stepId) {
				UserTutorialProgressMessage progress = LoadById(tutorialId);
				progress.stepId = stepId;
				progress.State = TutorialProgressState.Started;
				SaveProgress(progress);

				TutorialProgressUpdatedChangeEventMessage changeMessage = new TutorialProgressUpdatedChangeEventMessage(tutorialId, stepId);
				ChangeEventController.Instance.AddChangeEvent(changeMessage);
				ChangeEventController.Instance.FlushChangeEvents(true);
			}

			public void SetTutorialComplete(int tutorialId) {
				UserTutorialProgressMessage progress = LoadById(tutorialId);
				progress.State = TutorialProgressState.Completed;
				SaveProgress(progress);

				TutorialCompletedChangeEventMessage changeMessage = new TutorialCompletedChangeEventMessage(tutorialId);
				ChangeEventController.Instance.AddChangeEvent(changeMessage);
				ChangeEventController.Instance.FlushChangeEvents(true);
			}

			public void SetTutorialSkipped(int tutorialId) {
				UserTutorialProgressMessage progress = LoadById(tutorialId);
				progress.State = TutorialProgressState.Skipped;
				SaveProgress(progress);

				TutorialSkippedChangeEventMessage changeMessage = new TutorialSkippedChangeEventMessage(tutorialId);
				ChangeEventController.Instance.AddChangeEvent(changeMessage);
				ChangeEventController.Instance.FlushChangeEvents(true);
			}

			public void ClearProgress()
			{
				// Empties the loaded progress map only; no change event is sent.
				this.Data.data.Clear();
			}
		}
	}
}
