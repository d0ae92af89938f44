/*
 * Drives one product window in the shop view. Start finds AccountPhotoPage, connectNode and
 * HtmlParse on "Main Camera". clickProduct opens or closes the detail view by playing an animation
 * on the grandparent object. The shared game.productContentShow flag and the local click flag
 * together decide which way a click goes. Opening puts the parsed full description into
 * contentText. Closing, in clickProduct or hideProduct, plays the reverse clip and then calls
 * changeBackDes, which restores the current product's short description after half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ProductPanel : MonoBehaviour
{
	//Удаление окна продукта

	public HtmlParse htmlParse;
	/// <summary>
	/// Set only while this panel holds the detail view open; opening needs both this and
	/// game.productContentShow to be false.
	/// </summary>
	public bool click = false;

	public AccountPhotoPage game;
	public connectNode connectNode;
	// Use this for initialization
	public virtual void Start ()
	{
		game = GameObject.Find ("Main Camera").transform.GetComponent<AccountPhotoPage> ();
		connectNode = GameObject.Find ("Main Camera").transform.GetComponent<connectNode> ();
		htmlParse = GameObject.Find ("Main Camera").transform.GetComponent<HtmlParse>();
	}

	public virtual void animationStop ()
	{
		// Turns the animator off; each open or close path enables it again before calling Play.
		transform.GetComponent<Animator> ().enabled = false;
	}

	public virtual void deleteObject ()
	{
		Destroy (transform.gameObject);

		// Also removes any leftover "product3D_old" object, if one exists.
		if (GameObject.Find ("product3D_old")) {
			Destroy (GameObject.Find ("product3D_old"));
		}
		
	}

	public virtual void clickProduct ()
	{
		//Проверка загружается ли еще товар
		if (connectNode.productDetailLoading == true) {
			return;
		}

		// Counts the click as a tap only when deltaPositon.x lies strictly between -5 and 5: 4.9
		// is accepted, while 5 or -5 is ignored as a drag.
		if (game.deltaPositon.x < 5 && game.deltaPositon.x > -5) {
			//product3DUp - показ описания товара
			//product3DUp0 - проявление рисунка
			//Открытие контейнера с выбранным продуктом
			if (click == false && game.productContentShow == false) {
				click = true;
				game.productContentShow = true;
				transform.parent.parent.transform.GetComponent<Animator> ().enabled = true;
				transform.parent.parent.transform.GetComponent<Animator> ().Play ("product3DUp", 0, 0);
				Debug.Log (connectNode.productDetail.GetField ("description").str);
				transform.parent.transform.Find ("Scroll View/Viewport/content/contentText").GetComponent<Text> ().text = htmlParse.changeHtml (connectNode.productDetail.GetField ("description").str);

				transform.parent.transform.Find ("Scroll View/Viewport/content/contentText").GetComponent<Text> ().alignment = TextAnchor.UpperLeft;
			} 
			//Закрытие контейнера с выбранным продуктом
			else {
				click = false;
				game.productContentShow = false;
				Debug.Log ("showCon????");
				transform.parent.parent.transform.GetComponent<Animator> ().enabled = true;
				transform.parent.parent.transform.GetComponent<Animator> ().Play ("product3DUp0", 0, 0);
				StartCoroutine (changeBackDes ());
			}
		}
		

	}

	public virtual void hideProduct ()
	{
		if (click == true && game.productContentShow == true) {
			click = false;
			game.productContentShow = false;
			Debug.Log ("showCon????");
			transform.parent.parent.transform.GetComponent<Animator> ().enabled = true;
			transform.parent.parent.transform.GetComponent<Animator> ().Play ("product3DUp0", 0, 0);
			StartCoroutine (changeBackDes ());
		}
		
	}

	public virtual IEnumerator changeBackDes ()
	{
		// The full description stays visible until 0.5 seconds after the closing clip starts.
		yield return new WaitForSeconds (0.5f);
		Debug.Log ("showCont0000");
		if (transform != null) {
			transform.parent.transform.Find ("Scroll View/Viewport/content/contentText").GetComponent<Text> ().text = htmlParse.changeHtml (connectNode.products [connectNode.productCurrentNumber].GetField ("short_description").str);
		}
		
		transform.parent.transform.Find ("Scroll View/Viewport/content/contentText").GetComponent<Text> ().alignment = TextAnchor.UpperCenter;
	}

	public virtual void contentRe ()
	{
		//Изменение положения привязки по Y окна с описанием
		if (GameObject.Find ("product3D")) {
			Transform contentText = GameObject.Find ("product3D").transform.Find ("productGroup/Scroll View/Viewport/content/contentText");
			// Pins the text's local Y at 104 and keeps X and Z.
			contentText.localPosition = new Vector3 (contentText.localPosition.x, 104, contentText.localPosition.z);
		}
	}
}
