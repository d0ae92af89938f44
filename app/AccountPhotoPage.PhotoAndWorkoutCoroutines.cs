/*
 * Runs the page's multi-step coroutines as hand-written enumerators, each nested in a generator
 * class that keeps the owning page and any arguments and builds a fresh enumerator per
 * enumeration. Every enumerator's MoveNext branches on _state: the default case is the entry step,
 * state 1 is terminal, and the other numbers are the resume points handed to Yield alongside the
 * value the caller should wait on. The steps cover several jobs: loading images from the network
 * or a disk cache into RawImages and a shared in-memory list; sliding product photos and redrawing
 * their dot indicator; cropping and submitting a workout photo; submitting weight and waist; and
 * refreshing and displaying the current workout day. All of them read and write fields on the
 * owning page and its node, so they depend on that shared state rather than on return values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Linq;
using System;
using Boo.Lang;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using System.Text.RegularExpressions;
using VacuumShaders.TextureExtensions;

public partial class AccountPhotoPage : MonoBehaviour {

	internal sealed partial class ImageLoadGenerator : GenericGenerator<WWW> {
		internal sealed partial class ImageLoadEnumerator : GenericGeneratorEnumerator<WWW>, IEnumerator {

			/// <summary>
			/// Entry runs RequestTexture; state 2 is reached only after the yielded WWW, so
			/// ApplyLoadedTexture can rely on Request being set.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						return ApplyLoadedTexture();
					default:
						return RequestTexture();
				}
			}

			/// <summary>
			/// Checks the in-memory cache first: cartTextureWeb holds URLs and cartTexture holds
			/// textures at the same indexes, so a matching URL at index i means cartTexture[i] is
			/// its image and no request is made.
			/// </summary>
			private bool RequestTexture() {
				Index = 0;
				while (Index < Owner.cartTextureWeb.Count)
				{
				    if(LinkUrl == Owner.cartTextureWeb[Index]){
				        if(LoadMode=="load"){
				            TargetObject.GetComponent<RawImage>().texture = Owner.cartTexture[Index];
							// Aspect fit makes the longer side equal TargetWidth; a 600x900
							// texture with TargetWidth 880 gets about 586.7x880.
							if(Owner.cartTexture[Index].width <= Owner.cartTexture[Index].height){
								TargetObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Owner.cartTexture[Index].width*1f/Owner.cartTexture[Index].height*1f*TargetWidth,TargetWidth);
							}else{
								TargetObject.GetComponent<RectTransform>().sizeDelta = new Vector2(TargetWidth, Owner.cartTexture[Index].height*1f/Owner.cartTexture[Index].width*1f*TargetWidth);
							}
						}
				        // A cache hit ends the coroutine without a yield, and in modes other than
				        // "load" it changes nothing.
				        return false;
				    }
				    Index++;
				}

				Request = null;
				// The URL comes from one of three cases, and backslashes are stripped in each. A
				// relative "filter_" jpeg on a device reporting more than 600 MB of memory is
				// appended to node._Url. An absolute http link is used as it stands. Anything else
				// is prefixed with CloudSize (minus "profileWorkout") followed by node._Url.
				if (LinkUrl.Contains("filter_")&&LinkUrl.Contains(".jpeg")&&SystemInfo.systemMemorySize>600&&(!LinkUrl.Contains("http"))) {
				    Request = new WWW(Owner.node._Url+LinkUrl.Replace("\\",string.Empty));
				} else if (LinkUrl.Contains("http")) {
				    Request = new WWW(LinkUrl.Replace("\\",string.Empty));
				} else {
				    Request = new WWW(CloudSize.Replace("profileWorkout",string.Empty)+Owner.node._Url+LinkUrl.Replace("\\",string.Empty));
				}
				// Builds the disk-cache file name from the final URL by turning dots into
				// underscores and slashes into dashes, so "img/a.jpg" becomes "img-a_jpg".
				Path = Request.url.Replace(".","_").Replace("/","-");
				if(File.Exists(Owner.loadTextureTemp.imgTempPath()+"/"+Path)){
				    Request.Dispose();
				    Request = new WWW("file:///"+Owner.loadTextureTemp.imgTempPath()+"/"+Path);
				}
				print(Request.url);
				// The caller waits on the WWW, then MoveNext resumes in state 2.
				return Yield(2, Request);
			}

			private bool ApplyLoadedTexture() {
				if (string.IsNullOrEmpty(Request.error)) {
				    // The 2x2 size and format are placeholders; LoadImage resizes the texture to
				    // the decoded image.
				    Texture = new Texture2D(2,2,TextureFormat.DXT1,false);
				    Texture.LoadImage(Request.bytes, true);
				    // Writes to the disk cache only when the response is under 2,000,000 bytes
				    // (integer division by 1000) and did not itself come from a cached file.
				    if(Request.bytes.Length/1000<2000&&(!Request.url.Contains("file:/"))){
				        Owner.StartCoroutine(Owner.loadTextureTemp.createFile(Request.url, Request.bytes));
				    }
				    // Profile-workout loads are always scaled to 256 wide, so 1024x768 becomes
				    // 256x192. Other loads shrink only above 800 wide, so 1600x1200 becomes
				    // 800x600. The unscaled texture is destroyed each time it is replaced.
				    if (CloudSize.Contains("profileWorkout")) {
				        FallbackTexture = null;
				        TextureResizePro.ResizePro(Texture, 256, 256*Texture.height/Texture.width, out FallbackTexture, false);
				        UnityEngine.Object.Destroy(Texture);
				        Texture = FallbackTexture;
				    } else {
				        if(Texture.width>800){
				            FallbackTexture = null;
					        TextureResizePro.ResizePro(Texture, 800, 800*Texture.height/Texture.width, out FallbackTexture, false);
					        UnityEngine.Object.Destroy(Texture);
					        Texture = FallbackTexture;
				        }
				    }
				    GC.Collect();
				    // An 8-pixel-wide result is destroyed rather than cached.
				    if (Texture.width==8) {
				        UnityEngine.Object.Destroy(Texture);
				    } else {
				        // Uses the same 600 MB threshold as the lookup, and adds to both lists
				        // together so their indexes stay aligned.
				        if (SystemInfo.systemMemorySize>600) {
				            Owner.cartTexture.Add(Texture);
				            Owner.cartTextureWeb.Add(LinkUrl);
				        }
				    }
				    if (LoadMode=="load") {
				        // Any exception while applying to the target is caught and ignored, so a
				        // failed assignment still reaches the disposal below.
				        try {
				            TargetObject.GetComponent<RawImage>().texture = Texture;
					        if(Texture.width <= Texture.height){
					        	TargetObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Texture.width*1f/Texture.height*1f*TargetWidth,TargetWidth);
					        }else{
					        	TargetObject.GetComponent<RectTransform>().sizeDelta = new Vector2(TargetWidth, Texture.height*1f/Texture.width*1f*TargetWidth);
					        }
				        } catch (Exception) {
				        }
				    }
				} else {
				    // On a failed request only the error is logged, and the target keeps whatever
				    // texture it had.
				    Debug.Log(Request.error);
				}
				// The request is disposed on both the success and the error path before unused
				// assets are unloaded.
				Request.Dispose();
				Request = null;
				Resources.UnloadUnusedAssets();
				// Moves to terminal state 1 so any later MoveNext call returns false.
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// The action "left" advances to the next product photo; any other value goes back one.
	/// </summary>
	[System.Serializable]
	internal sealed class ProductPhotoNavigationGenerator : GenericGenerator<WaitForSeconds> {
		internal string action;
		
		internal AccountPhotoPage owner;

		public ProductPhotoNavigationGenerator(string action, AccountPhotoPage owner) {
			this.action = action;
			this.owner = owner;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator() {
			return new ProductPhotoNavigationGenerator.ProductPhotoNavigationEnumerator(action, owner);
		}

		[System.Serializable]
		internal sealed class ProductPhotoNavigationEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator {
			/// <summary>
			/// The loop counter is a field because enumerator locals must live on the object
			/// between MoveNext calls.
			/// </summary>
			internal int photoIndex;
			
			internal string action;
			
			internal AccountPhotoPage owner;

			public ProductPhotoNavigationEnumerator(string action, AccountPhotoPage owner) {
				this.action = action;
				this.owner = owner;
			}

			/// <summary>
			/// States 2 and 3 are the two slide directions resuming after their 0.05 s wait, and
			/// both finish the same way.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
					case 3:
						return ShowSelectedPhoto();
					default:
						return SlidePhoto();
				}
			}

			private bool SlidePhoto() {
				Debug.Log(">>>>>productPhotoNext");
				// A product with exactly one detail photo skips the slide and hands straight to
				// productNextF.
				if (owner.node.productDetail != null&&owner.node.productDetail.GetField("detail") != null&&owner.node.productDetail.GetField("detail").Count==1) {
				    owner.productNextF(action);
				    return false;
				}
				// Sliding left shows productTexture[0] on image 2 and productTexture[1] on image
				// 1. Each present texture is sized with the same longer-side-equals-productWidth
				// fit used for loaded images.
				if (action==("left")) {
				    owner.productPhotoAdd.GetComponent<Animator>().Play("productAnim0", 0, 0f);
				    owner.productImg2.texture = owner.productTexture[0];
				    owner.productImg1.texture = owner.productTexture[1];
				    if (owner.productTexture[0]!=null) {
				        if (owner.productTexture[0].width<=owner.productTexture[0].height) {
				            owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(owner.productTexture[0].width*1f/owner.productTexture[0].height*1f*owner.productWidth, owner.productWidth);
				        } else {
				            owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(owner.productWidth, owner.productTexture[0].height*1f/owner.productTexture[0].width*1f*owner.productWidth);
				        }
				    }
				    if (owner.productTexture[1]!=null) {
				        if (owner.productTexture[1].width<=owner.productTexture[1].height) {
				            owner.productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(owner.productTexture[1].width*1f/owner.productTexture[1].height*1f*owner.productWidth, owner.productWidth);
				        } else {
				            owner.productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(owner.productWidth, owner.productTexture[1].height*1f/owner.productTexture[1].width*1f*owner.productWidth);
				        }
				    }
				    // At the last photo the number is not advanced; productNextF takes over and
				    // the wait is skipped. With 3 photos and productPhotoNumber 2, 2 < 2 fails.
				    if (owner.productPhotoNumber < owner.node.productDetail.GetField("detail").Count-1) {
				        owner.productPhotoNumber = owner.productPhotoNumber+1;
				    } else {
				        owner.productNextF(action);
				        return false;
				    }
				    return Yield(2, new WaitForSeconds(0.05f));
				} else {
				    // Sliding the other way shows productTexture[2] on image 2 and
				    // productTexture[0] on image 1.
				    owner.productPhotoAdd.GetComponent<Animator>().Play("productAnim", 0, 0f);
				    owner.productImg2.texture = owner.productTexture[2];
				    owner.productImg1.texture = owner.productTexture[0];
				    if (owner.productTexture[2]!=null) {
				        if (owner.productTexture[2].width<=owner.productTexture[2].height) {
				            owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(owner.productTexture[2].width*1f/owner.productTexture[2].height*1f*owner.productWidth, owner.productWidth);
				        } else {
				            owner.productImg2.GetComponent<RectTransform>().sizeDelta = new Vector2(owner.productWidth, owner.productTexture[2].height*1f/owner.productTexture[2].width*1f*owner.productWidth);
				        }
				    }
				    if (owner.productTexture[0]!=null) {
				        if (owner.productTexture[0].width<=owner.productTexture[0].height) {
				            owner.productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(owner.productTexture[0].width*1f/owner.productTexture[0].height*1f*owner.productWidth, owner.productWidth);
				        } else {
				            owner.productImg1.GetComponent<RectTransform>().sizeDelta = new Vector2(owner.productWidth, owner.productTexture[0].height*1f/owner.productTexture[0].width*1f*owner.productWidth);
				        }
				    }
				    // At photo 0 the number cannot go lower, so productNextF handles it instead.
				    if (owner.productPhotoNumber > 0) {
				        owner.productPhotoNumber = owner.productPhotoNumber-1;
				    } else {
				        owner.productNextF(action);
				        return false;
				    }
				    return Yield(3, new WaitForSeconds(0.05f));
				}
			}

			/// <summary>
			/// Starts productShow by name with "next", then rebuilds the dot row: one filled dot at
			/// productPhotoNumber and hollow dots elsewhere. For 4 photos at number 1 that gives
			/// "○●○○".
			/// </summary>
			private bool ShowSelectedPhoto() {
				owner.StartCoroutine("productShow", "next");
				owner.productCircleText.text = string.Empty;
				if (owner.node.productDetail.GetField("detail")) {
				    photoIndex = 0;
				    while (photoIndex<owner.node.productDetail.GetField("detail").Count) {
				        if (photoIndex == owner.productPhotoNumber) {
				            // Inside the loop this count is always above zero, so the filled dot
				            // is always added.
				            if (owner.node.productDetail.GetField("detail").Count > 0) {
				                owner.productCircleText.text = owner.productCircleText.text+"●";
				            }
				        } else {
				            owner.productCircleText.text = owner.productCircleText.text+"○";
				        }
				        photoIndex++;
				    }
				} else {
				    owner.productCircleText.text = string.Empty;
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Crops a square from the captured frame and encodes it as JPG, waits one second, submits it
	/// with the score, then ends the workout step.
	/// </summary>
	[System.Serializable]
	internal sealed class PhotoCaptureGenerator : GenericGenerator<YieldInstruction> {
		internal AccountPhotoPage owner;

		public PhotoCaptureGenerator(AccountPhotoPage owner) {
			this.owner = owner;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator() {
			return new PhotoCaptureGenerator.PhotoCaptureEnumerator(owner);
		}

		[System.Serializable]
		internal sealed class PhotoCaptureEnumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator {
			internal AccountPhotoPage owner;

			public PhotoCaptureEnumerator(AccountPhotoPage owner) {
				this.owner = owner;
			}

			/// <summary>
			/// Runs in the order entry, state 2 (start submit), state 3 (after submit finishes),
			/// then terminal.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						// Yielding the started coroutine delays state 3 until submitAnswer has
						// finished; waist and weight are sent as empty strings.
						return Yield(3, owner.StartCoroutine(owner.node.submitAnswer(owner.workoutScoreValue.ToString(), owner.workoutID, owner.workoutImage, string.Empty, string.Empty)));
					case 3:
						owner.workoutDownChange(1);
						owner.StartCoroutine("finishWorkout");
						YieldDefault(1);
						return false;
					default:
						return CapturePhoto();
				}
			}

			private bool CapturePhoto() {
				// Refreshes workoutID from the entry at workoutDay when workout data exists;
				// otherwise the previous workoutID is kept.
				if(owner.node.workouts != null&&owner.node.workouts.GetField("workout") != null){
				    owner.workoutID = owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("_id").str;
				    Debug.Log("workoutID: "+owner.workoutID+"workoutDay:"+owner.workoutDay);
				}
				// Copies the webcam preview's texture, transform and size onto photoImg, so the
				// still appears exactly where the preview was.
				owner.photoImg.GetComponent<RawImage>().texture = owner.webCamUI.GetComponent<RawImage>().texture;
				owner.photoImg.gameObject.transform.localPosition = owner.webCamUI.gameObject.transform.localPosition;
				owner.photoImg.gameObject.transform.localEulerAngles = owner.webCamUI.gameObject.transform.localEulerAngles;
				owner.photoImg.gameObject.transform.localScale = owner.webCamUI.gameObject.transform.localScale;
				owner.photoImg.gameObject.GetComponent<RectTransform>().sizeDelta = owner.webCamUI.gameObject.GetComponent<RectTransform>().sizeDelta;
				Debug.Log((owner.takePhoto.width-owner.takePhoto.height)/2);
				// The square side is the shorter dimension. A landscape frame is cut at a
				// horizontal offset equal to the centred margin plus shootMoveValue scaled from a
				// 1080 reference: for 1920x1080 and a shift of 40, x = 420 + 40 = 460 and the
				// block is 1080x1080.
				if(owner.takePhoto.width>owner.takePhoto.height){
				    owner.newPhoto= new Texture2D(owner.takePhoto.height,owner.takePhoto.height,TextureFormat.RGB24,false);
				    // shootMoveValue is overwritten with its scaled value, not only used for this
				    // crop.
				    owner.shootMoveValue= owner.shootMoveValue*owner.takePhoto.height/1080;
				    owner.newPhoto.SetPixels(owner.takePhoto.GetPixels((int)(((owner.takePhoto.width-owner.takePhoto.height)/2)+Mathf.Ceil(owner.shootMoveValue)),0,owner.takePhoto.height,owner.takePhoto.height));
				    Debug.Log(">>>>>>>>>>>>>>GiveScore"+((owner.takePhoto.width-owner.takePhoto.height)/2));
				}else{
				    // A portrait or square frame is cut vertically: for 720x1280 the side is 720
				    // and y = 280 plus the ceiling of the scaled shift.
				    owner.newPhoto= new Texture2D(owner.takePhoto.width,owner.takePhoto.width,TextureFormat.RGB24,false);
				    owner.shootMoveValue= owner.shootMoveValue*owner.takePhoto.width/1080;
				    owner.newPhoto.SetPixels(owner.takePhoto.GetPixels(0,(int)(((owner.takePhoto.height-owner.takePhoto.width)/2)+Mathf.Ceil(owner.shootMoveValue)),owner.takePhoto.width,owner.takePhoto.width));
				    Debug.Log(">>>>>>>>>>>>>>GiveScore"+((owner.takePhoto.width-owner.takePhoto.height)/2));
				}
				owner.newPhoto.Apply();
				// The JPG bytes are stored on the owner so the submit step in state 2 can send
				// them.
				owner.workoutImage = owner.newPhoto.EncodeToJPG();
				return Yield(2, new WaitForSeconds(1f));
			}
		}
	}

	/// <summary>
	/// Submits the waist and weight text for the current workout, with a null score and image, and
	/// then runs the same workoutDownChange(1) and finishWorkout ending as a photo submission.
	/// </summary>
	[System.Serializable]
	internal sealed class WeightSubmitGenerator : GenericGenerator<Coroutine> {
		internal AccountPhotoPage owner;

		public WeightSubmitGenerator(AccountPhotoPage owner) {
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator() {
			return new WeightSubmitGenerator.WeightSubmitEnumerator(owner);
		}

		[System.Serializable]
		internal sealed class WeightSubmitEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
			internal AccountPhotoPage owner;

			public WeightSubmitEnumerator(AccountPhotoPage owner) {
				this.owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						owner.workoutDownChange(1);
						owner.StartCoroutine("finishWorkout");
						YieldDefault(1);
						return false;
					default:
						if(owner.node.workouts != null&&owner.node.workouts.GetField("workout") != null){
						    owner.workoutID = owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("_id").str;
						    Debug.Log("workoutID: "+owner.workoutID+"workoutDay:"+owner.workoutDay);
						}
						// The submit coroutine is yielded so state 2 runs only after it has
						// finished.
						return Yield(2, owner.StartCoroutine(owner.node.submitAnswer(null, owner.workoutID, null, owner.waistInput.text, owner.weightInput.text)));
				}
			}
		}
	}

	/// <summary>
	/// Fetches workouts and then the user profile in sequence, then starts workoutNext("complete").
	/// </summary>
	[System.Serializable]
	internal sealed class RefreshWorkoutsGenerator : GenericGenerator<Coroutine> {
		internal AccountPhotoPage owner;

		public RefreshWorkoutsGenerator(AccountPhotoPage owner) {
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator() {
			return new RefreshWorkoutsGenerator.RefreshWorkoutsEnumerator(owner);
		}

		[System.Serializable]
		internal sealed class RefreshWorkoutsEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
			internal AccountPhotoPage owner;

			public RefreshWorkoutsEnumerator(AccountPhotoPage owner) {
				this.owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						return Yield(3, owner.StartCoroutine(owner.node.getUserProfile()));
					case 3:
						owner.StartCoroutine(owner.workoutNext("complete"));
						YieldDefault(1);
						return false;
					default:
						// loadProfile on the node is cleared before the fetch begins.
						owner.node.loadProfile = false;
						return Yield(2, owner.StartCoroutine(owner.node.getWorkouts()));
				}
			}
		}
	}

	/// <summary>
	/// Shows the loading overlay and hides the weight upload and level panels, fetches workouts,
	/// fills in the chosen workout day, waits half a second, then calls loadOther.
	/// </summary>
	[System.Serializable]
	internal sealed class ShowWorkoutGenerator : GenericGenerator<YieldInstruction> {
		internal AccountPhotoPage owner;

		public ShowWorkoutGenerator(AccountPhotoPage owner) {
			this.owner = owner;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator() {
			return new ShowWorkoutGenerator.ShowWorkoutEnumerator(owner);
		}

		[System.Serializable]
		internal sealed class ShowWorkoutEnumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator {
			internal AccountPhotoPage owner;

			public ShowWorkoutEnumerator(AccountPhotoPage owner) {
				this.owner = owner;
			}

			public override bool MoveNext() {
				switch (_state) {
					case 1:
						return false;
					case 2:
						return ShowCurrentWorkout();
					case 3:
						owner.loadOther();
						YieldDefault(1);
						return false;
					default:
						owner.loadBack.SetActive(true);
						owner.uploadWeight.SetActive(false);
						owner.workoutsLevel.SetActive(false);
						return Yield(2, owner.StartCoroutine(owner.node.getWorkouts()));
				}
			}

			/// <summary>
			/// Runs after getWorkouts has completed, so node.workouts holds the fresh response or
			/// null.
			/// </summary>
			private bool ShowCurrentWorkout() {
				owner.loadBack.SetActive(false);
				owner.StartCoroutine(owner.changeTrailerInfo());
				owner.workoutDay = 0;
				// The button animations are reset only when this page is the one most recently
				// clicked.
				if (owner.pageState == owner.currentClickPage) {
				    owner.workoutDownState = 0;
				    owner.workouts3D_Add.transform.GetComponent<Animator>().Play("workoutNext0", 0, 0.78f);
				    owner.workouts3D_Add.transform.parent.transform.GetComponent<Animator>().Play("workOutAddout0", 0, 0f);
				    owner.workouts3D_Add.transform.GetComponent<Animator>().enabled = true;
				}
				// With no workout data a popup is shown and the coroutine ends early, so loadOther
				// is never called.
				if (owner.node.workouts == null) {
				    owner.popUpHandle(owner.languageChange.noInternet);
				    return false;
				}
				// This check reads entry 0, which matches workoutDay having just been set to 0. A
				// missing workout list shows the same popup; an empty one is not guarded here.
				if (owner.node.workouts.GetField("workout") == null || owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("_id") == null) {
				    owner.popUpHandle(owner.languageChange.noInternet);
				    return false;
				}
				// With enable true, the day jumps to the newest entry, or to the one before it
				// when the newest is flagged "last". With 6 entries and the last flagged,
				// workoutDay becomes 4. Otherwise it stays 0.
				if(owner.node.workouts != null&&owner.node.workouts.GetField("workout") != null&&owner.node.workouts.GetField("enable") != null&&owner.node.workouts.GetField("enable").b){
				    if(owner.node.workouts.GetField("workout")[owner.node.workouts.GetField("workout").Count-1].GetField("last") != null&&owner.node.workouts.GetField("workout")[owner.node.workouts.GetField("workout").Count-1].GetField("last").b){
				        owner.workoutDay = owner.node.workouts.GetField("workout").Count-2;
				    }else{
				        owner.workoutDay = owner.node.workouts.GetField("workout").Count-1;
				    }
				}
				
				// Both images are cleared before loading, so the previous day's thumbnail is not
				// shown while the new one arrives; each load uses cloudinaryCMYK as its CloudSize
				// and 880 as its width.
				owner.workoutImage1.transform.GetComponent<RawImage>().texture = null;
				owner.workoutImage2.transform.GetComponent<RawImage>().texture = null;
				// workoutCanUse is updated only when the response has "enable"; otherwise the
				// earlier value stays.
				if(owner.node.workouts.GetField("enable") != null) {owner.workoutCanUse = owner.node.workouts.GetField("enable").b;}
				if (owner.node.workouts.GetField("workout") != null) {
				    owner.StartCoroutine(owner.loadTexture(owner.cloudinaryCMYK, owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("thumbnail").str, "load", owner.workoutImage1, 880));
				    owner.StartCoroutine(owner.loadTexture(owner.cloudinaryCMYK, owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("thumbnail").str, "load", owner.workoutImage2, 880));
				}

				owner.workoutsDay.transform.Find("workoutsGroup/title").GetComponent<Text>().text = Regex.Unescape(owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("title").str);
				owner.workoutsDay.transform.Find("workoutsGroup/content").GetComponent<Text>().text = Regex.Unescape(owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("description").str);
				// The day number is shown with two digits, so 3 becomes "03".
				owner.workoutsDay.transform.Find("workoutsGroup/dayNum").GetComponent<Text>().text = owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("day").n.ToString("00");
				if (owner.workoutCanUse == false) {
				    owner.workout_lockBg.SetActive(true);
				    owner.workout_confirmBtn.SetActive(false);
				} else {
				    owner.workout_lockBg.SetActive(false);
				    owner.workout_confirmBtn.SetActive(true);
				    Debug.Log("AAAAAAAAAAAA:"+owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("completed")?.b+"workoutDay:   "+owner.workoutDay);
				    // A completed day gets a greyed "finished" button. On zero-based days 4, 9 and
				    // 14 the weight upload panel is also shown.
				    if(owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("completed") != null)if(owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("completed").b){
				        owner.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text = owner.languageChange.finishedWorkout;
				        owner.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.59f, 0.59f, 0.59f, 1f);
				        owner.workout_confirmBtn.transform.Find("outline").GetComponent<RawImage>().color = new Color(0f, 0f, 0f, 0.32f);
				        if (owner.workoutDay == 4||owner.workoutDay==9||owner.workoutDay==14) {
				        	owner.uploadWeight.SetActive(true);
				        }
				    }else{
				        owner.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text = owner.languageChange.doneWorkout;
				        owner.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.309f, 0.73f, 0.7f, 1f);
				        owner.workout_confirmBtn.transform.Find("outline").GetComponent<RawImage>().color = new Color(1f, 1f, 1f, 1f);
				    }
				}
				// workoutID follows the day chosen above, so later submissions target that entry.
				owner.workoutID = owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("_id").str;
				Debug.Log("workoutID: "+owner.workoutID+"workoutDay:"+owner.workoutDay);
				// An entry flagged "last" shows the rest panel, and when next_date exists the
				// description set earlier is replaced with nextTrain followed by that date.
				if (owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("last") != null&&owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("last").b) {
				    owner.workout_Rest.SetActive(true);
				    if (owner.workoutDay-1 >= 0) Debug.Log(owner.node.workouts.GetField("workout")[owner.workoutDay-1].GetField("complete"));
				    owner.workout_Rest.transform.Find("Text").GetComponent<Text>().text = owner.languageChange.restFirst;
				    if(owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("next_date") != null)	owner.workoutsDay.transform.Find("workoutsGroup/content").GetComponent<Text>().text = owner.languageChange.nextTrain+owner.node.workouts.GetField("workout")[owner.workoutDay].GetField("next_date").str;
				} else {
				    owner.workout_Rest.SetActive(false);
				}
				Debug.Log("workoutDayworkoutDayworkoutDay:  "+owner.workoutDay);
				// State 3 calls loadOther after a 0.5 s wait.
				return Yield(3, new WaitForSeconds(0.5f));
			}
		}
	}

	[System.Serializable]
	internal sealed partial class WorkoutDaySwitcher : GenericGenerator<WaitForSeconds> {
		internal string action;
		
		internal AccountPhotoPage owner;

		/// <summary>
		/// The constructor argument next is stored as action and passed on to each new enumerator
		/// as Direction.
		/// </summary>
		public WorkoutDaySwitcher(string next, AccountPhotoPage owner) {
			action = next;
			this.owner = owner;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator() {
			return new WorkoutDaySwitcher.WorkoutDaySwitchEnumerator(action, owner);
		}

		[System.Serializable]
		internal sealed partial class WorkoutDaySwitchEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator {
			/// <summary>
			/// PreviousDay, Direction and Owner are fields so their values survive between MoveNext
			/// calls.
			/// </summary>
			internal int PreviousDay;
			
			internal string Direction;
			
			internal AccountPhotoPage Owner;

			public WorkoutDaySwitchEnumerator(string next, AccountPhotoPage owner) {
				Direction = next;
				Owner = owner;
			}
		}
	}
}
