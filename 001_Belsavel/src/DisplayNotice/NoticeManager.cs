/*
 * Shows server-sent notices on Start and whenever a context update includes the DisplayNotices
 * key: each notice message names a controller class, which is created by reflection, given the
 * message and presented in the background.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Belsavel.DisplayNotice
{
    public class NoticeManager : MonoBehaviour
    {
        void Start()
        {
            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated += this.HandleOnGameContextUpdated;
            ProcessDisplayNotices();
        }

        void OnDestroy()
        {
            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated -= this.HandleOnGameContextUpdated;
        }

        private void HandleOnGameContextUpdated(Dictionary<string, System.Object> updatedKeys)
        {
            if (updatedKeys.ContainsKey("DisplayNotices"))
                ProcessDisplayNotices();
        }

        private void ProcessDisplayNotices()
        {
            List<object> noticeMessages = DisplayNotices.Instance.Notices;
            if (noticeMessages == null)
                return;

            IEnumerator<object> iter;
            // Entries that are not INoticeMessage are skipped. Each notice is tried alone, so an
            // unresolved class name, a type without a public parameterless constructor, or one not
            // implementing INoticeViewController ends in the catch and the loop moves on.
            // Type.GetType without an assembly name finds only types in the calling assembly or
            // the core library.
            for (iter = noticeMessages.GetEnumerator(); iter.MoveNext();)
            {
                var notice = iter.Current;
                INoticeMessage message = notice as INoticeMessage;
                if (message != null)
                {
                    try
                    {
                        Type controllerType = Type.GetType(message.ControllerNamespaceAndClassName);
                        INoticeViewController controller = Activator.CreateInstance(controllerType) as INoticeViewController;

                        controller.SetNoticeMessage(message);
                        controller.Present(Belsavel.UI.ViewPresentation.Background);

                    }
                    catch
                    {
                        Debug.Log("Notice Failed to Activate");
                    }
                }
            }

        }
    }
}
