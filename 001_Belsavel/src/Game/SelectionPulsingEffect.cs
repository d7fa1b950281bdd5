/*
 * Pulses the material color of every child renderer between two colors while the object is
 * selected, and eases it back to the start color after deselection. The selection callbacks only
 * flip IsPulsing, and Update computes the blend and applies it.
 */
using UnityEngine;

using Belsavel.InputHandling;

namespace Belsavel.Game
{
	public class SelectionPulsingEffect : MonoBehaviour, ISelectionSubscriber
	{
		#region Member Variables

		public Color colorStart = Color.black;
		public Color colorEnd = Color.gray;
		public float frequency = 1f;
		public float disableSpeed = 0.75f;

		private static float pi4 = 4 * Mathf.PI;
		private float timer = 0f;
		private bool isPulsing = false;
		private float lerp = 0f;
		
		private bool IsPulsing
		{
			get { return isPulsing; }
			
			set { 
				isPulsing = value;
				if ( isPulsing )
				{
					timer = 0f;
				}
			}
		}
		
		#endregion
		
		#region MonoBehaviour
		
		void Start () 
		{
			// Adds 1 to each RGB channel of both colors once, so the defaults black and gray
			// become 1,1,1 and 1.5,1.5,1.5 before blending.
			colorStart = new Color(colorStart.r + 1f, colorStart.g + 1f, colorStart.b + 1f, colorStart.a);
			colorEnd = new Color(colorEnd.r + 1f, colorEnd.g + 1f, colorEnd.b + 1f, colorEnd.a);

		}

		#endregion
		
		#region ISelectionSubscriber implementation

		public void OnManagedSelection()
		{
			IsPulsing = true;
		}
		
		public void OnManagedDeselection()
		{
			IsPulsing = false;
		}
		
		public bool IsActive()
		{
			return enabled;
		}


		private void UpdateMaterials()
		{
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			if(renderers == null)
			{
				return;
			}
			for (int i = 0; i < renderers.Length; i++)
			{
				renderers[i].material.color = Color.Lerp(colorStart, colorEnd, lerp);
			}
		}
		#endregion

		void Update()
		{
			if(frequency == 0)
			{
				return;
			}
			if (IsPulsing)
			{
				timer += Time.deltaTime;
				// A sine mapped into the range 0 to 1. With frequency 1 it completes a cycle every
				// 0.5 s, and the timer reset on selection makes it start at 0.5.
				lerp = (Mathf.Sin (timer * pi4 * frequency) / 2f) + 0.5f;
				UpdateMaterials();

			}
			else if (lerp != 0f)
			{
				// Falls linearly by 4π times frequency times disableSpeed per second, about 9.4
				// with the defaults, so a full blend of 1 returns to colorStart in roughly 0.1 s.
				lerp = Mathf.Clamp(lerp - Time.deltaTime * pi4 * frequency * disableSpeed, 0f, 1f);
				UpdateMaterials ();
			}

		}
	}
}
