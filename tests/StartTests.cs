/*
 * Checks the game's start and login screen: music and sound state, the saved sound toggle across a
 * restart, and the particle delay before the level screen. It also checks that each level opens
 * and returns, that Escape opens the exit prompt, and that ShowTimer calls back on time.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartShowsLoginWithMusicAndSoundOff()
	{
		Assert.Equal("LoginScreen", ScreenManager.Instance.CurrentScreen.name);
		Assert.Equal(1, BackgroundMusicPLayer.Instance.audioSource.volume);
		Assert.Contains("BackgroundMusic plays BackgroundSound looping", startLog);
		// The toggle off means sound on, with the music at volume 1.
		Assert.False(LoginScreen.Instance.SoundBtn.isOn);
	}

	[Fact]
	public void SoundToggleMutesSavesAndLastsToTheNextStart()
	{
		Play("click Sound");
		Assert.Equal(0, AudioManager.Instance.audioSource.volume);
		Assert.Equal(0, BackgroundMusicPLayer.Instance.audioSource.volume);
		// The default of 1 means a 0 can only come from a saved value.
		Assert.Equal(0, PlayerPrefs.GetInt("audioNumber", 1));
		// Starting again keeps the same persistentDataPath, so the saved choice is read back and
		// the toggle shows as on.
		Program.Start();
		Assert.True(LoginScreen.Instance.SoundBtn.isOn);
		Assert.Equal(0, BackgroundMusicPLayer.Instance.audioSource.volume);
		Play("click Sound");
		Assert.Equal(1, AudioManager.Instance.audioSource.volume);
		Assert.Equal(1, BackgroundMusicPLayer.Instance.audioSource.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("audioNumber"));
	}

	[Fact]
	public void PlayShowsParticlesThenTheLevelScreen()
	{
		Assert.Contains("AudioManager plays ParticleSound", Play("send LoginScreen Play"));
		Assert.True(Shown("ParticlObject"));
		Play("wait 0.9");
		Assert.Equal("LoginScreen", ScreenManager.Instance.CurrentScreen.name);
		Play("wait 0.1");
		Assert.Equal("LevelScreen", ScreenManager.Instance.CurrentScreen.name);
		Assert.Null(Find("ParticlObject"));
	}

	[Fact]
	public void EachLevelOpensItsScreenAndGameBackReturns()
	{
		Play("send LoginScreen Play", "wait 1");
		string[] screens = { "GamePlayScreen", "GamePlayScreen2", "GamePlayScreen3", "GamePlayScreen4" };
		for (int level = 1; level <= 4; level++)
		{
			Play("send LevelScreen LevelClick " + level);
			Assert.Equal(screens[level - 1], ScreenManager.Instance.CurrentScreen.name);
			Assert.Null(Find("LevelScreen"));
			Play("send " + screens[level - 1] + " GameBack");
			Assert.Equal("LevelScreen", ScreenManager.Instance.CurrentScreen.name);
		}
	}

	[Fact]
	public void EscapeOpensTheExitPromptWhichClosesOrQuits()
	{
		Play("key Escape");
		Assert.NotNull(Find("ExitScreen"));
		Play("key Escape");
		Assert.Null(Find("ExitScreen"));
		Play("send LoginScreen Play", "wait 1", "send LevelScreen LevelClick 1", "key Escape");
		Assert.NotNull(Find("ExitScreen"));
		Play("send ExitScreen NOButton");
		Assert.Null(Find("ExitScreen"));
		// While the loading screen is active, Escape is expected to open no prompt.
		ScreenManager.Instance.loadingScreen.SetActive(true);
		Play("key Escape");
		Assert.Null(Find("ExitScreen"));
		ScreenManager.Instance.loadingScreen.SetActive(false);
		Play("key Escape", "send ExitScreen YesButton");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void ShowTimerShowsTheTimerAndCallsBackAfterTheTime()
	{
		bool called = false;
		ScreenManager.Instance.ShowTimer(2, () => called = true);
		// 1.9 seconds leave the timer up and the callback pending; 0.1 more reaches the two
		// seconds asked for.
		Play("wait 1.9");
		Assert.True(Shown("Timer"));
		Assert.False(called);
		Play("wait 0.1");
		Assert.Null(Find("Timer"));
		Assert.True(called);
	}
}
