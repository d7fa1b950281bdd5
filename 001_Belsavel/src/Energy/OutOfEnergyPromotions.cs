/*
 * Picks one out-of-energy promotion from the dictionary in Data.data and caches it until a
 * game-context update carrying the key "OutOfEnergyPromoGameList" clears the cache. The chosen
 * priority is saved in PlayerPrefs, and the next choice takes the highest priority strictly below
 * it. When none is below it, the choice wraps to the highest priority overall, so the promotions
 * take turns.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Energy
{
	public class OutOfEnergyPromotions : GameContextModel<OutOfEnergyPromotionDictionaryMessage, OutOfEnergyPromotions>
	{
		private OutOfEnergyPromotionMessage _currentPromotion;

		public OutOfEnergyPromotions()
		{
		}

		public OutOfEnergyPromotionMessage CurrentPromotion {
			get {
				if (_currentPromotion == null) {
					if (!HasData()) {
						return null;
					}

					int highestSelectedPriorityYet = 0;
					// GetInt gives 0 for a missing key, which the next check turns into no cap.
					int maxPriority = PlayerPrefs.GetInt("OutOfEnergyPromotionMaxPriority");

					if (maxPriority == 0) {
						maxPriority = int.MaxValue;
					}

					OutOfEnergyPromotionMessage currentBestPromo = null;

					// Example: priorities 5, 3, 1 with 5 stored picks 3; with 1 stored nothing
					// qualifies and the fallback below picks 5. Because the comparison is strict,
					// the first promotion seen wins a tie, and a priority of 0 or less is never
					// picked, so in that case the result is null and 0 is stored.
					foreach (var promo in Data.data) {
						if (promo.Value.priority > highestSelectedPriorityYet) {
							if (promo.Value.priority < maxPriority) {
								highestSelectedPriorityYet = promo.Value.priority;
								currentBestPromo = promo.Value;
							}
						}
					}

					if (highestSelectedPriorityYet == 0) {
						foreach (var promo in Data.data) {
							if (promo.Value.priority > highestSelectedPriorityYet) {
								highestSelectedPriorityYet = promo.Value.priority;
								currentBestPromo = promo.Value;
							}
						}
					}

					PlayerPrefs.SetInt("OutOfEnergyPromotionMaxPriority", highestSelectedPriorityYet);
					_currentPromotion = currentBestPromo;
				}

				return _currentPromotion;
			}
		}

		void Awake()
		{
			// Paired with the unsubscription in OnDestroy so the handler is not left on the static
			// event.
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
		}

		protected override void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
		}

		public void HandleGameContextUpdated(System.Collections.Generic.Dictionary<string, object> gameContextData)
		{
			if (gameContextData.ContainsKey("OutOfEnergyPromoGameList")) {
				_currentPromotion = null;
			}
		}

	}
}
