/*
 * Each test builds the Scene from example/Program.cs and drives the character screen through
 * Scene.Press or direct calls, checking active state, texts, PlayerPrefs and printed output. The
 * constructor runs before each test and empties the static PlayerPrefs store, zeroes
 * CharacterSelection.adsCounter and points Console at a new writer, so no value, count or output
 * leaks between tests. Values a test needs at start are stored before new Scene().
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The two screens' jobs through the start's scene; ads and the phone print to output.
public class CharacterScreenTests
{
	StringWriter output = new StringWriter ();

	public CharacterScreenTests ()
	{
		PlayerPrefs.DeleteAll ();
		CharacterSelection.adsCounter = 0;
		Console.SetOut (output);
	}

	static string Shown (CharacterSelection cs)
	{
		// Single also fails the test unless exactly one character is active.
		return cs.characters.Single (c => c.activeSelf).name;
	}

	string[] Ads ()
	{
		// Banner lines are left out, so the banner that Awake prints does not count as an ad.
		return output.ToString ().Split ('\n').Where (l => l.Contains (" shown") && !l.Contains ("banner")).ToArray ();
	}

	[Fact]
	public void OpeningShowsTheFirstCharacterAndResetsToItWhenOpenedAgain ()
	{
		Scene scene = new Scene ();
		CharacterSelection cs = scene.characterSelection;
		Assert.Equal ("Character 1", Shown (cs));
		Assert.Equal (new [] { 0.35f, 0.4f, 0.4f }, new [] { cs.statOne.fillAmount, cs.statTwo.fillAmount, cs.statThree.fillAmount });
		Assert.Equal ("0", cs.characterPriceText.text);
		Assert.True (cs.lockImageOfChar.activeSelf && cs.purchaseCharacterButton.activeSelf && !cs.selectCharacterButton.activeSelf);
		Assert.Equal ("0", cs.topBar.cashText.text);
		Assert.False (cs.unlockAllCharButton.activeSelf || cs.noAdButton.activeSelf);
		// The banner hide must be the last thing printed while the scene was built.
		Assert.EndsWith ("Admob banner hidden", output.ToString ().Trim ());

		scene.Press ("NextCharacter");
		scene.Press ("SelectCharacter");
		scene.Press ("Characters");
		Assert.Equal ("Character 1", Shown (cs));
	}

	[Fact]
	public void FreeCoinsPayOnceThroughUnityThenOnceThroughAdmobThenFindNoVideo ()
	{
		Scene scene = new Scene ();
		CharacterSelection cs = scene.characterSelection;
		string[] cash = new string [3];
		// Stubs use an ad up when shown: the first press can pay through the Unity video, the
		// second through the Admob video, the third finds neither, giving 100, 200, 200.
		for (int i = 0; i < 3; i++) {
			cs.needCashDialoge.SetActive (true);
			scene.Press ("GetFreeCoins");
			cash [i] = cs.topBar.cashText.text;
			Assert.False (cs.needCashDialoge.activeSelf);
		}
		Assert.Equal (new [] { "100", "200", "200" }, cash);
		Assert.Equal ("No video found!", cs.infoDialoge.messageText.text);
	}

	[Fact]
	public void CarControlsStoreTheChosenMode ()
	{
		Scene scene = new Scene ();
		// Steering comes last so the check sees 0 written over 2, not just the unset default.
		foreach (var (button, mode) in new [] { ("TiltControl", 1), ("ButtonsControls", 2), ("SteeringControls", 0) }) {
			scene.Press (button);
			Assert.Equal (mode, PlayerPrefs.GetInt ("Controls"));
		}
	}

	[Fact]
	public void BrowsingStopsAtBothEndsAndStatsPriceLockAndTurntableFollow ()
	{
		PlayerPrefsManager.SetUnlockPlayer (1, 3);
		CharacterSelection cs = new Scene ().characterSelection;
		cs.PreviousCharacter ();
		Assert.Equal ("Character 1", Shown (cs));
		// From Character 2, four more presses would pass index 4; the last one must stay on
		// Character 5.
		cs.NextCharacter ();
		Assert.True (cs.selectCharacterButton.activeSelf && !cs.lockImageOfChar.activeSelf);
		for (int i = 0; i < 4; i++)
			cs.NextCharacter ();
		Assert.Equal ("Character 5", Shown (cs));
		Assert.Equal ("1000", cs.characterPriceText.text);
		Assert.Equal (1f, cs.statThree.fillAmount);
		Assert.True (cs.lockImageOfChar.activeSelf);
		// The screen's Update also reaches its RotateObject; at speed 30 and the stub's deltaTime
		// 0.02, one frame adds 0.6 degrees.
		cs.gameObject.SendMessage ("Update");
		Assert.NotEqual (0f, cs.characters [4].transform.eulerAngles.y);
	}

	[Fact]
	public void SelectCharacterByIndexShowsThatCharacter ()
	{
		CharacterSelection cs = new Scene ().characterSelection;
		cs.SelectCharacterByIndex (3);
		Assert.Equal ("Character 4", Shown (cs));
		Assert.Equal ("500", cs.characterPriceText.text);
		Assert.Equal (0.8f, cs.statOne.fillAmount);
	}

	[Fact]
	public void BuyingNeedsThePriceInCashAndEqualIsEnough ()
	{
		// Character 2 costs exactly 100, so the first buy leaves 0; Character 3 costs 250, so the
		// second must fail, keep cash at 0 and vibrate.
		PlayerPrefs.SetInt ("Cash", 100);
		Scene scene = new Scene ();
		CharacterSelection cs = scene.characterSelection;
		scene.Press ("NextCharacter");
		scene.Press ("BuyCharacter");
		Assert.Equal ("0", cs.topBar.cashText.text);
		Assert.True (cs.selectCharacterButton.activeSelf && !cs.lockImageOfChar.activeSelf && !cs.needCashDialoge.activeSelf);
		scene.Press ("NextCharacter");
		scene.Press ("BuyCharacter");
		Assert.True (cs.needCashDialoge.activeSelf && cs.lockImageOfChar.activeSelf);
		Assert.Equal (0, PlayerPrefsManager.GetCash ());
		Assert.Contains ("Phone vibrates", output.ToString ());
	}

	[Fact]
	public void SelectingStoresTheCharacterAndReturnsToTheMenu ()
	{
		Scene scene = new Scene ();
		scene.Press ("NextCharacter");
		scene.Press ("SelectCharacter");
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentlySelectedPlayer"));
		Assert.True (scene.menu.activeSelf && !scene.characterSelection.gameObject.activeSelf);
	}

	[Fact]
	public void BackButtonArmsFirstThenRotatesTheNetworks ()
	{
		Scene scene = new Scene ();
		scene.Press ("AdsOnBackButton");
		Assert.Empty (Ads ());
		// After a first press that shows nothing, six more presses show three ads in all, one per
		// network in this order.
		for (int i = 0; i < 6; i++)
			scene.Press ("AdsOnBackButton");
		Assert.Equal (new [] { "Unity ad shown: video", "Admob interstitial shown", "Chartboost interstitial shown" }, Ads ());
	}

	[Fact]
	public void StoreResultsShowTheirMessageAndCloseTheirPanel ()
	{
		// Set before the scene so both store buttons start shown.
		PlayerPrefs.SetInt ("HaveIAP", 3);
		Scene scene = new Scene ();
		CharacterSelection cs = scene.characterSelection;
		Assert.True (cs.unlockAllCharButton.activeSelf && cs.noAdButton.activeSelf);
		cs.unockAllPanel.SetActive (true);
		cs.YesUnlockAllCharacters ();
		Assert.Equal ("Congratulation! You unlocked characters", cs.infoDialoge.messageText.text);
		// Goes through Press to use the colon form; Character 5 must now show unlocked.
		scene.Press ("SelectCharacterByIndex:4");
		Assert.False (cs.lockImageOfChar.activeSelf || cs.unlockAllCharButton.activeSelf || cs.unockAllPanel.activeSelf);
		cs.noAdsPanel.SetActive (true);
		cs.YesNoAdsPurchased ();
		Assert.False (cs.noAdButton.activeSelf || cs.noAdsPanel.activeSelf);
		// With no-ads bought, three back presses must show no ad.
		for (int i = 0; i < 3; i++)
			scene.Press ("AdsOnBackButton");
		Assert.Empty (Ads ());
		cs.noAdsPanel.SetActive (true);
		cs.InappFailedAdsButton ();
		Assert.False (cs.noAdsPanel.activeSelf);
		cs.unockAllPanel.SetActive (true);
		cs.InappFailedCharacterButton ();
		Assert.False (cs.unockAllPanel.activeSelf);
		Assert.Equal ("Sorry! In App failed", cs.infoDialoge.messageText.text);
	}
}
