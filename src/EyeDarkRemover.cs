/*
 * Swaps an eye's dark sprite for a cleared one when an object tagged "eyedarkremover" enters its
 * trigger, and runs a five-second countdown once two eyes are cleared. When the countdown passes,
 * each instance hides its Image and plays a happy clip. The count, timer and removal counter are
 * static and shared by all instances, and the same two-pass removal as the cucumber code applies.
 * A scroll bar state change restores the dark sprite but leaves the shared count and time as they
 * are.
 */
using UnityEngine;
using UnityEngine.UI;
public class EyeDarkRemover : MonoBehaviour
{
    /// <summary>
    /// Shared count of cleared eyes. The timer runs only at exactly 2.
    /// </summary>
    public static int EyeDarkRemoverPlase = 0;
    public static bool isTimer;
    public static float time;
    /// <summary>
    /// Incremented once per Update pass after time exceeds 5. Reaching 2 resets the shared state,
    /// so two instances finish in the same frame.
    /// </summary>
    public static int isRemove;
    static int timeFrame;
    /// <summary>
    /// The Image shows dark until a trigger entry sets RemovedDark.
    /// </summary>
    public Sprite dark, RemovedDark;
    void OnEnable()
    {
        // The Image is re-enabled here because the countdown hides it when it finishes.
        gameObject.GetComponent<Image>().enabled = true;
        ScrollManager.Instance.onScrollBarStateChanged += onScrollBarStateChanged;
        resetDark();
        EyeDarkRemoverPlase = 0;
        time = 0;
    }

    void OnDisable()
    {
        ScrollManager.Instance.onScrollBarStateChanged -= onScrollBarStateChanged;
    }

    // Update is called once per frame
    void Update()
    {
        if (isTimer && EyeDarkRemoverPlase == 2)
        {
            // Both eyes run this, so the shared time advances only once a frame.
            if (timeFrame != Time.frameCount)
                time += Time.deltaTime;
            timeFrame = Time.frameCount;
            Debug.Log("Time +" + time);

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
                }
                isRemove++;
                if (isRemove == 2)
                {
                    time = 0;
                    EyeDarkRemoverPlase = 0;
                    isTimer = false;
                }
            }
        }
    }

    void onScrollBarStateChanged()
    {
        Image elm = gameObject.GetComponent<Image>();
        // Only a cleared eye is reset, and the shared count and time are not changed.
        if (elm.sprite == RemovedDark)
        {
            resetDark();
        }
    }

    void resetDark()
    {
        Image elm = gameObject.GetComponent<Image>();
        elm.sprite = dark;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Image elm = gameObject.GetComponent<Image>();
        if (other.gameObject.tag == "eyedarkremover")
        {
            AudioManager.Instance.PlayCucumberPutClip();
            elm.enabled = true;
            elm.sprite = RemovedDark;
            isTimer = true;
            EyeDarkRemoverPlase++;
            isRemove = 0;
            // The dragged remover is hidden, and OnEndDrag of the drag code enables its Image
            // again.
            other.gameObject.GetComponent<Image>().enabled = false;
        }
    }
}
