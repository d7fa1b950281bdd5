/*
 * Handles entry into the Animator state named "Map". It presents a full-screen loading view that
 * runs the world map load coroutine, then calls SetupMap, and in its second callback starts the
 * world map state machine. On the application's first load, that callback first scrolls to level 0
 * and fades out the login splash.
 */
using Belsavel.Core;
using Belsavel.PerformanceTracking;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class ApplicationStateBehaviourMap : ApplicationStateBehaviour
    {
        public static readonly string stateName = "Map";

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            EnterMap();
        }

        void EnterMap()
        {
            // The flag is copied into a local before being cleared because the second callback
            // runs later and must still know whether this entry was the first load.
            var firstLoad = applicationController._firstLoad;
            if (firstLoad)
            {
                applicationController._firstLoad = false;
            }

            LoadingFullScreenViewController tvc = new LoadingFullScreenViewController(
                Singleton<ApplicationController>.Instance.WorldMapLoadCompletionCoroutine(), () =>
                                                       {
                                                            applicationController.SetupMap();
                                                       },
                                                       () =>
                                                       {
                                                           // Level scroll and splash removal come before the
                                                           // state machine starts, so on first load the map is
                                                           // already positioned when it begins.
                                                           if (firstLoad)
                                                           {
                                                               applicationController.ScrollToLevel(0, false, false);
                                                               RemoveSplash();
                                                           }
                                                           applicationController.StartWorldMapStateMachine();

                                                       });
            

            LoadingFullScreenViewController.Present(tvc);
        }

        void RemoveSplash()
        {
            var loginSplash = GameObject.FindGameObjectWithTag("LoginSplash");

            if (loginSplash != null)
            {
                // The fade component is added only when an object tagged LoginSplash exists.
                // Load-time tracking starts together with the fade, and only if a tracker instance
                // is present.
                loginSplash.GetOrAddComponent<FadeOutAndSelfDestruct>();
                
                if (PerformanceTracker.PerfTracker != null)
                {
                    PerformanceTracker.PerfTracker.StartTrackingKey(SharedTrackingKeys.kLoadTrackingKey);
                }
            }
        }
    }
}
