/*
 * Shows the pre-game purchase dialog for one boost. Configure stores the controller, config and
 * index, positions the mini dialog over the parent boost, and fills the name, cost and icon, plus
 * the quantity when that label is assigned. Purchases go through the pre-game purchase path, one
 * unit at a time.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game.UI
{
    public class BoostPreGamePurchaseView : MonoBehaviour, IBoostPurchaseView, IConfigurable<BoostViewConfig>
    {
        [HideInInspector]
        public int Index { get; set; }
        [SerializeField]
        private FontController _boostName;
        [SerializeField]
        private FontController _boostDescription;
        [SerializeField]
        private FontController _boostCost;
        [SerializeField]
        private FontController _boostQuantity;
        [SerializeField]
        private Image _boostIcon;
        [SerializeField]
        private GameObject _miniDialog;

        private IBoostsViewController _controller;
        private BoostViewConfig _config;

        public void Configure(BoostViewConfig config)
        {
            _controller = config.controller;
            _config = config;
            Index = config.index;
            _miniDialog.transform.position = config.parentBoost.position;
            IBoost boost = _controller.GetBoost(Index);

            _boostName.text = boost.Item.baseItem.name;
            _boostCost.text = boost.Item.favorCost.ToString();
            _boostIcon.AsyncLoadSprite(boost.BoostIconName());
            // The quantity label may be left unassigned, in which case this null check skips it.
            if (_boostQuantity != null)
            {
                _boostQuantity.text = string.Format("x{0}", boost.Item.BaseItem.quantity.ToString());
            }
        }
        public void PurchaseButtonPressed()
        {
            _controller.PurchasePreGameBoost(Index, 1);
        }
        /// <summary>
        /// There is nothing to refresh here, because this view shows no favor balance.
        /// </summary>
        public void StartUpdateCoroutine()
        {
        }
        #region rotation
        /// <summary>
        /// Requires Configure to have run first, since _config is null until then.
        /// </summary>
        public void UpdateForRotation()
        {
            _miniDialog.transform.position = _config.parentBoost.position;
        }
        #endregion
    }
}
