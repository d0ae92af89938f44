/*
 * Builds the account page's news list and fills the product detail view from the data held on
 * node. createNewsUI clears the news container and creates one item per entry in node.newsObj,
 * stacking them downward and resizing the container. It then downloads each entry's image and
 * finds the items again by the names it gave them. The product methods read
 * node.products[node.productCurrentNumber] and node.productDetail to fill the product3D texts, the
 * photo indicator dots and a three-slot productTexture buffer. productLoadNextImage fills that
 * buffer through loadProductTexture and keeps the running load in loadProductTextureA so the next
 * call can stop it. Profile pictures, the loyalty card's cardState sequence, the quantity stepper
 * and errorHandle share the same node data and showContent.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

public partial class AccountPhotoPage : MonoBehaviour 
{	
	/// <summary>
	/// Walks node.newsObj from the last index to the first, so the last entry is created first and
	/// placed at the top. Each item is named "new" plus its own index plus one, which is how the
	/// forward image loop below finds it again whatever the creation order.
	/// </summary>
	public virtual IEnumerator createNewsUI (){
		// Old items are removed only when there are new entries, so an empty list leaves the
		// previous items on screen. The image lookups by name run only after the first download
		// has yielded, by which time Unity has finished these deferred Destroy calls.
		if(node.newsObj.Count > 0){
			foreach (Transform child in newsAdd.transform)
				GameObject.Destroy(child.gameObject);
		}

		// Running vertical offset, zero or negative, at which the next item is placed.
		int tempHeight = 0;
		for(int i = node.newsObj.Count - 1 ; i >= 0  ; i--){
			GameObject tempNew = GameObject.Instantiate(newP,new Vector3(0,0,0),Quaternion.identity);
			tempNew.transform.parent = newsAdd.transform;
			tempNew.transform.localScale = new Vector3(1,1,1);
			// The first item sits at y 0. If its title is 100 high, the next one goes to -(550 +
			// 100 + 200) = -850.
			tempNew.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,0 + tempHeight,0);
			tempNew.name = "new" + (i+1);

			// A missing createdAt or title shows the error page and ends the whole coroutine.
			// Items already created stay, and no images are loaded.
			try{
				tempNew.transform.Find("createDate").GetComponent<Text>().text = orderDate(node.newsObj[i].GetField("createdAt").ToString().Replace("\"",string.Empty));
				tempNew.transform.Find("title").GetComponent<Text>().text = node.newsObj[i].GetField("title").ToString().Replace("\"",string.Empty);
			}catch(Exception e){
				errorHandle("Fail to get news!");
				yield break;
			}

			// Overrides the English title for the stored language. Any exception is swallowed, so
			// the title keeps whatever was last assigned to it, and unlisted languages keep the
			// English one.
			try{
				string lang = PlayerPrefs.GetString("language");
				if(lang == "en"){
					tempNew.transform.Find("title").GetComponent<Text>().text = node.newsObj[i].GetField("title").ToString().Replace("\"",string.Empty);
				}else if(lang == "zh-hk"){
					tempNew.transform.Find("title").GetComponent<Text>().text = node.newsObj[i].GetField("titleZh").ToString().Replace("\"",string.Empty);
					print(node.newsObj[i].GetField("titleZn").ToString().Replace("\"",string.Empty));
				}else if(lang == "cn"){
					tempNew.transform.Find("title").GetComponent<Text>().text = node.newsObj[i].GetField("titleCn").ToString().Replace("\"",string.Empty);
					print(node.newsObj[i].GetField("titleZn").ToString().Replace("\"",string.Empty));
				}
			}catch(Exception e){
			}

			// The lambda does not capture i, so every item opens the same ID_NEW_POST page.
			tempNew.transform.GetComponent<Button>().onClick.AddListener(() => showContent(connectNode.ID_NEW_POST));

			tempHeight = tempHeight - (550 +(int)tempNew.transform.Find("title").GetComponent<RectTransform>().sizeDelta.y + 200);
		}
		print(tempHeight);

		// The scroll parent's height is a fixed base plus the total stacked height. With
		// tempHeight -1700 that gives 2480 when videoShow is set and 1980 otherwise.
		if(videoShow){
			var temp = 780 + tempHeight * -1;
			Vector2 newsSize = newsAdd.transform.parent.GetComponent<RectTransform>().sizeDelta;
			newsSize.y = temp;
			newsAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = newsSize;
		}else{
			var temp = 280 + tempHeight * -1;
			Vector2 newsSize = newsAdd.transform.parent.GetComponent<RectTransform>().sizeDelta;
			newsSize.y = temp;
			newsAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = newsSize;
		}

		print(node.newsObj.Count);
		if (node.newsObj != null) {
			for(var i = 0 ; i < node.newsObj.Count ; i++){
				// Only entries with an image field are fetched. The index i matches the item name
				// "new"+(i+1) set above.
				if(node.newsObj[i].GetField("image")){
					string resizeImagePath = imageLink(node.newsObj[i].GetField("image").GetField("secure_url").ToString().Replace("\"", string.Empty),"1000");
					WWW www = new WWW(resizeImagePath); 
					print(www.url);
					// Downloads run one after another, and each one waits for the previous to
					// finish.
					yield return www; 

					// Images are skipped when the request fails or the texture is 8 wide.
					if (string.IsNullOrEmpty(www.error) && www.texture.width != 8) {
						try{
							newsAdd.transform.Find("new" + (i+1) + "/img/newImg").GetComponent<RawImage>().texture = www.texture;
							// Keeps the aspect ratio at a width of 1087. A 2000x1000 image becomes
							// 1087 x 543.5.
							newsAdd.transform.Find("new" + (i+1) + "/img/newImg").GetComponent<RectTransform>().sizeDelta = new Vector2(1087, ((float)www.texture.height / (float)www.texture.width) * 1f * 1087);
						}catch(Exception e){
						}
					}
					// Each request is released and unused assets are unloaded after every image,
					// not once at the end.
					www.Dispose();
					Resources.UnloadUnusedAssets();
				}
			}
		}
	}

	public virtual void homePage(){
	}

	/// <summary>
	/// Starts mouseCheck by name, so it can also be stopped by name, then shows the message on the
	/// error page.
	/// </summary>
	public virtual void errorHandle(string error){
		StartCoroutine("mouseCheck");
		errorT.text = error;
		showContent(connectNode.ID_ERROR_PAGE);
	}

	//revise the scrollView position
	public virtual void ScrollViewFix(GameObject content){
		// Pulls content scrolled below the top back to y 0, so -35 becomes 0. Positive positions
		// are left unchanged.
		if (content.GetComponent<RectTransform>().anchoredPosition3D.y < 0) {
			Vector3 contentPos = content.GetComponent<RectTransform>().anchoredPosition3D;
			contentPos.y = 0;
			content.GetComponent<RectTransform>().anchoredPosition3D = contentPos;
		}
	}

	//show the profile picture
	public virtual IEnumerator loadProfilePic(){
		print ("loadImg");
		WWW www = null;
		// An avatar containing "http" is used as an absolute URL; otherwise node._Url is prefixed.
		// Regex.Unescape turns escaped sequences such as "\/" into "/".
		if(node.infoObj.GetField("avatar").str.Contains("http")){
			www = new WWW(Regex.Unescape (node.infoObj.GetField("avatar").str));
		}else{
			www = new WWW(node._Url + Regex.Unescape (node.infoObj.GetField("avatar").str));
		}

		Debug.Log(www.url);
		yield return www; 
		if (string.IsNullOrEmpty(www.error) && www.texture.width != 8) {
			newImg.texture = www.texture;
			newImg2.texture = www.texture;
			// Width is fixed at 381 and the height follows the aspect ratio; newImg2 copies the
			// same size.
			newImg.transform.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(381, ((float)www.texture.height / (float)www.texture.width) * 1f * 381);
			newImg2.transform.gameObject.GetComponent<RectTransform>().sizeDelta = newImg.transform.gameObject.GetComponent<RectTransform>().sizeDelta;
			print("change");
		}else{
			Debug.Log(www.error);
		}
		www.Dispose();
		Resources.UnloadUnusedAssets();
	}

	/* HomePage */

	//the animation of the loyalty card
	public virtual void cardClick(){
		//check the animator is in the same state or not
		if (cardState < 4) {
			// The blocks run in order within one call, so a state changed by one block is tested
			// again by the next. cardState goes 0 to 1 in cardAnim and 1 to 2 in cardFront, then
			// toggles 2 to 3 in cardBack and 3 to 2 in cardFront. Starting at 2 in cardBack gives
			// 3, and the cardFront test then fails, so it stays 3.
			if(cardState == 0){
				if(cardObj.transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("cardAnim")){
					cardState = cardState + 1;
				}
			}

			if(cardState == 1){
				if(cardObj.transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("cardFront")){
					cardState = cardState + 1;
				}
			}

			if(cardState == 2){
				if(cardObj.transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("cardBack")){
					cardState = 3;
				}
			}
			if(cardState == 3){
				if(cardObj.transform.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("cardFront")){
					cardState = 2;
				}
			}
		}

		// Runs on every call, so a value of 4 or more is still sent to the animator unchanged.
		cardObj.transform.GetComponent<Animator>().SetInteger("cardState", cardState);
	}

	//show the full loyalty card
	public virtual void cardShowF(){
		// Opening the card resets cardState to 0 both in the field and in the animator, so the
		// click sequence restarts from the beginning.
		if(!cardShow.active){	
			cardObj.transform.GetComponent<Animator>().SetInteger("cardState", 0);
			cardState = 0;
			cardShow.SetActive(true);
			cardShowMenu.SetActive(true);
		}else{
			cardShow.SetActive(false);
			cardShowMenu.SetActive(false);
		}
	}

	/* ProductDetails */
	public virtual string imageLink(string link, string size){
		// Inserts "w_"+size before the last two path segments. For "x/upload/v12/pic.jpg" with
		// "1000", the parts x and upload are kept, giving "x/upload/w_1000/v12/pic.jpg". A link
		// without any "/" makes the Length - 2 index negative and throws.
		string[] tempLinkS = link.Split('/');
		string tempLink = "";

		//combine the result
		for(var i = 0 ; i < tempLinkS.Length - 2 ; i++ ){
			tempLink = tempLink + tempLinkS[i] + "/";
		}

		tempLink = tempLink + "w_" + size;
		tempLink = tempLink + "/" + tempLinkS[tempLinkS.Length - 2] + "/" + tempLinkS[tempLinkS.Length - 1];

		return tempLink;
	}

	//addOrMinus quantity of products
	public virtual void increaseProduct(string change){
		// "+" adds one and any other value subtracts one, stopping at 0. The "00" format pads to
		// two digits, so 4 becomes "03" and 9 becomes "10". productNum.text must parse as an int.
		if(change == "+"){
			productNum.text = (int.Parse(productNum.text)+1).ToString("00");
		}else{
			if(int.Parse(productNum.text) > 0){
				productNum.text = (int.Parse(productNum.text)-1).ToString("00");
			}
		}
	}

	//go Next product for change
	public virtual void productNextInfo(){
		// Refreshes only the texts of the current product, without touching images, and does
		// nothing when node.products is null.
		if(node.products == null){
			return ;
		}
		// In the "0 0" format the space is a literal, so 3 of 12 shows as "0 3 / 1 2".
		productNumber.text = (node.productCurrentNumber+1).ToString("0 0") + " / " + node.products.Count.ToString("0 0");
		product3D.transform.Find("productGroup/title").GetComponent<Text>().text = htmlParse.changeHtml(node.products[node.productCurrentNumber].GetField("name").str);
		product3D.transform.Find("productGroup/brand").GetComponent<Text>().text = htmlParse.changeHtml(node.products[node.productCurrentNumber].GetField("brand").str);
		product3D.transform.Find("productGroup/priceAll/price").GetComponent<Text>().text = "$" + node.products[node.productCurrentNumber].GetField("price").n.ToString("0.00");
		product3D.transform.Find("productGroup/Scroll View/Viewport/content/contentText").GetComponent<Text>().text = htmlParse.changeHtml(node.products[node.productCurrentNumber].GetField("short_description").str);
		product3D.transform.Find("productGroup/confirmBtn/addToCartBtnHi").GetComponent<Text>().text = this.languageChange.addToCartAddString;
		// Treated as a sale only when original_price exists, is nonzero and differs from price.
		// The title is then raised to 168 instead of 155 to make room for the old price.
		if(node.products[node.productCurrentNumber].GetField("original_price") != null && node.products[node.productCurrentNumber].GetField("original_price").n != 0 && node.products[node.productCurrentNumber].GetField("original_price").n != node.products[node.productCurrentNumber].GetField("price").n){
			Vector3 titlePos = product3D.transform.Find("productGroup/title").localPosition;
			titlePos.y = 168;
			product3D.transform.Find("productGroup/title").localPosition = titlePos;
			Color originalColor = product3D.transform.Find("productGroup/priceAll/original_price").GetComponent<Text>().color;
			originalColor.a = 1;
			product3D.transform.Find("productGroup/priceAll/original_price").GetComponent<Text>().color = originalColor;
			product3D.transform.Find("productGroup/priceAll/original_price").gameObject.SetActive(true);
			Color blockColor = product3D.transform.Find("productGroup/priceAll/original_price/originalBlock").GetComponent<RawImage>().color;
			blockColor.a = 1;
			product3D.transform.Find("productGroup/priceAll/original_price/originalBlock").GetComponent<RawImage>().color = blockColor;
			Vector2 blockSize = product3D.transform.Find("productGroup/priceAll/original_price/originalBlock").GetComponent<RectTransform>().sizeDelta;
			// The strike block is 18 wide per character of the formatted price, so 129.5
			// ("129.50", 6 characters) gives 108.
			blockSize.x = node.products[node.productCurrentNumber].GetField("original_price").n.ToString("0.00").Length * 18;
			product3D.transform.Find("productGroup/priceAll/original_price/originalBlock").GetComponent<RectTransform>().sizeDelta = blockSize;
			product3D.transform.Find("productGroup/priceAll/original_price").GetComponent<Text>().text = "$" + node.products[node.productCurrentNumber].GetField("original_price").n.ToString("0.00");
		}else{
			Vector3 titlePos = product3D.transform.Find("productGroup/title").localPosition;
			titlePos.y = 155;
			product3D.transform.Find("productGroup/title").localPosition = titlePos;
			Color originalColor = product3D.transform.Find("productGroup/priceAll/original_price").GetComponent<Text>().color;
			originalColor.a = 0;
			product3D.transform.Find("productGroup/priceAll/original_price").GetComponent<Text>().color = originalColor;
			// In the non-sale case the original price is both made transparent and deactivated;
			// the sale branch restores both.
			product3D.transform.Find("productGroup/priceAll/original_price").gameObject.SetActive(false);
			Color blockColor = product3D.transform.Find("productGroup/priceAll/original_price/originalBlock").GetComponent<RawImage>().color;
			blockColor.a = 0;
			product3D.transform.Find("productGroup/priceAll/original_price/originalBlock").GetComponent<RawImage>().color = blockColor;
		}
	}



	/// <summary>
	/// Fills the same texts as productNextInfo, without its null check, then branches on start.
	/// "start" resets the photo index and begins loading without waiting. "nextProduct" resets it
	/// and plays coverWhiteShow with coverWhiteS.start set. "next" waits for the whole load before
	/// drawing the dots.
	/// </summary>
	public virtual IEnumerator productShow(string start){
		productNumber.text = (node.productCurrentNumber+1).ToString("0 0") + " / " + node.products.Count.ToString("0 0");
		product3D.transform.Find("productGroup/title").GetComponent<Text>().text = htmlParse.changeHtml(node.products[node.productCurrentNumber].GetField("name").str);
		product3D.transform.Find("productGroup/brand").GetComponent<Text>().text = htmlParse.changeHtml(node.products[node.productCurrentNumber].GetField("brand").str);
		product3D.transform.Find("productGroup/priceAll/price").GetComponent<Text>().text = "$" + node.products[node.productCurrentNumber].GetField("price").n.ToString("0.00");
		product3D.transform.Find("productGroup/confirmBtn/addToCartBtnHi").GetComponent<Text>().text = this.languageChange.addToCartAddString;
		Debug.Log(node.products[node.productCurrentNumber].GetField("description").str);
		product3D.transform.Find("productGroup/Scroll View/Viewport/content/contentText").GetComponent<Text>().text = htmlParse.changeHtml(node.products[node.productCurrentNumber].GetField("short_description").str);
		Debug.Log("hihi:" + node.products[node.productCurrentNumber].GetField("description").str.Replace("\\r", "\r").Replace("\\n","\n"));
		Debug.Log(node.products.ToString());

		if(start == "start"){
			Debug.Log("start");
			productPhotoNumber = 0;
			StartCoroutine(productLoadNextImage("start"));
		}else if(start == "nextProduct"){
			productPhotoNumber = 0;
			Debug.Log("nextProduct");
			coverWhiteS.start = "start";
			myProductsAdd.transform.GetComponent<Animator>().Play("coverWhiteShow",0,0);
		}else if(start == "next"){
			Debug.Log("next");
			yield return StartCoroutine(productLoadNextImage("next"));
		}
		productCircleText.text = "";

		// Draws one dot per detail entry and fills the one at productPhotoNumber. With 4 entries
		// and index 1 the text is "○●○○". The video button is hidden first and shown again only
		// when the current entry's type is "video".
		if(node.productDetail.GetField("detail")){
			videoBtn.SetActive(false);
			for(var i = 0 ; i < node.productDetail.GetField("detail").Count ; i++){
				if(i == productPhotoNumber){
					if(node.productDetail.GetField("detail").Count > 0){
						productCircleText.text = productCircleText.text + "●";
					}
				}else{
					productCircleText.text = productCircleText.text + "○";
				}

				// This tests productPhotoNumber, not i, so every pass repeats the same check on
				// the current entry.
				if(node.productDetail.GetField("detail")[productPhotoNumber].GetField("type").str == "video"){
					Debug.Log("VideoChangeProduct");
					if(node.productDetail.GetField("detail")[productPhotoNumber].GetField("video")){
						// Stores the current entry's video string for later playback.
						productVideo = node.productDetail.GetField("detail")[productPhotoNumber].GetField("video").str;
					}
					videoBtn.SetActive(true);
				}
			}
		}else{
			productCircleText.text = "";
		}

	}

	/// <summary>
	/// Stops the previous tracked load before starting new ones. In "start" mode the current
	/// thumbnail, or the node._Url-prefixed product thumbnail when there are no details, goes to
	/// slot 0 with "load". The productAnim clip is then jumped to its end and a frame passes.
	/// </summary>
	public virtual IEnumerator productLoadNextImage(string start){
		if(loadProductTextureA != null)
			StopCoroutine(loadProductTextureA);
		Debug.Log("productLoadNextImage");
		if(start == "start"){
			Debug.Log("load");
			if(node.productDetail.GetField("detail") != null && node.productDetail.GetField("detail").Count > 0){
				loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("detail")[productPhotoNumber].GetField("thumbnail").str,0,"load"));
			}else{
				if(node.productDetail.GetField("thumbnail") != null)
					loadProductTextureA = StartCoroutine(loadProductTexture(node._Url + node.productDetail.GetField("thumbnail").str,0,"load"));
			}
			yield return loadProductTextureA;
			productPhotoAdd.GetComponent<Animator>().Play("productAnim",0,1);
			yield return new WaitForEndOfFrame();
		}
		// "next" clears all three slots so textures from the previous photo are not reused.
		if(start == "next"){
			productTexture[0] = null;
			productTexture[1] = null;
			productTexture[2] = null;
		}

		// Slot 0 holds the current photo, slot 1 the next (wrapping to 0) and slot 2 the previous
		// (wrapping to the last). With 3 entries at index 2, the slots get entries 2, 0 and 1.
		if(node.productDetail.GetField("detail") != null){
			if(node.productDetail.GetField("detail").Count > 0){
				loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("detail")[productPhotoNumber].GetField("thumbnail").str,0,"no"));
				yield return loadProductTextureA;

				if(productPhotoNumber < node.productDetail.GetField("detail").Count -1){
					loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("detail")[productPhotoNumber+1].GetField("thumbnail").str,1,"no"));
					yield return loadProductTextureA;
				}else{
					loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("detail")[0].GetField("thumbnail").str,1,"no"));
					yield return loadProductTextureA;
				}

				if(productPhotoNumber > 0){
					loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("detail")[productPhotoNumber-1].GetField("thumbnail").str,2,"no"));
					yield return loadProductTextureA;
				}else{
					if(node.productDetail.GetField("detail").Count != 0)
						loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("detail")[node.productDetail.GetField("detail").Count-1].GetField("thumbnail").str,2,"no"));
					yield return loadProductTextureA;
				}
			}else{
				// Without detail entries, all three slots load the product thumbnail, here without
				// the node._Url prefix used in the start branch.
				loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("thumbnail").str,0,"no"));
				yield return loadProductTextureA;
				loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("thumbnail").str,1,"no"));
				yield return loadProductTextureA;
				loadProductTextureA = StartCoroutine(loadProductTexture(node.productDetail.GetField("thumbnail").str,2,"no"));
				yield return loadProductTextureA;
			}
		}
		// An empty productImg1 takes slot 0; an image that already has a texture is only resized
		// to it. Either way it is fitted into a productWidth square: with productWidth 1000,
		// 600x800 becomes 750x1000 and 800x600 becomes 1000x750.
		if(productImg1.texture == null){
			productImg1.texture = productTexture[0];
			if(productTexture[0] != null)
				if(productTexture[0].width <= productTexture[0].height){
					productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2((((float)productTexture[0].width/ (float)productTexture[0].height) * 1f  * (float)productWidth), productWidth);
				}else{
					productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2((productWidth), ((float)productTexture[0].height/ (float)productTexture[0].width) * 1f  * (float)productWidth);
				}
		}else{
			if(productImg1.texture.width <= productImg1.texture.height){
				productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2((((float)productImg1.texture.width/ (float)productImg1.texture.height) * 1f  * (float)productWidth), productWidth);
			}else{
				productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(productWidth, ((float)productImg1.texture.height/ (float)productImg1.texture.width) * 1f  * (float)productWidth);
			}
		}

		// Same rule for productImg2, which is also filled from slot 0.
		if(productImg2.texture == null){
			productImg2.texture = productTexture[0];
			if(productTexture[0] != null)
				if(productTexture[0].width <= productTexture[0].height){
					productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2((((float)productTexture[0].width/ (float)productTexture[0].height) * 1f  * (float)productWidth), productWidth);
				}else{
					productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(productWidth, ((float)productTexture[0].height/ (float)productTexture[0].width) * 1f  * (float)productWidth);
				}
		}else{
			if(productImg2.texture.width <= productImg2.texture.height){
				productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2((((float)productImg2.texture.width/ (float)productImg2.texture.height) * 1f  * (float)productWidth), productWidth);
			}else{
				productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(productWidth, ((float)productImg2.texture.height/ (float)productImg2.texture.width) * 1f  * (float)productWidth);
			}
		}
		Debug.Log("Done!!!!!2");
	}

	// ProductTextureLoader and ImageLoadGenerator are the fuller copies of these two loaders: they
	// cache in memory and on disk, and loadTexture's generator builds the URL and honours load.
	public virtual IEnumerator loadProductTexture(string link,int loadTo , string load){
		// loadTo is the productTexture slot to fill, 0 to 2, and load is passed through unchanged.
		return new ProductTextureLoader(link, loadTo, load, this).GetEnumerator();
	}

	public virtual IEnumerator loadTexture(string cloudSize ,string link,string load,GameObject target , int width){
		return new ImageLoadGenerator(cloudSize, link, load, target, width, this).GetEnumerator();
	}



	//For one-time-load (Mostly for change account)
	public virtual IEnumerator loadTextureOneTime(string link , GameObject target , int width){
		// Backslashes are removed from the link, and a link without "http" gets node._Url in
		// front.
		WWW www = null;
		if(link.Contains("http")){
			www = new WWW(link.Replace("\\",string.Empty));
		}else{
			www = new WWW(node._Url + link.Replace("\\",string.Empty));
		}

		yield return www; 
		if (string.IsNullOrEmpty(www.error)) {
			// Only the latest one-time texture is kept; the previous one is destroyed before it is
			// replaced.
			if(loadedImageOne != null)
				Destroy(loadedImageOne);
			// LoadImage replaces the 2x2 size and format with the decoded image's. Passing true
			// drops the CPU-side copy after upload.
			loadedImageOne = new Texture2D(2, 2,TextureFormat.DXT1,false);
			loadedImageOne.LoadImage(www.bytes, true);

			//Fit The Texture size for Optimization
			if(loadedImageOne.width > 1080){
				Texture2D resizedTex = null;
				VacuumShaders.TextureExtensions.TextureResizePro.ResizePro(loadedImageOne, 1080, 1080 * loadedImageOne.height / loadedImageOne.width, out resizedTex, false);
				Destroy(loadedImageOne);
				loadedImageOne = resizedTex;
			}
			System.GC.Collect();
			//end

			if(loadedImageOne.width == 8){
				Destroy(loadedImageOne);
			}
			try{
				target.GetComponent<RawImage>().texture = loadedImageOne;

				// Fitted into a width-by-width square, the same way as the product images.
				if(loadedImageOne.width <= loadedImageOne.height){
					target.GetComponent<RectTransform>().sizeDelta = new Vector2(((float)loadedImageOne.width/ (float)loadedImageOne.height) * 1f  * (float)width, width);
				}else{
					target.GetComponent<RectTransform>().sizeDelta = new Vector2(width, ((float)loadedImageOne.height/ (float)loadedImageOne.width) * 1f  * (float)width);
				}
			}catch(Exception e){

			}
		}else{
			Debug.Log(www.error);
		}
		www.Dispose();
		www = null;

		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Stopping by name affects only coroutines that were started by name on this behaviour.
	/// productNext is then started by name with action, so the next call can stop it in turn.
	/// </summary>
	public virtual void productNextF(string action)
	{
		StopCoroutine("productNext");
		StopCoroutine("productShow");
		StopCoroutine("productPhotoNext");
		StopCoroutine("loadProductTexture");
		StopCoroutine("productLoadNextImage");
		StartCoroutine("productNext",action);
	}
}
