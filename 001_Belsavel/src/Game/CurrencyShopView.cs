/*
 * Binds the shop dialog's vertical table to its controller. Configure makes the controller the
 * table's data source, Start asks the controller to load items, and Refresh reloads the rows once
 * items arrive.
 */
namespace Belsavel.Game
{
	using Belsavel.UI;
	using Belsavel.Core;
	using UnityEngine;

	public class CurrencyShopView : MonoBehaviour, IConfigurable<CurrencyShopViewController>
	{
		[SerializeField] private VerticalTableView		_tableView     = null;

		private CurrencyShopViewController 				_controller    = null;

		private void Start()
		{
			_controller.PresentCurrencyItems();
		}

		public void Configure(CurrencyShopViewController inputController)
		{
			_controller 			= inputController;
			_tableView.DataSource	= inputController;
		}

		public void Refresh()
		{
			_tableView.ReloadData();
		}

		public void CancelPurchase()
		{
			_controller.CancelPurchase();
		}
	}
}
