using UnityEngine;
using Belsavel.Core;
using Belsavel.Social;

namespace Belsavel.Levels
{
	/// <summary>
	/// A player's picture on the world map, at the level they have reached.
	/// </summary>
	public class LevelsLeaderboardMapItemView : MonoBehaviour, IConfigurable<LevelsLeaderboardMapItemView.Config>
	{
		public class Config
		{
			public string fbuid;
			public string defaultImage;
		}

		[SerializeField] private SpriteRenderer _picture;

		public void Configure(Config config)
		{
			StartCoroutine(FacebookHelper.Instance.DownloadProfileSpriteForFbuid(config.fbuid, "square", _picture, config.defaultImage));
		}
	}
}
