/*
 * Keeps the set of registered billboards and refreshes all of them from LateUpdate when more than
 * 45 ms have passed since the last full pass. The stopwatch that times this runs only while the
 * set is non-empty. Billboards registered since the last pass are also refreshed in the very next
 * LateUpdate, so a new one does not wait up to a full interval in its old orientation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using UnityEngine;

namespace Belsavel.Core
{
    // Our custom billboard manager that loops less
    public class BillboardManager : Singleton<BillboardManager>
    {
    #region Member Variables

        private HashSet<IBillboard> _billboards = new HashSet<IBillboard>();
		private HashSet<IBillboard> _recentlyAddedBillboards = new HashSet<IBillboard>();

		private Stopwatch _timer = new Stopwatch();
		private int kUpdateIntervalMs = 45;

    #endregion

    #region Public Methods


        public void RegisterBillboard(IBillboard billboard)
		{
            // HashSet.Add returns false for a billboard already present, so a repeat registration
            // from Awake then OnEnable neither queues it again nor restarts the timer.
            if (!_billboards.Add(billboard)) 
            {
             return;
            }
			
			_recentlyAddedBillboards.Add(billboard);
			
			// The first billboard restarts the stopwatch from zero, so the first full pass comes
			// just over 45 ms later.
			if (_billboards.Count == 1)
			{
				_timer.Reset();
				_timer.Start();
			}
		}
		
		public void UnregisterBillboard(IBillboard billboard)
		{
			_billboards.Remove(billboard);
			_recentlyAddedBillboards.Remove(billboard);
			
			if (_billboards.Count == 0)
			{
				_timer.Stop();
			}
		}
		
		#endregion

		#region MonoBehaviour's

		void LateUpdate()
		{
			if (_timer.ElapsedMilliseconds > kUpdateIntervalMs)
			{
				UpdateBillboards();
				_recentlyAddedBillboards.Clear();
			}

			// Skipped when a full pass just ran, because that pass already cleared the recent set.
			if (_recentlyAddedBillboards.Count > 0)
			{
				UpdateRecentlyAddedBillboards();
				_recentlyAddedBillboards.Clear();
			}
		}
		#endregion

		private void UpdateBillboards()
        {
	        IEnumerator<IBillboard> enumerator = _billboards.GetEnumerator();
			while (enumerator.MoveNext())
			{
                IBillboard billboard = enumerator.Current;
				billboard.UpdateBillboard();
            }
			
			_timer.Reset();
			_timer.Start();
        }
		
		private void UpdateRecentlyAddedBillboards()
		{
			IEnumerator<IBillboard> enumerator = _recentlyAddedBillboards.GetEnumerator();
			while (enumerator.MoveNext())
			{
				IBillboard billboard = enumerator.Current;
				billboard.UpdateBillboard();
			}
		}

		private IEnumerator UpdateBillboardDelayed(IBillboard billboard)
		{
			int i = 0;
			while (i < 15)
			{
				yield return new WaitForEndOfFrame();
				billboard.UpdateBillboard();
				i++;
			}
		}
    }
}
