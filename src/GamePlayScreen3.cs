/*
 * Drives a dressing screen. On activation it reads saved PlayerPrefs indices for hair, lenses,
 * lips, dress and sandals. When hair, lenses or lips is above zero, it also restores and enables
 * the eye, blush and jewellery layers. panelToolsClick empties and shows the side panel and fills
 * it with a button per sprite of the chosen GameDataManager panel, and each button calls
 * SelectItem to swap the matching sprite, play a short particle effect and save the index.
 * Deactivation clears the thumbnails, hides the panel and resets hair, dress and sandals to entry
 * 0.
 */
using UnityEngine;

using UnityEngine.UI;





public class GamePlayScreen3 : BaseScreen {
  public static GamePlayScreen3 Instance;

  public GameObject Hairstyle;

  public GameObject Eyes;

  public GameObject EyesLiner;

  public GameObject EyesLash;

  public GameObject EyeShadow;

  public GameObject Blusher;

  public GameObject Lips;

  public GameObject DressUp;

  public GameObject Earings;

  public GameObject NeckLess;

  public GameObject Sandles;

  public GameObject SidePanel;

  public Transform SidePanelParent;

  public GameObject MainObjPanel1;

  public GameObject ParticlObject;

  private int DataValueCount;

  private Sprite[] DataArrayname;

  private Sprite ViewDataValueCount;

  private Sprite ViewDataArrayname;

  private bool IsStart = true;

  void Awake() {
    Instance = this;
  }



  void Start() {
    IsStart = true;
  }

  void Update() {
    if (Input.GetKeyDown(KeyCode.Escape)) {
      if (!ScreenManager.Instance.loadingScreen.activeSelf)
        Back();
    }
  }

  /// <summary>
  /// Invoke finds OffAnimation by name after 4 seconds; here that method has an empty body.
  /// </summary>
  public override void OnActivate() {
    Invoke("OffAnimation", 4F);
    AudioManager.Instance.PlayEntryEffectClip();
    // GetInt returns 0 for unwritten keys, so a first visit shows entry 0 everywhere. HairStyle,
    // EyesLens and LipsId are the same keys GamePlayScreen2 writes, so choices made there show up
    // here.
    Hairstyle.GetComponent < Image > ().sprite =
        GameDataManager.Instance.HairUse[PlayerPrefs.GetInt("HairStyle")];
    Eyes.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeLensUse[PlayerPrefs.GetInt("EyesLens")];
    Lips.GetComponent < Image > ().sprite =
        GameDataManager.Instance.LipsUse[PlayerPrefs.GetInt("LipsId")];
    DressUp.GetComponent < Image > ().sprite =
        GameDataManager.Instance.DressUpUse[PlayerPrefs.GetInt("Dress")];
    Sandles.GetComponent < Image > ().sprite =
        GameDataManager.Instance.SandlesUse[PlayerPrefs.GetInt("Sandles")];
    // If all three are 0, the eye, blush and jewellery layers keep whatever enabled state they
    // already had.
    if (PlayerPrefs.GetInt("HairStyle") > 0 ||
        PlayerPrefs.GetInt("EyesLens") > 0 ||
        PlayerPrefs.GetInt("LipsId") > 0) {
      IsStart = false;
      if (IsStart) {
        Debug.Log("Do Nothing");
        EyesLiner.GetComponent < Image > ().enabled = false;
        EyesLash.GetComponent < Image > ().enabled = false;
        EyeShadow.GetComponent < Image > ().enabled = false;
        Blusher.GetComponent < Image > ().enabled = false;
        Earings.GetComponent < Image > ().enabled = false;
        NeckLess.GetComponent < Image > ().enabled = false;
        IsStart = false;
      } else {
        SetSavedMakeup();
      }
    }
  }


  /// <summary>
  /// Unlike GamePlayScreen2's version, this enables each layer before setting its sprite, so every
  /// optional layer becomes visible even when its stored index is 0.
  /// </summary>
  void SetSavedMakeup() {
    Debug.Log("Success Work hurrey!!!");
    Eyes.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeLensUse[PlayerPrefs.GetInt("EyesLens")];
    EyesLiner.GetComponent < Image > ().enabled = true;
    EyesLiner.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeLinerUse[PlayerPrefs.GetInt("EyeLiner")];
    EyesLash.GetComponent < Image > ().enabled = true;
    EyesLash.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeLashUse[PlayerPrefs.GetInt("EyeLash")];
    EyeShadow.GetComponent < Image > ().enabled = true;
    EyeShadow.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EyeShadowUse[PlayerPrefs.GetInt("EyeShadow")];
    Blusher.GetComponent < Image > ().enabled = true;
    Blusher.GetComponent < Image > ().sprite =
        GameDataManager.Instance.BlusherUse[PlayerPrefs.GetInt("Blusher")];
    Earings.GetComponent < Image > ().enabled = true;
    Earings.GetComponent < Image > ().sprite =
        GameDataManager.Instance.EaringUse[PlayerPrefs.GetInt("Earing")];
    NeckLess.GetComponent < Image > ().enabled = true;
    NeckLess.GetComponent < Image > ().sprite =
        GameDataManager.Instance.NeckLessUse[PlayerPrefs.GetInt("NeckLess")];
  }

  void OffAnimation() {}


  public override void OnDeactivate() {
    // Clearing here removes the thumbnails before the panel is hidden, so the next visit starts
    // with an empty panel.
    clear();
    LeanTween.moveX(SidePanel.GetComponent < RectTransform > (), 101, 0F);
    SidePanel.SetActive(false);
    OffCurrent();
  }

  /// <summary>
  /// Shown at x = -93; OnDeactivate and LipsClick place it at 101 with a zero-length tween.
  /// </summary>
  void OnsidepanelMove() {
    if (SidePanel.gameObject.activeSelf) {
    } else {
      SidePanel.SetActive(true);
      LeanTween.moveX(SidePanel.GetComponent < RectTransform > (), -93, 0F);
    }
  }


  public void panelToolsClick(string ToolValue) {
    clear();
    OnsidepanelMove();
    SetGameObjectData(ToolValue);
  }


  /// <summary>
  /// Recognised tools are Hair, Dress-Up, sandles, Earings and NeckLess; any other string reuses
  /// the previous array. On a first call with an unknown string the count is still 0, so no
  /// thumbnails are built.
  /// </summary>
  void SetGameObjectData(string DataName) {
    if (DataName.Equals("Hair")) {
      DataValueCount = GameDataManager.Instance.HairPanel.Length;
      DataArrayname = GameDataManager.Instance.HairPanel;
    } else if (DataName.Equals("Dress-Up")) {
      DataValueCount = GameDataManager.Instance.DressUpPanel.Length;
      DataArrayname = GameDataManager.Instance.DressUpPanel;
    } else if (DataName.Equals("sandles")) {
      DataValueCount = GameDataManager.Instance.SandlesPanel.Length;
      DataArrayname = GameDataManager.Instance.SandlesPanel;
    } else if (DataName.Equals("Earings")) {
      DataValueCount = GameDataManager.Instance.EaringPanel.Length;
      DataArrayname = GameDataManager.Instance.EaringPanel;
    } else if (DataName.Equals("NeckLess")) {
      DataValueCount = GameDataManager.Instance.NeckLessPanel.Length;
      DataArrayname = GameDataManager.Instance.NeckLessPanel;
    }

    // Copying i into DataIndex gives each listener its own index rather than the final loop value.
    for (int i = 0; i < DataValueCount; i++) {
      GameObject thumbnail = Instantiate(MainObjPanel1);
      thumbnail.name = DataName + i;
      int DataIndex = i;
      // For NeckLess at index 2 the button is named NeckLess2 and calls SelectItem(2, "NeckLess").
      thumbnail.GetComponent < Button > ().onClick.AddListener(() => {
        SelectItem(DataIndex, DataName);
      });
      thumbnail.GetComponent < Image > ().sprite = DataArrayname[i];
      thumbnail.transform.SetParent(SidePanelParent, false);
    }
    Animateobject();
  }

  /// <summary>
  /// Counts only the new thumbnails because clear detached the old ones; 8 plays ToolsFor8, 10
  /// plays ToolsFor9, and any other count plays nothing.
  /// </summary>
  void Animateobject() {
    Debug.Log("First Count = " + SidePanelParent.childCount);
    if (SidePanelParent.childCount == 8) {
      Debug.Log("in condiont 8 Count = ");
      gameObject.GetComponent < Animator > ().Play("ToolsFor8");

    } else if (SidePanelParent.childCount == 10) {
      Debug.Log("in condiont  10 Count = ");
      gameObject.GetComponent < Animator > ().Play("ToolsFor9");
    }
  }

  /// <summary>
  /// Only hair, dress and sandals are reset; eye, lip, blush and jewellery images keep their
  /// current state until the next OnActivate.
  /// </summary>
  void OffCurrent() {
    Hairstyle.GetComponent < Image > ().sprite =
        GameDataManager.Instance.HairUse[0];
    DressUp.GetComponent < Image > ().sprite =
        GameDataManager.Instance.DressUpUse[0];
    Sandles.GetComponent < Image > ().sprite =
        GameDataManager.Instance.SandlesUse[0];
  }

  /// <summary>
  /// Tool names differ from the PlayerPrefs keys: Dress-Up saves under Dress, sandles under
  /// Sandles, and Earings under Earing. Earing and NeckLess are also the keys GamePlayScreen2 uses,
  /// so a choice made on either screen is restored by the other.
  /// </summary>
  void SelectItem(int ItemId, string name) {
    SetParticlGameObjectTrue();
    if (name.Equals("Hair")) {
      Hairstyle.GetComponent < Image > ().sprite =
          GameDataManager.Instance.HairUse[ItemId];
      PlayerPrefs.SetInt("HairStyle", ItemId);
    } else if (name.Equals("sandles")) {
      Sandles.GetComponent < Image > ().sprite =
          GameDataManager.Instance.SandlesUse[ItemId];
      PlayerPrefs.SetInt("Sandles", ItemId);
    } else if (name.Equals("Dress-Up")) {
      DressUp.GetComponent < Image > ().sprite =
          GameDataManager.Instance.DressUpUse[ItemId];
      PlayerPrefs.SetInt("Dress", ItemId);
    } else if (name.Equals("Earings")) {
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
  /// Each call shows the particle for one second; overlapping calls each schedule their own hide.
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
  /// Destroy is deferred to frame end, so DetachChildren is what empties the parent before new
  /// thumbnails are added.
  /// </summary>
  public void clear() {
    foreach(Transform child in SidePanelParent.transform) {
      Destroy(child.gameObject);
    }
    SidePanelParent.DetachChildren();
  }

  /// <summary>
  /// Only stores the lip choice; the Lips image picks up LipsId on the next OnActivate.
  /// </summary>
  public void LipsClick(int id) {
    if (SidePanel.gameObject.activeSelf) {
      LeanTween.moveX(SidePanel.GetComponent < RectTransform > (), 101, 0F);
      SidePanel.SetActive(false);
    } else {}
    Debug.Log("Test test  =  " + id);

    // LipsId is read by OnActivate here and on the other screens.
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
