/*
 * Keeps every BaseScreen under root and makes one of them current. Init activates the chosen
 * screen, sends it an Init message and deactivates the rest. Switch makes the current screen
 * Disappear and the target Appear, passing the direction and axis to both.
 */
using UnityEngine;
using UnityEngine.Events;

public class ScreenManager : MonoBehaviour
{
	public GameObject loadingScreen;
	public GameObject ExitScreen;
	public GameObject Test;
	public static ScreenManager Instance;
	[HideInInspector]
	public BaseScreen[] ScreenObjects;
	[HideInInspector]
	public BaseScreen CurrentScreen;

	public Transform root;
	public Timer timer;


	void Awake()
	{	
		Instance = this;
		// The true argument includes inactive children, so hidden screens are found too.
		ScreenObjects = root.GetComponentsInChildren<BaseScreen> (true);
	}
	void Start ()
	{
		Init(ScreenType.splash);
	}
	public void Init(ScreenType screenPanel) {
		foreach (BaseScreen s in ScreenObjects) 
		{			
			if(s.screen == screenPanel)
			{
				
				CurrentScreen = s;													
				s.gameObject.SetActive(true);
				s.SendMessage("Init");
				continue;
			}
			
			s.gameObject.SetActive(false);
		}
	}
	
	public void Switch(ScreenType screenType) {
		Switch(screenType, false);
	}
	
	public void Switch(ScreenType screenType, bool isBack) {
		// Going back uses direction -1 and going forward uses 1; every shorter overload ends with
		// a horizontal axis.
		Switch(screenType, isBack, isBack ? -1 : 1);
	}
	
	public void Switch(ScreenType screenType, bool isBack, int direction) {
		Switch(screenType, isBack, direction, TransitionAxis.Horizontal);
	}
	
	public void Switch(ScreenType screenType, bool isBack, int direction, TransitionAxis _transitionAxis) {
		
		// Switching to the screen already shown does nothing.
		if(CurrentScreen.screen == screenType) {
			return;
		}
		
		ScreenType screenRemember = CurrentScreen.screen;
		
		CurrentScreen.direction = direction;
		CurrentScreen.transitionAxis = _transitionAxis;
		CurrentScreen.Disappear();
		
		foreach (BaseScreen screen in ScreenObjects) {
			if(screen.screen == screenType) {				
								
				CurrentScreen = screen;
				CurrentScreen.direction = direction;
				CurrentScreen.transitionAxis = _transitionAxis;
				CurrentScreen.Appear();
				
				// Back moves leave the target's lastScreen as it was, so the back chain is not
				// overwritten. If no screen matches, the old screen has still disappeared and
				// stays CurrentScreen.
				if(!isBack) {
					CurrentScreen.lastScreen = screenRemember;
				}
				break;
			}
		}

	}

	public void ShowTimer(float timerTime, UnityAction _callback) 
	{
		timer.gameObject.SetActive (true);
		timer.Show (timerTime, _callback);
	}	
}
