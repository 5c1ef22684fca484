/*
 * Copies the stored cash into cashText, only when Initialization is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour
{
	public Text cashText;

	public void Initialization ()
	{
		cashText.text = PlayerPrefsManager.GetCash ().ToString ();
	}
}
