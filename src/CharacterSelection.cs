/*
 * Runs a character-selection screen where the player browses character models, buys or selects one
 * and returns to an earlier screen. Each time the screen is enabled it resets to the first
 * character and refreshes the top bar, price, lock state and in-app purchase buttons. Browsing
 * swaps which model is active, points the rotator at it and refreshes stats, locks and price. An
 * unlock is stored as the value 3 through PlayerPrefsManager, and CheckForLocks reads it back to
 * choose between the select and purchase controls. Rewarded-video coins are paid right away after
 * a Unity video, or later through the AdsManager.playerSelectionReward flag polled in Update.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CharacterSelection : MonoBehaviour
{

	/// <summary>
	/// Indexes characters and charactersPrices in parallel, so charactersPrices needs at least as
	/// many entries as characters.
	/// </summary>
	private int currentCharacterIndex;
	public  RotateObject  characterRenderer;
	public GameObject[] characters;
	public int[] charactersPrices;

	public GameObject lockImageOfChar;
	public GameObject selectCharacterButton;
	public GameObject purchaseCharacterButton;

	public Image statOne;
	public Image statTwo;
	public Image statThree;
	public TopBarScript topBar;

	public Text characterPriceText;
	public AudioSource buttonAudioSource;
	/// <summary>
	/// previousScreen stays null until TakeMyReference is called; characterSelectionScreen is set
	/// in Start.
	/// </summary>
	private GameObject previousScreen,characterSelectionScreen;
	private AsyncOperation ao;
	public GameObject Loading;
 
	public Image loadingRadial;
	public Text loadingText;

	/// <summary>
	/// Static, so the position in the ad rotation of AdsOnBackButton is shared by all instances and
	/// survives this screen being disabled.
	/// </summary>
	public static int adsCounter = 0;
	[Header ("Rewarded Video")]
	[Space (2)]
	public GameObject needCashDialoge;
	public GameObject unockAllPanel;
	public GameObject noAdsPanel;

	public GameObject unlockAllCharButton;
	public GameObject noAdButton;

	public InfoDialoge infoDialoge;
	/// <summary>
	/// HideAllCharacters must run before CharacterInitialization, so that only the first model ends
	/// up active; the index returns to 0 on every enable.
	/// </summary>
	private void OnEnable ()
	{
		HideAllCharacters (); 
		CharacterInitialization (); 
		topBar.Initialization ();
		UpdatePrices (); 
		CheckForLocks (); 
		CheckForAdButton ();
		AdsManager.instance.HideAdmobBanner ();
	}


	void Start ()
	{ 
		characterSelectionScreen = this.gameObject;

	}

	void  HideAllCharacters ()
	{
		foreach (GameObject charac in characters) {
			charac.SetActive (false);
		}
	}
	
	
	void  CharacterInitialization ()
	{
		currentCharacterIndex = 0; 
		SetCharacterStats (currentCharacterIndex);
		characters [currentCharacterIndex].SetActive (true);
		characterRenderer.SetWhatToRotate (characters [currentCharacterIndex].transform);
	}

	void  UpdatePrices ()
	{
		characterPriceText.text = charactersPrices [currentCharacterIndex].ToString ();
	}

	/// <summary>
	/// The flag is cleared before paying out, so each reward raised by AdsManager is paid once.
	/// </summary>
	void Update ()
	{
		if (AdsManager.instance != null) {
			if (AdsManager.instance.playerSelectionReward) {
				AdsManager.instance.playerSelectionReward = false;
				GoogleRewardPlayer ();
			}
		}
	}

	public void NextCharacter ()
	{
		buttonAudioSource.Play ();
 

		characters [currentCharacterIndex].SetActive (false);
		// The index stops at the last character, so Next on the last one deactivates and
		// reactivates the same model.
		if (currentCharacterIndex < characters.Length - 1) {
			currentCharacterIndex ++;
		}
		characters [currentCharacterIndex].SetActive (true);
		characterRenderer.SetWhatToRotate (characters [currentCharacterIndex].transform);
 
		SetCharacterStats (currentCharacterIndex);
		CheckForLocks ();
		characterPriceText.text = charactersPrices [currentCharacterIndex].ToString ();
	}

	public void PreviousCharacter ()
	{
		buttonAudioSource.Play ();
		characters [currentCharacterIndex].SetActive (false);
		if (currentCharacterIndex > 0) {
			currentCharacterIndex --;
		}
		characters [currentCharacterIndex].SetActive (true);
		characterRenderer.SetWhatToRotate (characters [currentCharacterIndex].transform);
		SetCharacterStats (currentCharacterIndex);
		CheckForLocks ();
		characterPriceText.text = charactersPrices [currentCharacterIndex].ToString ();
	}

	/// <summary>
	/// i must be a valid index into both characters and charactersPrices.
	/// </summary>
	public void SelectCharacterByIndex (int i)
		{
		buttonAudioSource.Play ();
		characters [currentCharacterIndex].SetActive (false);
		currentCharacterIndex = i;
		characters [currentCharacterIndex].SetActive (true);
		characterRenderer.SetWhatToRotate (characters [currentCharacterIndex].transform);
		SetCharacterStats (currentCharacterIndex);
		CheckForLocks ();
		characterPriceText.text = charactersPrices [currentCharacterIndex].ToString ();
		} 

	public void UnLockAllCharacters ()
	{
		// Marks every index as unlocked with 3, the value CheckForLocks tests for.
		for (int i = 0; i < characters.Length; i++) {
			PlayerPrefsManager.SetUnlockPlayer (i, 3);
		}
		CheckForLocks ();
		characterPriceText.text = charactersPrices [currentCharacterIndex].ToString ();
	}

	public void CheckForLocks ()
	{ 
			// Only the exact value 3 counts as unlocked; any other stored value shows the lock
			// image, the purchase button and the price panel, which is the parent of the price
			// text.
			if (PlayerPrefsManager.GetUnlockPlayer (currentCharacterIndex) == 3) {
				lockImageOfChar.SetActive (false);
				purchaseCharacterButton.SetActive (false);
				characterPriceText.transform.parent.gameObject.SetActive (false);
				selectCharacterButton.SetActive (true);
			} else { 
				lockImageOfChar.SetActive (true);
				purchaseCharacterButton.SetActive (true);
				characterPriceText.transform.parent.gameObject.SetActive (true);
				selectCharacterButton.SetActive (false);
			}
	
	}

	/// <summary>
	/// Indices 0 to 4 have fixed bar fills; any other ID leaves the three bars as they were.
	/// </summary>
	public void SetCharacterStats (int ID)
	{
		if (ID == 0) {
			statOne.fillAmount = 0.35f;
			statTwo.fillAmount = 0.4f;
			statThree.fillAmount = 0.4f;
		} else if (ID == 1) {
			statOne.fillAmount = 0.45f;
			statTwo.fillAmount = 0.5f;
			statThree.fillAmount = 0.46f;
        } else if (ID == 2) {
			statOne.fillAmount = 0.52f;
			statTwo.fillAmount = 0.55f;
			statThree.fillAmount = 0.54f;
        } else if (ID == 3) {
			statOne.fillAmount = 0.8f;
			statTwo.fillAmount = 0.8f;
			statThree.fillAmount = 0.8f;
        } else if (ID == 4) {
			statOne.fillAmount = 0.9f;
			statTwo.fillAmount = 0.8f;
			statThree.fillAmount = 1f;
		}
	}

	public void SelectCharacter ()
	{ 
		buttonAudioSource.Play ();
		
		PlayerPrefsManager.SetCurrentlySelectedPlayer (currentCharacterIndex);
		GoToPreviousScreen();
	}

	public void BuyCharacter ()
	{
		buttonAudioSource.Play ();
		// A price equal to the cash is enough: a price of 500 with 500 cash buys the character and
		// deducts 500.
		if (charactersPrices [currentCharacterIndex] <= PlayerPrefsManager.GetCash ()) {
			PlayerPrefsManager.SetUnlockPlayer (currentCharacterIndex, 3);
			PlayerPrefsManager.DeductCash (charactersPrices [currentCharacterIndex]);
			CheckForLocks ();
			topBar.Initialization ();
		} else { 
			needCashDialoge.SetActive (true);
			Handheld.Vibrate ();
		}   
	}

	public void GetFreeCoins ()
	{
		buttonAudioSource.Play ();

		// Unity Ads is tried first, the Admob rewarded video second, and the value 4 is passed to
		// ShowAdmobRewardBasedVideo as is; with neither available the player gets the no-video
		// message.
		if (Advertisement.IsReady ()) {
			AdsManager.instance.ShowUnityRewardedVideoForCharacterSelectCoins ();
		} else if (AdsManager.instance.rewardBasedVideo.IsLoaded ()) {
			AdsManager.instance.ShowAdmobRewardBasedVideo (4);
			return;
		}
		else
		{
			NoCharacterSelectionReward();
			return;
		}
		// Reached only when a Unity video was started; the Admob reward is paid through the flag
		// handled in Update.
		YesCharacterSelectionReward ();}
	

	void GoogleRewardPlayer ()
	{ 
		// Both reward paths call PlayerPrefsManager.SetCash with 100, close the need-cash dialog
		// and refresh the top bar so the shown balance follows.
		PlayerPrefsManager.SetCash (100);
		needCashDialoge.SetActive (false);
		infoDialoge.ShowInformation ("You received coins"); topBar.Initialization ();

	}
	public void YesCharacterSelectionReward ()
	{
		PlayerPrefsManager.SetCash (100);
		needCashDialoge.SetActive (false);
		infoDialoge.ShowInformation ("You received coins");
		topBar.Initialization ();
	}

	public void NoCharacterSelectionReward ()
	{
		needCashDialoge.SetActive (false);
		infoDialoge.ShowInformation ("No video found!");
	}

	public void YesUnlockAllCharacters ()
	{
		PlayerPrefsManager.SetUnlockAllCharacters (3);
		UnLockAllCharacters ();
		CheckForAdButton ();
		infoDialoge.ShowInformation ("Congratulation! You unlocked characters", unockAllPanel);
	}
	public void YesNoAdsPurchased ()
	{ 
		PlayerPrefsManager.SetAdsPurchased(3);
		CheckForAdButton ();
		infoDialoge.ShowInformation ("Congratulation! You removed ads", noAdsPanel);
	}

	public void InappFailedAdsButton ()
	{ 
		CheckForAdButton ();
		infoDialoge.ShowInformation ("Sorry! In App failed", noAdsPanel);
	} 
	public void InappFailedCharacterButton ()
	{ 
		CheckForAdButton ();
		infoDialoge.ShowInformation ("Sorry! In App failed", unockAllPanel);
	} 
	/// <summary>
	/// When GetHaveIAP is not 3 both purchase buttons are hidden; otherwise each one stays visible
	/// until its own stored flag becomes 3.
	/// </summary>
	void CheckForAdButton ()
	{
		if (PlayerPrefsManager.GetHaveIAP () == 3) {
			if (PlayerPrefsManager.GetAdsPurchased () == 3) {
				noAdButton.SetActive (false);
			} else {
				noAdButton.SetActive (true);
			}
			if (PlayerPrefsManager.GetUnlockAllCharacters () == 3) {
				unlockAllCharButton.SetActive (false);
			} else {
				unlockAllCharButton.SetActive (true);
			}
		} else {
			noAdButton.SetActive (false);
			unlockAllCharButton.SetActive (false);
		}
	}

	/// <summary>
	/// Shows load progress on the radial and as a percentage, so a progress of 0.45 shows 45%.
	/// Unity holds progress at 0.9 while activation is held back, so reaching exactly 0.9 shows
	/// 100% and allows activation.
	/// </summary>
	IEnumerator LoadTheLevel (int sceneBuildIndex)
	{
		ao = SceneManager.LoadSceneAsync (sceneBuildIndex); 
		while (!ao.isDone) {
			loadingRadial.fillAmount = ao.progress;
			loadingText.text = ((int)(ao.progress * 100)).ToString () + "%";
			if (ao.progress == 0.9f) {
				loadingRadial.fillAmount = 1;
				loadingText.text = 100.ToString () + "%";
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// Same loading loop as the build-index overload, but selects the scene by name.
	/// </summary>
	IEnumerator LoadTheLevel (string sceneName)
	{
		ao = SceneManager.LoadSceneAsync (sceneName); 
		while (!ao.isDone) {
			loadingRadial.fillAmount = ao.progress;
			loadingText.text = ((int)(ao.progress * 100)).ToString () + "%";
			if (ao.progress == 0.9f) {
				loadingRadial.fillAmount = 1;
				loadingText.text = 100.ToString () + "%";
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}

	public void TakeMyReference (GameObject reference)
	{ 
		previousScreen = reference;
		
	}
	
	/// <summary>
	/// Needs Start to have run and TakeMyReference to have been called, since both screen
	/// references are used here.
	/// </summary>
	public void GoToPreviousScreen ()
	{ 
		characterSelectionScreen.SetActive (false );
		previousScreen.SetActive (true);
	}

	/// <summary>
	/// The first call with backBtnAdCounter at 0 only stores 3 and shows no ad. Later calls show
	/// ads unless ShowAds is 3, and adsCounter cycles 0, 1, 2: a Unity ad (Admob if Unity is not
	/// ready), then an Admob interstitial, then Chartboost.
	/// </summary>
	public void AdsOnBackButton ()
	{
		if (PlayerPrefs.GetInt ("backBtnAdCounter") == 0) {
			PlayerPrefs.SetInt ("backBtnAdCounter", 3);
		} else {
			
			if (PlayerPrefs.GetInt ("ShowAds") != 3) {
				if (adsCounter == 0) {
					if (Advertisement.IsReady ()) {
						AdsManager.instance.ShowUnityAd ();
					} else {
						AdsManager.instance.ShowAdmobInterstitial ();
					}
					adsCounter = 1;
				} else if (adsCounter == 1) {
					AdsManager.instance.ShowAdmobInterstitial ();
					adsCounter = 2;
				} else if (adsCounter == 2) {
					if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
						AdsManager.instance.ShowChartboostInterstitial ();
					} else {
						AdsManager.instance.ShowAdmobInterstitial ();
						// Admob fills in when no Chartboost interstitial is available, and caching
						// one lets the next pass through the rotation use Chartboost.
						ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
					}
					adsCounter = 0;
				}
			}}
	
	} 

}
