/*
 * Mirrors every Unity log message into on-screen Text labels, but only in debug builds or for
 * testing users. After shared init, Setup either removes the component or subscribes to the log
 * event. Each message gets a color tag by log type and is buffered, and the full buffer is
 * rewritten into every registered label.
 */
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
	/// <summary>
	/// Utility to display logs in the screen.
	/// </summary>
	public class VisualLogger : Singleton<VisualLogger>
	{
		[Tooltip("Log will be flushed after reaching this limit")]
		public int lineLimit = 100;

		private List<string> _bufferedLines = new List<string>();
		/// <summary>
		/// A set, so registering the same label twice keeps one entry.
		/// </summary>
		private HashSet<Text> _outputLabels = new HashSet<Text>();

		private void Awake()
		{
			// Setup needs user info, so it waits for the shared init event before running.
			SharedInit.OnSharedInitFinished += HandleOnSharedInitFinished;
		}

		private void HandleOnSharedInitFinished()
		{
			SharedInit.OnSharedInitFinished -= HandleOnSharedInitFinished;
			Setup();
		}

		protected override void OnDestroy()
		{
			SharedInit.OnSharedInitFinished -= HandleOnSharedInitFinished;
			Application.logMessageReceived -= HandlelogMessageReceived;

			base.OnDestroy();
		}

		private void Setup()
		{
			// This removes only this component, not its GameObject, so other builds never
			// subscribe to log messages.
			if (!Debug.isDebugBuild && !GameContextModel<IUserInfoMessage, UserInfo>.Instance.IsTestingUser)
			{
				Destroy(this);
				return;
			}

			Application.logMessageReceived += HandlelogMessageReceived;
		}

		private void HandlelogMessageReceived(string condition, string stackTrace, LogType type)
		{
			// The buffer is flushed whole, not trimmed: with lineLimit 100, the 101st message
			// clears all 100 lines and starts a fresh buffer of one.
			if (_bufferedLines.Count >= lineLimit)
			{
				_bufferedLines.Clear();
			}

			var coloredString = "<color='" + GetColorForLogType(type) + "'>" + condition + "</color>";
			_bufferedLines.Add(coloredString);

			UpdateLabels();
		}

		private string GetColorForLogType(LogType type)
		{
			switch (type)
			{
				case LogType.Warning:
					return "yellow";

				case LogType.Error:
					return "red";

				default:
					return "white";
			}
		}

		/// <summary>
		/// Register a label to display the buffered logs.
		/// </summary>
		public void RegisterLabel(Text label)
		{
			if (label == null)
			{
				return;
			}

			_outputLabels.Add(label);
			UpdateLabel(label);
		}

		/// <summary>
		/// Unregister a label to display the buffered logs.
		/// </summary>
		public void UnregisterLabel(Text label)
		{
			if (label == null)
			{
				return;
			}

			_outputLabels.Remove(label);
		}

		public void ClearLogs()
		{
			_bufferedLines.Clear();
			UpdateLabels();
		}

		private void UpdateLabels()
		{
			foreach (var label in _outputLabels)
			{
				// A destroyed label compares equal to null in Unity, so it is skipped rather than
				// written to.
				if (label == null)
				{
					continue;
				}
				UpdateLabel(label);
			}
		}

		private void UpdateLabel(Text label)
		{
			label.text = string.Join("\n", _bufferedLines.ToArray());
		}
	}
}
