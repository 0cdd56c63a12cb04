/*
 * Start screen. Its Awake begins the background music, activation restores the saved audio setting
 * onto the toggle and the volumes, and Play shows a one-second particle burst before switching to
 * LevelScreen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginScreen : BaseScreen {

	public static LoginScreen Instance;
	public Toggle SoundBtn;
	public GameObject ParticlObject;
	private int soundNumber;

	void Awake()
	{
		Instance = this;
		BackgroundMusicPLayer.Instance.PlayMusic (GameDataManager.Instance.BackgroundSound, true);
	}

	public override void OnActivate()
	{
		Init ();
	}
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && ScreenManager.Instance.loadingScreen.activeSelf!=true) {
			Back ();
		}
	}
	public void Back(){
		ScreenManager.Instance.ExitScreen.SetActive (true);
	}

	void Init()
	{
		// The key defaults to 1 when it was never saved, so the toggle is on only for a stored 0.
		int x = getPlayerPrefs ("audioNumber");
		SoundBtn.isOn = x == 0;
		setValue (x);
	}

	/// <summary>
	/// Reads SoundBtn.isOn rather than the argument, stores 0 when on and 1 when off, and applies
	/// the same value at once.
	/// </summary>
	public void ToggleAudio(bool isOn)
	{
		if (SoundBtn.isOn) 
		{
			setPlayerPrefs ("audioNumber", 0);
			setValue (0);
		} 
		else 
		{
			setPlayerPrefs ("audioNumber", 1);
			setValue (1);
		}
	}

	private void setValue(int level)
	{
		// 0 = on     1 = off
		AudioManager.Instance.audioSource.volume = level;
		BackgroundMusicPLayer.Instance.BGAudioVolume (level);
	}


	private void setPlayerPrefs(string key,int value)
	{
		Debug.Log("set PlayerPrefs + key is "+ key +" and value is "+ value );
		PlayerPrefs.SetInt (key, value);
	}

	private int getPlayerPrefs(string key)
	{
		Debug.Log("get PlayerPrefs + key is "+ key + " and value is "+PlayerPrefs.GetInt (key, 1));
		return PlayerPrefs.GetInt (key, 1);
	}
	/// <summary>
	/// The switch waits one second, the same time the particles stay visible.
	/// </summary>
	public void Play()
	{
		Invoke ("levelScreeenView", 1f);
		SetParticlGameObjectTrue ();
	}
	void levelScreeenView()
	{
		ScreenManager.Instance.Switch (ScreenType.LevelScreen);
	}
	public void SetParticlGameObjectTrue()
	{
		ParticlObject.SetActive (true);
		AudioManager.Instance.PlayParticleSound ();
		Invoke ("SetParticlGameObjectFalse", 1f);
	}
	public void SetParticlGameObjectFalse()
	{
		ParticlObject.SetActive (false);
	}
}
