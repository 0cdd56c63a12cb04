/*
 * Plays the makeup, dress-up and final-look screens (levels 2 to 4) through player commands. It
 * checks what each tool panel shows, what each choice draws and saves to PlayerPrefs, and what
 * leaving and re-entering a screen resets or restores. Enter and Switch are the two routes into a
 * level. Assertions read objects by name through Find, which returns only active objects. So a
 * screen that has been left is read through the fields of its Instance instead.
 */
using UnityEngine;
using Xunit;

public class MakeoverTests : GameTest
{
	/// <summary>
	/// Goes from the login screen to the level. The one-second wait covers the delay between Play
	/// and the level screen that StartTests checks.
	/// </summary>
	void Enter(int level)
	{
		Play("send LoginScreen Play", "wait 1", "send LevelScreen LevelClick " + level);
	}

	/// <summary>
	/// Goes back to the level screen with GameBack and opens another level without passing the
	/// login again, so PlayerPrefs saved on the first screen carry over.
	/// </summary>
	void Switch(string from, int level)
	{
		Play("send " + from + " GameBack", "send LevelScreen LevelClick " + level);
	}

	/// <summary>
	/// anchoredPosition is kept as the local position, so this is the panel's offset from its
	/// parent. The tests expect it open at -98 or -93 and reset to 101.
	/// </summary>
	static float PanelX(GameObject panel) => ((RectTransform)panel.transform).anchoredPosition.x;

	[Fact]
	public void MakeupToolsOpenThumbnailsThatApplyAndSave()
	{
		Enter(2);
		Assert.Contains("GamePlayScreen2 animator plays ToolsFor9", Play("send GamePlayScreen2 panelToolsClick Hair"));
		GamePlayScreen2 screen = GamePlayScreen2.Instance;
		Assert.True(screen.SidePanel.activeSelf);
		Assert.Equal(-98, PanelX(screen.SidePanel));
		// The Hair panel is expected to hold ten thumbnails while playing ToolsFor9, with Hair9
		// among them.
		Assert.Equal(10, screen.SidePanelParent.childCount);
		Assert.NotNull(Find("Hair9"));
		Assert.Contains("AudioManager plays ParticleSound", Play("click Hair3"));
		Assert.Equal("HairUse3", SpriteOf("Hairstyle"));
		Assert.Equal(3, PlayerPrefs.GetInt("HairStyle"));
		Assert.True(Shown("ParticlObject"));
		// The particle object from a thumbnail click is expected to be gone one second later.
		Play("wait 1");
		Assert.Null(Find("ParticlObject"));
		Play("send GamePlayScreen2 panelToolsClick EyeShadow", "click EyeShadow2");
		Assert.True(Shown("EyeShadow"));
		Assert.Equal(2, PlayerPrefs.GetInt("EyeShadow"));
		Play("send GamePlayScreen2 panelToolsClick Lips");
		// Opening Lips closes the side panel instead of filling it.
		Assert.False(screen.SidePanel.activeSelf);
	}

	[Fact]
	public void AnEightThumbnailPanelPlaysItsAnimationOnTheDressUpScreenToo()
	{
		Enter(2);
		Assert.Contains("animator plays ToolsFor8", Play("send GamePlayScreen2 panelToolsClick EyeLens"));
		Switch("GamePlayScreen2", 3);
		Assert.Contains("GamePlayScreen3 animator plays ToolsFor8", Play("send GamePlayScreen3 panelToolsClick sandles"));
	}

	[Fact]
	public void ALipsThumbnailSavesTheLipsChoiceThatTheScreensRead()
	{
		Enter(2);
		Play("send GamePlayScreen2 panelToolsClick Lips");
		// Invokes the third thumbnail's button directly. Index 2 gives LipsUse2 and LipsId 2, so
		// the child index is the saved number.
		GamePlayScreen2.Instance.SidePanelParent.GetChild(2).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Assert.Equal("LipsUse2", SpriteOf("Lips"));
		Assert.Equal(2, PlayerPrefs.GetInt("LipsId"));
	}

	[Fact]
	public void ALipstickColoursTheLipsItTouches()
	{
		Enter(2);
		// LipsClick saves its number and closes the panel even while the panel is open for another
		// tool.
		Play("send GamePlayScreen2 panelToolsClick Hair", "send GamePlayScreen2 LipsClick 4");
		Assert.False(GamePlayScreen2.Instance.SidePanel.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("LipsId"));
		Play("drag Lipstick7 Lips");
		Assert.Equal("UpperLip7", SpriteOf("UpperLip"));
		Assert.Equal("LowerLip7", SpriteOf("LowerLip"));
	}

	[Fact]
	public void LeavingTheMakeupScreenResetsItAndReturningRestoresTheChoices()
	{
		Enter(2);
		Play("send GamePlayScreen2 panelToolsClick Hair", "click Hair3", "send GamePlayScreen2 panelToolsClick EyeLiner", "click EyeLiner5",
			"send GamePlayScreen2 LipsClick 6", "send GamePlayScreen2 panelToolsClick Blusher", "click Blusher1", "send GamePlayScreen2 GameBack");
		GamePlayScreen2 screen = GamePlayScreen2.Instance;
		Assert.False(screen.SidePanel.activeSelf);
		Assert.Equal(101, PanelX(screen.SidePanel));
		Assert.Equal("HairUse0", screen.Hairstyle.GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.False(screen.Blusher.GetComponent<UnityEngine.UI.Image>().enabled);
		// Re-entering level 2 must redraw every saved choice, the LipsClick choice 6 included.
		Play("send LevelScreen LevelClick 2");
		Assert.Equal("HairUse3", SpriteOf("Hairstyle"));
		Assert.Equal("EyeLinerUse5", SpriteOf("EyesLiner"));
		Assert.Equal("BlusherUse1", ImageOf("Blusher").sprite.name);
		Assert.Equal("UpperLip6", SpriteOf("UpperLip"));
	}

	[Fact]
	public void DressUpAppliesSavesRestoresAndResets()
	{
		Enter(3);
		Play("send GamePlayScreen3 panelToolsClick Dress-Up");
		GamePlayScreen3 screen = GamePlayScreen3.Instance;
		Assert.Equal(-93, PanelX(screen.SidePanel));
		Play("click Dress-Up3", "send GamePlayScreen3 panelToolsClick sandles", "click sandles2",
			"send GamePlayScreen3 panelToolsClick Earings", "click Earings1", "send GamePlayScreen3 panelToolsClick Hair", "click Hair4");
		Assert.Equal("DressUpUse3", SpriteOf("DressUp"));
		Assert.Equal("SandlesUse2", SpriteOf("Sandles"));
		Assert.True(Shown("Earings"));
		Assert.Equal(1, PlayerPrefs.GetInt("Earing"));
		Play("send GamePlayScreen3 LipsClick 5");
		Assert.False(screen.SidePanel.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("LipsId"));
		Play("send GamePlayScreen3 GameBack");
		// Leaving the dress-up screen is expected to empty the thumbnail panel as well as move it
		// back to 101.
		Assert.Equal(0, screen.SidePanelParent.childCount);
		Assert.Equal(101, PanelX(screen.SidePanel));
		Assert.Equal("DressUpUse0", screen.DressUp.GetComponent<UnityEngine.UI.Image>().sprite.name);
		Play("send LevelScreen LevelClick 3");
		Assert.Equal("HairUse4", SpriteOf("Hairstyle"));
		Assert.Equal("DressUpUse3", SpriteOf("DressUp"));
		Assert.Equal("SandlesUse2", SpriteOf("Sandles"));
		Assert.Equal("LipsUse5", SpriteOf("Lips"));
		// The eyeliner layer is expected to be visible on the dress-up screen here, although this
		// test picked no eyeliner.
		Assert.True(Shown("EyesLiner"));
	}

	[Fact]
	public void TheFinalLookShowsTheChoicesAndTheMakeupFromTheSecondEntry()
	{
		Enter(2);
		Play("send GamePlayScreen2 panelToolsClick EyeLiner", "click EyeLiner3", "send GamePlayScreen2 panelToolsClick Hair", "click Hair2");
		Switch("GamePlayScreen2", 3);
		Assert.Equal("HairUse2", SpriteOf("Hairstyle"));
		Assert.Equal("EyeLinerUse3", SpriteOf("EyesLiner"));
		Play("send GamePlayScreen3 panelToolsClick Dress-Up", "click Dress-Up7");
		Switch("GamePlayScreen3", 4);
		Assert.Equal("HairUse2", SpriteOf("Hairstyle"));
		Assert.Equal("DressUpUse7", SpriteOf("DressUp"));
		// On the first entry the final look uses Background0 and no eyeliner. The makeup shows
		// only from the second entry, checked at the end.
		Assert.Equal("Background0", SpriteOf("GamePlayScreen4"));
		Assert.False(Shown("EyesLiner"));
		Play("send GamePlayScreen4 BackgroundChange 2");
		Assert.Equal("Background2", SpriteOf("GamePlayScreen4"));
		Assert.True(Shown("Highlight"));
		// After 1.5 seconds both the Highlight and BGPANEL objects are expected to be gone.
		Play("wait 1.5");
		Assert.Null(Find("Highlight"));
		Assert.Null(Find("BGPANEL"));
		Switch("GamePlayScreen4", 4);
		Assert.Equal("Background2", SpriteOf("GamePlayScreen4"));
		Assert.Equal("EyeLinerUse3", SpriteOf("EyesLiner"));
	}

	[Fact]
	public void CaptureAndShareLeavesTheButtonsOutOfTheScreenshot()
	{
		Enter(4);
		string shared = Play("send GamePlayScreen4 CaptureAndShare");
		// persistentDataPath is a fresh folder for each test, so this screenshot can only come
		// from this capture.
		string file = System.IO.Path.Combine(Application.persistentDataPath, "Screenshot.png");
		Assert.Contains("Share sheet opened with " + file, shared);
		string screenshot = System.IO.File.ReadAllText(file);
		Assert.Contains("GamePlayScreen4: Background0", screenshot);
		Assert.DoesNotContain("btnSetting:", screenshot);
		Assert.DoesNotContain("btncamera", screenshot);
		Assert.Null(Find("btnSetting"));
		// The buttons hidden for the capture are expected back 0.05 seconds later.
		Play("wait 0.05");
		Assert.NotNull(Find("btnSetting"));
		Assert.NotNull(Find("btncamera"));
	}

	[Fact]
	public void DownloadAndShareButtonsHideUntilThePhoneAnswers()
	{
		Enter(4);
		// The download hides only btnBack; the share, checked next, hides btnshare and btnAudio.
		// Each comes back on its success message.
		Play("send GamePlayScreen4 OnDonwloadButton");
		Assert.Null(Find("btnBack"));
		Assert.NotNull(Find("btnshare"));
		Play("send GamePlayScreen4 OnDonwloadSuccess");
		Assert.NotNull(Find("btnBack"));
		Play("send GamePlayScreen4 OnShareImageButton");
		Assert.Null(Find("btnshare"));
		Assert.Null(Find("btnAudio"));
		Play("send GamePlayScreen4 OnShareSuccess");
		Assert.NotNull(Find("btnshare"));
		Assert.NotNull(Find("btnAudio"));
	}
}
