/*
 * Gameplay screen that stores itself as the static Instance for other scripts. Activation plays an
 * entry clip and, three seconds later, stops the Animator and gives scrollbar s1 five steps.
 * Deactivation turns the Animator back on and sets the steps to 0, which leaves the scrollbar
 * continuous. Escape opens the exit screen unless the loading screen is showing.
 */
using UnityEngine;
using UnityEngine.UI;
public class GamePlayScreen : BaseScreen
{
    public static GamePlayScreen Instance;
    public Scrollbar s1;
    public GameObject ParticlObject;
    private void Awake()
    {
        Instance = this;
    }

    public override void OnActivate()
    {
        // OffAnimation is found by name, so renaming it silently keeps the Animator running.
        Invoke("OffAnimation", 3);
        AudioManager.Instance.PlayEntryEffectClip();
    }

    void OffAnimation()
    {
        gameObject.GetComponent<Animator>().enabled = false;
        s1.numberOfSteps = 5;
    }

    public override void OnDeactivate()
    {
        gameObject.GetComponent<Animator>().enabled = true;
        s1.numberOfSteps = 0;

    }
    private void Update()
    {
        // Escape is ignored while the loading screen is active.
        if (Input.GetKeyDown(KeyCode.Escape) && !ScreenManager.Instance.loadingScreen.activeSelf)
        {
            Back();
        }
    }

    public void Back()
    {
        ScreenManager.Instance.ExitScreen.SetActive(true);
    }
    public void GameBack()
    {
        ScreenManager.Instance.Switch(ScreenType.LevelScreen);
    }

    public void SetParticlGameObjectTrue()
    {
        ParticlObject.SetActive(true);
    }
    public void SetParticlGameObjectFalse()
    {
        ParticlObject.SetActive(false);
    }

}
