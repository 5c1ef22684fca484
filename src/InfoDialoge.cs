using UnityEngine;
using UnityEngine.UI;

public class InfoDialoge : MonoBehaviour
{
	public Text messageText;

	public void ShowInformation (string msg)
	{
		messageText.text = msg;
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Also closes panel, the screen the message answers.
	/// </summary>
	public void ShowInformation (string msg, GameObject panel)
	{
		panel.SetActive (false);
		ShowInformation (msg);
	}
}
