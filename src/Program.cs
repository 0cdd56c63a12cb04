/*
 * Builds the whole UI scene in code and drives it from console input. Start fills a Canvas that
 * stays inactive until the entire tree is built, switches it on and runs one frame. Main then
 * feeds each input line to Run, which turns it into a SendMessage, click, drag, key press, scroll
 * value, frame wait or text render of the screen, and afterwards advances one frame. Reflection
 * fills the sprite, clip and object fields of the game's components with named placeholders and
 * children, so BuildScene's call order decides which fields are ready when later steps read them.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// The start. No scene file is shipped, so it builds the scene in code from the game's classes,
/// runs the frame loop and reads one command a line: what the player's touches and the phone send.
/// </summary>
public static class Program
{
	/// <summary>
	/// Field names which, after "Panel" and "Use" are removed, get 10 placeholder sprites instead
	/// of 8; for example a Sprite[] field named LipsPanel becomes Lips and gets LipsPanel0 to
	/// LipsPanel9.
	/// </summary>
	static readonly string[] TenSprites = { "Hair", "EyeLiner", "Blusher", "Lips", "DressUp" };
	/// <summary>
	/// Parallel to ToolTags: entry i names the tool object and its sprite, and ToolTags[i] gives
	/// its tag, so both arrays must keep the same length and order.
	/// </summary>
	static readonly string[] Tools = { "Cucumber", "EyeDarkRemover", "PimpleRemover", "PimpleBrush", "Twizzer",
		"bbCream", "Steamer", "washer", "washer1", "FaceScream" };
	static readonly string[] ToolTags = { "Cucumber", "eyedarkremover", "PimpleRemover", "pimpleRemoveBrush", "Twizzer",
		"bbCream", "Steamer", "Untagged", "Untagged", "FaceScream" };
	/// <summary>
	/// Face creates these layers with their Image disabled, so they start unseen.
	/// </summary>
	static readonly string[] Makeup = { "EyesLiner", "EyesLash", "EyeShadow", "Blusher", "Earings", "NeckLess" };

	public static void Main()
	{
		Start();
		string line;
		// Quitting is checked before each read, so no further line is read after Application.Quit;
		// end of input also ends the loop.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			// A failing command prints only its message and the loop continues; the frame that Run
			// would run after that command is skipped.
			try { Run(line); }
			catch (Exception e) { Console.WriteLine(e.Message); }
		}
	}

	/// <summary>Builds the scene and runs its first frame.</summary>
	public static void Start()
	{
		EngineLoop.Reset();
		GameObject canvas = new GameObject("Canvas");
		canvas.SetActive(false);
		BuildScene(canvas.transform);
		canvas.SetActive(true);
		EngineLoop.Frame();
	}

	public static void Run(string line)
	{
		// Repeated spaces are dropped, and a blank line does nothing, not even a frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words[0])
		{
			case "send":
				// A missing fourth word sends null, a whole number is sent as an int and anything
				// else as the string: "send X M 3" passes 3 and "send X M abc" passes "abc". Any
				// fifth and later words are ignored.
				object arg = words.Length < 4 ? null : int.TryParse(words[3], out int number) ? number : words[3];
				Active(words[1]).SendMessage(words[2], arg);
				break;
			case "click":
				GameObject clicked = Active(words[1]);
				// A Toggle takes precedence and is flipped, which fires its onValueChanged;
				// otherwise the Button's onClick runs, and an object with neither component
				// throws.
				if (clicked.GetComponent<Toggle>() is Toggle toggle)
					toggle.isOn = !toggle.isOn;
				else
					clicked.GetComponent<Button>().onClick.Invoke();
				break;
			case "drag":
				// The tool must be one word, but the target is the rest of the line rejoined with
				// single spaces, so names like "Pimple (1)" work.
				Drag(Active(words[1]).GetComponent<DraggableListElement>(), Active(string.Join(" ", words.Skip(2))));
				break;
			case "key":
				// KeyCode defines only Escape here; any other name throws from Enum.Parse.
				EngineLoop.PressKey(Enum.Parse<KeyCode>(words[1]));
				break;
			case "scroll":
				// InvariantCulture makes "0.5" parse with a dot whatever the machine's locale.
				ScrollManager.Instance.scrollBar.value = float.Parse(words[1], CultureInfo.InvariantCulture);
				break;
			case "wait":
				// The frame count is seconds divided by the step, rounded up; this loop runs one
				// fewer, and the frame after the switch completes the count. A wait of 2.5 steps
				// gives 3 frames: 2 here and 1 after. A wait of 0 still runs that one frame.
				for (int frames = (int)Math.Ceiling(float.Parse(words[1], CultureInfo.InvariantCulture) / EngineLoop.step); frames > 1; frames--)
					EngineLoop.Frame();
				break;
			case "look":
				Console.WriteLine("Screen: " + ScreenManager.Instance.CurrentScreen.name);
				Console.Write(ScreenCapture.Draw());
				break;
			default:
				// Unknown commands print this help and return before the frame, so time does not
				// advance.
				Console.WriteLine("Commands: send OBJECT METHOD [ARG], click NAME, drag TOOL TARGET, key Escape, scroll VALUE, wait SECONDS, look");
				return;
		}
		// Each command that succeeds advances exactly one frame after its action; drag runs two
		// more frames of its own.
		EngineLoop.Frame();
	}

	static GameObject Active(string name)
	{
		// Any name that Find does not return, such as an inactive object, becomes an
		// ArgumentException, which Main prints.
		return GameObject.Find(name) ?? throw new ArgumentException("No active object " + name);
	}

	/// <summary>Lifts the tool, moves the pointer onto the target's centre, lets a frame pass and drops it.</summary>
	static void Drag(DraggableListElement tool, GameObject target)
	{
		// The pointer starts at its default position; only after a frame has passed with the tool
		// lifted is it moved to the target's world position, which loses z in the conversion to
		// Vector2.
		PointerEventData pointer = new PointerEventData(EventSystem.current);
		tool.OnBeginDrag(pointer);
		EngineLoop.Frame();
		pointer.position = target.transform.position;
		// pointerEnter names the target directly, so the drop does not rely on what lies under the
		// point.
		pointer.pointerEnter = target;
		tool.OnDrag(pointer);
		EngineLoop.Frame();
		tool.OnEndDrag(pointer);
	}

	static GameObject Child(Transform parent, string name, float x = 0, float y = 0, float width = 0, float height = 0, string sprite = null)
	{
		// With no sprite no Image is added, so the object is neither drawn by look nor hit by
		// pointer raycasts; sizes default to 0, giving an empty rect.
		GameObject go = new GameObject(name);
		// Passing false keeps the anchored position and size set below relative to the parent
		// instead of preserving world placement.
		go.transform.SetParent(parent, false);
		RectTransform rect = (RectTransform)go.transform;
		rect.anchoredPosition = new Vector2(x, y);
		rect.sizeDelta = new Vector2(width, height);
		if (sprite != null)
			go.AddComponent<Image>().sprite = new Sprite(sprite);
		return go;
	}

	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>A placeholder for every sprite and clip field; 10 sprites for some tools, 8 for the rest.</summary>
	static void Placeholders(MonoBehaviour owner)
	{
		// Only Sprite, AudioClip, Sprite[] and AudioClip[] fields are set; fields of any other
		// type keep their values. Each element is named after the field plus its index.
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Replace removes every occurrence anywhere in the name. The count is worked out for
			// each field but used only for Sprite arrays.
			int count = TenSprites.Contains(field.Name.Replace("Panel", "").Replace("Use", "")) ? 10 : 8;
			if (field.FieldType == typeof(Sprite))
				field.SetValue(owner, new Sprite(field.Name));
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(owner, new AudioClip(field.Name));
			else if (field.FieldType == typeof(Sprite[]))
				field.SetValue(owner, Enumerable.Range(0, count).Select(i => new Sprite(field.Name + i)).ToArray());
			else if (field.FieldType == typeof(AudioClip[]))
				field.SetValue(owner, Enumerable.Range(0, 3).Select(i => new AudioClip(field.Name + i)).ToArray());
		}
	}

	/// <summary>A child image named after the field, set into it as a GameObject or Transform.</summary>
	static GameObject Field(MonoBehaviour owner, string name, bool visible = true)
	{
		GameObject go = Child(owner.transform, name, 0, 0, 200, 200, name);
		// An invisible layer keeps its object active and only disables its Image, so it can still
		// be shown later.
		go.GetComponent<Image>().enabled = visible;
		// The name must be a public field of the owner's type; if it is not, field is null and
		// SetValue throws.
		FieldInfo field = owner.GetType().GetField(name);
		// A Transform field gets the child's transform and any other field gets the GameObject, so
		// a field of another type makes SetValue throw.
		field.SetValue(owner, field.FieldType == typeof(Transform) ? go.transform : (object)go);
		return go;
	}

	static T Screen<T>(Transform screens, ScreenType type, string background) where T : BaseScreen, new()
	{
		// Each screen is a full-size 1200 by 2000 child named after its class, with the given
		// background sprite.
		GameObject go = Child(screens, typeof(T).Name, 0, 0, 1200, 2000, background);
		T screen = go.AddComponent<T>();
		screen.screen = type;
		return screen;
	}

	static T Face<T>(T screen, params string[] extra) where T : BaseScreen
	{
		// Hairstyle and Eyes come first, then the Makeup layers (hidden), then the extras (visible
		// unless also listed in Makeup), which sets their sibling order.
		foreach (string layer in new[] { "Hairstyle", "Eyes" }.Concat(Makeup).Concat(extra))
			Field(screen, layer, !Makeup.Contains(layer));
		return screen;
	}

	/// <summary>A DraggableList: Content lays the elements out in a row, DraggableArea holds the dragged one.</summary>
	static DraggableList List(GameObject owner, float x, float y)
	{
		DraggableList list = owner.AddComponent<DraggableList>();
		// Content and DraggableArea share the same anchored spot; the horizontal layout places the
		// elements 100 apart, at x 0, 100, 200 and so on.
		list.Content = (RectTransform)Child(owner.transform, "Content", x, y).transform;
		list.Content.gameObject.AddComponent<HorizontalLayoutGroup>().spacing = 100;
		// DraggableList.Start collects elements from Content only when it runs, so Draggable calls
		// made after this one are still included.
		list.DraggableArea = (RectTransform)Child(owner.transform, "DraggableArea", x, y).transform;
		return list;
	}

	static GameObject Draggable(Transform content, string name, string sprite)
	{
		GameObject go = Child(content, name, 0, 0, 60, 60, sprite);
		// The Collider2D lets the 60 by 60 tool take part in the 2D trigger contacts.
		go.AddComponent<Collider2D>();
		go.AddComponent<DraggableListElement>();
		return go;
	}

	static GameObject Particles(Transform parent, string name)
	{
		return Hidden(Child(parent, name, 0, 0, 0, 0, "Particles"));
	}

	static void BuildScene(Transform canvas)
	{
		GameDataManager data = Child(canvas, "GameDataManager").AddComponent<GameDataManager>();
		// GameDataManager must be filled here, before the tool loop reads its panel sprites.
		Placeholders(data);
		AudioManager audio = Child(canvas, "AudioManager").AddComponent<AudioManager>();
		Placeholders(audio);
		// Placeholders skips AudioSource fields, so the source is added separately.
		audio.audioSource = audio.gameObject.AddComponent<AudioSource>();
		BackgroundMusicPLayer music = Child(canvas, "BackgroundMusic").AddComponent<BackgroundMusicPLayer>();
		music.audioSource = music.gameObject.AddComponent<AudioSource>();

		// The screens come before ScreenManager, so their Start runs before its Start switches them off.
		Transform screens = Child(canvas, "Screens").transform;
		ScreenManager screenManager = Child(canvas, "ScreenManager").AddComponent<ScreenManager>();
		screenManager.root = screens;
		screenManager.loadingScreen = Hidden(Child(canvas, "LoadingScreen", 0, 0, 1200, 2000, "Loading"));
		screenManager.ExitScreen = Child(canvas, "ExitScreen", 0, 0, 600, 400, "ExitPanel");
		// Hidden returns the same object, so ExitScreen is added while the panel is inactive.
		Hidden(screenManager.ExitScreen).AddComponent<ExitScreen>();
		screenManager.timer = Hidden(Child(canvas, "Timer", 0, 700, 200, 100, "Timer")).AddComponent<Timer>();
		Transform prefabs = Hidden(Child(canvas, "Prefabs")).transform;

		LoginScreen login = Screen<LoginScreen>(screens, ScreenType.splash, "LoginBackground");
		GameObject sound = Child(login.transform, "Sound", 400, 800, 100, 100, "SoundToggle");
		login.SoundBtn = sound.AddComponent<Toggle>();
		login.SoundBtn.graphic = Child(sound.transform, "Checkmark", 0, 0, 100, 100, "Checkmark").GetComponent<Image>();
		// A new Toggle starts off, so the checkmark is hidden to match until the first click.
		login.SoundBtn.graphic.enabled = false;
		login.SoundBtn.onValueChanged.AddListener(login.ToggleAudio);
		login.ParticlObject = Particles(login.transform, "ParticlObject");
		Screen<LevelScreen>(screens, ScreenType.LevelScreen, "LevelBackground");

		GamePlayScreen spa = Screen<GamePlayScreen>(screens, ScreenType.GamePlayScreen, "SpaBackground");
		spa.gameObject.AddComponent<Animator>();
		GameObject toolBar = Child(spa.transform, "ToolBar");
		ScrollManager scroll = toolBar.AddComponent<ScrollManager>();
		scroll.scrollRect = toolBar.AddComponent<ScrollRect>();
		// The same Scrollbar serves as ScrollManager.scrollBar and spa.s1, so the scroll command
		// sets the value the screen reads.
		scroll.scrollBar = spa.s1 = Child(toolBar.transform, "Scrollbar", 0, -800, 1000, 20, "Scrollbar").AddComponent<Scrollbar>();
		Transform face = Child(spa.transform, "Face", 0, 200, 1000, 1000, "Face").transform;
		// ToolObject marks the face as the place where dropped tools stay.
		face.gameObject.AddComponent<ToolObject>();
		DraggableList tools = List(spa.gameObject, -500, -700);
		for (int i = 0; i < Tools.Length; i++)
		{
			GameObject tool = Draggable(tools.Content, Tools[i], Tools[i]);
			tool.tag = ToolTags[i];
			// Twizzer, PimpleBrush and bbCream show GameDataManager's panel sprite in place of the
			// sprite named after the tool.
			Sprite panel = Tools[i] == "Twizzer" ? data.TwizzerPanel : Tools[i] == "PimpleBrush" ? data.pimplePanel : Tools[i] == "bbCream" ? data.bbCreamPanel : null;
			if (panel != null)
				tool.GetComponent<Image>().sprite = panel;
			Child(tool.transform, Tools[i] + "Shadow", 0, 0, 0, 0, "Shadow");
			// Indexes 5 to 8 are bbCream, Steamer, washer and washer1, the only tools that get a
			// ParticleSystem child.
			if (i >= 5 && i <= 8)
				Particles(tool.transform, Tools[i] + "Particles").AddComponent<ParticleSystem>();
		}
		// side mirrors each part about x 0: the left eye sits at (-250, 150) and the right one at
		// (250, 150).
		foreach (int side in new[] { -1, 1 })
		{
			string left = side < 0 ? "Left" : "Right";
			GameObject eye = Child(face, left + "Eye", side * 250, 150, 120, 60, "CucumberSlice");
			eye.AddComponent<Collider2D>();
			eye.AddComponent<EyeCucumber>();
			EyeDarkRemover dark = Child(face, left + "DarkCircle", side * 250, 60, 120, 40, "DarkCircle").AddComponent<EyeDarkRemover>();
			dark.gameObject.AddComponent<Collider2D>();
			dark.dark = dark.GetComponent<Image>().sprite;
			dark.RemovedDark = new Sprite("ClearSkin");
			GameObject eyebrow = Child(face, left + "Eyebrow");
			eyebrow.AddComponent<Animator>();
			for (int hair = 0; hair < 3; hair++)
			{
				// Hairs are named LeftEyeHair, LeftEyeHair (1) and LeftEyeHair (2), and for the
				// left side they sit at x -150, -300 and -450.
				GameObject go = Child(eyebrow.transform, left + "EyeHair" + (hair == 0 ? "" : " (" + hair + ")"), side * 150 * (hair + 1), 300, 20, 20, "EyebrowHair");
				go.AddComponent<Collider2D>();
				HairEyeAnimation plucked = go.AddComponent<HairEyeAnimation>();
				plucked.Parent = eyebrow;
				plucked.Own = go.GetComponent<Image>();
			}
		}
		for (int i = 0; i < 3; i++)
		{
			// The pimples are named Pimple, Pimple (1) and Pimple (2), at x -350, 0 and 350; the
			// middle one is lower, at y -300.
			GameObject go = Child(face, i == 0 ? "Pimple" : "Pimple (" + i + ")", (i - 1) * 350, i == 1 ? -300 : -200, 30, 30, "Pimple");
			go.AddComponent<Collider2D>();
			PimpleRemove pimple = go.AddComponent<PimpleRemove>();
			pimple.PimpleSprite = go.GetComponent<Image>().sprite;
			pimple.PimpleRed = new Sprite("RedPimple");
		}
		spa.ParticlObject = Particles(spa.transform, "ParticlObject");

		GamePlayScreen2 makeup = Face(Screen<GamePlayScreen2>(screens, ScreenType.GamePlayScreen2, "MakeupBackground"));
		makeup.gameObject.AddComponent<Animator>();
		makeup.s1 = Child(makeup.transform, "Scrollbar", 0, -800, 1000, 20, "Scrollbar").AddComponent<Scrollbar>();
		// Lips is added after Face, so it is drawn above the makeup layers and is then moved below
		// the centre to y -150.
		GameObject lips = Field(makeup, "Lips");
		((RectTransform)lips.transform).anchoredPosition = new Vector2(0, -150);
		foreach (string part in new[] { "UpperLip", "LowerLip" })
		{
			GameObject lip = Child(lips.transform, part, 0, part == "UpperLip" ? 15 : -15, 80, 20, part);
			lip.AddComponent<Collider2D>();
			// Each lip has ten sprites, UpperLip0 to UpperLip9 and LowerLip0 to LowerLip9.
			lip.AddComponent<LipStickView>().array = Enumerable.Range(0, 10).Select(i => new Sprite(part + i)).ToArray();
		}
		makeup.SidePanel = Hidden(Child(makeup.transform, "SidePanel", 101, 0, 200, 1600, "SidePanel"));
		makeup.SidePanelParent = Child(makeup.SidePanel.transform, "SidePanelParent").transform;
		// The thumbnail is built under the inactive Prefabs object, so it serves as a template and
		// is never shown itself.
		makeup.MainObjPanel = Child(prefabs, "MainObjPanel", 0, 0, 100, 100, "Thumbnail");
		makeup.MainObjPanel.AddComponent<Button>();
		DraggableList lipsticks = List(makeup.gameObject, -450, -600);
		for (int i = 0; i < 10; i++)
			Draggable(lipsticks.Content, "Lipstick" + i, "Lipstick" + i);
		makeup.ParticlObject = Particles(makeup.transform, "ParticlObject");

		GamePlayScreen3 dressUp = Face(Screen<GamePlayScreen3>(screens, ScreenType.GamePlayScreen3, "DressUpBackground"), "Lips", "DressUp", "Sandles");
		dressUp.gameObject.AddComponent<Animator>();
		dressUp.SidePanel = Hidden(Child(dressUp.transform, "SidePanel", 101, 0, 200, 1600, "SidePanel"));
		dressUp.SidePanelParent = Child(dressUp.SidePanel.transform, "SidePanelParent").transform;
		dressUp.MainObjPanel1 = Child(prefabs, "MainObjPanel1", 0, 0, 100, 100, "Thumbnail");
		dressUp.MainObjPanel1.AddComponent<Button>();
		dressUp.ParticlObject = Particles(dressUp.transform, "ParticlObject");

		// BackGroundImages holds Background0 to Background5, and the screen's own background
		// starts as Background0.
		GamePlayScreen4 final = Face(Screen<GamePlayScreen4>(screens, ScreenType.GamePlayScreen4, "Background0"), "Lips", "DressUp", "Sandles");
		final.BackGroundImages = Enumerable.Range(0, 6).Select(i => new Sprite("Background" + i)).ToArray();
		foreach (string button in new[] { "btnSetting", "btnBack", "btnbackground", "btncamera", "btnAudio", "btnSettingNext", "btnSettingsPreiousBtn", "btnshare" })
			Field(final, button).AddComponent<Button>();
		final.BGPANEL = Child(final.transform, "BGPANEL", 0, -600, 1000, 200, "BackgroundPanel");
		for (int i = 1; i <= 6; i++)
		{
			// x = (i - 3.5) * 150 centres the six buttons 150 apart: i = 1 gives -375 and i = 6
			// gives 375.
			Button play = Child(final.BGPANEL.transform, "play" + i, (i - 3.5f) * 150, 0, 120, 120, "Background" + (i - 1)).AddComponent<Button>();
			Hidden(Child(play.transform, "Highlight", 0, 0, 120, 120, "Highlight"));
			// A C# for loop shares a single i across iterations, so each listener captures its own
			// copy; capturing i directly would make every button pass 6.
			int id = i - 1;
			play.onClick.AddListener(() => final.BackgroundChange(id));
			// Sets the public fields play1 to play6 by name.
			typeof(GamePlayScreen4).GetField("play" + i).SetValue(final, play);
		}
		final.gameObject.AddComponent<ShareImage>();
	}
}
