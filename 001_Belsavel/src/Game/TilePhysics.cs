using System;
using UnityEngine;

namespace Belsavel.Game
{
	public class TilePhysics : MonoBehaviour
	{
		public static float kNormalTileGravity = 25f;
		private Vector3 _springPosition = Vector3.zero;
		private Vector3 _bounceVelocity = Vector3.zero;
		private Vector3 _bounceOffset = Vector3.zero;
		private Vector3 _springVelocity = Vector3.zero;
		private MeshFilter _meshFilter;
		private Vector3[] _vertices;

		public float bounceDampeningFactor = 3f;
		public float minimumBounceSpeed = 0.25f;
		public float maxStretch = 0.2f;
		public float elasticity = 450f;
		public float springDampeningFactor = 0.99999f;

		void Start ()
		{
			Initialize ();
		}

		public void Initialize()
		{
			_springPosition = transform.position;
			_vertices = new Vector3[4];
			_vertices[0] = new Vector3(-0.5f, -0.5f, 0.0f);
			_vertices[2] = new Vector3(0.5f, -0.5f, 0.0f);
			_meshFilter = GetComponentInChildren<MeshFilter>();
		}

		void FixedUpdate ()
		{
			UpdateSpring ();
		}
				
		void Update()
		{
			UpdateMesh();
		}
		
		public void ResetActivation(bool isActive)
		{
			if (isActive && !enabled) {
				enabled = true;
				Reset ();
			}
		}
		
		private void Reset()
		{
			_springPosition = transform.position;
			_bounceOffset = Vector3.zero;
			_springVelocity = Vector3.zero;
			_bounceVelocity = Vector3.zero;
		}
		
		private void UpdateSpring ()
		{
			float deltaTime = Time.deltaTime;
			
			bool shouldShutOff = false;
			
			// Initial test to see if we should try to turn off
			// If any of the metric is off, we'll require additional testing to see if we should turnoff
			if ((Math.Abs(_bounceVelocity.y) <= 0.01f) && (Math.Abs(_bounceOffset.y) <= 0.01f) && (_springVelocity.magnitude <= 0.01f))
			{
				// The distance should be really small to shut off. Double check it here.
				if ((_springPosition - transform.position).magnitude <= 0.001f)
				{
					shouldShutOff = true;
				}
			}
			
			if (shouldShutOff)
			{
				Reset();
				enabled = false;
				return;
			}
			
			// Apply gravity to bounce velocity.
			_bounceVelocity += new Vector3(0, kNormalTileGravity*deltaTime, 0);
			
			// Apply bounceVelocity to offset
			_bounceOffset += _bounceVelocity*deltaTime;
			
			// Store that we hit the floor if we bounce downwards.
			if (_bounceOffset.y > 0)
			{
				if (_bounceVelocity.magnitude > minimumBounceSpeed)
				{
					_bounceOffset = Vector3.zero;
					_bounceVelocity = new Vector3(0, -_bounceVelocity.y / bounceDampeningFactor, 0);
				}
				else
				{
					_bounceVelocity = Vector3.zero;
					_bounceOffset = Vector3.zero;
				}
			}
			
			// The goal for the Spring Position is the parent's position with some offset. Interpolate towards that goal with elasticity
			Vector3 springAcceleration = (transform.position + _bounceOffset - _springPosition) * elasticity;
			
			// Apply the acceleration to the SpringVelocity.
			_springVelocity += springAcceleration * deltaTime;
			
			
			// Apply dampening of SpringVelocity.
			_springVelocity *= (float)Math.Pow((1 - springDampeningFactor), deltaTime);
			
			// Calculate the new SpringPosition.
			_springPosition += _springVelocity * deltaTime;

			// Clamp the SpringPosition if it has stretched too far.
			Vector3 totalDisplacement = _springPosition + _bounceOffset - transform.position;
			float magnitude = totalDisplacement.magnitude;
			
			if (magnitude > maxStretch)
			{
				totalDisplacement = totalDisplacement * maxStretch / magnitude;
				_springPosition = transform.position + _bounceOffset + totalDisplacement;
			}
			
			if (_springVelocity == Vector3.zero)
			{
				Reset();
				enabled = false;
			}
		}
		
		private void UpdateMesh()
		{
			Vector3 displacement = _springPosition - transform.position;
			_vertices[1] = new Vector3(0.5f + displacement.x, 0.5f + displacement.y, 0.0f);
			_vertices[3] = new Vector3(-0.5f + displacement.x, 0.5f + displacement.y, 0.0f);
			
			_meshFilter.mesh.vertices = _vertices;
		}
	}
}
