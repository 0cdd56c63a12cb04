/*
 * Hides its own panel on Escape, the Back button or the No button, and quits the application on
 * Yes.
 */
using UnityEngine;

public class ExitScreen : MonoBehaviour {

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }
    public void YesButton()
    {
        Application.Quit();

    }
    public void NOButton()
    {
        gameObject.SetActive(false);
    }

}
