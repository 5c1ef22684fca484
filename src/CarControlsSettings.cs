using UnityEngine;

/// <summary>
/// Handlers only play the click sound; nothing here stores or applies the chosen control mode.
/// </summary>
public class CarControlsSettings : MonoBehaviour
{
	public AudioSource buttonAudioSource;

	public CarControlsSettings ()
	{
	}

	private void Start ()
	{

	}

	
	public void SteeringControls ()
	{
		buttonAudioSource.Play ();
		
	}

	public void TiltControl ()
	{
			buttonAudioSource.Play ();
	}

	public void ButtonsControls ()
	{
			buttonAudioSource.Play ();
	}
}
