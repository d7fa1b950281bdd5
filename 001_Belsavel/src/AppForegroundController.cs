using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This manages the canvas that sits above the main camera BUT below the UI/HUD canvas
/// The goal of this canvas is to render things above the game board but not require the centering
/// consideration of our main UI canvas. Instead elements on this UI canvas are oriented taking into
/// consideration the resolution aspect ratio so that their positioning can use the matching 3d scene space
/// </summary>
public class AppForegroundController : MonoBehaviour 
{
	public Camera _camera;

	void OnEnable()
	{
		_camera.Resume ();
	}

}
