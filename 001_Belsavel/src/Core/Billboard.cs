/*
 * Turns the object each time the manager calls UpdateBillboard so it faces the same way as the
 * camera, with the camera's up axis. It registers with BillboardManager in both Awake and
 * OnEnable, and unregisters in OnDisable and OnDestroy.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public class Billboard : MonoBehaviour, IBillboard
	{
		#region Member Variables

		public Camera m_Camera;
		public bool isActive;

		public bool autoInit;
		
		#endregion
		
		#region MonoBehaviour implementation
		
		void Awake()
		{
			Init();
		}

		void OnEnable()
		{
			Init();
		}

		void Init()
		{
			if (autoInit)
			{
				m_Camera = Camera.main;
				isActive = true;
			}
			
			BillboardManager.Instance.RegisterBillboard( this );
		}

		void OnDisable()
		{
			isActive = false;
			BillboardManager.Instance.UnregisterBillboard( this );
		}

		void OnDestroy()
		{
			isActive = false;
			BillboardManager.Instance.UnregisterBillboard( this );
		}
		#endregion
		
		public void UpdateBillboard()
		{
			if (gameObject == null)
			{
				return;
			}

			if (!isActive || m_Camera == null || !m_Camera.enabled)
			{
				return;
			}
			
			// Aims along the camera's backward direction, so the object's forward points back
			// toward the camera's plane and its up matches the camera's up.
			transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.back,
			                 m_Camera.transform.rotation * Vector3.up);
		}
	}
}
