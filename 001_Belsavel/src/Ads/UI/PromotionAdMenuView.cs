/*
 * Configures a promotion ad menu by passing the serialized cell size to the controller and then
 * making the controller the table view's data source. The table view therefore draws its rows from
 * the controller.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Ads.UI {
	public class PromotionAdMenuView : PromotionAdsLauncher, IConfigurable<PromotionAdMenuViewController> {

		[SerializeField] private VerticalTableView _tableView;
		[SerializeField] private Vector2 _cellSize;

		private PromotionAdMenuViewController _controller;

		public void Configure(PromotionAdMenuViewController inputController) {
			_controller = inputController;
			_controller.cellSize = _cellSize;
			_tableView.DataSource = _controller;
		}
	}
}
