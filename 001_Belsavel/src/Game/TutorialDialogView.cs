/*
 * Popup component that fills in a tutorial dialog's texts and video file and keeps the dialog at
 * the end of its parent's children. Awake checks once whether a game is active and listens for
 * either the puzzle view or the world map view to finish initializing. OnDestroy unsubscribes from
 * that same event, because _inGame is never recomputed. Configure sets up right away if the
 * matching root view already exists.
 */
using System.IO;
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
namespace Belsavel.Game
{
    public class TutorialDialogView : MonoBehaviour, IConfigurable<TutorialDialogController>
    {
        [SerializeField]
        FontController _headerText, _text;
        [SerializeField]
        MediaPlayerCtrl _videoCtrl;
        bool _inGame;
        TutorialDialogController _controller;

        void Awake()
        {
            _inGame = Singleton<ApplicationController>.Instance.IsGameActive();
            if (_inGame)
            {
                PuzzleViewController.OnPuzzleViewInitialized += SetupRootView;
            }
            else
            {
                WorldMapViewController.OnWorldMapViewInitialized += SetupRootView;
            }
        }

        void OnDestroy()
        {
            if (_inGame)
            {
                PuzzleViewController.OnPuzzleViewInitialized -= SetupRootView;
            }
            else
            {
                WorldMapViewController.OnWorldMapViewInitialized -= SetupRootView;
            }
        }

        public void Configure(TutorialDialogController controller)
        {
            _controller = controller;
            _headerText.text = controller.headerText;
            _text.text = controller.text;      
            // Example: dialogVideo "swap" gives tutorial_videos/swap.mp4, using the platform's
            // path separator.
            _videoCtrl.m_strFileName = Path.Combine("tutorial_videos", string.Format("{0}.mp4", _controller.dialogVideo));
            RootView currentRootView = ViewManagerRegistry.MainViewManager.GetComponentInChildren<RootView>();
            //make sure we are showing the right tutorial with regards to ingame versus regular play
            if(currentRootView != null)
            {
                // && binds tighter than ||, so setup runs only for a puzzle root view in game, or
                // a world map root view outside a game.
                if (_inGame && currentRootView.gameObject.GetComponent<PuzzleView>() != null || !_inGame && currentRootView.gameObject.GetComponent<WorldMapView>() != null)
                {
                    SetupRootView(currentRootView);
                }
            }
        }

        void SetupRootView(RootView rootView)
        {
            // The last sibling is drawn above the other children of the same parent.
            transform.SetAsLastSibling();
            Transform spotLight = transform.parent.FindChild("tutorial_spotlight");
            if(spotLight != null && spotLight.GetSiblingIndex() > transform.GetSiblingIndex())
            {
                transform.SetSiblingIndex(spotLight.GetSiblingIndex() + 1);
            }
        }
    }
}
