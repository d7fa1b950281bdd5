/*
 * Marks its GameObject in Awake so it survives scene loads.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
	void Awake()
	{
		GameObject.DontDestroyOnLoad(gameObject);
	}
}
