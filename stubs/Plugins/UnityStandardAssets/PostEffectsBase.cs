/*
 * Stand-in for the Unity standard assets' PostEffectsBase (UnityStandardAssets.ImageEffects), the
 * base of the camera post effects that the game's own ImageEffectBase does not cover. Nothing is
 * rendered, so applying an effect leaves the texture as it is.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour
    {
        public virtual void ApplyEffect(RenderTexture source, RenderTexture destination)
        {
        }
    }
}
