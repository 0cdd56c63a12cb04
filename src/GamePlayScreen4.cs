/*
 * Shows the finished look. On activation it rebuilds the character from indices saved in
 * PlayerPrefs, taking sprites from GameDataManager arrays and the screen's own background list.
 * The six extra makeup and jewellery layers stay hidden on the first activation and are shown with
 * their saved sprites on later ones. Background buttons save a new index and flash a highlight.
 * Several pairs of methods hide the on-screen controls before a capture or share and show them
 * again afterwards, and Escape opens the exit dialog held by ScreenManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScreen4 : BaseScreen {

	/// <summary>
	/// Set in Awake so other scripts can reach the live screen; a later instance's Awake replaces
	/// it.
	/// </summary>
	public static GamePlayScreen4 Instance;

	public Sprite[] BackGroundImages;
	public GameObject Eyes;
	public GameObject Hairstyle;
	public GameObject Lips;
	public GameObject DressUp;
	public GameObject Sandles;

	public GameObject EyesLiner;
	public GameObject EyesLash;
	public GameObject EyeShadow;
	public GameObject Blusher;
	public GameObject Earings;
	public GameObject NeckLess;
	public GameObject btnSetting;
	public GameObject btnBack;
	public GameObject btnbackground;
	public GameObject btncamera;
	public GameObject btnAudio;
	public GameObject btnSettingNext;
	public GameObject btnSettingsPreiousBtn;
	public GameObject btnshare;
	public Button play1,play2,play3,play4,play5,play6;
	public GameObject BGPANEL;
	/// <summary>
	/// True until the first OnActivate has run; it decides whether the optional layers are hidden
	/// or restored.
	/// </summary>
	private bool IsStart = true;

	void Awake()
	{
		Instance = this;
	}
	void Start()
	{
		IsStart = true;
	}

	public override void OnActivate()
	{
		AudioManager.Instance.PlayEntryEffectClip ();

		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows element 0 of
		// each array; a saved index beyond an array's length throws here.
		gameObject.GetComponent<Image> ().sprite = BackGroundImages [PlayerPrefs.GetInt ("BackgroundImage")];

		Hairstyle.GetComponent<Image> ().sprite = GameDataManager.Instance.HairUse [PlayerPrefs.GetInt ("HairStyle")];
		Eyes.GetComponent<Image> ().sprite = GameDataManager.Instance.EyeLensUse [PlayerPrefs.GetInt ("EyesLens")];
		Lips.GetComponent<Image> ().sprite = GameDataManager.Instance.LipsUse [PlayerPrefs.GetInt ("LipsId")];
		DressUp.GetComponent<Image> ().sprite = GameDataManager.Instance.DressUpUse [PlayerPrefs.GetInt ("Dress")];
		Sandles.GetComponent<Image> ().sprite = GameDataManager.Instance.SandlesUse [PlayerPrefs.GetInt ("Sandles")];



		// Only the first activation switches the six layers off and clears the flag, so every
		// later activation goes to SetSavedMakeup.
		if (IsStart) 
		{
			Debug.Log("Do Nothing");
			EyesLiner.GetComponent<Image>().enabled	=false;
			EyesLash.GetComponent<Image>().enabled  =false;
			EyeShadow.GetComponent<Image>().enabled =false;
			Blusher.GetComponent<Image>().enabled =false;
			Earings.GetComponent<Image>().enabled =false;
			NeckLess.GetComponent<Image>().enabled =false;
			IsStart = false;
		}
		else
		{
			SetSavedMakeup ();
		}
	}
	/// <summary>
	/// Enables each optional layer and assigns the sprite at its saved index, with the same default
	/// of 0 for keys never written.
	/// </summary>
	void SetSavedMakeup()
	{
		Debug.Log ("Success Work hurrey!!!");
		EyesLiner.GetComponent<Image>().enabled	=true;
		EyesLiner.GetComponent<Image> ().sprite = GameDataManager.Instance.EyeLinerUse [PlayerPrefs.GetInt ("EyeLiner")];
		EyesLash.GetComponent<Image>().enabled  =true;
		EyesLash.GetComponent<Image> ().sprite = GameDataManager.Instance.EyeLashUse [PlayerPrefs.GetInt ("EyeLash")];
		EyeShadow.GetComponent<Image>().enabled =true;
		EyeShadow.GetComponent<Image> ().sprite = GameDataManager.Instance.EyeShadowUse [PlayerPrefs.GetInt ("EyeShadow")];
		Blusher.GetComponent<Image>().enabled =true;
		Blusher.GetComponent<Image> ().sprite = GameDataManager.Instance.BlusherUse [PlayerPrefs.GetInt ("Blusher")];
		Earings.GetComponent<Image>().enabled =true;
		Earings.GetComponent<Image> ().sprite = GameDataManager.Instance.EaringUse [PlayerPrefs.GetInt ("Earing")];
		NeckLess.GetComponent<Image>().enabled =true;
		NeckLess.GetComponent<Image> ().sprite = GameDataManager.Instance.NeckLessUse [PlayerPrefs.GetInt ("NeckLess")];
	}

	/// <summary>
	/// The four controls are hidden before the screenshot call and brought back by
	/// ShareCapturedDone 0.05 seconds later through Invoke, so the image is taken without them.
	/// </summary>
	public void CaptureAndShare()
	{
		btnSetting.SetActive(false);
		btnBack.SetActive(false);
		btnbackground.SetActive(false);
		btncamera.SetActive(false);

		gameObject.GetComponent<ShareImage> ().shareScreenshot ();
		Invoke ("ShareCapturedDone", 0.05f);
	}
	void ShareCapturedDone()
	{
			btnSetting.SetActive(true);
			btnBack.SetActive(true);
			btnbackground.SetActive(true);
			btncamera.SetActive(true);
	}

	/// <summary>
	/// Example: Id 3 shows background sprite 3, stores 3 under BackgroundImage, shows the first
	/// child of play4, and BGOFF runs 1.5 seconds later. An Id above 5 still changes and saves the
	/// background if the array holds that index, but shows no highlight and never schedules BGOFF,
	/// so BGPANEL stays open.
	/// </summary>
	public void BackgroundChange(int Id)
	{
		Debug.Log ("Check Selected Id = " + Id);

		gameObject.GetComponent<Image> ().sprite = BackGroundImages [Id];
		PlayerPrefs.SetInt ("BackgroundImage", Id);
		AudioManager.Instance.PlayParticleSound ();
		if (Id == 0) {
			play1.transform.GetChild(0).gameObject.SetActive(true);
			Invoke ("BGOFF", 1.5f);
		} 
		else if (Id == 1) {
			play2.transform.GetChild(0).gameObject.SetActive(true);
			Invoke ("BGOFF", 1.5f);
		} 
		else if (Id == 2) {
			play3.transform.GetChild(0).gameObject.SetActive(true);
			Invoke ("BGOFF", 1.5f);
		} 
		else if (Id == 3) {
			play4.transform.GetChild(0).gameObject.SetActive(true);
			Invoke ("BGOFF", 1.5f);
		} 
		else if (Id == 4) {
			play5.transform.GetChild(0).gameObject.SetActive(true);
			Invoke ("BGOFF", 1.5f);
		} 
		else if (Id == 5) {
			play6.transform.GetChild(0).gameObject.SetActive(true);
			Invoke ("BGOFF", 1.5f);
		} 
	}
	/// <summary>
	/// Clears all six highlights whichever one was shown, then closes the background panel.
	/// </summary>
	void BGOFF()
	{
		play1.transform.GetChild(0).gameObject.SetActive(false);
		play2.transform.GetChild(0).gameObject.SetActive(false);
		play3.transform.GetChild(0).gameObject.SetActive(false);
		play4.transform.GetChild(0).gameObject.SetActive(false);
		play5.transform.GetChild(0).gameObject.SetActive(false);
		play6.transform.GetChild(0).gameObject.SetActive(false);
		BGPANEL.SetActive (false);
	}

	public override void OnDeactivate()
	{

	}

	void Update()
	{
		// Escape is ignored while the loading screen is active.
		if (Input.GetKeyDown (KeyCode.Escape) && ScreenManager.Instance.loadingScreen.activeSelf!=true) {
			Back ();
		}
	}
	public void Back(){
		ScreenManager.Instance.ExitScreen.SetActive (true);
	}
	/// <summary>
	/// Uses the shortest Switch overload, so the move counts as forward and LevelScreen records
	/// this screen as its lastScreen.
	/// </summary>
	public void GameBack()
	{
		ScreenManager.Instance.Switch (ScreenType.LevelScreen);
	}


	/// <summary>
	/// Pairs with OnDonwloadSuccess, which shows the same four controls again.
	/// </summary>
	public void OnDonwloadButton()
	{
		btnSetting.SetActive(false);
		btnBack.SetActive(false);
		btnbackground.SetActive(false );
		btncamera.SetActive(false);
	}
	public void OnDonwloadSuccess()
	{
			btnSetting.SetActive(true);
			btnBack.SetActive(true);
			btnbackground.SetActive(true);
			btncamera.SetActive(true);
	}

	/// <summary>
	/// Hides a wider set than the download pair, including the audio, settings navigation and share
	/// buttons; OnShareSuccess shows the same set again.
	/// </summary>
	public void OnShareImageButton()
	{
		btnSetting.SetActive(false);
			btnBack.SetActive(false);
			btnbackground.SetActive(false);
			btncamera.SetActive(false);
			btnAudio.SetActive(false);
			btnBack.SetActive(false);
			btnSettingNext.SetActive(false);
			btnSettingsPreiousBtn.SetActive(false);
			btnshare.SetActive(false);
	}
	public void OnShareSuccess()
	{
			btnSetting.SetActive(true);
			btnBack.SetActive(true);
			btnbackground.SetActive(true);
			btncamera.SetActive(true);
			btnAudio.SetActive(true);
			btnBack.SetActive(true);
			btnSettingNext.SetActive(true);
			btnSettingsPreiousBtn.SetActive(true);
			btnshare.SetActive(true);
	}
}
