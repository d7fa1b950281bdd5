/*
 * Stand-in for PigeonCoopToolkit's trail renderers (Effects.Trails): the base component of every
 * trail, with the switch that starts and stops emitting. It draws nothing.
 */
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public abstract class TrailRenderer_Base : MonoBehaviour
    {
        public bool Emit = true;
    }
}
