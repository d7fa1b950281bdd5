using UnityEngine;
using System.Collections.Generic;

// Scrolls UVs in a Unity object at the specified speed.
public class ScrollingUVs : MonoBehaviour
{
	List<Material> materials;						//list of the objects materials
	public Vector2	origin	=	new Vector2(0, 0);						//Texture origin
	public	Vector2	speed	=	new Vector2(0, 0);						//Texture scroll speed
	Vector2			offset	=	new Vector2(0, 0);						//UV texture offset

	// The referenced material's texture will scroll at the specified speed
	void Start()
	{
		materials = new List<Material>();
		Renderer[] renderers = GetComponentsInChildren<Renderer>();

		for(int i = 0; i < renderers.Length; i++)
		{
			for(int j = 0; j < renderers[i].materials.Length; j++)
			{
				materials.Add(renderers[i].materials[j]);
			}
		}
		offset = origin;	//Set the texture location where to scroll to initially
	}

	void Update()
	{
		//Increment offset based on given speed and repeats every unit so offset
		offset += speed * Time.deltaTime;
		offset.Set(Mathf.Repeat(offset.x, 1.0f), Mathf.Repeat(offset.y, 1.0f));

		for(int i = 0; i < materials.Count; i++)
		{
			materials[i].SetTextureOffset("_MainTex", offset);	//Set the texture offset of the main texture
		}
	}
}
