/*
 * When the animator enters this state, it looks up each name in objectName under the animator's
 * transform and activates the objects it finds. On exit it deactivates the same cached objects.
 * foundGameObject carries them from enter to exit, index for index with objectName.
 */
using UnityEngine;

public class GameObjectEnableStateMachineBehavior : StateMachineBehaviour {


    public string[] objectName;

    /// <summary>
    /// Filled on enter and read on exit, so objectName must keep the same length between the two
    /// calls.
    /// </summary>
    GameObject[] foundGameObject;

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        foundGameObject = new GameObject[objectName.Length];
        for (int i = 0; i < objectName.Length; i++)
        {
            Transform child = animator.gameObject.transform.FindChild(objectName[i]);
            // A missing name leaves a null slot, which both loops skip.
            foundGameObject[i] = child != null ? child.gameObject : null;
            if (foundGameObject[i] != null)
            {
                foundGameObject[i].SetActive(true);
            }   
        }
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        for (int i = 0; i < objectName.Length; i++)
        {
            if (foundGameObject[i] != null)
            {
                foundGameObject[i].SetActive(false);
            }
        }
	}
}
