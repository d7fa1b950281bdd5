/*
 * Damped offset. AddVelocity adds a scaled velocity. Each FixedUpdate moves the offset and damps
 * both values. When the offset passes 0.4 it is clamped and the velocity is zeroed. Once the
 * offset falls below 0.001 it is zeroed and the object disables itself.
 */
namespace Belsavel.Game
{
using UnityEngine;

/// <summary>
/// See TileMover.
/// </summary>
public class Displacement
{
    public Vector3 offset;
    public bool enabled;

    Vector3 _velocity;

    static float FX_SCALE = 30;
    static float MAX_FX_OFFSET_LENGTH = 0.4f;
    static float FX_OFFSET_VELOCITY_DAMPENING = 0.8f;
    static float FX_OFFSET_DAMPENING = 0.92f;

    public void FixedUpdate()
    {
        // With a fixed step of 0.02, a push of 0.01 becomes velocity 0.3. That gives an offset of
        // 0.006, damped to 0.00552, and a velocity of 0.24.
        offset += _velocity * Time.fixedDeltaTime;
        _velocity *= FX_OFFSET_VELOCITY_DAMPENING;
        offset *= FX_OFFSET_DAMPENING;
        if (offset.magnitude > MAX_FX_OFFSET_LENGTH)
        {
            offset = offset.normalized * MAX_FX_OFFSET_LENGTH;
            _velocity = Vector3.zero;
        }
        if (offset.magnitude < 0.001f)
        {
            offset = Vector3.zero;
            enabled = false;
        }
    }

    public void AddVelocity(Vector3 velocity)
    {
        _velocity += velocity * FX_SCALE;
        enabled = true;
    }
}
}
