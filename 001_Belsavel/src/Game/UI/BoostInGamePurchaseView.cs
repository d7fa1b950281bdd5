/*
 * Shows the in-game purchase dialog for one boost and keeps the player's favor balance on it
 * current. Configure must run first, since it stores the controller, config and index that the
 * button handlers and UpdateForRotation rely on. It also places the mini dialog over the parent
 * boost and fills the texts and icon. StartUpdateCoroutine then polls the balance once a second
 * and rewrites the label only when the balance has changed.
 */
using System.Collections;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{
    public class BoostInGamePurchaseView : MonoBehaviour, IBoostPurchaseView, IConfigurable<BoostViewConfig>
    {
        [HideInInspector]
        public int Index { get; set; }
        [SerializeField]
        private FontController _currencyAmount;
        [SerializeField]
        private FontController _boostName;
        [SerializeField]
        private FontController _boostDescription;
        [SerializeField]
        private FontController _boostCost;
        [SerializeField]
        private FontController _boostAmount;
        [SerializeField]
        private Image _boostIcon;
        [SerializeField]
        private GameObject _miniDialog;
        /// <summary>
        /// Created once in UpdateCurrencyAmount and reused for every wait in that loop.
        /// </summary>
        private WaitForSeconds _waitForSeconds;

        /// <summary>
        /// Last balance written to the label. It is compared with UserInfo so the text is rewritten
        /// only when the balance differs.
        /// </summary>
        private int _displayedFavorAmount;
        private BoostViewConfig _config;
        private IBoostsViewController _controller;

        public void Configure(BoostViewConfig config)
        {
            _controller = config.controller;
            _config = config;
            Index = config.index;
            _miniDialog.transform.position = config.parentBoost.position;
            IBoost boost = _controller.GetBoost(Index);

            _displayedFavorAmount = UserInfo.Instance.FavorAmount;
            _currencyAmount.text = _displayedFavorAmount.ToString();
            _boostName.text = boost.Item.baseItem.name;
            _boostDescription.text = boost.Item.description;
            _boostCost.text = boost.Item.favorCost.ToString();
            _boostAmount.text = string.Format("x{0}", boost.Item.BaseItem.quantity);

            _boostIcon.AsyncLoadSprite(boost.BoostIconName());
        }

        public void CurrencyButtonPressed()
        {
            _controller.ShowCurrencyStore();
        }
        public void PurchaseButtonPressed()
        {
            // Always requests a single unit of the boost at this view's index.
            _controller.PurchaseBoost(Index, 1);
        }

        public void StartUpdateCoroutine()
        {
            // Each call starts another polling loop. Unity stops these loops when this GameObject
            // is deactivated or destroyed.
            StartCoroutine(UpdateCurrencyAmount());
        }

        #region rotation
        public void UpdateForRotation()
        {
            // Re-reads parentBoost's position so the dialog follows its parent after a layout
            // change. This needs Configure to have set _config first.
            _miniDialog.transform.position = _config.parentBoost.position;
        }
        #endregion

        #region IEnumerator
        private IEnumerator UpdateCurrencyAmount()
        {
            _waitForSeconds = new WaitForSeconds(1f);
            while (true)
            {
                yield return _waitForSeconds;
                if (_displayedFavorAmount != UserInfo.Instance.FavorAmount)
                {
                    _displayedFavorAmount = UserInfo.Instance.FavorAmount;
                    _currencyAmount.text = _displayedFavorAmount.ToString();
                }
            }
        }
        #endregion
    }

}
