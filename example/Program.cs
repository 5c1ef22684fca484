/*
 * Runs the character screen outside Unity: Scene wires its components by hand, then each
 * command-line argument is pressed in turn and the state printed after it. Scene's constructor
 * sends Awake to the AdsManager, opens the hidden screen, which sends it OnEnable, and then sends
 * Start. Press dispatches on the text before a colon, prints any exception, and runs one Update
 * frame while the screen is active. Describe only reads state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: plays Unity's part for the two menu screens, then presses the buttons named on the command line.
Scene scene = new Scene ();
Console.WriteLine (scene.Describe ());
// All presses share one Scene and the static PlayerPrefs store, so each button acts on what
// earlier ones left; with no arguments only the opening state prints.
foreach (string button in args) {
	Console.WriteLine ("> " + button);
	scene.Press (button);
	Console.WriteLine (scene.Describe ());
}

// One scene as the inspector would fill it, the character screen opened from the menu.
public class Scene
{
	public GameObject menu = new GameObject ("Menu");
	public CharacterSelection characterSelection;
	public CarControlsSettings carControls;

	public Scene ()
	{
		AdsManager ads = new GameObject ("AdsManager").AddComponent<AdsManager> ();
		// The ids must be non-empty: the ad stubs count an ad as ready or loaded only with a
		// non-empty id.
		ads.unityGameId = "unity-game";
		ads.admobBannerId = "admob-banner";
		ads.admobInterstitialId = "admob-interstitial";
		ads.admobRewardedVideoId = "admob-rewarded";
		// Sent by hand because AddComponent here does not run Awake; it sets AdsManager.instance
		// and loads the ads ahead of the screen's Start.
		ads.gameObject.SendMessage ("Awake");

		// Built inactive so OpenCharacterSelection's SetActive(true) is an off-to-on change, the
		// only change that sends OnEnable.
		GameObject screen = Hidden ("Characters");
		CharacterSelection cs = characterSelection = screen.AddComponent<CharacterSelection> ();
		cs.characterRenderer = screen.AddComponent<RotateObject> ();
		// Character i pairs by index with charactersPrices, so Character 2 costs 100 and Character
		// 5 costs 1000.
		cs.characters = Enumerable.Range (1, 5).Select (i => new GameObject ("Character " + i)).ToArray ();
		cs.charactersPrices = new [] { 0, 100, 250, 500, 1000 };
		cs.lockImageOfChar = new GameObject ("Lock");
		cs.selectCharacterButton = new GameObject ("Select");
		cs.purchaseCharacterButton = new GameObject ("Buy");
		cs.statOne = new GameObject ("Stat 1").AddComponent<Image> ();
		cs.statTwo = new GameObject ("Stat 2").AddComponent<Image> ();
		cs.statThree = new GameObject ("Stat 3").AddComponent<Image> ();
		cs.topBar = new GameObject ("Top bar").AddComponent<TopBarScript> ();
		cs.topBar.cashText = new GameObject ("Cash").AddComponent<Text> ();
		cs.characterPriceText = new GameObject ("Price text").AddComponent<Text> ();
		cs.characterPriceText.transform.parent = new GameObject ("Price").transform;
		cs.buttonAudioSource = screen.AddComponent<AudioSource> ();
		cs.needCashDialoge = Hidden ("Need cash dialog");
		cs.unockAllPanel = Hidden ("Unlock all panel");
		cs.noAdsPanel = Hidden ("No ads panel");
		cs.unlockAllCharButton = new GameObject ("Unlock all button");
		cs.noAdButton = new GameObject ("No ads button");
		cs.infoDialoge = Hidden ("Info dialog").AddComponent<InfoDialoge> ();
		cs.infoDialoge.messageText = new GameObject ("Info text").AddComponent<Text> ();

		carControls = new GameObject ("Car controls").AddComponent<CarControlsSettings> ();
		carControls.buttonAudioSource = carControls.gameObject.AddComponent<AudioSource> ();

		OpenCharacterSelection ();
		screen.SendMessage ("Start");
	}

	static GameObject Hidden (string name)
	{
		GameObject hidden = new GameObject (name);
		hidden.SetActive (false);
		return hidden;
	}

	// The menu's Characters button.
	public void OpenCharacterSelection ()
	{
		characterSelection.TakeMyReference (menu);
		menu.SetActive (false);
		characterSelection.gameObject.SetActive (true);
	}

	// Presses a button, then runs one frame; an error is printed, as Unity logs it.
	public void Press (string button)
	{
		CharacterSelection cs = characterSelection;
		// SelectCharacterByIndex:4 splits into the name and 4; with no part after the colon,
		// parts[1] throws IndexOutOfRangeException, which the catch prints.
		string[] parts = button.Split (':');
		try {
			switch (parts [0]) {
			case "NextCharacter": cs.NextCharacter (); break;
			case "PreviousCharacter": cs.PreviousCharacter (); break;
			case "SelectCharacterByIndex": cs.SelectCharacterByIndex (int.Parse (parts [1])); break;
			case "BuyCharacter": cs.BuyCharacter (); break;
			case "SelectCharacter": cs.SelectCharacter (); break;
			case "GetFreeCoins": cs.GetFreeCoins (); break;
			case "AdsOnBackButton": cs.AdsOnBackButton (); break;
			case "SteeringControls": carControls.SteeringControls (); break;
			case "TiltControl": carControls.TiltControl (); break;
			case "ButtonsControls": carControls.ButtonsControls (); break;
			case "Characters": OpenCharacterSelection (); break;
			default: Console.WriteLine ("Unknown button: " + button); return;
			}
		} catch (Exception e) {
			Console.WriteLine ("Error in " + button + ": " + e.Message);
		}
		// No frame runs while the screen is inactive, so after a press that closes it neither the
		// screen nor its turntable updates.
		if (cs.gameObject.activeSelf) {
			cs.gameObject.SendMessage ("Update");
		}
	}

	public string Describe ()
	{
		CharacterSelection cs = characterSelection;
		// The first active character, or none when all are hidden.
		GameObject shown = cs.characters.FirstOrDefault (c => c.activeSelf);
		GameObject[] parts = { cs.characterPriceText.transform.parent.gameObject, cs.lockImageOfChar, cs.purchaseCharacterButton, cs.selectCharacterButton, cs.needCashDialoge, cs.unockAllPanel, cs.noAdsPanel, cs.unlockAllCharButton, cs.noAdButton, cs.infoDialoge.gameObject };
		// The stored mode indexes the array by PlayerPrefs "Controls": 0 Steering, 1 Tilt, 2
		// Buttons, and an unset key reads 0; any other stored value throws.
		return "  Screen: " + (cs.gameObject.activeSelf ? "Characters" : "Menu") + ", on the turntable: " + (shown == null ? "none" : shown.name + " turned " + shown.transform.eulerAngles.y.ToString ("0.0") + "°")
			+ "\n  Stats: " + cs.statOne.fillAmount + " " + cs.statTwo.fillAmount + " " + cs.statThree.fillAmount + ", price " + cs.characterPriceText.text + ", cash " + cs.topBar.cashText.text
			+ "\n  Shown: " + string.Join (", ", parts.Where (p => p.activeSelf).Select (p => p.name))
			+ (cs.infoDialoge.gameObject.activeSelf ? "\n  Info: " + cs.infoDialoge.messageText.text : "")
			+ "\n  Stored controls: " + new [] { "Steering", "Tilt", "Buttons" } [PlayerPrefs.GetInt ("Controls")];
	}
}
