/*
 * Polls the scroll bar every frame and raises onScrollBarStateChanged whenever its value differs
 * from the last value seen, giving subscribers such as pimples a change event.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollManager : MonoBehaviour {

	public ScrollRect scrollRect;
	public Scrollbar scrollBar;
	public OnScrollBarStateChanged onScrollBarStateChanged;

	private float currentIndex;


	public static ScrollManager Instance;
	void Awake()
	{
		Instance = this;
	}
	void Start ()
	{
		currentIndex = scrollBar.value;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(scrollBar.value != currentIndex)
		{		
			currentIndex = scrollBar.value;			
			// Skipped when nothing has subscribed.
			if(onScrollBarStateChanged!=null)
			{
				onScrollBarStateChanged.Invoke();
			}

		}
	}

	public delegate void OnScrollBarStateChanged();
}
