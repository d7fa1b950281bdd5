/*
 * Displays one friend row with a profile picture, the full name and a selection checkbox, and
 * passes checkbox changes to its row controller.
 */
namespace Belsavel.Puzzle
{
    using Belsavel.Core;
    using Belsavel.Social;
    using Belsavel.UI;
    using UnityEngine;
    using UnityEngine.UI;

    public class PuzzleSocialRowView : MonoBehaviour, IConfigurable<PuzzleSocialRowController>, ICollectionViewElement
    {
        [SerializeField]
        private Image _image;

        [SerializeField]
        private Toggle _checkbox;
        
        [SerializeField]
        private FontController _friendName;

        private PuzzleSocialRowController _controller;

        public PuzzleSocialRowView()
        {
        }

        public void Configure(PuzzleSocialRowController controller)
        {
            this._controller = controller;
            
            // The image download runs as a coroutine on this row and stops if the row's GameObject
            // is deactivated or destroyed.
            this.StartCoroutine(FacebookHelper.Instance.DownloadProfileImageForFbuid(_controller.profile.Fbuid, "large", this._image, null));

            this._friendName.text = this._controller.profile.Fullname;
        }

        public void OnCheckboxSelected()
        {
            // Sends the toggle's current state rather than flipping it, so two calls in the same
            // state report the same value.
            this._controller.RowSelected(this._checkbox.isOn);
        }

        public void ToggleCheckbox(bool selected)
        {
            // Setting isOn to a new value raises the Toggle's onValueChanged event, so any
            // listener wired to it also runs.
            this._checkbox.isOn = selected;
        }

        public int Index { get; set; }
    }
}
