/*
 * Plays the spa screen of level 1, which the constructor enters before every test. Most tests drag
 * a tool onto a face part by name and check the sprites, visibility and printed sounds that
 * follow. Waits check the timed effects: timers, particle objects and rewards (HappyFeel0).
 * Program.Start is called again in one test, so a restart keeps the preferences of that test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class SpaTests : GameTest
{
	readonly string entered;

	public SpaTests()
	{
		// What entering printed is kept, because later Play calls clear the captured output.
		entered = Play("send LoginScreen Play", "wait 1", "send LevelScreen LevelClick 1");
	}

	[Fact]
	public void EnteringPlaysAndStopsTheAnimationLeavingResetsIt()
	{
		Assert.Contains("AudioManager plays EntryEffect", entered);
		// The entry animator is expected to run until three seconds and stop then. GameBack is
		// expected to turn it back on and reset s1's steps from 5 to 0.
		Play("wait 2.9");
		Assert.True(GamePlayScreen.Instance.GetComponent<Animator>().enabled);
		Play("wait 0.1");
		Assert.False(GamePlayScreen.Instance.GetComponent<Animator>().enabled);
		Assert.Equal(5, GamePlayScreen.Instance.s1.numberOfSteps);
		Play("send GamePlayScreen GameBack");
		Assert.True(GamePlayScreen.Instance.GetComponent<Animator>().enabled);
		Assert.Equal(0, GamePlayScreen.Instance.s1.numberOfSteps);
		Assert.Equal("LevelScreen", ScreenManager.Instance.CurrentScreen.name);
	}

	[Fact]
	public void ADroppedToolStaysOnTheFaceOrGoesBackToItsSlot()
	{
		Transform cucumber = Find("Cucumber").transform;
		// A tool dropped on its target moves under Face to the target's position. One dropped
		// elsewhere returns under Content at its old sibling index.
		Play("drag Cucumber LeftEye");
		Assert.Equal("Face", cucumber.parent.name);
		Assert.Equal(Find("LeftEye").transform.position, cucumber.position);
		Assert.True(Shown("CucumberShadow"));
		Transform remover = Find("PimpleRemover").transform;
		int slot = remover.GetSiblingIndex();
		Play("drag PimpleRemover Scrollbar");
		Assert.Equal("Content", remover.parent.name);
		Assert.Equal(slot, remover.GetSiblingIndex());
	}

	[Fact]
	public void TheFirstDragOnAFirstStartLeavesTheSoundOnAndAMutedGameStaysMuted()
	{
		// On fresh preferences the first drag leaves the volume at 1. The restart below keeps this
		// test's preferences, so muting at login must reach the spa screen's sounds.
		Play("drag Cucumber LeftEye");
		Assert.Equal(1, AudioManager.Instance.audioSource.volume);
		Program.Start();
		Play("click Sound", "send LoginScreen Play", "wait 1", "send LevelScreen LevelClick 1");
		Assert.Contains("AudioManager plays CucumberPut at volume 0", Play("drag Cucumber RightEye"));
	}

	[Fact]
	public void DraggedToolsShowTheirUseLookAndEffectsUntilDropped()
	{
		DraggableListElement twizzer = Find("Twizzer").GetComponent<DraggableListElement>();
		// Calls the drag handlers directly to see the tool mid-drag, which a whole drag command
		// would pass through.
		twizzer.OnBeginDrag(new PointerEventData(EventSystem.current));
		Assert.Equal("TwizzerUse", SpriteOf("Twizzer"));
		Assert.Equal(new Vector2(134, 226), ((RectTransform)twizzer.transform).sizeDelta);
		twizzer.OnEndDrag(new PointerEventData(EventSystem.current));
		Assert.Equal("TwizzerPanel", SpriteOf("Twizzer"));

		string bbCream = Play("drag bbCream Face");
		Assert.Contains("AudioManager plays ParticleSound looping", bbCream);
		Assert.Contains("bbCreamParticles particles play", bbCream);
		Assert.Contains("bbCreamParticles particles pause", bbCream);
		Assert.Contains("AudioManager stops", bbCream);
		Assert.Equal("bbCreamPanel", SpriteOf("bbCream"));

		Assert.Contains("SteamerParticles particles play", Play("drag Steamer Face"));
		string washer = Play("drag washer Face");
		// The newline checks the order: the volume drops to 0.2 just before Shower plays and
		// returns to 1 just before it stops.
		Assert.Contains("AudioManager volume 0.2\nAudioManager plays Shower", washer);
		Assert.Contains("AudioManager volume 1\nAudioManager stops Shower", washer);
		Assert.Contains("AudioManager plays HappyFeel", Play("wait 1"));
		// The FaceScream reward is expected at one second, not at 0.9.
		Play("drag FaceScream Face", "wait 0.9");
		Assert.Contains("AudioManager plays HappyFeel", Play("wait 0.1"));
	}

	[Fact]
	public void CucumbersOnBothEyesRunTheTimerThenGo()
	{
		Play("drag Cucumber LeftEye");
		Assert.True(Shown("LeftEye"));
		Assert.Null(Find("Timer"));
		// One cucumber alone starts no timer. The second eye starts it, and five seconds later
		// both eyes and the timer hide with a reward.
		Play("drag Cucumber RightEye");
		Assert.True(Shown("LeftEye") && Shown("RightEye") && Shown("Timer"));
		string done = Play("wait 5");
		Assert.False(Shown("LeftEye") || Shown("RightEye") || Shown("Timer"));
		Assert.Contains("AudioManager plays HappyFeel0", done);
		Assert.True(Shown("ParticlObject"));
		Play("wait 2");
		Assert.Null(Find("ParticlObject"));
	}

	[Fact]
	public void DarkCirclesTreatedOnBothEyesRunTheTimerThenGo()
	{
		Play("drag EyeDarkRemover LeftDarkCircle");
		Assert.Equal("ClearSkin", SpriteOf("LeftDarkCircle"));
		Assert.Equal("DarkCircle", SpriteOf("RightDarkCircle"));
		Play("drag EyeDarkRemover RightDarkCircle");
		Assert.True(Shown("Timer"));
		Assert.Contains("AudioManager plays HappyFeel0", Play("wait 5"));
		Assert.Null(Find("Timer"));
	}

	[Fact]
	public void ARedPimpleFadesUnderFiveRubs()
	{
		// The first PimpleRemover drag reddens the pimple and prints RedMaskSpread; a second drag
		// prints no RedMaskSpread.
		Assert.Contains("RedMaskSpread", Play("drag PimpleRemover Pimple"));
		Assert.Equal("RedPimple", SpriteOf("Pimple"));
		Assert.DoesNotContain("RedMaskSpread", Play("drag PimpleRemover Pimple"));
		// Expected alpha after each of the first four brush drags, out of 255. The first stays at
		// 1; the second gives 200/255, about 0.78. The fifth drag brings it to 0 and gives the
		// reward.
		float[] alphas = { 255, 200, 150, 75 };
		foreach (float alpha in alphas)
		{
			Assert.Contains("AudioManager plays PimpleRemove", Play("drag PimpleBrush Pimple"));
			Assert.Equal(alpha / 255, ImageOf("Pimple").color.a);
		}
		Assert.Contains("AudioManager plays HappyFeel0", Play("drag PimpleBrush Pimple"));
		Assert.Equal(0, ImageOf("Pimple").color.a);
		Assert.True(Shown("ParticlObject"));
		Play("wait 1");
		Assert.Null(Find("ParticlObject"));
		// Pimple (1) was never reddened, so the brush is expected to do nothing to it.
		Assert.DoesNotContain("PimpleRemove", Play("drag PimpleBrush Pimple (1)"));
		Assert.Equal("Pimple", SpriteOf("Pimple (1)"));
	}

	[Fact]
	public void PluckingAllSixHairsRewardsOnce()
	{
		string[] hairs = { "RightEyeHair", "RightEyeHair (1)", "RightEyeHair (2)", "LeftEyeHair", "LeftEyeHair (1)", "LeftEyeHair (2)" };
		string[] animations = { "RightOne", "RightTwo", "RightThree", "LeftOne", "LeftTwo", "LeftThree" };
		for (int i = 0; i < 5; i++)
		{
			string plucked = Play("drag Twizzer " + hairs[i]);
			Assert.Contains("AudioManager plays Tweezer", plucked);
			Assert.Contains("animator plays " + animations[i], plucked);
			Assert.False(Shown(hairs[i]));
		}
		// Dragging onto an already plucked hair plays no sound and leaves the shared count at 5.
		Assert.DoesNotContain("Tweezer", Play("drag Twizzer " + hairs[0]));
		Assert.Equal(5, HairEyeAnimation.hairRemove);
		string last = Play("drag Twizzer " + hairs[5], "wait 0.5");
		// Split gives one more piece than there are matches, so 2 means exactly one HappyFeel0,
		// one reward for all six hairs.
		Assert.Equal(2, last.Split("AudioManager plays HappyFeel0").Length);
		Assert.True(Shown("ParticlObject"));
	}

	[Fact]
	public void ScrollingTheToolBarUndoesTheTreatments()
	{
		// Scrolling the tool bar is expected to undo all three treatments.
		Play("drag Cucumber LeftEye", "drag EyeDarkRemover LeftDarkCircle", "drag PimpleRemover Pimple", "scroll 0.5");
		Assert.False(Shown("LeftEye"));
		Assert.Equal("DarkCircle", SpriteOf("LeftDarkCircle"));
		Assert.Equal("Pimple", SpriteOf("Pimple"));
		Play("send GamePlayScreen GameBack", "send LevelScreen LevelClick 1");
		// After leaving and re-entering level 1, exactly three handlers of the scroll event still
		// belong to PimpleRemove objects.
		Assert.Equal(3, ScrollManager.Instance.onScrollBarStateChanged.GetInvocationList().Count(handler => handler.Target is PimpleRemove));
	}
}
