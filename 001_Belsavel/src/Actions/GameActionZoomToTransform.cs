/*
 * Zooms the camera toward a point by computing a position a set distance back along the main
 * camera's view direction. It hands that position to a GameActionZoomToPosition, and Stop and Undo
 * are forwarded to that inner action.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Actions
{
	public class GameActionZoomToTransform : IGameAction {
        private const float kDefaultZoomDistance = 5.0f;
	    /// <summary>
	    /// Captured at construction, so later movement of the transform is ignored; null means
	    /// Execute does nothing.
	    /// </summary>
	    private Vector3? _transformPosition;
	    private float _zoomDistance;
	    private Vector3 _offset;
	    private GameActionZoomToPosition _zoomAction;

	    public GameActionZoomToTransform (Vector3 transformPosition, float zoomDistance, Vector3 offset = default(Vector3))
        {
	        Initialize(transformPosition, zoomDistance, offset);
	    }
	    
	    public GameActionZoomToTransform(Transform transform, float zoomDistance, Vector3 offset = default(Vector3))
        {
	        if (transform != null)
	        {
	            Initialize(transform.position, zoomDistance, offset);
	        }
            else
            {
                Initialize(null, zoomDistance, offset);
            }
	    }
	    
	    public GameActionZoomToTransform(Transform transform) : this(transform, kDefaultZoomDistance)
        {
	    }
	    
	    private void Initialize(Vector3? transformPosition, float zoomDistance, Vector3 offset)
        {
	        _transformPosition = transformPosition;
	        // Distances at or below float.Epsilon, including zero and negatives, fall back to 5.
	        _zoomDistance = zoomDistance > float.Epsilon ? zoomDistance : kDefaultZoomDistance;
	        _offset = offset;
	    }

        #region IGameAction
        public void Execute()
        {
            if (!_transformPosition.HasValue)
            {
                return;
            }

            // Example: point (0,0,0), camera forward (0,0,1), distance 5 and no offset give
            // (0,0,-5), five units behind the point as seen by the camera.
            Vector3 targetPosition = _transformPosition.Value - Camera.main.transform.forward * _zoomDistance + _offset;

            _zoomAction = new GameActionZoomToPosition(targetPosition);
            _zoomAction.Execute();
        }

        public void Stop()
        {
	        // Null when Execute never ran or returned early, which makes Stop and Undo no-ops.
	        if (_zoomAction != null)
	        {
		        _zoomAction.Stop();
	        }
        }

        public void Undo()
        {
	        if (_zoomAction != null)
	        {
		        _zoomAction.Undo();
	        }
        }
        #endregion IGameAction
    }
}
