using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

namespace Belsavel.CameraTools
{
    public class CameraRelativeScaleManager : Singleton<CameraRelativeScaleManager>
    {
        private const int kUpdateIntervalMs = 45;
        private HashSet<CameraRelativeScale> _scaleScripts;
        private HashSet<CameraRelativeScale> _recentlyAddedScaleScripts;
        private Stopwatch _timer;
        private Plane _cameraPlane;

        private void Awake()
        {
            this._scaleScripts = new HashSet<CameraRelativeScale>();
            this._recentlyAddedScaleScripts = new HashSet<CameraRelativeScale>();
            this._timer = new Stopwatch();
            this._cameraPlane = new Plane();
        }

        public void RegisterScaleScript(CameraRelativeScale billboard)
        {
            //This catches us errantly moving between classes onto the inspector.
            if (this._scaleScripts == null)
            {
                return;
            }
            if (!this._scaleScripts.Add(billboard))
            {
                return;
            }

            this._recentlyAddedScaleScripts.Add(billboard);

            //Start the timer if it is not already started.
            if (this._scaleScripts.Count == 1)
            {
                this._timer.Reset();
                this._timer.Start();
            }
        }

        public void UnregisterScaleScript(CameraRelativeScale billboard)
        {
            //This catches us errantly moving between classes onto the inspector.
            if (this._scaleScripts == null)
            {
                return;
            }
            this._scaleScripts.Remove(billboard);
            if (this._recentlyAddedScaleScripts != null)
            {
                this._recentlyAddedScaleScripts.Remove(billboard);
            }
            //Stop the timer if there are no more active scale scripts.
            if (this._scaleScripts.Count == 0)
            {
                this._timer.Stop();
            }
        }

        private void LateUpdate()
        {
            //Always update the camera plane normal + point. This is very cheap.
            this._cameraPlane.SetNormalAndPosition(Camera.main.transform.forward, Camera.main.transform.position);

            //Update the scales of the scale scripts if the interval has passed.
            if (this._timer.ElapsedMilliseconds > kUpdateIntervalMs)
            {
                this.UpdateScaleScripts();
                this._recentlyAddedScaleScripts.Clear();//Since we update all scales, we do not need to update recently added scale scripts.
            }

            //If there are any recently added scale scripts, update them.
            if (this._recentlyAddedScaleScripts.Count > 0)
            {
                this.UpdateRecentlyAddedScaleScripts();
                this._recentlyAddedScaleScripts.Clear();
            }
        }

        private void UpdateScaleScripts()
        {
            HashSet<CameraRelativeScale>.Enumerator enumerator = this._scaleScripts.GetEnumerator();
            while (enumerator.MoveNext())
            {
                CameraRelativeScale scaleScript = enumerator.Current;
                scaleScript.UpdateScale(this._cameraPlane);
            }

            this._timer.Reset();
            this._timer.Start();
        }

        private void UpdateRecentlyAddedScaleScripts()
        {
            HashSet<CameraRelativeScale>.Enumerator enumerator = this._recentlyAddedScaleScripts.GetEnumerator();
            while (enumerator.MoveNext())
            {
                CameraRelativeScale scaleScript = enumerator.Current;
                scaleScript.UpdateScale(this._cameraPlane);
            }
        }
    }
}
