/*
 * Combines request limits and request history into one model that reports the current request
 * count, whether the cap is reached, and the cooldown. Both parts start as defaults with no cap
 * and zero requests, and InitWithMessage replaces them together.
 */
using UnityEngine;

namespace Belsavel.Social
{
    public class AppRequestModel
    {
        AppRequestLimit _limits = new AppRequestLimit();
        AppRequestHistory _history = new AppRequestHistory();

        public AppRequestModel()
        {
            
        }

        public AppRequestModel(AppRequestInfoMessage message)
        {
            InitWithMessage(message);
        }

        public int CurrentAmount
        {
            get { return _history.NumOfRequests; }
            // Clamps only at the top, e.g. MaxLimit 10 and value 12 stores 10, so HasReachedLimit
            // turns true; lower values, including negatives, are stored unchanged.
            set
            {
                value = Mathf.Min(MaxLimit, value); // clamp on maximum
                _history.NumOfRequests = value;
            }
        }

        public int MaxLimit
        {
            get { return _limits.MaxLimit; }
        }

        public bool HasReachedLimit
        {
            // Uses >= because a count loaded from a message bypasses the setter's clamp and can
            // exceed the cap.
            get { return (CurrentAmount >= MaxLimit); }
        }

        public int Cooldown 
        {
            get { return _limits.Cooldown; }
        }
    
        public void InitWithMessage(AppRequestInfoMessage message)
        {
            // Creates new limit and history objects instead of updating the existing ones, so
            // earlier state is fully discarded.
            _limits = new AppRequestLimit(message.limits);
            _history = new AppRequestHistory(message.history);
        }

        public override string ToString()
        {
            return string.Format("[AppRequestModel: CurrentAmount={0}, MaxLimit={1}, HasReachedLimit={2}, Cooldown={3}]", CurrentAmount, MaxLimit, HasReachedLimit, Cooldown);
        }
    }
}
