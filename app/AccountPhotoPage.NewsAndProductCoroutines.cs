/*
 * Builds the news list and the product viewer for the account page. Each nested pair is a
 * hand-written Boo.Lang generator whose enumerator resumes in MoveNext by switching on _state, so
 * Unity can wait on WWW downloads, coroutines or frame ends between steps. The news enumerator
 * rebuilds one item per news entry, sizes the scroll area and then downloads each entry's image in
 * turn. The product display fills the text fields and dots, and the image sequence fills the
 * current, next and previous texture slots. These slots are filled through the texture loader,
 * which shares a small URL-keyed texture cache and a file cache with the owner page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

public partial class AccountPhotoPage : MonoBehaviour
{
	internal sealed partial class NewsListGenerator : GenericGenerator<WWW>
	{
		internal sealed partial class NewsListEnumerator : GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			/// <summary>
			/// Yield(n, value) stores n as the state to resume at and returns true, and
			/// YieldDefault(1) marks the generator finished. State 2 resumes after one image
			/// download, applies it and moves on to the next entry that has an image.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					ApplyNewsImage();
					NewsIndex++;
					return LoadNextNewsImage();
				}
				// Old items under newsAdd are destroyed before rebuilding, so running the
				// generator again never stacks duplicate rows.
				if (Owner.node.newsObj.Count > 0)
				{
					ChildEnumerator = Owner.newsAdd.transform.GetEnumerator();
					while (ChildEnumerator.MoveNext())
					{
						ChildTransform = (Transform)ChildEnumerator.Current;
						UnityEngine.Object.Destroy(ChildTransform.gameObject);
					}
				}
				VerticalOffset = 0;
				// Entries are built from the last index down to 0, so the last element of newsObj
				// sits at the top (offset 0). Each item is named "new" plus its 1-based index so
				// ApplyNewsImage can find it again by name.
				NewsIndex = Owner.node.newsObj.Count - 1;
				while (NewsIndex >= 0)
				{
					NewsItem = Instantiate(Owner.newP, new Vector3(0, 0, 0), Quaternion.identity);
					NewsItem.transform.parent = Owner.newsAdd.transform;
					NewsItem.transform.localScale = new Vector3(1, 1, 1);
					NewsItem.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0 + VerticalOffset, 0);
					NewsItem.name = "new" + (NewsIndex + 1);
					try
					{
						// Any missing field or failed date format aborts the whole list with an
						// error message; the items built so far are left in place.
						NewsItem.transform.Find("createDate").GetComponent<Text>().text = Owner.orderDate(Owner.node.newsObj[NewsIndex].GetField("createdAt").ToString().Replace("\"", string.Empty));
						NewsItem.transform.Find("title").GetComponent<Text>().text = Owner.node.newsObj[NewsIndex].GetField("title").ToString().Replace("\"", string.Empty);
					}
					catch (Exception)
					{
						Owner.errorHandle("Fail to get news!");
						return false;
					}
					// The English title is already set above, so if this language block throws for
					// a missing field, that title stays. The "zh-hk" and "cn" settings both show
					// titleZh.
					try
					{
						Language = PlayerPrefs.GetString("language");
						if (Language == "en")
						{
							NewsItem.transform.Find("title").GetComponent<Text>().text = Owner.node.newsObj[NewsIndex].GetField("title").ToString().Replace("\"", string.Empty);
						}
						else if (Language == "zh-hk")
						{
							NewsItem.transform.Find("title").GetComponent<Text>().text = Owner.node.newsObj[NewsIndex].GetField("titleZh").ToString().Replace("\"", string.Empty);
							print(Owner.node.newsObj[NewsIndex].GetField("titleZn").ToString().Replace("\"", string.Empty));
						}
						else if (Language == "cn")
						{
							NewsItem.transform.Find("title").GetComponent<Text>().text = Owner.node.newsObj[NewsIndex].GetField("titleZh").ToString().Replace("\"", string.Empty);
							print(Owner.node.newsObj[NewsIndex].GetField("titleZn").ToString().Replace("\"", string.Empty));
						}
					}
					catch (Exception)
					{
					}
					NewsItem.transform.GetComponent<Button>().onClick.AddListener(Owner.OpenNewPost);
					// Each item moves the next one down by 550 + title height + 200. With a title
					// 60 high, each item takes 810, so two items leave VerticalOffset at -1620.
					VerticalOffset = (int)(VerticalOffset - (550 + NewsItem.transform.Find("title").GetComponent<RectTransform>().sizeDelta.y + 200));
					NewsIndex--;
				}
				print(VerticalOffset);
				// The scroll parent's height is the stacked item height plus a base: 780 when
				// videoShow is set, else 280. With VerticalOffset -1620 that gives 2400 or 1900.
				if (Owner.videoShow == true)
				{
					NewsAreaHeight = 780 + VerticalOffset * -1;
					NewsAreaSize = Owner.newsAdd.transform.parent.GetComponent<RectTransform>().sizeDelta;
					NewsAreaSize.y = NewsAreaHeight;
					Owner.newsAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = NewsAreaSize;
				}
				else
				{
					FallbackAreaHeight = 280 + VerticalOffset * -1;
					FallbackAreaSize = Owner.newsAdd.transform.parent.GetComponent<RectTransform>().sizeDelta;
					FallbackAreaSize.y = FallbackAreaHeight;
					Owner.newsAdd.transform.parent.GetComponent<RectTransform>().sizeDelta = FallbackAreaSize;
				}
				print(Owner.node.newsObj.Count);
				if (Owner.node.newsObj == null)
				{
					YieldDefault(1);
					return false;
				}
				// Images are then fetched in ascending order, one at a time, starting from index
				// 0.
				NewsIndex = 0;
				return LoadNextNewsImage();
			}

			/// <summary>
			/// Skips entries with no "image" field. For the first entry that has one it requests
			/// the secure_url, passed through imageLink with "1000", and yields the WWW with resume
			/// state 2. When no entries remain it finishes.
			/// </summary>
			private bool LoadNextNewsImage()
			{
				while (NewsIndex < Owner.node.newsObj.Count)
				{
					if (Owner.node.newsObj[NewsIndex].GetField("image"))
					{
						ImageUrl = Owner.imageLink(Owner.node.newsObj[NewsIndex].GetField("image").GetField("secure_url").ToString().Replace("\"", string.Empty), "1000");
						ImageRequest = new WWW(ImageUrl);
						print(ImageRequest.url);
						return Yield(2, ImageRequest);
					}
					NewsIndex++;
				}
				YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Only a request with no error and a texture width other than 8 is shown. The image is
			/// stretched to 1087 wide with its aspect ratio kept, so an 800x600 picture becomes
			/// 1087x815.25. The request is disposed either way.
			/// </summary>
			private void ApplyNewsImage()
			{
				if (string.IsNullOrEmpty(ImageRequest.error) && ImageRequest.texture.width != 8)
				{
					try
					{
						Owner.newsAdd.transform.Find("new" + (NewsIndex + 1) + "/img/newImg").GetComponent<RawImage>().texture = ImageRequest.texture;
						Owner.newsAdd.transform.Find("new" + (NewsIndex + 1) + "/img/newImg").GetComponent<RectTransform>().sizeDelta = new Vector2(1087, ImageRequest.texture.height * 1f / ImageRequest.texture.width * 1f * 1087);
					}
					catch (Exception)
					{
					}
				}
				ImageRequest.Dispose();
				Resources.UnloadUnusedAssets();
			}
		}
	}

	[Serializable]
	internal sealed class ProductDisplayGenerator : GenericGenerator<Coroutine>
	{
		/// <summary>
		/// MoveNext acts on "start", "nextProduct" and "next"; any other value only redraws the
		/// dots.
		/// </summary>
		internal string StartMode;

		internal AccountPhotoPage Owner;

		public ProductDisplayGenerator(string start, AccountPhotoPage owner)
		{
			StartMode = start;
			Owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new ProductDisplayEnumerator(StartMode, Owner);
		}

		[Serializable]
		internal sealed class ProductDisplayEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal int DetailIndex;

			internal string StartMode;

			internal AccountPhotoPage Owner;

			public ProductDisplayEnumerator(string start, AccountPhotoPage owner)
			{
				StartMode = start;
				Owner = owner;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return ShowPhotoDots();
				}
				// The custom format "0 0" pads to two digits with a space between them, so product
				// index 2 of 12 shows as "0 3 / 1 2".
				Owner.productNumber.text = (Owner.node.productCurrentNumber + 1).ToString("0 0") + " / " + Owner.node.products.Count.ToString("0 0");
				Owner.product3D.transform.Find("productGroup/title").GetComponent<Text>().text = Owner.htmlParse.changeHtml(Owner.node.products[Owner.node.productCurrentNumber].GetField("name").str);
				Owner.product3D.transform.Find("productGroup/brand").GetComponent<Text>().text = Owner.htmlParse.changeHtml(Owner.node.products[Owner.node.productCurrentNumber].GetField("brand").str);
				Owner.product3D.transform.Find("productGroup/priceAll/price").GetComponent<Text>().text = "$" + Owner.node.products[Owner.node.productCurrentNumber].GetField("price").n.ToString("0.00");
				Owner.product3D.transform.Find("productGroup/confirmBtn/addToCartBtnHi").GetComponent<Text>().text = Owner.languageChange.addToCartAddString;
				Debug.Log(Owner.node.products[Owner.node.productCurrentNumber].GetField("description").str);
				Owner.product3D.transform.Find("productGroup/Scroll View/Viewport/content/contentText").GetComponent<Text>().text = Owner.htmlParse.changeHtml(Owner.node.products[Owner.node.productCurrentNumber].GetField("short_description").str);
				Debug.Log("hihi:" + Owner.node.products[Owner.node.productCurrentNumber].GetField("description").str.Replace("\\r", "\r").Replace("\\n", "\n"));
				Debug.Log(Owner.node.products.ToString());
				// Only "next" waits for productLoadNextImage to finish before drawing the dots
				// (state 2). "start" launches it without waiting, and "nextProduct" only resets
				// the photo index and plays the cover animation.
				if (StartMode == "start")
				{
					Debug.Log("start");
					Owner.productPhotoNumber = 0;
					Owner.StartCoroutine(Owner.productLoadNextImage("start"));
				}
				else if (StartMode == "nextProduct")
				{
					Owner.productPhotoNumber = 0;
					Debug.Log("nextProduct");
					Owner.coverWhiteS.start = "start";
					Owner.myProductsAdd.transform.GetComponent<Animator>().Play("coverWhiteShow", 0, 0f);
				}
				else if (StartMode == "next")
				{
					Debug.Log("next");
					return Yield(2, Owner.StartCoroutine(Owner.productLoadNextImage("next")));
				}
				return ShowPhotoDots();
			}

			/// <summary>
			/// Draws one dot per detail entry, filled at productPhotoNumber and hollow elsewhere.
			/// With three details and photo 1 the text is "○●○". The video button shows only if the
			/// current detail's type is "video", and productVideo takes that detail's "video" field
			/// when present.
			/// </summary>
			private bool ShowPhotoDots()
			{
				Owner.productCircleText.text = string.Empty;
				if (Owner.node.productDetail.GetField("detail"))
				{
					Owner.videoBtn.SetActive(false);
					DetailIndex = 0;
					while (DetailIndex < Owner.node.productDetail.GetField("detail").Count)
					{
						if (DetailIndex == Owner.productPhotoNumber)
						{
							if (Owner.node.productDetail.GetField("detail").Count > 0)
							{
								Owner.productCircleText.text = Owner.productCircleText.text + "●";
							}
						}
						else
						{
							Owner.productCircleText.text = Owner.productCircleText.text + "○";
						}
						if (Owner.node.productDetail.GetField("detail")[Owner.productPhotoNumber].GetField("type").str == "video")
						{
							Debug.Log("VideoChangeProduct");
							if (Owner.node.productDetail.GetField("detail")[Owner.productPhotoNumber].GetField("video"))
							{
								Owner.productVideo = Owner.node.productDetail.GetField("detail")[Owner.productPhotoNumber].GetField("video").str;
							}
							Owner.videoBtn.SetActive(true);
						}
						DetailIndex++;
					}
				}
				else
				{
					Owner.productCircleText.text = string.Empty;
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class ProductImageSequenceGenerator : GenericGenerator<YieldInstruction>
	{
		internal string StartMode;

		internal AccountPhotoPage Owner;

		public ProductImageSequenceGenerator(string start, AccountPhotoPage owner)
		{
			StartMode = start;
			Owner = owner;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new ProductImageSequenceEnumerator(StartMode, Owner);
		}

		[Serializable]
		internal sealed class ProductImageSequenceEnumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
		{
			/// <summary>
			/// "start" first shows the current photo on productImg2 and plays the product
			/// animation; "next" clears all three texture slots before reloading them.
			/// </summary>
			internal string StartMode;

			internal AccountPhotoPage Owner;

			public ProductImageSequenceEnumerator(string start, AccountPhotoPage owner)
			{
				StartMode = start;
				Owner = owner;
			}

			/// <summary>
			/// States 2 and 3 finish the "start" preview: the animation jumps to its end, then one
			/// frame passes. States 4 to 8 chain the current, next and previous detail thumbnails
			/// into slots 0, 1 and 2. States 9 to 11 put the single product thumbnail into all
			/// three slots. Every path ends in FitProductImages.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					Owner.productPhotoAdd.GetComponent<Animator>().Play("productAnim", 0, 1f);
					return Yield(3, new WaitForEndOfFrame());
				case 3:
					return LoadCurrentPhoto();
				case 4:
					return LoadNextPhoto();
				case 5:
				case 6:
					return LoadPreviousPhoto();
				case 7:
				case 8:
					return FitProductImages();
				case 9:
					return LoadThumbnail(1, 10);
				case 10:
					return LoadThumbnail(2, 11);
				case 11:
					return FitProductImages();
				}
				// A previous texture load still running would write into the same slots, so it is
				// stopped before a new sequence starts.
				if (Owner.loadProductTextureA != null)
				{
					Owner.StopCoroutine(Owner.loadProductTextureA);
				}
				Debug.Log("productLoadNextImage");
				if (!(StartMode == "start"))
				{
					return LoadCurrentPhoto();
				}
				Debug.Log("load");
				if (Owner.node.productDetail.GetField("detail") != null && Owner.node.productDetail.GetField("detail").Count > 0)
				{
					// With detail entries, the current entry's thumbnail is used as given. Without
					// them, the product thumbnail is prefixed with node._Url. Mode "load" also
					// puts the result on productImg2 at once.
					Owner.loadProductTextureA = Owner.StartCoroutine(Owner.loadProductTexture(Owner.node.productDetail.GetField("detail")[Owner.productPhotoNumber].GetField("thumbnail").str, 0, "load"));
				}
				else if (Owner.node.productDetail.GetField("thumbnail") != null)
				{
					Owner.loadProductTextureA = Owner.StartCoroutine(Owner.loadProductTexture(Owner.node._Url + Owner.node.productDetail.GetField("thumbnail").str, 0, "load"));
				}
				return Yield(2, Owner.loadProductTextureA);
			}

			private bool LoadCurrentPhoto()
			{
				if (StartMode == "next")
				{
					Owner.productTexture[0] = null;
					Owner.productTexture[1] = null;
					Owner.productTexture[2] = null;
				}
				if (Owner.node.productDetail.GetField("detail") == null)
				{
					return FitProductImages();
				}
				// An empty detail list falls back to the product thumbnail, which is loaded into
				// slot 0 and then, through states 9 and 10, into slots 1 and 2.
				if (Owner.node.productDetail.GetField("detail").Count <= 0)
				{
					if (Owner.node.productDetail.GetField("thumbnail") == null)
					{
						return FitProductImages();
					}
					return LoadThumbnail(0, 9);
				}
				Owner.loadProductTextureA = Owner.StartCoroutine(Owner.loadProductTexture(Owner.node.productDetail.GetField("detail")[Owner.productPhotoNumber].GetField("thumbnail").str, 0, "no"));
				return Yield(4, Owner.loadProductTextureA);
			}

			/// <summary>
			/// Slot 1 holds the following photo, wrapping to entry 0 after the last one. With 4
			/// details and photo 3 it loads entry 0.
			/// </summary>
			private bool LoadNextPhoto()
			{
				if (Owner.productPhotoNumber < Owner.node.productDetail.GetField("detail").Count - 1)
				{
					Owner.loadProductTextureA = Owner.StartCoroutine(Owner.loadProductTexture(Owner.node.productDetail.GetField("detail")[Owner.productPhotoNumber + 1].GetField("thumbnail").str, 1, "no"));
					return Yield(5, Owner.loadProductTextureA);
				}
				Owner.loadProductTextureA = Owner.StartCoroutine(Owner.loadProductTexture(Owner.node.productDetail.GetField("detail")[0].GetField("thumbnail").str, 1, "no"));
				return Yield(6, Owner.loadProductTextureA);
			}

			/// <summary>
			/// Slot 2 holds the preceding photo, wrapping from entry 0 to the last entry. With 4
			/// details and photo 0 it loads entry 3.
			/// </summary>
			private bool LoadPreviousPhoto()
			{
				if (Owner.productPhotoNumber > 0)
				{
					Owner.loadProductTextureA = Owner.StartCoroutine(Owner.loadProductTexture(Owner.node.productDetail.GetField("detail")[Owner.productPhotoNumber - 1].GetField("thumbnail").str, 2, "no"));
					return Yield(7, Owner.loadProductTextureA);
				}
				if (Owner.node.productDetail.GetField("detail").Count != 0)
				{
					Owner.loadProductTextureA = Owner.StartCoroutine(Owner.loadProductTexture(Owner.node.productDetail.GetField("detail")[Owner.node.productDetail.GetField("detail").Count - 1].GetField("thumbnail").str, 2, "no"));
				}
				return Yield(8, Owner.loadProductTextureA);
			}

			private bool LoadThumbnail(int slot, int nextState)
			{
				Owner.loadProductTextureA = Owner.StartCoroutine(Owner.loadProductTexture(Owner.node.productDetail.GetField("thumbnail").str, slot, "no"));
				return Yield(nextState, Owner.loadProductTextureA);
			}

			/// <summary>
			/// Any empty image takes the slot 0 texture. Each image is then fitted so its longer
			/// side equals productWidth: a 400x800 texture with productWidth 700 becomes 350x700,
			/// and 800x400 becomes 700x350.
			/// </summary>
			private bool FitProductImages()
			{
				if (Owner.productImg1.texture == null)
				{
					Owner.productImg1.texture = Owner.productTexture[0];
					if (Owner.productTexture[0] != null)
					{
						if (Owner.productTexture[0].width <= Owner.productTexture[0].height)
						{
							Owner.productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productTexture[0].width * 1f / Owner.productTexture[0].height * 1f * Owner.productWidth, Owner.productWidth);
						}
						else
						{
							Owner.productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productWidth, Owner.productTexture[0].height * 1f / Owner.productTexture[0].width * 1f * Owner.productWidth);
						}
					}
				}
				else if (Owner.productImg1.texture.width <= Owner.productImg1.texture.height)
				{
					Owner.productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productImg1.texture.width * 1f / Owner.productImg1.texture.height * 1f * Owner.productWidth, Owner.productWidth);
				}
				else
				{
					Owner.productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productWidth, Owner.productImg1.texture.height * 1f / Owner.productImg1.texture.width * 1f * Owner.productWidth);
				}
				if (Owner.productImg2.texture == null)
				{
					Owner.productImg2.texture = Owner.productTexture[0];
					if (Owner.productTexture[0] != null)
					{
						if (Owner.productTexture[0].width <= Owner.productTexture[0].height)
						{
							Owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productTexture[0].width * 1f / Owner.productTexture[0].height * 1f * Owner.productWidth, Owner.productWidth);
						}
						else
						{
							Owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productWidth, Owner.productTexture[0].height * 1f / Owner.productTexture[0].width * 1f * Owner.productWidth);
						}
					}
				}
				else if (Owner.productImg2.texture.width <= Owner.productImg2.texture.height)
				{
					Owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productImg2.texture.width * 1f / Owner.productImg2.texture.height * 1f * Owner.productWidth, Owner.productWidth);
				}
				else
				{
					Owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productWidth, Owner.productImg2.texture.height * 1f / Owner.productImg2.texture.width * 1f * Owner.productWidth);
				}
				Debug.Log("Done!!!!!2");
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class ProductTextureLoader : GenericGenerator<WWW>
	{
		internal string LinkUrl;

		/// <summary>
		/// Index into productTexture; the image sequence uses 0 for the current photo, 1 for the
		/// next and 2 for the previous.
		/// </summary>
		internal int TextureSlot;

		/// <summary>
		/// "load" also shows the texture on productImg2; any other value, such as "no", only fills
		/// the slot.
		/// </summary>
		internal string LoadMode;

		internal AccountPhotoPage Owner;

		public ProductTextureLoader(string link, int loadTo, string load, AccountPhotoPage owner)
		{
			LinkUrl = link;
			TextureSlot = loadTo;
			LoadMode = load;
			Owner = owner;
		}

		public override IEnumerator<WWW> GetEnumerator()
		{
			return new TextureLoadEnumerator(LinkUrl, TextureSlot, LoadMode, Owner);
		}

		[Serializable]
		internal sealed class TextureLoadEnumerator : GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			/// <summary>
			/// Fitting width used only for the cache-hit display; a freshly downloaded texture is
			/// fitted to productWidth instead.
			/// </summary>
			internal int MaxWidth;

			internal int CacheIndex;

			internal WWW Request;

			internal string CacheKey;

			internal Texture2D Texture;

			internal string LinkUrl;

			internal int TextureSlot;

			internal string LoadMode;

			internal AccountPhotoPage Owner;

			public TextureLoadEnumerator(string link, int loadTo, string load, AccountPhotoPage owner)
			{
				LinkUrl = link;
				TextureSlot = loadTo;
				LoadMode = load;
				Owner = owner;
			}

			/// <summary>
			/// productTextureWeb and productTextureLoad are parallel lists: the same index holds a
			/// link and its texture. On a hit the stored texture is reused and the generator ends
			/// without any download.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return ApplyLoadedTexture();
				}
				MaxWidth = 700;
				CacheIndex = 0;
				while (CacheIndex < Owner.productTextureWeb.Count)
				{
					if (LinkUrl == Owner.productTextureWeb[CacheIndex])
					{
						Owner.productTexture[TextureSlot] = Owner.productTextureLoad[CacheIndex];
						if (LoadMode == "load")
						{
							Owner.productImg2.GetComponent<RawImage>().texture = Owner.productTextureLoad[CacheIndex];
							if (Owner.productTextureLoad[CacheIndex].width <= Owner.productTextureLoad[CacheIndex].height)
							{
								Owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productTextureLoad[CacheIndex].width * 1f / Owner.productTextureLoad[CacheIndex].height * 1f * MaxWidth, MaxWidth);
							}
							else
							{
								Owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(MaxWidth, Owner.productTextureLoad[CacheIndex].height * 1f / Owner.productTextureLoad[CacheIndex].width * 1f * MaxWidth);
							}
						}
						return false;
					}
					CacheIndex++;
				}
				Request = null;
				// Backslashes are stripped from the link before building the URL.
				if (LinkUrl.Contains("http"))
				{
					Request = new WWW(LinkUrl.Replace("\\", string.Empty));
				}
				else
				{
					// Relative links get cloudinaryCMYK and node._Url put in front of them.
					Request = new WWW(Owner.cloudinaryCMYK + Owner.node._Url + LinkUrl.Replace("\\", string.Empty));
				}
				CacheKey = Request.url.Replace(".", "_").Replace("/", "-");
				if (File.Exists(Owner.loadTextureTemp.imgTempPath() + "/" + CacheKey))
				{
					Request.Dispose();
					Request = new WWW("file:///" + Owner.loadTextureTemp.imgTempPath() + "/" + CacheKey);
				}
				return Yield(2, Request);
			}

			private bool ApplyLoadedTexture()
			{
				if (string.IsNullOrEmpty(Request.error))
				{
					try
					{
						// LoadImage replaces the 2x2 placeholder's size and contents with the
						// decoded image.
						Texture = new Texture2D(2, 2, TextureFormat.PVRTC_RGB4, false, false);
						Texture.LoadImage(Request.bytes);
						Owner.productTexture[TextureSlot] = Texture;
						// A decoded width of 8 is treated as unusable: that texture is destroyed
						// and is not cached or written to disk.
						if (Texture.width == 8)
						{
							UnityEngine.Object.Destroy(Texture);
						}
						else
						{
							// Once the cache holds more than 8 entries, the oldest texture is
							// destroyed and removed before adding, so at most 9 stay cached.
							// Entries are keyed by LinkUrl, the link as given, not the built URL.
							if (Owner.productTextureWeb.Count > 8)
							{
								UnityEngine.Object.Destroy(Owner.productTextureLoad[0]);
								Owner.productTextureLoad.RemoveAt(0);
								Owner.productTextureWeb.RemoveAt(0);
							}
							Owner.productTextureLoad.Add(Texture);
							Owner.productTextureWeb.Add(LinkUrl);
							// Only web downloads under 2000 whole kilobytes (up to 1,999,999
							// bytes) are written to the disk cache; files read from the cache are
							// never written back.
							if (Request.bytes.Length / 1000 < 2000 && !Request.url.Contains("file:/"))
							{
								Owner.StartCoroutine(Owner.loadTextureTemp.createFile(Request.url, Request.bytes));
							}
						}
						if (LoadMode == "load")
						{
							Owner.productImg2.GetComponent<RawImage>().texture = Texture;
							if (Texture.width <= Texture.height)
							{
								Owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(Texture.width * 1f / Texture.height * 1f * Owner.productWidth, Owner.productWidth);
							}
							else
							{
								Owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.productWidth, Texture.height * 1f / Texture.width * 1f * Owner.productWidth);
							}
						}
					}
					catch (Exception)
					{
					}
				}
				else
				{
					Debug.Log(Request.error);
				}
				// The request is disposed and unused assets are released on success and failure
				// alike.
				Request.Dispose();
				Resources.UnloadUnusedAssets();
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed partial class ImageLoadGenerator : GenericGenerator<WWW>
	{
		/// <summary>
		/// The enumerator receives copies of these constructor values, so each GetEnumerator call
		/// starts its own independent run.
		/// </summary>
		internal string CloudSize;

		internal string LinkUrl;

		internal string LoadMode;

		internal GameObject TargetObject;

		internal int TargetWidth;

		internal AccountPhotoPage Owner;

		public ImageLoadGenerator(string cloudSize, string link, string load, GameObject target, int width, AccountPhotoPage owner)
		{
			CloudSize = cloudSize;
			LinkUrl = link;
			LoadMode = load;
			TargetObject = target;
			TargetWidth = width;
			Owner = owner;
		}

		public override IEnumerator<WWW> GetEnumerator()
		{
			return new ImageLoadEnumerator(CloudSize, LinkUrl, LoadMode, TargetObject, TargetWidth, Owner);
		}

		[Serializable]
		internal sealed partial class ImageLoadEnumerator : GenericGeneratorEnumerator<WWW>, IEnumerator
		{
			/// <summary>
			/// Only the constructor of this enumerator is shown; it stores its arguments the same
			/// way the generator does.
			/// </summary>
			internal int Index;

			internal WWW Request;

			internal string Path;

			internal Texture2D Texture;

			internal Texture2D FallbackTexture;

			internal string CloudSize;

			internal string LinkUrl;

			internal string LoadMode;

			internal GameObject TargetObject;

			internal int TargetWidth;

			internal AccountPhotoPage Owner;

			public ImageLoadEnumerator(string cloudSize, string link, string load, GameObject target, int width, AccountPhotoPage owner)
			{
				CloudSize = cloudSize;
				LinkUrl = link;
				LoadMode = load;
				TargetObject = target;
				TargetWidth = width;
				Owner = owner;
			}
		}
	}

	// Listener of NewsListGenerator's items, as createNewsUI's.
	public void OpenNewPost()
	{
		showContent(connectNode.ID_NEW_POST);
	}
}
