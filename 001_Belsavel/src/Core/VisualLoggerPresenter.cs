/*
 * Opens the log panel prefab when five or more fingers touch the screen, but only in debug builds
 * or for testing users. The panel is instantiated at most once and is given the configured tags so
 * ParentObjectToTag can attach it.
 */
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
	public class VisualLoggerPresenter : Singleton<VisualLoggerPresenter>
	{
		[SerializeField]
		private GameObject _logPanelPrefab;

		[Tooltip("The tags to attempt to attach the visual log panel to.")]
		[SerializeField]
		private string[] _parentTags = new string[] { };

		private GameObject _panelInstance;
		private bool _activated;

		private void Awake()
		{
			SharedInit.OnSharedInitFinished += HandleOnSharedInitFinished;
		}

		private void HandleOnSharedInitFinished()
		{
			SharedInit.OnSharedInitFinished -= HandleOnSharedInitFinished;
			Setup();
		}

		private void Setup()
		{
			if (!Debug.isDebugBuild && !GameContextModel<IUserInfoMessage, UserInfo>.Instance.IsTestingUser)
			{
				Destroy(this);
				return;
			}

			// activated the log viewer
			_activated = true;
		}

		private void FixedUpdate()
		{
			// This runs every physics tick while the touch lasts; repeat calls are harmless
			// because PresentLogPanel instantiates only when no panel exists.
			if (_activated && Input.touchCount >= 5)
			{
				PresentLogPanel();
			}
		}

		public void PresentLogPanel()
		{
			if (_logPanelPrefab == null)
			{
				return;
			}

			if (_panelInstance == null)
			{
				_panelInstance = Instantiate(_logPanelPrefab);
				var parentObjectToTag = _panelInstance.GetOrAddComponent<ParentObjectToTag>();
				parentObjectToTag.tags = _parentTags;
			}
		}
	}
}
