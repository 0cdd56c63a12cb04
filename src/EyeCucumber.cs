/*
 * Shows a cucumber slice on an eye when an object tagged "Cucumber" enters its trigger, and runs a
 * five-second countdown once exactly two slices are placed. When the countdown passes, each
 * instance hides its slice, plays a happy clip and briefly shows the gameplay particles. The
 * count, timer and removal counter are static, so every instance reads and writes the same values.
 * A scroll bar state change clears any shown slice and resets the shared count and time.
 */
using UnityEngine;
using UnityEngine.UI;
public class EyeCucumber : MonoBehaviour
{
    /// <summary>
    /// Shared count of slices placed. The timer runs only while it is exactly 2, so a third
    /// placement stops it until a reset.
    /// </summary>
    public static int EyeCucuberPlase = 0;
    public static bool isTimer;
    public static float time;
    /// <summary>
    /// Counts Update passes after time exceeds 5 and is cleared on each placement. With two
    /// instances it reaches 2 in the same frame, and the shared state is then reset.
    /// </summary>
    public static int isRemove;
    /// <summary>
    /// Frame in which the shared time last advanced.
    /// </summary>
    static int timeFrame;


    void OnEnable()
    {
        ScrollManager.Instance.onScrollBarStateChanged += onScrollBarStateChanged;
        resetCucmber();
        EyeCucuberPlase = 0;
        time = 0;
    }

    void OnDisable()
    {
        ScrollManager.Instance.onScrollBarStateChanged -= onScrollBarStateChanged;
    }

    // Update is called once per frame
    void Update()
    {
        if (isTimer && EyeCucuberPlase == 2)
        {
            // Both eyes run this, so the shared time advances only once a frame.
            if (timeFrame != Time.frameCount)
                time += Time.deltaTime;
            timeFrame = Time.frameCount;
            Debug.Log("Time +" + time);

            // After the first instance turns the timer off in its pass, the second instance turns
            // it back on here. It then reaches the branch below and hides its own slice as well.
            if (!ScreenManager.Instance.timer.gameObject.activeSelf)
            {
                ScreenManager.Instance.timer.gameObject.SetActive(true);

            }
            if (time > 5)
            {
                if (ScreenManager.Instance.timer.gameObject.activeSelf)
                {
                    ScreenManager.Instance.timer.gameObject.SetActive(false);
                    gameObject.GetComponent<Image>().enabled = false;
                    AudioManager.Instance.Play(AudioManager.Instance.HappyFeel[0]);
                    GamePlayScreen.Instance.ParticlObject.SetActive(true);
                    // Invoke finds OffPrticleView by name, so the particles are switched off two
                    // seconds later.
                    Invoke("OffPrticleView", 2f);
                }
                isRemove++;
                if (isRemove == 2)
                {
                    time = 0;
                    EyeCucuberPlase = 0;
                    isTimer = false;
                }
            }
        }
    }

    void onScrollBarStateChanged()
    {
        Image elm = gameObject.GetComponent<Image>();
        // Only an instance that is showing a slice resets the shared count and time.
        if (elm.enabled)
        {
            resetCucmber();
            EyeCucuberPlase = 0;
            time = 0;
        }
    }

    void resetCucmber()
    {
        gameObject.GetComponent<Image>().enabled = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Image elm = gameObject.GetComponent<Image>();
        if (other.gameObject.tag == "Cucumber")
        {
            AudioManager.Instance.PlayCucumberPutClip();
            elm.enabled = true;
            isTimer = true;
            EyeCucuberPlase++;
            isRemove = 0;
            // This hides the dragged cucumber, and DraggableListElement.OnEndDrag enables its
            // Image again when the drag ends.
            other.gameObject.GetComponent<Image>().enabled = false;
        }
    }

    void OffPrticleView()
    {
        GamePlayScreen.Instance.ParticlObject.SetActive(false);

    }
}
