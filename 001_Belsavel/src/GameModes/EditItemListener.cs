/*
 * Unity component that relays EditableItemEditMode transitions as GameObject messages. Awake joins
 * the mode's static listener set and OnDestroy leaves it. Each callback sends a message named with
 * "CellEditMode" to scripts on the same GameObject, without requiring a receiver.
 */
using UnityEngine;

namespace Belsavel.GameModes
{
    public class EditItemListener : MonoBehaviour, IGameModeListener, IGameModeListener<EditableItemEditMode>
    {
        public bool IsSubscribed { get; set;}

        void Awake()
        {
			EditableItemEditMode.AddListener(this);
        }
        
        void OnDestroy()
        {
			EditableItemEditMode.RemoveListener(this);
        }

        public void WillEnterGameMode()
        {
            gameObject.SendMessage("UserWillEnterCellEditMode", SendMessageOptions.DontRequireReceiver);
        }

        public void DidEnterGameMode()
        {
            gameObject.SendMessage("UserDidEnterCellEditMode", SendMessageOptions.DontRequireReceiver);
        }

        public void WillLeaveGameMode()
        {
            gameObject.SendMessage("UserWillLeaveCellEditMode", SendMessageOptions.DontRequireReceiver);
        }

        public void DidLeaveGameMode()
        {
            gameObject.SendMessage("UserDidLeaveCellEditMode", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// EditableItemEditMode's listener loops never call the reenter pair. These fire only
        /// through GameMode.Subscribe, which also sets IsSubscribed.
        /// </summary>
        public void WillReenterGameMode()
        {
            gameObject.SendMessage("UserWillReenterCellEditMode", SendMessageOptions.DontRequireReceiver);
        }

        public void DidReenterGameMode()
        {
            gameObject.SendMessage("UserDidReenterCellEditMode", SendMessageOptions.DontRequireReceiver);
        }
    }
}
