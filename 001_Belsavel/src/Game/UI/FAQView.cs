/*
 * Provides the FAQ view's button actions for terms, privacy and help. Each one asks for
 * confirmation in a message dialog before opening the browser. The Continue button's callback is
 * the only place the page is opened, so dismissing the dialog any other way keeps the user in the
 * app.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.AppConstants;
using Belsavel.Puzzle;
using Belsavel.Game;
using Belsavel.UI;


namespace Belsavel.Game.UI
{
    public class FAQView : MonoBehaviour
    {
        /// <summary>
        /// Opens the terms page only after the user confirms through the shared
        /// browser-confirmation message.
        /// </summary>
        public void OpenTOSURL()
        {
            string okButtonTitle = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:CONTINUE");
            // Deferred until the user presses Continue in the dialog.
            Action okCallback = () => { Application.OpenURL("http://www.puzzlemaker.example/terms"); };
            
            MessageViewController messageView = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:ATTENTION"), GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("BROWSER:CONFIRMATION_MESSAGE"), "MessageDialog", okButtonTitle, null,okCallback, null, true);
            MessageViewController.Present(messageView);
        }

        /// <summary>
        /// Uses the same confirmation flow as the terms action, but opens the privacy page.
        /// </summary>
        public void OpenPrivacyURL()
        {
            string okButtonTitle = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:CONTINUE");
            Action okCallback = () => { Application.OpenURL("http://www.puzzlemaker.example/privacy"); };

            MessageViewController messageView = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:ATTENTION"), GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("BROWSER:CONFIRMATION_MESSAGE"), "MessageDialog", okButtonTitle, null, okCallback, null, true);
            MessageViewController.Present(messageView);
        }

        public void OpenHelpURL()
        {
            string okButtonTitle = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:CONTINUE");
            // The help address is read from shared constants when the callback runs, not when the
            // dialog is built.
            Action okCallback = () => { Application.OpenURL(GameContextModel<ISharedConstants, SharedConstants>.Instance.HelpUrl); }; 

            MessageViewController messageView = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:ATTENTION"), GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("BROWSER:CONFIRMATION_MESSAGE"), "MessageDialog", okButtonTitle, null, okCallback, null, true);
            MessageViewController.Present(messageView);
        }
    }
}
