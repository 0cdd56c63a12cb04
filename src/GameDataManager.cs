/*
 * Holds the sprites, selections and clips the game screens share. The sprite arrays come in Panel
 * and Use pairs, and Instance is assigned in Awake, so the most recently awoken copy is the one
 * other scripts reach. DraggableListElement reads the tweezer, brush and bb-cream sprites, showing
 * the Use sprite while dragging and the Panel sprite after the drop.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour
{

    public static GameDataManager Instance;
    public Sprite[]  HairPanel,  HairUse,
                    EyeLensPanel,EyeLensUse,
                    EyeLinerPanel,EyeLinerUse,
                    EyeLashPanel,EyeLashUse,
                    EyeShadowPanel,EyeShadowUse,
                    BlusherPanel,BlusherUse;
    public Sprite[] LipsPanel, LipsUse,
                    EaringPanel, EaringUse,
                    NeckLessPanel, NeckLessUse,
                    DressUpPanel, DressUpUse,
                    SandlesPanel, SandlesUse;
    public int LipId;
    public AudioClip BackgroundSound;
    public string Hair, eye, EyeLiner, EyeLash,
                EyeShadow, Blusher, lips, NeckLess,
                DressUp, sandles, Earing;
    public Sprite TwizzerUse, TwizzerPanel;
    public Sprite bbCreamUse, bbCreamPanel;
    public Sprite pimplePanel, pimpleuse;
    public GameObject MainCamera;

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        // showAd is invoked by name, first after 20 seconds and then every 180 seconds, while this
        // component stays enabled.
        InvokeRepeating("showAd", 20f, 180);
    }

    void showAd()
    {
    }
}
