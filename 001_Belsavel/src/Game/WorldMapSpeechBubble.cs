using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{

	public class WorldMapSpeechBubble : MonoBehaviour
	{

		private RectTransform _rectTransform;

		private Rect _defaultSize;

		private Vector3 _defaultScale;
	
		private float _timeParameter; 

		private float _animationDuration = 0.4f;

		private float _endTime;

		private bool _isAnimating;

		// --- Editor properties

		public Image bubbleImage;

		public FontController bubbleText;

		public Canvas canvas;

		/// <summary>
		/// Set the bubble text
		/// </summary>
		/// <value>The text used for the dialogue bubble.</value>
		public string Text
		{
			set
			{
				if (bubbleText != null)
				{
					Resize (value.Length);
					bubbleText.text = value;
				}
			}
		}

		/// <summary>
		/// Unity callback
		/// </summary>
		void Awake()
		{
			_rectTransform = (RectTransform)gameObject.transform;

			// When users are running on iPhone4s, the font rendering is horribly upsampled,
			// Hence, for iphone 4s users, we render it at a higher resolution (1.5x) and then
			// downscale it to the original size (by applying a different scaling factor meant to
			// be used with a higher resolution).
			// Reference to GameBoardView performs a similar trick for the counters.

			if (GameContextModel<Belsavel.Core.AppConstants.ISharedConstants, Belsavel.Core.AppConstants.SharedConstants>.Instance.IsFontsDowngradeRequired)
			{
				_rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _rectTransform.rect.width * 1.5f);
				_rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _rectTransform.rect.height * 1.5f);

				RectTransform rectTransform = (RectTransform)bubbleText.gameObject.transform;
				rectTransform.offsetMin = new Vector2(20, -20);
				rectTransform.offsetMax = new Vector2(-20, 40);
			}

			_defaultSize = _rectTransform.rect;
			_defaultScale = _rectTransform.localScale;
		}

		private void Resize(int characterCount)
		{
			// Linearly adjust width and height according to character count.
			// Note that the ratio between width and height is not constant.
			float factor = 1.0f + characterCount / 40.0f;

			_rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _defaultSize.width * factor);
			_rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _defaultSize.height * factor * 0.7f);
		}

		private void Reset() 
		{
			// Restore to defaults
			_rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _defaultSize.width);
			_rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _defaultSize.height);
		}

		/// <summary>
		/// Show the speech bubble
		/// </summary>
		public void Show()
		{
			if (bubbleImage != null)
			{
				bubbleImage.enabled = true;
			}

			if (bubbleText != null)
			{
				bubbleText.gameObject.SetActive(true);
			}	

			StartAnimating();
		}

		/// <summary>
		/// Hide the speech bubble.
		/// </summary>
		public void Hide ()
		{
			if (bubbleImage != null)
			{
				bubbleImage.enabled = false;
			}

			if (bubbleText != null)
			{
				bubbleText.gameObject.SetActive(false);
			}	
		}

		/// <summary>
		/// Unity callback
		/// </summary>
		void Update()
		{
			if (!_isAnimating)
			{
				return;
			}

			ContinueAnimating();
		}

		/// <summary>
		/// Start the appear animation.
		/// This is currently a be a simple "pop-up" effect consisting of:
		///     - Increasing the scale by 120% until reach hits the peak around 80ms.
		///     - Settling down back to 100% scale, with a damped harmonic oscillation.
		///     - Totaling up to 400ms.
		/// </summary>
		private void StartAnimating()
		{
			_endTime = Time.time + _animationDuration;
			_isAnimating = true;
		}

		private void ContinueAnimating()
		{
			_timeParameter = 1f - (_endTime - Time.time) / _animationDuration;
			var scale = AnimatedScale;

			if (scale != 1.0f)
			{
				_rectTransform.localScale = Vector3.Scale(_defaultScale, new Vector3(scale, scale, scale));
			}
			else 
			{
				_rectTransform.localScale = _defaultScale;
				_isAnimating = false;
			}
		}
		
		/// <summary>
		/// Scale factor of the dialogue bubble to acheive a cartoony effect.
		/// The scaling is represented by the product of two functions, one's revolving resulting in
		/// harmonic-oscillation, and the other falling off quickly.
		/// </summary>
		/// <value>The animated scale.</value>
		private float AnimatedScale
		{
			get {
				var damper = Mathf.Pow(1.0f - _timeParameter, 4.0f);
				if (damper < 0.01f)
				{
					damper = 0.0f;
				}
				var bias = 0.2f * Mathf.Cos(_timeParameter * 10.0f) * damper;
				var scale = 1.0f + bias;
				return scale;
			}   
		}
	}
}
