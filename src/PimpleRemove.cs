/*
 * Models a pimple that is cleared in two stages. An object tagged PimpleRemover turns it to the
 * red sprite. Each hit from an object tagged pimpleRemoveBrush while it is red then counts as a
 * rub and fades it. Moving the shared scroll bar puts a red pimple back to its plain sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class PimpleRemove : MonoBehaviour {


	Image PimpleImg;
	public Sprite PimpleRed;
	public Sprite PimpleSprite;
	bool isPimpleRemoved;int numberOfRub;
	bool Test=true;
	
	void OnEnable()
	{
		// Subscribed here and removed in OnDisable, so a disabled pimple gets no scroll events;
		// PimpleImg is already set because Awake runs before OnEnable.
		ScrollManager.Instance.onScrollBarStateChanged += onScrollBarStateChanged;
		ResetPimple ();
		numberOfRub = 0;
		PimpleImg.color = Color.white;
	}

	void OnDisable()
	{
		ScrollManager.Instance.onScrollBarStateChanged -= onScrollBarStateChanged;
	}

	void ResetPimple()
	{
		PimpleImg.sprite = PimpleSprite;
		PimpleImg.enabled = true;
	}

	void onScrollBarStateChanged()
	{
		// Only the sprite is reset here; the rub count and colour stay until the next OnEnable.
		if (PimpleImg.sprite == PimpleRed &&  PimpleImg.enabled)
			ResetPimple();
	}

	void Awake()
	{
		PimpleImg = gameObject.GetComponent<Image> ();
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "PimpleRemover") {
			if(PimpleImg.sprite!=PimpleRed)
			{
				AudioManager.Instance.PlayRedMaskSpread ();
			}
			PimpleImg.sprite=PimpleRed;
		}
		else if (other.gameObject.tag == "pimpleRemoveBrush") {
			if(PimpleImg.sprite==PimpleRed)
			{
				numberOfRub++;
				SetTheColorBaseOnRubNumber();
			}
		} 
	}

	/// <summary>
	/// Rubs 1 to 4 set alpha to 255, 200, 150 and 75, with a sound each time; the fifth shows
	/// particles for one second; further rubs change nothing.
	/// </summary>
	void SetTheColorBaseOnRubNumber()
	{
		if (numberOfRub == 1)
		{
			AudioManager.Instance.PlayPimpleRemove ();
			PimpleImg.color=new Color32(188,135,135,255);
		}
		else if (numberOfRub == 2) 
		{
			AudioManager.Instance.PlayPimpleRemove ();
			PimpleImg.color=new Color32(188,135,135,200);
		} 
		else if (numberOfRub == 3)
		{
			AudioManager.Instance.PlayPimpleRemove ();
			PimpleImg.color=new Color32(188,135,135,150);
		}
		else if (numberOfRub == 4) 
		{
			AudioManager.Instance.PlayPimpleRemove ();
			PimpleImg.color=new Color32(188,135,135,75);
		}
		else if (numberOfRub == 5)
		{
			PimpleImg.color=new Color(188,135,135,0);
			AudioManager.Instance.Play(AudioManager.Instance.HappyFeel[0]);
			GamePlayScreen.Instance.ParticlObject.SetActive (true);
			Invoke ("OffPrticleView", 1f);
		}
	}
	void OffPrticleView()
	{
		GamePlayScreen.Instance.ParticlObject.SetActive (false);
	}
}
