/*
 * Moves an object toward targetPosition at a fixed speed. It hides its child meshes, particle
 * emission and trails while it overlaps an earlier instance, and also when it arrives. After
 * arrival it destroys itself once none of its particle systems is alive. A static list of enabled
 * instances, kept in enable order, lets each instance check only the instances registered before
 * it.
 */
using System.Collections.Generic;
using PigeonCoopToolkit.Effects.Trails;
using Belsavel.Core;
using UnityEngine;

public class BlasterController : MonoBehaviour
{
    /// <summary>
    /// OnEnable adds to this list and OnDisable removes from it, so list order decides which of two
    /// overlapping instances stays visible.
    /// </summary>
    private static List<BlasterController> _blasterControllers = new List<BlasterController>();

    [ReadOnly]
    public Vector3 targetPosition;
    [SerializeField]
    private float _speed;
    [SerializeField]
    private MeshRenderer[] _childMeshes;
    [SerializeField]
    private ParticleSystem[] _childParticleSystems;
    [SerializeField]
    private TrailRenderer_Base[] _childTrailSystems;
    [HideInInspector]
    public bool shouldCleanup;

    void OnEnable()
    {
        // Reset so that a re-enabled object moves again instead of staying in cleanup.
        shouldCleanup = false;
        // Children are looked up only when the serialized arrays are empty, so arrays assigned in
        // the inspector take precedence.
        if (_childParticleSystems.Length == 0)
        {
            _childParticleSystems = GetComponentsInChildren<ParticleSystem>();
        }
        if (_childTrailSystems.Length == 0)
        {
            _childTrailSystems = GetComponentsInChildren<TrailRenderer_Base>();
        }
        if (_childMeshes.Length == 0)
        {
            _childMeshes = GetComponentsInChildren<MeshRenderer>();
        }
        SetActive(true);

        _blasterControllers.Add(this);
    }

    void OnDisable()
    {
        _blasterControllers.Remove(this);
    }

    void Update()
    {
        if (shouldCleanup)
        {
            bool isStillAlive = false;
            for (int i = 0; i < _childParticleSystems.Length; i++)
            {
                if (_childParticleSystems[i].IsAlive())
                {
                    isStillAlive = true;
                    break;
                }
            }

            if (!isStillAlive)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position,
                                                          targetPosition,
                                                          _speed * Time.deltaTime);
            // Shown again every frame, so an instance that no longer overlaps becomes visible
            // again.
            SetActive(true);
            // Only earlier instances are checked, because the loop stops when it reaches this one.
            // If A was enabled before B and they sit 0.05 apart, B hides and A stays shown.
            foreach (var blaster in _blasterControllers)
            {
                if (blaster == this)
                    break;
                if (Vector3.Distance(blaster.transform.position, transform.position) < 0.1f)
                {
                    SetActive(false);
                    break;
                }
            }
            // Arrival detected.
            if (Vector3.Distance(targetPosition, transform.position) < 0.1f)
            {
                shouldCleanup = true;
                SetActive(false);
            }
        }
    }

    public void SetActive(bool active)
    {
        for (int i = 0; i < _childParticleSystems.Length; i++)
        {
            var emission = _childParticleSystems[i].emission;
            emission.enabled = active;
        }
        for (int i = 0; i < _childTrailSystems.Length; i++)
        {
            _childTrailSystems[i].Emit = active;
        }
        for (int i = 0; i < _childMeshes.Length; i++)
        {
            _childMeshes[i].enabled = active;
        }
    }
}
