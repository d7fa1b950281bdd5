/*
 * Stateless, behaviourless component that PerformanceTracker attaches and exposes.
 */
using UnityEngine;

namespace Belsavel.PerformanceTracking {
    public class ConnectionErrorTracker : MonoBehaviour {
        public ConnectionErrorTracker() {
        }
    }
}
