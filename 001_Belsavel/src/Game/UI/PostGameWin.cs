/*
 * Shows star0, star1 and star2 for a rating by hiding those above it, e.g. 2 stars hides only
 * star2 and 0 or less hides all three.
 */
using UnityEngine;

namespace Belsavel.Game.UI
{
	public class PostGameWin : MonoBehaviour
	{
		public GameObject star0;
		public GameObject star1;
		public GameObject star2;
		
		public void SetupStars(int stars, GameObject postGameWinAnimationPrefab)
		{
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
			
			if(stars < 3)
			{
				star2.SetActive(false);
			}
			if(stars < 2)
			{
				star1.SetActive(false);
			}
			if(stars < 1)
			{
				star0.SetActive(false);
			}
		}
	}
}
