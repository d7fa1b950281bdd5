/*
 * Holds chain progress numbers and pushes them into a ChainProgressBarView loaded by prefab name
 * under a parent object. SetProgressData may run before the prefab arrives. The stored values are
 * applied once it loads, and each later call reconfigures the view.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	public class ChainProgressBarViewController
	{
		private ChainProgressBarView		_view;
		private string						_prefabName;

		private int _progress;
		private int _progressGoal;

		public ChainProgressBarViewController( string prefabName )
		{
			_prefabName = prefabName;
		}

		public void ShowView( GameObject parentObject )
		{
			PrefabLoader.InstantiateOnObject( parentObject, _prefabName, delegate( GameObject obj ) {
				_view = obj.GetComponent< ChainProgressBarView >();
				ReloadProgressView();
			});
		}

		public void SetProgressData( int progress, int progressGoal )
		{
			_progress = progress;
			_progressGoal = progressGoal;
			ReloadProgressView();
		}

		private void ReloadProgressView()
		{
			if( _view != null )
			{
				_view.Configure( new ChainProgressBarViewConfig
				{
					progress = _progress,
					progressGoal = _progressGoal
				});
			}
		}
	}
}
