/*
 * Handles one pluckable eyebrow hair. When the object named Twizzer enters its trigger, the hair's
 * image is hidden and the parent Animator plays a state chosen by this object's own name. A static
 * counter shared by all instances tracks plucked hairs. When it reaches 6, an instance's Update
 * shows GamePlayScreen's particle object for one second, plays a happy sound and resets the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class HairEyeAnimation : MonoBehaviour {

	/// <summary>
	/// Static, so every hair adds to the same count; only hits on a hair that is still visible
	/// raise it.
	/// </summary>
	public static int hairRemove=0;
	public GameObject Parent;
	public Image Own;
	void Start()
	{
		Own.GetComponent<Image> ().enabled = true;
	}
	void Update()
	{
		// The first instance whose Update sees 6 resets the counter, so the reward fires once for
		// each six plucks.
		if (hairRemove == 6) {
		GamePlayScreen.Instance.ParticlObject.SetActive (true);
		Invoke ("OffPrticleView", 1f);
			AudioManager.Instance.PlayHappy ();
				hairRemove = 0;
		}
	}

	void OnEnable(){

		// The parent animator stays off until a trigger occurs, and any trigger turns it back on,
		// not only the tweezer.
		Parent.GetComponent<Animator> ().enabled = false;
		Own.GetComponent<Image> ().enabled = true;
	}

	void OnTriggerEnter2D(Collider2D other){

		Debug.Log ("Before  " + this.gameObject.name);
		Debug.Log ("aftere  " + other.gameObject.name);
		Parent.GetComponent<Animator> ().enabled = true;
		if (other.gameObject.name == "Twizzer") {
			if(Own.GetComponent<Image> ().enabled)
			{
				hairRemove++;
				AudioManager.Instance.PlayTweezer ();
			}
			// Names must match the scene objects exactly, including the numbered suffixes; an
			// unmatched name still counts the hit but keeps the hair visible.
			if (this.gameObject.name == "RightEyeHair") {
				Own.GetComponent<Image> ().enabled = false;
				Parent.GetComponent<Animator> ().Play ("RightOne");
			} else if (this.gameObject.name == "RightEyeHair (1)") {
				Own.GetComponent<Image> ().enabled = false;
				Parent.GetComponent<Animator> ().Play ("RightTwo");
			} else if (this.gameObject.name == "RightEyeHair (2)") {
				Own.GetComponent<Image> ().enabled = false;
				Parent.GetComponent<Animator> ().Play ("RightThree");
			} else if (this.gameObject.name == "LeftEyeHair") {
				Own.GetComponent<Image> ().enabled = false;
				Parent.GetComponent<Animator> ().Play ("LeftOne");
			} else if (this.gameObject.name == "LeftEyeHair (1)") {
				Own.GetComponent<Image> ().enabled = false;
				Parent.GetComponent<Animator> ().Play ("LeftTwo");
			} else if (this.gameObject.name == "LeftEyeHair (2)") {
				Own.GetComponent<Image> ().enabled = false;
				Parent.GetComponent<Animator> ().Play ("LeftThree");
			}
		}
	}
	void OnDisable()
	{
		// Only RightEyeHair becomes visible again on disable; the other five stay hidden and
		// replay their animation state.
		if (this.gameObject.name=="RightEyeHair") {
			Own.GetComponent<Image> ().enabled = true;
		} else if (this.gameObject.name == "RightEyeHair (1)") {
			Own.GetComponent<Image> ().enabled = false;
			Parent.GetComponent<Animator> ().Play ("RightTwo");
		} else if (this.gameObject.name == "RightEyeHair (2)") {
			Own.GetComponent<Image> ().enabled = false;
			Parent.GetComponent<Animator> ().Play ("RightThree");
		} else if (this.gameObject.name == "LeftEyeHair") {
			Own.GetComponent<Image> ().enabled = false;
			Parent.GetComponent<Animator> ().Play ("LeftOne");
		} else if (this.gameObject.name == "LeftEyeHair (1)") {
			Own.GetComponent<Image> ().enabled = false;
			Parent.GetComponent<Animator> ().Play ("LeftTwo");
		} else if (this.gameObject.name == "LeftEyeHair (2)") {
			Own.GetComponent<Image> ().enabled = false;
			Parent.GetComponent<Animator> ().Play ("LeftThree");
		}


	}
	void OffPrticleView()
	{
		GamePlayScreen.Instance.ParticlObject.SetActive (false);
	}

}
