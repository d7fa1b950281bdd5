/*
 * Scrolls the main camera up and down while the user drags on empty space in the level editor, and
 * only for mining levels. A touch that begins without hitting any collider arms dragging. Each
 * move frame then shifts the camera's y by the vertical touch delta, within limits taken from the
 * board height. Ending or cancelling the touch disarms dragging.
 */
using UnityEngine;
using Belsavel.InputHandling;

namespace Belsavel.Game {
public class LevelEditorCameraMovement : MonoBehaviour
{
    /// <summary>
    /// These margins bound vertical scrolling. The camera keeps moving down only while the board
    /// height exceeds its depth below zero plus 13.5. It keeps moving up only while its y is below
    /// 4.5.
    /// </summary>
    public const float CAMERA_BOARD_DOWN_OFFSET = 13.5f;
    public const float CAMERA_BOARD_UP_OFFSET = 4.5f;
    public float moveSensitivityY;
    public bool invertMoveY;

    private Camera _camera;
    /// <summary>
    /// This is set only when a touch begins on empty space, and it gates Moved handling until the
    /// touch ends or is cancelled.
    /// </summary>
    private bool _canMove;
	
    private void Start()
	{
        _camera = Camera.main;
	}
	
	private void Update()
	{
        switch (TouchInput.Phase)
        {
            case TouchPhase.Began:
                if (Singleton<GameEditor.EditorBoardController>.Instance.editedLevel.goal.levelType == LevelType.Mining && !Singleton<GameEditor.EditorBoardController>.Instance.disabled) {
                    if (TouchInput.IsTouching) {
                        var touchRay = Camera.main.ScreenPointToRay(TouchInput.TouchPosition);
                        RaycastHit hit;
                        // A ray that hits any collider means the touch landed on something, so the
                        // camera does not move for the rest of this touch.
                        if (!Physics.Raycast(touchRay, out hit)) {
                            _canMove = true;
                        }
                    }
                }
                break;
            case TouchPhase.Moved:
                if (_canMove) 
                {
                    Vector2 delta = TouchInput.TouchDeltaPosition;
                    // For example, with board height 30 and camera y -10, the test is 30 > 10 +
                    // 13.5, so movement is allowed. At y -17 the test fails, and only a negative
                    // delta.y gets through.
                    if (Singleton<GameEditor.EditorBoardController>.Instance.board.Height > _camera.transform.position.y * -1 + CAMERA_BOARD_DOWN_OFFSET || delta.y < 0) {
                        if (CAMERA_BOARD_UP_OFFSET > _camera.transform.position.y || delta.y > 0) {
                            float delY = delta.y * moveSensitivityY * Time.deltaTime;
                            // Without invertMoveY the step is negated, so an upward drag moves the
                            // camera down. Under this mapping, a negative delta.y at the lower
                            // limit moves the camera back up.
                            delY = invertMoveY ? delY : delY * -1;
                            _camera.transform.position += new Vector3(0, delY, 0);
                        }
                    }
                }
                break;
            case TouchPhase.Ended:
            case TouchPhase.Canceled:
                _canMove = false;
                break;
        }
	}
}
}
