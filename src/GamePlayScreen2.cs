/*
 * Drives a makeup screen. On activation it plays an entry animation and sound, then restores the
 * saved makeup from PlayerPrefs onto the face layers. Tapping a tool calls panelToolsClick, which
 * empties the side panel, shows it and fills it with one button per sprite of the chosen
 * GameDataManager panel array. Each button routes back to SelectItem with its index and tool name.
 * SelectItem applies the matching Use sprite, enables the layer, plays a one-second particle burst
 * and saves the index under the PlayerPrefs key that SetSavedMakeup reads. Deactivation hides the
 * side panel and returns the face to its defaults without touching PlayerPrefs.
 */
using UnityEngine;

using UnityEngine.UI;





public class GamePlayScreen2 : BaseScreen {
  /// <summary>
  /// Set in Awake to the latest instance, so other scripts can reach this screen without holding a
  /// reference.
  /// </summary>
  public static GamePlayScreen2 Instance;

  public Scrollbar s1;

  public GameObject Hairstyle;

  public GameObject Eyes;

  public GameObject EyesLiner;

  public GameObject EyesLash;

  public GameObject EyeShadow;

  public GameObject Blusher;

  /// <summary>
  /// A container rather than a single image: SetSavedMakeup and OffCurrent walk its children, each
  /// of which needs an Image and a LipStickView, while SelectItem reads an Image on the container
  /// itself.
  /// </summary>
  public Transform Lips;

  public GameObject Earings;

  public GameObject NeckLess;

  public GameObject SidePanel;

  public Transform SidePanelParent;

  public GameObject MainObjPanel;

  public GameObject ParticlObject;

  /// <summary>
  /// Length and contents of the panel array picked by the last matched tool; SetGameObjectData
  /// builds one thumbnail per entry.
  /// </summary>
  private int DataValueCount;

  private Sprite[] DataArrayname;

  private Sprite ViewDataValueCount;

  private Sprite ViewDataArrayname;



  void Awake() {
    Instance = this;
  }



  /// <summary>
  /// Escape also arrives from the Android back button; it is ignored while the loading screen is
  /// active.
  /// </summary>
  void Update() {
    if (Input.GetKeyDown(KeyCode.Escape)) {
      if (!ScreenManager.Instance.loadingScreen.activeSelf)
        Back();
    }
  }

  public override void OnActivate() {
    // Invoke looks the method up by its name string, so renaming OffAnimation breaks this call
    // without a compile error.
    Invoke("OffAnimation", 4F);
    AudioManager.Instance.PlayEntryEffectClip();
    gameObject.GetComponent<Animator>().Play("MovingTools");
    SetSavedMakeup();
  }


  /// <summary>
  /// PlayerPrefs.GetInt returns 0 for a key never written, so a first visit shows entry 0 of each
  /// Use array. Only sprites are set here; images disabled by OffCurrent stay disabled until
  /// SelectItem enables them again. Each stored index must still be inside its array, or the lookup
  /// throws.
  /// </summary>
  void SetSavedMakeup() {
    Hairstyle.GetComponent < Image > ().sprite =
        GameDataManager.Instance.HairUse[PlayerPrefs.GetInt("HairStyle")];
    Eyes.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeLensUse[PlayerPrefs.GetInt("EyesLens")];
    EyesLiner.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeLinerUse[PlayerPrefs.GetInt("EyeLiner")];
    EyesLash.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeLashUse[PlayerPrefs.GetInt("EyeLash")];
    EyeShadow.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeShadowUse[PlayerPrefs.GetInt("EyeShadow")];
    Blusher.GetComponent < Image > ().sprite =
        GameDataManager.Instance.BlusherUse[PlayerPrefs.GetInt("Blusher")];
    Earings.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EaringUse[PlayerPrefs.GetInt("Earing")];
    NeckLess.GetComponent < Image > ().sprite =
        GameDataManager.Instance.NeckLessUse[PlayerPrefs.GetInt("NeckLess")];
    // Every lip child draws from its own LipStickView array with the same LipsId, so each of those
    // arrays needs at least LipsId + 1 entries.
    foreach(Transform Child in Lips) {
      Child.gameObject.GetComponent < Image > ().sprite =
          Child.gameObject.GetComponent < LipStickView > ()
              .array[PlayerPrefs.GetInt("LipsId")];
    }
  }

  void OffAnimation() {
    gameObject.GetComponent < Animator > ().enabled = false;
  }


  public override void OnDeactivate() {
    // Re-enabled because OffAnimation disabled it, so the next OnActivate can play MovingTools.
    gameObject.GetComponent < Animator > ().enabled = true;
    s1.numberOfSteps = 0;
    // A duration of 0 moves the panel to x = 101 at once; OnsidepanelMove moves it to -98 when it
    // is shown again.
    LeanTween.moveX(SidePanel.GetComponent < RectTransform > (), 101, 0F);
    SidePanel.SetActive(false);
    OffCurrent();
  }


  /// <summary>
  /// Moves the panel only when it is hidden; an open panel keeps its position across repeated tool
  /// taps.
  /// </summary>
  void OnsidepanelMove() {
    if (SidePanel.gameObject.activeSelf) {
    } else {
      SidePanel.SetActive(true);
      LeanTween.moveX(SidePanel.GetComponent < RectTransform > (), -98, 0F);
    }
  }


  /// <summary>
  /// Order matters: clear runs before SetGameObjectData so the new thumbnails are the only children
  /// Animateobject counts.
  /// </summary>
  public void panelToolsClick(string ToolValue) {
    clear();
    OnsidepanelMove();
    SetGameObjectData(ToolValue);
  }


  void SetGameObjectData(string DataName) {
    // The tool strings must match those in SelectItem exactly. For an unmatched string, the count
    // and array from the previous call are reused.
    if (DataName.Equals("Hair")) {
      DataValueCount = GameDataManager.Instance.HairPanel.Length;
      DataArrayname = GameDataManager.Instance.HairPanel;
    } else if (DataName.Equals("EyeLens")) {
      DataValueCount = GameDataManager.Instance.EyeLensPanel.Length;
      DataArrayname = GameDataManager.Instance.EyeLensPanel;
    } else if (DataName.Equals("EyeLiner")) {
      DataValueCount = GameDataManager.Instance.EyeLinerPanel.Length;
      DataArrayname = GameDataManager.Instance.EyeLinerPanel;
    } else if (DataName.Equals("EyeLash")) {
      DataValueCount = GameDataManager.Instance.EyeLashPanel.Length;
      DataArrayname = GameDataManager.Instance.EyeLashPanel;
    } else if (DataName.Equals("EyeShadow")) {
      DataValueCount = GameDataManager.Instance.EyeShadowPanel.Length;
      DataArrayname = GameDataManager.Instance.EyeShadowPanel;
    } else if (DataName.Equals("Blusher")) {
      DataValueCount = GameDataManager.Instance.BlusherPanel.Length;
      DataArrayname = GameDataManager.Instance.BlusherPanel;
    } else if (DataName.Equals("Lips")) {
      DataValueCount = GameDataManager.Instance.LipsPanel.Length;
      DataArrayname = GameDataManager.Instance.LipsPanel;
      // The Lips tool still builds its thumbnails but hides the side panel again, unlike the other
      // tools.
      if (SidePanel.gameObject.activeSelf) {
        LeanTween.moveX(SidePanel.GetComponent < RectTransform > (), 101, 0F);
        SidePanel.SetActive(false);
      } else {}
    } else if (DataName.Equals("Earing")) {
      DataValueCount = GameDataManager.Instance.EaringPanel.Length;
      DataArrayname = GameDataManager.Instance.EaringPanel;
    } else if (DataName.Equals("NeckLess")) {
      DataValueCount = GameDataManager.Instance.NeckLessPanel.Length;
      DataArrayname = GameDataManager.Instance.NeckLessPanel;
    }

    // Copying i into DataIndex gives each listener its own index. If the lambda captured i
    // directly, every button would share one variable, so with 8 thumbnails all buttons would pass
    // 8.
    for (int i = 0; i < DataValueCount; i++) {
      GameObject thumbnail = Instantiate(MainObjPanel);
      thumbnail.name = DataName + i;
      int DataIndex = i;
      // For Hair at index 3 the button is named Hair3 and calls SelectItem(3, "Hair").
      thumbnail.GetComponent < Button > ().onClick.AddListener(() => {
        SelectItem(DataIndex, DataName);
      });
      thumbnail.GetComponent < Image > ().sprite = DataArrayname[i];
      // Passing false keeps the prefab's local layout under the new parent instead of preserving
      // its world position.
      thumbnail.transform.SetParent(SidePanelParent, false);
    }
    Animateobject();
  }

  void Animateobject() {
    Debug.Log("First Count = " + SidePanelParent.childCount);
    // clear() detaches the old thumbnails, whose Destroy takes effect at frame end, so only the
    // new ones are counted here. Counts other than 8 or 10 play no animation.
    if (SidePanelParent.childCount == 8) {
      Debug.Log("in condiont 8 Count = ");
      gameObject.GetComponent < Animator > ().Play("ToolsFor8");

    } else if (SidePanelParent.childCount == 10) {
      Debug.Log("in condiont  10 Count = ");
      gameObject.GetComponent < Animator > ().Play("ToolsFor9");
    }
  }

  /// <summary>
  /// Resets hair and lenses to entry 0 and hides the optional layers; PlayerPrefs is left alone, so
  /// SetSavedMakeup brings back the saved sprites on the next activation.
  /// </summary>
  void OffCurrent() {
    Hairstyle.GetComponent < Image > ().sprite =
        GameDataManager.Instance.HairUse[0];
    Eyes.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeLensUse[0];
    EyesLiner.GetComponent < Image > ().enabled = false;
    EyesLash.GetComponent < Image > ().enabled = false;
    EyeShadow.GetComponent < Image > ().enabled = false;
    Blusher.GetComponent < Image > ().enabled = false;
    Earings.GetComponent < Image > ().enabled = false;
    NeckLess.GetComponent < Image > ().enabled = false;
    print(Lips.transform.childCount);
    for (int i = 0; i < Lips.transform.childCount; i++) {
      Lips.transform.GetChild(i).GetComponent < Image > ().sprite =
          Lips.transform.GetChild(i).GetComponent < LipStickView > ()
              .array[0];
    }
  }

  /// <summary>
  /// ItemId is an index into the Panel array, reused for the Use array. The two arrays must stay in
  /// the same order and length.
  /// </summary>
  void SelectItem(int ItemId, string name) {
    SetParticlGameObjectTrue();
    if (name.Equals("Hair")) {
      Hairstyle.GetComponent < Image > ().sprite =
          GameDataManager.Instance.HairUse[ItemId];
      PlayerPrefs.SetInt("HairStyle", ItemId);
    } else if (name.Equals("EyeLens")) {
      Eyes.GetComponent < Image > ().sprite =
          GameDataManager.Instance.EyeLensUse[ItemId];
      PlayerPrefs.SetInt("EyesLens", ItemId);
    } else if (name.Equals("EyeLiner")) {
      EyesLiner.GetComponent < Image > ().enabled = true;
      EyesLiner.GetComponent < Image > ().sprite =
          GameDataManager.Instance.EyeLinerUse[ItemId];
      PlayerPrefs.SetInt("EyeLiner", ItemId);
    } else if (name.Equals("EyeLash")) {
      EyesLash.GetComponent < Image > ().enabled = true;
      EyesLash.GetComponent < Image > ().sprite =
          GameDataManager.Instance.EyeLashUse[ItemId];
      PlayerPrefs.SetInt("EyeLash", ItemId);
    } else if (name.Equals("EyeShadow")) {
      EyeShadow.GetComponent < Image > ().enabled = true;
      EyeShadow.GetComponent < Image > ().sprite =
          GameDataManager.Instance.EyeShadowUse[ItemId];
      PlayerPrefs.SetInt("EyeShadow", ItemId);
    } else if (name.Equals("Blusher")) {
      Blusher.GetComponent < Image > ().enabled = true;
      Blusher.GetComponent < Image > ().sprite =
          GameDataManager.Instance.BlusherUse[ItemId];
      PlayerPrefs.SetInt("Blusher", ItemId);
    } else if (name.Equals("Lips")) {
      // Unlike the other branches, this sets the Image on the Lips container itself, not on its
      // children.
      Lips.GetComponent < Image > ().sprite =
          GameDataManager.Instance.LipsUse[ItemId];
      PlayerPrefs.SetInt("LipsId", ItemId);
    } else if (name.Equals("Earing")) {
      Earings.GetComponent < Image > ().enabled = true;
      Earings.GetComponent < Image > ().sprite =
          GameDataManager.Instance.EaringUse[ItemId];
      PlayerPrefs.SetInt("Earing", ItemId);
    } else if (name.Equals("NeckLess")) {
      NeckLess.GetComponent < Image > ().enabled = true;
      NeckLess.GetComponent < Image > ().sprite =
          GameDataManager.Instance.NeckLessUse[ItemId];
      PlayerPrefs.SetInt("NeckLess", ItemId);
    }
    ViewDataValueCount = ViewDataArrayname;
  }

  /// <summary>
  /// Shows the particle object for one second; a second selection within that time schedules
  /// another hide, and the earlier pending hide still fires on its own schedule.
  /// </summary>
  public void SetParticlGameObjectTrue() {
    ParticlObject.SetActive(true);
    AudioManager.Instance.PlayParticleSound();
    Invoke("SetParticlGameObjectFalse", 1F);
  }

  public void SetParticlGameObjectFalse() {
    ParticlObject.SetActive(false);
  }

  /// <summary>
  /// Destroy only takes effect at frame end; detaching empties the parent at once, so childCount is
  /// 0 before new thumbnails are added.
  /// </summary>
  public void clear() {
    foreach(Transform child in SidePanelParent.transform) {
      Destroy(child.gameObject);
    }
    SidePanelParent.DetachChildren();
  }

  /// <summary>
  /// Stores the lipstick choice without changing any sprite here; SetSavedMakeup applies LipsId to
  /// the lip children on the next activation.
  /// </summary>
  public void LipsClick(int id) {
    if (SidePanel.gameObject.activeSelf) {
      LeanTween.moveX(SidePanel.GetComponent < RectTransform > (), 101, 0F);
      SidePanel.SetActive(false);
    } else {}
    Debug.Log("Test test  =  " + id);
    // LipsId is read by SetSavedMakeup here and by GamePlayScreen3.OnActivate.
    PlayerPrefs.SetInt("LipsId", id);
    GameDataManager.Instance.LipId = id;
  }

  public void Back() {
    GameBack();
  }

  public void GameBack() {
    ScreenManager.Instance.Switch(ScreenType.LevelScreen);
  }
}
