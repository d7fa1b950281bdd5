using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// A path from Source to Target sampled by TweenTranslationCurve; t runs from 0 at Source to 1
    /// at Target. The base path is the straight line; subclasses bend it.
    /// </summary>
    public class BaseCurve : MonoBehaviour
    {
        public Vector3 Source;
        public Vector3 Target;

        public virtual Vector3 GetPoint(float t)
        {
            return Source + (Target - Source) * t;
        }
    }
}
