/*
 * Shows the full-screen loading picture: Configure stores the controller and loads the sprite
 * named by its GetImageName, which may be a randomly chosen configured image.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.Game.UI
{
    public class LoadingFullScreenView : MonoBehaviour, IConfigurable<LoadingFullScreenViewController>
    {
        private LoadingFullScreenViewController _controller;

        [SerializeField]
        private Image _image;

        public void Configure(LoadingFullScreenViewController controller)
        {
            _controller = controller;
            _image.AsyncLoadSprite(_controller.GetImageName());
        }

        public void Update()
        {

        }

    }
}
