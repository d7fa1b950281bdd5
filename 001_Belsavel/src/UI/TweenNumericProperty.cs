/*
 * Animates one numeric property on a component by reflection. On each update it samples the timing
 * curve at the clip time, interpolates from source to target, and writes the result through a
 * public instance property that it finds by name and caches.
 */
using System.Reflection;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenNumericProperty : TweenBase, ITargetable<float>
    {
        [SerializeField] float _source;
        [SerializeField] AnimationCurve _timingCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        [SerializeField] Component _targetComponent;
        [HideInInspector, SerializeField] string _propertyName;
        [SerializeField] float _target = 1f;

        PropertyInfo _propertyInfo;

        public float Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public float Target
        {
            get { return _target; }
            set { _target = value; }
        }

        PropertyInfo PropertyInfo
        {
            get
            {
                if (_targetComponent != null && !string.IsNullOrEmpty(_propertyName))
                {
                    if (_propertyInfo == null)
                    {
                        // When no public instance property has this name, the lookup yields null
                        // and the update does nothing.
                        _propertyInfo = _targetComponent.GetType().GetProperty(_propertyName,
                            BindingFlags.Instance | BindingFlags.Public);
                    }
                }
                else
                {
                    _propertyInfo = null;
                }

                return _propertyInfo;
            }
        }

        public override void UpdateTween(float clipTime)
        {
            if (PropertyInfo != null)
            {
                var timing = _timingCurve.Evaluate(clipTime);
                var result = LerpUnclamped(Source, Target, timing);

                // The boxed float must match the property's type, or the reflection call throws.
                PropertyInfo.SetValue(_targetComponent, result, null);
            }
        }
    }
}
