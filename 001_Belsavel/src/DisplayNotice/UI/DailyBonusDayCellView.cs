/*
 * Shows one day of the daily bonus in one of three styles, chosen by comparing the cell's day with
 * the controller's current day. Each setup method turns on one container, writes the day label
 * into it and hides the other two, so exactly one style is visible after Configure.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.DisplayNotice.UI
{
    public class DailyBonusDayCellViewConfig
    {
        public DailyBonusDayCellViewController controller;
    }

    public class DailyBonusDayCellView : MonoBehaviour, IConfigurable<DailyBonusDayCellViewConfig>
    {
        [SerializeField]
        GameObject _previousDayContainer;
        [SerializeField]
        FontController _previousDayLabel;

        [SerializeField]
        GameObject _currentDayContainer;
        [SerializeField]
        FontController _currentDayLabel;

        [SerializeField]
        GameObject _nextDayContainer;
        [SerializeField]
        FontController _nextDayLabel;
        
        DailyBonusDayCellViewController _controller;

        public void Configure(DailyBonusDayCellViewConfig config)
        {
            _controller = config.controller;

            int dayNumber = _controller.dayNumber;
            int currentDayNumber = _controller.currentDayNumber;

            // For example, with current day 3, day 3 is shown as current, days 1 and 2 as
            // previous, and day 4 as next.
            if (currentDayNumber == dayNumber)
            {
                SetUpCurrent(dayNumber);
            } else if (currentDayNumber > dayNumber)
            {
                SetUpPrevious(dayNumber);
            }
            else
            {
                SetUpNext(dayNumber);
            }
        }

        private void SetUpPrevious(int dayNumber)
        {
            _previousDayContainer.SetActive(true);
            // The "n0" format adds culture group separators and no decimals, and no space is
            // inserted, so day 5 reads "Day5" and day 1200 reads "Day1,200" in an English culture.
            _previousDayLabel.text = "Day" + dayNumber.ToString("n0");

            _currentDayContainer.SetActive(false);
            _nextDayContainer.SetActive(false);
        }

        private void SetUpCurrent(int dayNumber)
        {
            _currentDayContainer.SetActive(true);
            _currentDayLabel.text = "Day" + dayNumber.ToString("n0");

            _previousDayContainer.SetActive(false);
            _nextDayContainer.SetActive(false);
        }

        private void SetUpNext(int dayNumber)
        {
            _nextDayContainer.SetActive(true);
            _nextDayLabel.text = "Day" + dayNumber.ToString("n0");

            _previousDayContainer.SetActive(false);
            _currentDayContainer.SetActive(false);
        }
    }

}
