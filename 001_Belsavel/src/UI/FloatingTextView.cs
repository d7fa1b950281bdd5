/*
 * A floating label: shows the controller's text and, when the controller names one, its image.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
	public class FloatingTextView : MonoBehaviour, IConfigurable<IFloatingTextViewController>
	{
		[SerializeField] private FontController _label;
		[SerializeField] private Image _image;

		public void Configure(IFloatingTextViewController controller)
		{
			if (_label != null)
			{
				_label.text = controller.Text;
			}

			if (_image != null)
			{
				bool hasImage = !string.IsNullOrEmpty(controller.Image);
				_image.gameObject.SetActive(hasImage);
				if (hasImage)
				{
					_image.AsyncLoadSprite(controller.Image);
				}
			}
		}
	}
}
