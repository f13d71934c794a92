/*
 * Works as a selector for 2, 3 or 4 players: the pressed button's tag decides which button shows
 * ImageOn and which panel is active, while the other two get ImageOff and are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeButton : MonoBehaviour {

	public Button button2;
	public Button button3;
	public Button button4;
	public Sprite ImageOn;
	public Sprite ImageOff;
	public GameObject Panel2;
	public GameObject Panel3;
	public GameObject Panel4;


	/// <summary>
	/// Expects a tag of "2Player", "3Player" or "4Player"; any other tag leaves everything
	/// unchanged.
	/// </summary>
	public void ChangeSprite (Button button) {

		// Each branch sets all three sprites and panels, so no earlier choice stays highlighted.
		if(button.tag == "2Player"){
			button2.GetComponent <Image>().sprite = ImageOn;
			button3.GetComponent <Image>().sprite = ImageOff;
			button4.GetComponent <Image>().sprite = ImageOff;
			Panel2.SetActive (true);
			Panel3.SetActive (false);
			Panel4.SetActive (false);
		}
		if(button.tag == "3Player"){
			button2.GetComponent <Image>().sprite = ImageOff;
			button3.GetComponent <Image>().sprite = ImageOn;
			button4.GetComponent <Image>().sprite = ImageOff;
			Panel2.SetActive (false);
			Panel3.SetActive (true);
			Panel4.SetActive (false);
		}
		if(button.tag == "4Player"){
			button2.GetComponent <Image>().sprite = ImageOff;
			button3.GetComponent <Image>().sprite = ImageOff;
			button4.GetComponent <Image>().sprite = ImageOn;
			Panel2.SetActive (false);
			Panel3.SetActive (false);
			Panel4.SetActive (true);
		}
	}
}
