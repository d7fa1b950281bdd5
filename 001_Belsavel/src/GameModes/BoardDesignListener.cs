/*
 * Unity component that turns board design mode transitions into GameObject messages. Awake adds it
 * to BoardDesignMode's static listener set and OnDestroy removes it. Each lifecycle callback sends
 * a matching User...BoardDesignMode message to scripts on the same GameObject. DontRequireReceiver
 * means nothing fails if no script handles a message.
 */
using UnityEngine;

namespace Belsavel.GameModes
{
    public class BoardDesignListener : MonoBehaviour, IGameModeListener, IGameModeListener<BoardDesignMode>
    {
        public bool IsSubscribed { get; set;}

        void Awake()
        {
			BoardDesignMode.AddListener(this);
        }
        
        void OnDestroy()
        {
			BoardDesignMode.RemoveListener(this);
        }

        public void WillEnterGameMode()
        {
            gameObject.SendMessage("UserWillEnterBoardDesignMode", SendMessageOptions.DontRequireReceiver);
        }

        public void DidEnterGameMode()
        {
            gameObject.SendMessage("UserDidEnterBoardDesignMode", SendMessageOptions.DontRequireReceiver);
        }

        public void WillLeaveGameMode()
        {
            gameObject.SendMessage("UserWillLeaveBoardDesignMode", SendMessageOptions.DontRequireReceiver);
        }

        public void DidLeaveGameMode()
        {
            gameObject.SendMessage("UserDidLeaveBoardDesignMode", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>
        /// BoardDesignMode's own listener loops never call the reenter pair. These two run only
        /// when this component is subscribed through GameMode.Subscribe.
        /// </summary>
        public void WillReenterGameMode()
        {
            gameObject.SendMessage("UserWillReenterBoardDesignMode", SendMessageOptions.DontRequireReceiver);
        }

        public void DidReenterGameMode()
        {
            gameObject.SendMessage("UserDidReenterBoardDesignMode", SendMessageOptions.DontRequireReceiver);
        }
    }
}
