/*
 * Clears the product images and reloads them. productLoadNextImage runs only while loadTrue is set
 * and blanks both RawImages and three game.productTexture slots. It then waits for
 * game.productLoadNextImage(start) before setting loadTrue again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class coverWhiteS : MonoBehaviour
{
	//Экран при загрузки и смене фильтра

	public AccountPhotoPage game;
	public connectNode connectNode;
	public bool loadTrue = false;
	public string start = string.Empty;

	public RawImage productImg1;
	public RawImage productImg2;
	public virtual IEnumerator productLoadNextImage ()
	{
		// loadTrue starts false, so loadTrueF must run first, and calls made during a load do
		// nothing.
		if (loadTrue == true) {
			loadTrue = false;
			Debug.Log (start);
			//Удаление всех предыдущих картинок
			productImg1.texture = null;
			productImg2.texture = null;
			game.productTexture [0] = null;
			game.productTexture [1] = null;
			game.productTexture [2] = null;
			yield return StartCoroutine (game.productLoadNextImage (start));
			loadTrue = true;
		}
	}

	public virtual void loadTrueF ()
	{
		loadTrue = true;
	}
}
