using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;

namespace Belsavel.PerformanceTracking
{
    public class PerformanceHandlerFactory
    {
        private static PerformanceFuzzyHandler _performanceHandler;
        /// <summary>
        /// Generates and returns a dynamic instance PerformanceHandler
        /// </summary>
        public static PerformanceFuzzyHandler GetInstance()
        {
            if (_performanceHandler == null) {
                int targetFrameRate = GameContextModel<ISharedConstants, SharedConstants>.Instance.TargetFrameRate;
                _performanceHandler = new PerformanceFuzzyHandler(targetFrameRate);
                // Hook the Fuzzy Handler to Sampling
                FPSServerTracker.OnSampleTaken += _performanceHandler.UpdateOnTrackPerformance;
            }
            return _performanceHandler;
        }

        /// <summary>
        /// Sets the handler to the provided parameter.
        /// This is a fail-safe in case you want to use a static handler
        /// instead of the dynamic handler
        /// </summary>
        /// <param name="handler"></param>
        public static void SetHandler(PerformanceFuzzyHandler handler)
        {
            if (_performanceHandler != null) {
                // Unhook the Fuzzy Handler to Sampling
                FPSServerTracker.OnSampleTaken -= _performanceHandler.UpdateOnTrackPerformance;
            }
            _performanceHandler = handler;
            // Hook the Fuzzy Handler to Sampling
            FPSServerTracker.OnSampleTaken += _performanceHandler.UpdateOnTrackPerformance;
        }
    }
}
