using UnityEngine;

/// <summary>
/// Handlers play the click sound and store the chosen control mode: steering 0, tilt 1, buttons 2.
/// </summary>
public class CarControlsSettings : MonoBehaviour
{
	public AudioSource buttonAudioSource;

	private void Start ()
	{

	}

	
	public void SteeringControls ()
	{
		buttonAudioSource.Play ();
		PlayerPrefs.SetInt ("Controls", 0);
	}

	public void TiltControl ()
	{
			buttonAudioSource.Play ();
			PlayerPrefs.SetInt ("Controls", 1);
	}

	public void ButtonsControls ()
	{
			buttonAudioSource.Play ();
			PlayerPrefs.SetInt ("Controls", 2);
	}
}
