/*
 * On click, calls PauseAndDisplay on the main canvas snapshotter and asks the main view manager to
 * create the Dialog named by dialogName. In the creation callback it adds back-button hiding and
 * snapshot removal behaviours, then shows the dialog. An empty or null name makes the click do
 * nothing.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;
using Snapshotter = Belsavel.UI.Snapshotter;

namespace Belsavel.UI
{
    [RequireComponent(typeof(Button))]
    public class OpenDialogBehaviour : MonoBehaviour
    {
        public string dialogName;

        private void Awake()
        {
            var button = gameObject.GetRequiredComponent<Button>();
            button.onClick.AddListener(OnButtonPressed);
        }

        public void OnButtonPressed()
        {
            if (string.IsNullOrEmpty(dialogName))
            {
                return;
            }

            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>(dialogName, dialog =>
            {
                // Added before Show because AndroidBackDefaultHideBehavior only joins the
                // back-button stack when it sees the view's show begin.
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.Show();
            });
        }
    }
}
