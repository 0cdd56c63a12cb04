/*
 * Recolours the lips image when a lipstick collider touches it, choosing the sprite by the other
 * object's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LipStickView : MonoBehaviour {

	public Sprite[] array;

	Image sr;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		Debug.Log ("working trigger");
		// The name LipstickN selects array[N] for N from 0 to 9, so array needs ten sprites for
		// every name to work; any other name leaves the sprite unchanged.
		if (other.gameObject.name == "Lipstick0") {
			this.gameObject.GetComponent<Image>().sprite=array[0];
		}
		else if (other.gameObject.name == "Lipstick1") {
			this.gameObject.GetComponent<Image>().sprite=array[1];
		} 
		else if (other.gameObject.name == "Lipstick2") {
			this.gameObject.GetComponent<Image>().sprite=array[2];
		} 
		else if (other.gameObject.name == "Lipstick3") {
			this.gameObject.GetComponent<Image>().sprite=array[3];
		} 
		else if (other.gameObject.name == "Lipstick4") {
			this.gameObject.GetComponent<Image>().sprite=array[4];
		} 
		else if (other.gameObject.name == "Lipstick5") {
			this.gameObject.GetComponent<Image>().sprite=array[5];
		} 
		else if (other.gameObject.name == "Lipstick6") {
			this.gameObject.GetComponent<Image>().sprite=array[6];
		} 
		else if (other.gameObject.name == "Lipstick7") {
			this.gameObject.GetComponent<Image>().sprite=array[7];
		} 
		else if (other.gameObject.name == "Lipstick8") {
			this.gameObject.GetComponent<Image>().sprite=array[8];
		} 
		else if (other.gameObject.name == "Lipstick9") {
			this.gameObject.GetComponent<Image>().sprite=array[9];
		} 
	}
}
