/*
 * Builds the error screen in the connection error scene from the error that ConnectionErrorHandler
 * stored before the load. On Awake it places the dialog prefab under the canvas, shows the code
 * and message, and subscribes to the view's retry event. A maintenance error also gets a mandatory
 * notice dialog, built from the first DisplayNotices entry of the stored response. Retry clears
 * the scene and loads the login scene, and OnDestroy unsubscribes from the same view.
 */
using System;
using Belsavel.DisplayNotice;
using Belsavel.DisplayNotice.UI;
using Belsavel.Core.Protobuf;
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Core
{
    public class ConnectionErrorPresenter : MonoBehaviour
    {
        public Canvas canvas;
        public string loginScene = "LoginScene";
        public GameObject dialogPrefab;
        public string mandatoryNoticeDialogPrefab = "Prefabs/Dialogs/MandatoryNoticeDialog";
        private GameObject _dialogObject;

        void Awake()
        {
            // Without a canvas or a prefab nothing is built and _dialogObject stays null, and
            // OnDestroy relies on that to skip unsubscribing.
            if (canvas == null)
            {
                return;
            }
            if (dialogPrefab == null)
            {
                return;
            }
            
            _dialogObject = Instantiate(dialogPrefab);

            _dialogObject.transform.SetParent(canvas.transform, false);

            ConnectionErrorView cView = _dialogObject.GetComponent<ConnectionErrorView>();
            cView.RetryButtonPressed += HandleRetryButtonPressed;

            // The text is the code, a colon, then the message, so code 12 with "Timed out" shows
            // "12: Timed out". lastErrorMessage is read without a null check, so this scene
            // expects an error to be stored already.
            string errorMessage = ConnectionErrorHandler.lastErrorMessage.code + ": " + ConnectionErrorHandler.lastErrorMessage.message;
            cView.UpdateErrorMessage(errorMessage);

            DisplayMaintenanceErrorIfNeeded();
        }

        void DisplayMaintenanceErrorIfNeeded()
        {
            // Whether it is a maintenance error comes from the stored ErrorMessage, but the notice
            // content comes from lastResponse, which only the API-error path of
            // ConnectionErrorHandler sets.
            if (ConnectionErrorHandler.lastErrorMessage.IsMaintenanceError)
            {
                var dialogObj = Instantiate(Resources.Load<GameObject>(mandatoryNoticeDialogPrefab));
                dialogObj.GetOrAddComponent<ViewManager>();
                MandatoryNoticeView mandatoryNoticeView = dialogObj.GetComponent<MandatoryNoticeView>();

                INoticeMessage message = null;
                ProtobufMessage protob = null;
                // TryGetValue leaves protob null when the response has no DisplayNotices entry,
                // and then no notice is configured.
                ConnectionErrorHandler.lastResponse.deserializedModelMessages.TryGetValue("DisplayNotices", out protob);

                if (protob != null)
                {
                    DisplayNoticesMessage noticeModel = (DisplayNoticesMessage)protob;
                    var notices = noticeModel.displayNotices;
                    if (notices != null)
                    {
                        if (notices.Count > 0)
                        {
                            // Only the first notice is shown, and it must also be a
                            // MandatoryNoticeMessage, or the cast in the config throws and is
                            // caught below.
                            message = (INoticeMessage)notices[0];
                            try
                            {
                                MandatoryNoticeViewController controller = new MandatoryNoticeViewController();
                                controller.SetNoticeMessage(message);

                                MandatoryNoticeViewConfig config = new MandatoryNoticeViewConfig();
                                config.controller = controller;
                                config.message = (MandatoryNoticeMessage)message;
                                mandatoryNoticeView.Configure(config);

                                // The dialog is parented to the canvas only after configuration
                                // succeeds, so a failed configuration never reaches the canvas.
                                dialogObj.transform.SetParent(canvas.transform, false);
                            }
                            catch (Exception e)
                            {
                                // Failures are only logged, so the base error dialog still works
                                // for retry.
                                Debug.Log("Notice Failed to Activate: " + e.Message);
                            }
                        }
                    }
                }
            }
        }

        void OnDestroy()
        {
            if (_dialogObject == null)
            {
                return;
            }
            ConnectionErrorView cView = _dialogObject.GetComponent<ConnectionErrorView>();
            cView.RetryButtonPressed -= HandleRetryButtonPressed;
        }

        protected void HandleRetryButtonPressed()
        {
            GameObjectExtensions.DestroyAllObjectsInScene();
            SceneManagerUtils.LoadScene(loginScene);
        }
    }
}
