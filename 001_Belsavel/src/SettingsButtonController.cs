/*
 * Each press of the settings button presents the settings dialog with a newly created controller.
 */
using UnityEngine;

using Belsavel.Game;

public class SettingsButtonController : MonoBehaviour
{
	public SettingsButtonController()
	{

	}
	
	public void PressedSettingsButton()
	{
		var settings = new SettingsViewController();
		SettingsViewController.Present(settings);
	}
}
