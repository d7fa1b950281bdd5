/*
 * After the given delay, plays the cell's tween and star-burst tween (each lasting that delay),
 * hides the star burst, plays a collect sound, moves along a Bezier curve to a local position over
 * FLY_TIME and destroys its own GameObject. LevelWinView starts Fly once per cell with staggered
 * delays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Puzzle;

namespace Belsavel.Game.UI
{
	public class LevelWinAnimalCell : MonoBehaviour
	{
		public static float FLY_TIME  = 1.0f;
		public static float FLY_INITIAL_DELAY = 0.5f;

		public Image animalImage;
		[SerializeField] private TweenController _tweenController;
		[SerializeField] private Image _starBurstImage;
		[SerializeField] private TweenController _starBurstTweenController;

		/// <summary>
		/// The tweens run exactly as long as the delay, so both end as the flight starts; the whole
		/// coroutine lasts delay + FLY_TIME, e.g. 0.5 + 1.0 = 1.5 s for the first cell.
		/// </summary>
		public IEnumerator Fly(float delay, Vector3 position)
		{
			_tweenController.DurationInSeconds = delay;
			_tweenController.Play = true;
			_starBurstTweenController.DurationInSeconds = delay;
			_starBurstTweenController.Play = true;

			yield return new WaitForSeconds(delay);
			_starBurstImage.enabled = false;
			
			if(!gameObject.activeSelf)
				gameObject.SetActive(true);

			Singleton<Audio.AudioController>.Instance.PlaySFX("sfx_level_baby_collect.wav");

			AnimationBezierCurve curve = gameObject.AddComponent<AnimationBezierCurve>();
			
			if(curve != null)
			{
				curve.useLocalPosition = true;
				curve.StartAnimation(position, FLY_TIME, 0f, 3, 0f, new Vector3(0.7f, 0.7f, 0.7f));				
			}
			
			// Wait until the tween reaches its destination
			yield return new WaitForSeconds(FLY_TIME);
			
			// The cell is destroyed once the curve has had FLY_TIME to finish, so a later Fly call
			// on it cannot run.
			Destroy(gameObject);
			
		}
		
	}
}
