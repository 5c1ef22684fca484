using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of ../shared/JOBS.md, run through the start's scene. PlayerPrefs and the static ad rotation are
/// reset for each test; what the ads and the phone print is caught in output.
/// </summary>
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
		return cs.characters.Single (c => c.activeSelf).name;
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
		Assert.EndsWith ("Admob banner hidden", output.ToString ().Trim ());

		scene.Press ("NextCharacter");
		scene.Press ("SelectCharacter");
		scene.Press ("Characters");
		Assert.Equal ("Character 1", Shown (cs));
		Assert.Equal ("0", cs.characterPriceText.text);
	}

	[Fact]
	public void FreeCoinsPayOnceThroughUnityThenOnceThroughAdmobThenFindNoVideo ()
	{
		Scene scene = new Scene ();
		CharacterSelection cs = scene.characterSelection;
		string[] cash = new string [3];
		for (int i = 0; i < 3; i++) {
			cs.needCashDialoge.SetActive (true);
			scene.Press ("GetFreeCoins");
			cash [i] = cs.topBar.cashText.text;
			Assert.False (cs.needCashDialoge.activeSelf);
		}
		Assert.Equal (new [] { "100", "200", "200" }, cash);
		Assert.Equal ("No video found!", cs.infoDialoge.messageText.text);
		Assert.Contains ("Admob rewarded video shown", output.ToString ());
	}

	[Fact]
	public void CarControlsStoreTheChosenMode ()
	{
		Scene scene = new Scene ();
		foreach (var (button, mode) in new [] { ("TiltControl", 1), ("ButtonsControls", 2), ("SteeringControls", 0) }) {
			scene.Press (button);
			Assert.Equal (mode, PlayerPrefs.GetInt ("Controls"));
		}
	}
}
