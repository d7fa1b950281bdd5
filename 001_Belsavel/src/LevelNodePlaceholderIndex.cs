/*
 * Unity component that only holds a public level id on its object.
 */
using UnityEngine;

public class LevelNodePlaceholderIndex : MonoBehaviour
{
	public int levelId;
}
