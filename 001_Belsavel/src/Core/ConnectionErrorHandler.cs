/*
 * Sends serious connection, maintenance and start-up failures to a separate error scene. Instances
 * subscribe to API request errors and to SharedInit's failure to advance to the game. Either path
 * stores the error in static fields, clears the current scene and loads the error scene. The
 * static fields outlive the scene switch, so ConnectionErrorPresenter reads them after the load,
 * and SharedInit reads lastErrorMessage when it next starts.
 */
using Belsavel.Core.API;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using Belsavel.DisplayNotice;
using Belsavel.DisplayNotice.UI;
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Core
{
    public class ConnectionErrorHandler : MonoBehaviour
    {
        public static string connectionErrorScene = "ConnectionErrorScene";
        /// <summary>
        /// ConnectionErrorPresenter and SharedInit both read this; it stays null until the first
        /// failure is stored.
        /// </summary>
        public static ErrorMessage lastErrorMessage;
        /// <summary>
        /// Only the API-error path sets this, so HandleFailedToAdvanceToGame and
        /// DebugConnectionError leave any older response in place.
        /// </summary>
        public static ResponseMessage lastResponse;

        void Awake()
        {
            StormAPI.OnAPIRequestError += HandleOnAPIRequestError;
            SharedInit.OnFailedToAdvancedToGame += HandleFailedToAdvanceToGame;
        }

        void OnDestroy()
        {
            StormAPI.OnAPIRequestError -= HandleOnAPIRequestError;
            SharedInit.OnFailedToAdvancedToGame -= HandleFailedToAdvanceToGame;
        }

        public static void ShowConnectionError(ResponseMessage response)
        {
            lastErrorMessage = response.ErrorMessage;
            lastResponse = response;
            LoadConnectionErrorScene();
        }

        protected void HandleOnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {
            // Any other API error is ignored here; only one of these three flags sends the player
            // to the error scene.
            if (response.ForceConnectionErrorDialog || response.IsConnectionError || response.IsMaintenanceError)
            {
                ShowConnectionError(response);
            }
        }

        protected void HandleFailedToAdvanceToGame(string reason, int code)
        {
            lastErrorMessage = new ErrorMessage(reason, code);
            LoadConnectionErrorScene();
        }

        protected static void LoadConnectionErrorScene()
        {
            GameObjectExtensions.DestroyAllObjectsInScene();
            SceneManagerUtils.LoadScene(connectionErrorScene);
        }

        public void DebugConnectionError()
        {
            lastErrorMessage = new ErrorMessage("Testing Connection Error", 0);
            LoadConnectionErrorScene();
        }
    }
}
