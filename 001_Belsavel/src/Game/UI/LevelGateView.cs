/*
 * Renders a level gate: friend pictures, locked or unlocked sprites and two buttons, all driven by
 * LevelGateController. Configure stores the controller and refreshes the pictures. Destroying the
 * view calls the controller's OnViewDestroy, which hands the object back to PrefabLoader and
 * unsubscribes.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Belsavel.Game.UI;

namespace Belsavel.Game.UI {
	public class LevelGateView : MonoBehaviour, IConfigurable<LevelGateController> {
		[SerializeField] private Sprite _unlockedGateImageSprite;
		[SerializeField] private Sprite _unlockedButtonImageSprite;
		[SerializeField] private Sprite _unlockedButtonPressedButtonSprite;

		[SerializeField] private Sprite _lockedGateImageSprite;
		[SerializeField] private Sprite _lockedButtonImageSprite;
		[SerializeField] private Sprite _lockedButtonPressedButtonSprite;

		[SerializeField] private Button _nodeButton;
		[SerializeField] private UnityEngine.UI.Image _nodeButtonImage;

		[SerializeField] private Button _gateButton;
		[SerializeField] private UnityEngine.UI.Image _gateImage;

		/// <summary>
		/// Fixed slots for friend pictures; friends beyond the slot count are not shown.
		/// </summary>
		[SerializeField] private List<LevelGatePictureItemView> friendsProfileItemsList;

		private LevelGateController _controller;

		void OnDestroy() {
			if(_controller != null) {
				_controller.OnViewDestroy();
			}
		}

		public void Configure(LevelGateController inputController) {
			this._controller = inputController;

			// Update the profiles
			this.UpdateFriendsProfiles();
		}

		protected void UpdateFriendsProfiles() {
			List<string> thirdPartyFriendIdList = _controller.GetAcceptedFriends();

			// Slots are filled in order. With three slots and two friends, slots 0 and 1 show the
			// friends and slot 2 is hidden.
			for(int i = 0; i < friendsProfileItemsList.Count; i++) {
				LevelGatePictureItemView item = friendsProfileItemsList[i];
				if (i < thirdPartyFriendIdList.Count) {
					item.SetVisible(true); 
					item.SetupWithThirdPartyId(thirdPartyFriendIdList[i]);
				}
				else {
					item.SetVisible(false);
				}
			}
		}

		public void SetInteractable(bool interactable) {
        	_nodeButton.interactable = interactable;
			_gateButton.interactable = interactable;
		}

		/// <summary>
		/// Only the gate image, the node button image and the node button's pressed sprite change.
		/// The new SpriteState leaves the node button's other state sprites unset, and the gate
		/// button's sprites are untouched.
		/// </summary>
		public void SetLocked(bool locked) {
			if(locked) {
				_gateImage.sprite = this._lockedGateImageSprite;
				_nodeButtonImage.sprite = this._lockedButtonImageSprite;

				SpriteState gateButtonSpriteState = new SpriteState();
				gateButtonSpriteState.pressedSprite = this._lockedButtonPressedButtonSprite;
				_nodeButton.spriteState = gateButtonSpriteState;
			}
			else {
				_gateImage.sprite = this._unlockedGateImageSprite;
				_nodeButtonImage.sprite = this._unlockedButtonImageSprite;

				SpriteState gateButtonSpriteState = new SpriteState();
				gateButtonSpriteState.pressedSprite = this._unlockedButtonPressedButtonSprite;
				_nodeButton.spriteState = gateButtonSpriteState;
			}
		}

		public void GatePressed() {
			// No matter what pass on the pressed event to the parent node
				_controller.GatePressed();
		}
	}
}
