/*
 * Holds level-editor state in a singleton: selected and edited level, edited tutorial, a scene
 * name, a dirty flag, and an ObjectHistory component added on Awake.
 */
using UnityEngine;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
public class SavedState : Singleton<SavedState>
{
	public int selectedLevel;
	public Belsavel.Game.AppLevelMessage editedLevel;
	public Belsavel.Game.TutorialMessage editedTutorial = null;
	public ObjectHistory slotHistory;
	public string postGameScene;
	public bool levelDataIsDirty = false;
	
	void Awake()
	{
		gameObject.AddComponent<ObjectHistory>();
		slotHistory = GetComponent<ObjectHistory>();
	}
}
}
