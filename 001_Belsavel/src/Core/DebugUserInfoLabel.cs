/*
 * Debug label that writes the current user id from the user info game context into its required
 * Text component every frame, so id changes show at once.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
	[RequireComponent(typeof(Text))]
	public class DebugUserInfoLabel : MonoBehaviour
	{
		public enum UserInfoProperty
		{
			UserId
		}

		public UserInfoProperty displayedProperty;

		private Text _label;

		private void Awake()
		{
			_label = gameObject.GetRequiredComponent<Text>();
		}

		private void Update()
		{
			_label.text = GameContextModel<IUserInfoMessage, UserInfo>.Instance.Id.ToString();
		}
	}
}
