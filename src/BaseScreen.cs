using UnityEngine;

/// <summary>
/// A screen that ScreenManager switches to. Appear shows it and calls OnActivate; Disappear calls
/// OnDeactivate and hides it.
/// </summary>
public class BaseScreen : MonoBehaviour
{
	public ScreenType screen;
	[HideInInspector]
	public ScreenType lastScreen;
	[HideInInspector]
	public int direction;
	[HideInInspector]
	public TransitionAxis transitionAxis;

	public void Appear()
	{
		gameObject.SetActive(true);
		OnActivate();
	}

	public void Disappear()
	{
		OnDeactivate();
		gameObject.SetActive(false);
	}

	public virtual void OnActivate() { }

	public virtual void OnDeactivate() { }
}
