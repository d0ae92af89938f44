/*
 * Toggles one calendar day on each click: flips its RawImage highlight, colours its label grey or
 * white, and removes or adds that day's key in game.dateStore.
 */
using UnityEngine;
using UnityEngine.UI;

public class currentDay : MonoBehaviour
{

	//Мигающий квадрат в календаре с выбранным днем

	public AccountPhotoPage game;

	public virtual void Start ()
	{
		game = GameObject.Find ("Main Camera").GetComponent<AccountPhotoPage> ();
	}

	//При клике на день исполнять
	public virtual void click ()
	{
		transform.GetComponent<RawImage> ().enabled = !transform.GetComponent<RawImage> ().enabled;
		if (transform.GetComponent<RawImage> ().enabled == false) {
			//Цвет ативного дня
			transform.GetChild (0).GetComponent<Text> ().color = new Color (101 / 255f, 101 / 255f, 101 / 255f, 255 / 255f);
			// The key joins currentYear, currentMonth and this object's name, so a day named "7"
			// gives "Y:<year> M:<month> D:7".
			game.dateStore.Remove ("Y:" + game.currentYear + " M:" + game.currentMonth + " D:" + transform.gameObject.name);
		} else {
			//Цвет выбранного дня
			transform.GetChild (0).GetComponent<Text> ().color = new Color (255 / 255f, 255 / 255f, 255 / 255f, 255 / 255f);
			game.dateStore.Add ("Y:" + game.currentYear + " M:" + game.currentMonth + " D:" + transform.gameObject.name);
		}
	}
}
