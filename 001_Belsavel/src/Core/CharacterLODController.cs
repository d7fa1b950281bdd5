/*
 * Swaps the skinned mesh and material each frame based on the squared distance to the main camera.
 * Start first checks that there is one more mesh than distances and as many materials as meshes,
 * and disables the component otherwise.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public class CharacterLODController : MonoBehaviour
	{
		public Mesh[] lodMeshes;				//shared mesh locations
		public Material[] materials;			//materials list
		public float[] distances;				//distance to change the LOD
		private Vector3 camPos;					//positions of the cameras
		private float[] distancesSquared;		//squared distance to change LOD

		void Start()
		{
			if (lodMeshes.Length != distances.Length + 1) 
			{
				Debug.LogWarning(string.Format("{0}: doesn't have proper inputs.  Make sure the number of meshes is one more than the number of distances.", this.name));
				this.enabled = false;
				return;
			}
			
			if (lodMeshes.Length != materials.Length)
			{
				Debug.LogWarning(string.Format("{0}: doesn't have proper inputs.  Make sure the number of meshes is equal to the number of materials.", this.name));
				this.enabled = false;
				return;
			}
			
			distancesSquared = new float[distances.Length];
			for (int i = 0; i < distances.Length; i++)
			{
				distancesSquared[i] = distances[i] * distances[i];
			}
		}

		void Update()
		{
			camPos = Camera.main.transform.position;
			SkinnedMeshRenderer sMeshLOD = GetComponent<SkinnedMeshRenderer>();
			float camToSelfDist = (camPos - this.transform.position).sqrMagnitude;
			float dist = float.MaxValue;
			float prevDist = float.MaxValue;
			// Each threshold opens a band between it and the previous one, and band i picks mesh
			// index length-i-1. Example with distances 20 and 10 and three meshes: the squared
			// values are 400 and 100, so beyond 20 gives mesh 2, between 10 and 20 gives mesh 1,
			// and under 10 gives mesh 0 below. A distance exactly on a threshold changes nothing.
			for (int i = 0; i < distancesSquared.Length; i++)
			{
				dist = distancesSquared[i];
				if (camToSelfDist > dist && camToSelfDist < prevDist)
				{
					sMeshLOD.sharedMesh = lodMeshes[lodMeshes.Length-i-1];
					this.GetComponent<Renderer>().material = materials[lodMeshes.Length-i-1];
				}
				
				prevDist = dist;
			}
			
			// Highest LOD
			if (camToSelfDist > 0 && camToSelfDist < prevDist)
			{
				sMeshLOD.sharedMesh = lodMeshes[0];
				this.GetComponent<Renderer>().material = materials[0];
			}
		}
	}
}
