using UnityEngine;

public class AlphaFade : MonoBehaviour {

	Material m;

	// Use this for initialization
	void Start () {
		m = GetComponent<Renderer>().material;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time >= 0.5f)
		{
			Color newColor = m.color;

			newColor.r = 0.6f;
			newColor.g = 0.75f;
			newColor.b = 1.0f;
			newColor.a -= Time.deltaTime*2;

			GetComponent<Renderer>().material.color = newColor;

			transform.localScale = new Vector3(1.5F, 1.5F, 0) * Time.time;
		}
	}
}
