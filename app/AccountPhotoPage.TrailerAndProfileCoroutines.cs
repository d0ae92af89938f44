/*
 * Runs the account page's step-by-step UI loaders as enumerators: each MoveNext switches on
 * _state, does that step's work, and then yields a WaitForSeconds or a started Coroutine under the
 * next state number, or finishes. WorkoutDaySwitchEnumerator moves workoutDay one step left or
 * right with wrap-around, loads the two affected thumbnails and fills the day's text and lock and
 * rest overlays, then calls loadOther half a second later. TrailerBannerEnumerator fills the
 * locked trailer panel and sizes the intro banner from the trailer image. ProfileEnumerator
 * fetches the profile, orders and workout history in turn, stacks the panels vertically and loads
 * cart and history thumbnails one at a time. WorkoutPhotoEnumerator opens a full-size photo named
 * by the clicked history thumbnail, and the wrapper methods at the end serve as parameterless
 * button listeners.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using Boo.Lang;

public partial class AccountPhotoPage : MonoBehaviour
{
	internal sealed partial class WorkoutDaySwitcher : GenericGenerator<WaitForSeconds>
	{
		internal sealed partial class WorkoutDaySwitchEnumerator : GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			/// <summary>
			/// State 0 does the switch and yields a 0.5 s wait under state 2. State 2 calls
			/// loadOther and moves to state 1, which falls to the default case like any other state
			/// and ends the enumeration.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 0:
					break;
				case 2:
					Owner.loadOther();
					YieldDefault(1);
					return false;
				default:
					return false;
				}
				// The weight-upload prompt is hidden first. It is turned back on further down only
				// for a completed day at index 4, 9 or 14.
				Owner.uploadWeight.SetActive(false);
				PreviousDay = 0;
				// Without a workout list nothing else is touched and the enumeration ends at once,
				// so loadOther is not called.
				if (Owner.node.workouts == null || Owner.node.workouts.GetField("workout") == null)
				{
					return false;
				}
				// With a Direction other than "left" or "right" the day does not move; only the
				// text and overlays below are refreshed.
				if (Direction == "left")
				{
					PreviousDay = Owner.workoutDay;
					Owner.workoutDay = Owner.workoutDay - 1;
					// Stepping left from day 0 wraps to the last entry. With 7 workouts, 0 becomes
					// -1 and then 6.
					if (Owner.workoutDay < 0)
					{
						Owner.workoutDay = 0;
						if (Owner.node.workouts.GetField("workout") != null)
						{
							Owner.workoutDay = Owner.node.workouts.GetField("workout").Count - 1;
						}
					}
					// Going left, the new day's thumbnail goes to workoutImage1 and the day just
					// left goes to workoutImage2; the right branch swaps these targets. Each
					// loadTexture runs as its own coroutine and is not waited on.
					if (Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("thumbnail") != null)
					{
						Owner.StartCoroutine(Owner.loadTexture(Owner.cloudinaryCMYK, Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("thumbnail").str, "load", Owner.workoutImage1, 880));
					}
					if (Owner.node.workouts.GetField("workout")[PreviousDay].GetField("thumbnail") != null)
					{
						Owner.StartCoroutine(Owner.loadTexture(Owner.cloudinaryCMYK, Owner.node.workouts.GetField("workout")[PreviousDay].GetField("thumbnail").str, "load", Owner.workoutImage2, 880));
					}
				}
				else if (Direction == "right")
				{
					PreviousDay = Owner.workoutDay;
					Owner.workoutDay = Owner.workoutDay + 1;
					// Stepping right past the end wraps to 0. With 7 workouts, 6 becomes 7, which
					// is above 6, so it resets to 0.
					if (Owner.node.workouts.GetField("workout") != null && Owner.workoutDay > Owner.node.workouts.GetField("workout").Count - 1)
					{
						Owner.workoutDay = 0;
					}
					// Both images are cleared before the loads start, so neither shows the
					// previous picture while the downloads run. The left branch does not clear
					// them.
					Owner.workoutImage1.transform.GetComponent<RawImage>().texture = null;
					Owner.workoutImage2.transform.GetComponent<RawImage>().texture = null;
					if (Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("thumbnail") != null)
					{
						Owner.StartCoroutine(Owner.loadTexture(Owner.cloudinaryCMYK, Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("thumbnail").str, "load", Owner.workoutImage2, 880));
					}
					if (Owner.node.workouts.GetField("workout")[PreviousDay].GetField("thumbnail") != null)
					{
						Owner.StartCoroutine(Owner.loadTexture(Owner.cloudinaryCMYK, Owner.node.workouts.GetField("workout")[PreviousDay].GetField("thumbnail").str, "load", Owner.workoutImage1, 880));
					}
				}
				// Title and description hold escape sequences, which Regex.Unescape turns back
				// into characters.
				Owner.workoutsDay.transform.Find("workoutsGroup/title").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("title").str);
				Owner.workoutsDay.transform.Find("workoutsGroup/content").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("description").str);
				// The day field is a JSON number shown with two digits, so day 3 reads "03".
				Owner.workoutsDay.transform.Find("workoutsGroup/dayNum").GetComponent<Text>().text = Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("day").n.ToString("00");
				// A day flagged last gets the rest overlay. When that day has a next_date, the
				// description is replaced by the nextTrain text followed by the date.
				if (Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("last") != null && Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("last").b)
				{
					Owner.workout_Rest.SetActive(true);
					Owner.workout_Rest.transform.Find("Text").GetComponent<Text>().text = Owner.languageChange.restFirst;
					if (Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("next_date") != null)
					{
						Owner.workoutsDay.transform.Find("workoutsGroup/content").GetComponent<Text>().text = (Owner.languageChange.nextTrain + Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("next_date").str);
					}
					// If the entry before this one is not completed, the overlay asks to finish
					// that day first instead of showing the rest text. Day 0 has no earlier entry
					// and skips this check.
					if (Owner.workoutDay - 1 >= 0 && !Owner.node.workouts.GetField("workout")[Owner.workoutDay - 1].GetField("completed").b)
					{
						Owner.workout_Rest.transform.Find("Text").GetComponent<Text>().text = Owner.languageChange.finishLastDayFirst;
					}
					// This log reads the entry at workoutDay - 1 only when it exists, like the
					// check above it.
					if (Owner.workoutDay - 1 >= 0) Debug.Log(Owner.node.workouts.GetField("workout")[Owner.workoutDay - 1].GetField("completed").b);
				}
				else
				{
					Owner.workout_Rest.SetActive(false);
				}
				// workoutCanUse chooses between the lock background and the confirm button. Only
				// an unlocked page styles the button from the day's completed flag.
				if (!Owner.workoutCanUse)
				{
					Owner.workout_lockBg.SetActive(true);
					Owner.workout_confirmBtn.SetActive(false);
				}
				else
				{
					Owner.workout_lockBg.SetActive(false);
					Owner.workout_confirmBtn.SetActive(true);
					Debug.Log(((("AAAAAAAAAAAA:" + Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("completed")?.b) + "workoutDay:   ") + Owner.workoutDay));
					// A day without a completed field keeps whatever text and colours the button
					// had from the day shown before it.
					if (Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("completed") != null)
					{
						if (Owner.node.workouts.GetField("workout")[Owner.workoutDay].GetField("completed").b)
						{
							Owner.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text = Owner.languageChange.finishedWorkout;
							Owner.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.59f, 0.59f, 0.59f, 1f);
							Owner.workout_confirmBtn.transform.Find("outline").GetComponent<RawImage>().color = new Color(0f, 0f, 0f, 0.32f);
							// Weight upload is offered only on completed days at zero-based index
							// 4, 9 or 14, counted by workoutDay and not by the day field.
							if (Owner.workoutDay == 4 || Owner.workoutDay == 9 || Owner.workoutDay == 14)
							{
								Owner.uploadWeight.SetActive(true);
							}
						}
						else
						{
							Owner.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().text = Owner.languageChange.doneWorkout;
							Owner.workout_confirmBtn.transform.Find("Text").GetComponent<Text>().color = new Color(0.309f, 0.73f, 0.7f, 1f);
							Owner.workout_confirmBtn.transform.Find("outline").GetComponent<RawImage>().color = new Color(1f, 1f, 1f, 1f);
						}
					}
				}
				// Waits half a second before state 2 runs loadOther.
				return Yield(2, new WaitForSeconds(0.5f));
			}
		}
	}
	
	/// <summary>
	/// Each GetEnumerator call hands out a fresh TrailerBannerEnumerator bound to the same page, so
	/// the sequence can be started more than once.
	/// </summary>
	[System.Serializable]
	internal sealed class TrailerBannerLoader : GenericGenerator<Coroutine>
	{
		internal AccountPhotoPage Owner;
		
		public TrailerBannerLoader(AccountPhotoPage owner)
			: base()
		{
			Owner = owner;
		}
		
		public override IEnumerator<Coroutine> GetEnumerator()
        {
			return new TrailerBannerLoader.TrailerBannerEnumerator(Owner);
        }
		
		[System.Serializable]
		internal sealed class TrailerBannerEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// BannerHeight, BannerSize, BannerY and BannerPosition are working copies. sizeDelta
			/// and localPosition are struct properties, so one component is changed on a copy and
			/// the copy is then assigned back.
			/// </summary>
			internal float BannerHeight;
			
			internal Vector2 BannerSize;
			
			internal float BannerY;
			
			internal Vector3 BannerPosition;
			
			internal AccountPhotoPage Owner;
			
			public TrailerBannerEnumerator(AccountPhotoPage owner)
				: base()
			{
				Owner = owner;
			}
			
			/// <summary>
			/// State 0 fills the trailer text and yields the thumbnail download into videoImg, so
			/// state 2 runs only after that texture is set. State 2 then reuses the texture for
			/// introBanner.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 0:
					break;
				case 2:
					// The banner takes the same texture object as the trailer cover, so no second
					// download is made.
					Owner.introBanner.transform.GetComponent<RawImage>().texture = Owner.lockedBuy.transform.Find("lockBg/videoCover/videoImg").GetComponent<RawImage>().texture;
					if (Owner.introBanner.transform.GetComponent<RawImage>().texture != null)
					{
						// Height follows the texture's aspect ratio at a fixed width of 1080. A
						// 1920×1080 image gives 1080/1920 × 1080 = 607.5.
						BannerHeight = (Owner.introBanner.transform.GetComponent<RawImage>().texture.height * 1f / Owner.introBanner.transform.GetComponent<RawImage>().texture.width) * 1080;
						BannerSize = Owner.introBanner.transform.GetComponent<RectTransform>().sizeDelta;
						BannerSize.y = BannerHeight;
						Owner.introBanner.transform.GetComponent<RectTransform>().sizeDelta = BannerSize;
						// The banner's y is set to -730 minus half its height. With a height of
						// 607.5 this gives -1033.75.
						BannerY = -730 - Owner.introBanner.transform.GetComponent<RectTransform>().sizeDelta.y / 2;
						BannerPosition = Owner.introBanner.transform.GetComponent<RectTransform>().localPosition;
						BannerPosition.y = BannerY;
						Owner.introBanner.transform.GetComponent<RectTransform>().localPosition = BannerPosition;
					}
					YieldDefault(1);
					return false;
				default:
					return false;
				}
				// A missing workouts object is treated as no connection and reported with a popup.
				if (Owner.node.workouts == null)
				{
					Owner.popUpHandle(Owner.languageChange.noInternet);
					return false;
				}
				if (Owner.node.workouts.GetField("trailer") == null)
				{
					return false;
				}
				if (Owner.node.workouts.GetField("trailer").GetField("title") != null)
				{
					Owner.lockedBuy.transform.Find("lockBg/title").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(Owner.node.workouts.GetField("trailer").GetField("title").str);
				}
				if (Owner.node.workouts.GetField("trailer").GetField("description") != null)
				{
					Owner.lockedBuy.transform.Find("lockBg/description").GetComponent<Text>().text = System.Text.RegularExpressions.Regex.Unescape(Owner.node.workouts.GetField("trailer").GetField("description").str);
				}
				// Without a thumbnail the enumeration ends and the banner keeps its current size
				// and position.
				if (Owner.node.workouts.GetField("trailer").GetField("thumbnail") == null)
				{
					YieldDefault(1);
					return false;
				}
				return Yield(2, Owner.StartCoroutine(Owner.loadTexture(Owner.cloudinaryCMYK, Owner.node.workouts.GetField("trailer").GetField("thumbnail").str, "load", Owner.lockedBuy.transform.Find("lockBg/videoCover/videoImg").gameObject, 822)));
			}
		}
	}
	
	/// <summary>
	/// Same wrapper pattern as TrailerBannerLoader, producing a new ProfileEnumerator per
	/// GetEnumerator call.
	/// </summary>
	[System.Serializable]
	internal sealed class ProfileLoader : GenericGenerator<Coroutine>
	{
		internal AccountPhotoPage Owner;
		
		public ProfileLoader(AccountPhotoPage owner)
			: base()
		{
			Owner = owner;
		}
		
		public override IEnumerator<Coroutine> GetEnumerator()
        {
			return new ProfileLoader.ProfileEnumerator(Owner);
        }
		
		[System.Serializable]
		internal sealed class ProfileEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// CartOffset and WorkOffset are separate running y positions. Each starts at -1068 and
			/// steps down 560 per placed panel. CartOffset sets the cart, history and orders panels
			/// and the scroll height; WorkOffset sets the final positions of the cart and history
			/// panels after their thumbnails load.
			/// </summary>
			internal int CartOffset;
			
			internal int WorkOffset;
			
			internal string ImageUrl;
			
			internal Transform OrderChild;
			
			internal IEnumerator OrderEnumerator;
			
			/// <summary>
			/// Index is shared by the order loop and both thumbnail loops, which run one after
			/// another and never overlap.
			/// </summary>
			internal int Index;
			
			internal GameObject OrderItem;
			
			internal string OrderId;
			
			internal Transform CartChild;
			
			internal IEnumerator CartEnumerator;
			
			internal GameObject CartItem;
			
			internal Transform WorkChild;
			
			internal IEnumerator WorkEnumerator;
			
			internal GameObject WorkItem;
			
			internal int CartY;
			
			internal Vector2 CartPosition;
			
			internal int WorkY;
			
			internal Vector2 WorkPosition;
			
			internal int OrderY;
			
			internal Vector2 OrderPosition;
			
			internal int CartContentWidth;
			
			internal Vector2 CartContentSize;
			
			internal int MeHeight;
			
			internal Vector2 MeContentSize;
			
			internal int MeContentHeight;
			
			internal Vector2 MeContentSizeCopy;
			
			internal int CartContentWidthCopy;
			
			internal Vector2 CartContentSizeCopy;
			
			internal int CartLocalY;
			
			internal Vector3 CartLocalPosition;
			
			internal int WorkContentWidth;
			
			internal Vector2 WorkContentSize;
			
			internal int WorkY2;
			
			internal Vector2 WorkPosition2;
			
			internal AccountPhotoPage Owner;
			
			public ProfileEnumerator(AccountPhotoPage owner)
				: base()
			{
				Owner = owner;
			}
			
			/// <summary>
			/// The switch resumes where the last yield left off. State 0 starts, states 2 to 4
			/// chain the three data requests, state 5 returns after a cart thumbnail and state 6
			/// after a history thumbnail.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 0:
					break;
				case 2:
					return Yield(3, Owner.StartCoroutine(Owner.node.getOrder()));
				case 3:
					return Yield(4, Owner.StartCoroutine(Owner.node.getWorkoutHistory()));
				case 4:
					return LayoutProfile();
				case 5:
					// Index advances only after the yielded download has finished, so thumbnails
					// load one at a time in list order.
					Index++;
					return ShowNextCartItem();
				case 6:
					// After a history thumbnail loads, its button gets the photo listener and the
					// object is renamed to the image address with backslashes removed.
					// WorkoutPhotoEnumerator later reads the clicked object's name as the address
					// to load.
					WorkItem.transform.Find("cart/smallCartImg").GetComponent<Button>().onClick.AddListener(Owner.ShowWorkoutPhotoHandler);
					Debug.Log(ImageUrl);
					WorkItem.transform.Find("cart/smallCartImg").name = ImageUrl.Replace("\\", string.Empty);
					Index++;
					return ShowNextWorkItem();
				default:
					return false;
				}
				// profileShowStart stays true across the three requests until LayoutProfile has
				// sized the content.
				Owner.profileShowStart = true;
				CartOffset = -1068;
				WorkOffset = -1068;
				ImageUrl = null;
				// Profile, orders and workout history are fetched strictly in turn, each request
				// waited on before the next starts, so LayoutProfile sees all three results.
				return Yield(2, Owner.StartCoroutine(Owner.node.getUserProfile()));
			}
			
			private bool LayoutProfile()
			{
				// Each non-empty list takes a 560-high slot below the previous one. With both cart
				// and history, the cart panel sits at -1068, history at -1628, and CartOffset ends
				// at -2188.
				if (Owner.node.cart.GetField("cart") != null && Owner.node.cart.GetField("cart").Count > 0)
				{
					CartY = CartOffset;
					CartPosition = Owner.smallCartP.GetComponent<RectTransform>().anchoredPosition;
					CartPosition.y = CartY;
					Owner.smallCartP.GetComponent<RectTransform>().anchoredPosition = CartPosition;
					CartOffset -= 560;
				}
				if (Owner.node.workoutHistory.GetField("workout") != null && Owner.node.workoutHistory.GetField("workout").Count > 0)
				{
					WorkY = CartOffset;
					WorkPosition = Owner.smallWorkP.GetComponent<RectTransform>().anchoredPosition;
					WorkPosition.y = WorkY;
					Owner.smallWorkP.GetComponent<RectTransform>().anchoredPosition = WorkPosition;
					CartOffset -= 560;
				}
				// Old order rows are removed before new ones are built. Object.Destroy takes
				// effect at the end of the frame, so this child enumeration is not disturbed.
				OrderEnumerator = Owner.myOrderP.transform.Find("orders").transform.GetEnumerator();
				while (OrderEnumerator.MoveNext())
				{
					OrderChild = (Transform)OrderEnumerator.Current;
					UnityEngine.Object.Destroy(OrderChild.gameObject);
				}
				if (Owner.node.orders != null && Owner.node.orders.GetField("order") != null && Owner.node.orders.GetField("order").Count > 0)
				{
					Owner.myOrderP.SetActive(true);
					Index = 0;
					while (Index < Owner.node.orders.GetField("order").Count)
					{
						OrderItem = UnityEngine.Object.Instantiate(Owner.orderProfile, new Vector3(0f, 0f, 0f), Quaternion.identity);
						// Setting transform.parent keeps the world scale, so localScale is reset
						// to 1 afterwards.
						OrderItem.transform.parent = Owner.myOrderP.transform.Find("orders").transform;
						OrderItem.transform.localScale = new Vector3(1f, 1f, 1f);
						// Rows stack downward 213 apart, so row 2 sits at y = -426.
						OrderItem.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 0 - 213 * Index, 0f);
						OrderId = Owner.node.orders.GetField("order")[Index].GetField("_id").str;
						// The ID label takes the last six characters of _id, so an id ending in
						// 3f9a21 shows as "ID: #3f9a21".
						OrderItem.transform.Find("id").GetComponent<Text>().text = ("ID: #" + OrderId.Substring(OrderId.Length - 6));
						OrderItem.transform.Find("date").GetComponent<Text>().text = Owner.node.orders.GetField("order")[Index].GetField("created_at").str;
						OrderItem.transform.Find("price").GetComponent<Text>().text = "$" + Owner.node.orders.GetField("order")[Index].GetField("total_amount").n.ToString("0.00");
						// Both listeners run on each click in the order they were added: first the
						// order-details builder, then the content switch.
						OrderItem.transform.GetComponent<Button>().onClick.AddListener(Owner.InvokeCreateOrderDetails);
						OrderItem.transform.GetComponent<Button>().onClick.AddListener(Owner.OpenOrderDetailContent);
						OrderItem.SetActive(true);
						Index++;
					}
					// The orders panel takes the slot below the cart and history panels, at the
					// current CartOffset.
					OrderY = CartOffset;
					OrderPosition = Owner.myOrderP.GetComponent<RectTransform>().anchoredPosition;
					OrderPosition.y = OrderY;
					Owner.myOrderP.GetComponent<RectTransform>().anchoredPosition = OrderPosition;
				}
				else
				{
					Owner.myOrderP.SetActive(false);
				}
				// Cart content width is 372 per item; a missing cart field counts as no items.
				CartContentWidth = 372 * (Owner.node.cart.GetField("cart")?.Count ?? 0);
				CartContentSize = Owner.smallCartContent.transform.GetComponent<RectTransform>().sizeDelta;
				CartContentSize.x = CartContentWidth;
				Owner.smallCartContent.transform.GetComponent<RectTransform>().sizeDelta = CartContentSize;
				// The history panel is hidden only when the workout field exists and is empty; a
				// missing field leaves the panel shown. The cart check below it works the same
				// way.
				if (Owner.node.workoutHistory.GetField("workout") != null && Owner.node.workoutHistory.GetField("workout").Count == 0)
				{
					Owner.smallWorkP.SetActive(false);
				}
				else
				{
					Owner.smallWorkP.SetActive(true);
				}
				if (Owner.node.cart.GetField("cart") != null && Owner.node.cart.GetField("cart").Count == 0)
				{
					Owner.smallCartP.SetActive(false);
				}
				else
				{
					Owner.smallCartP.SetActive(true);
				}
				// Scroll content height equals the depth the panels reached, so -2188 gives 2188.
				MeHeight = CartOffset * -1;
				MeContentSize = Owner.meContent.transform.GetComponent<RectTransform>().sizeDelta;
				MeContentSize.y = MeHeight;
				Owner.meContent.transform.GetComponent<RectTransform>().sizeDelta = MeContentSize;
				if (Owner.node.orders != null && Owner.node.orders.GetField("order") != null)
				{
					// With orders present, the height grows by 200 plus 213 per row. Three orders
					// give 2188 + 200 + 639 = 3027.
					MeContentHeight = CartOffset * -1 + 200 + 213 * Owner.node.orders.GetField("order").Count;
					MeContentSizeCopy = Owner.meContent.transform.GetComponent<RectTransform>().sizeDelta;
					MeContentSizeCopy.y = MeContentHeight;
					Owner.meContent.transform.GetComponent<RectTransform>().sizeDelta = MeContentSizeCopy;
					if (Owner.node.orders.GetField("order").Count == 0)
					{
						// orderProfile is the template the rows are cloned from, so it is shown or
						// hidden by whether any orders exist.
						Owner.orderProfile.SetActive(false);
					}
					else
					{
						Owner.orderProfile.SetActive(true);
					}
				}
				else
				{
					Owner.orderProfile.SetActive(false);
				}
				Owner.profileShowStart = false;
				// Cart thumbnails are rebuilt from scratch each time, after the old ones are
				// destroyed.
				CartEnumerator = Owner.smallCartContent.transform.GetEnumerator();
				while (CartEnumerator.MoveNext())
				{
					CartChild = (Transform)CartEnumerator.Current;
					UnityEngine.Object.Destroy(CartChild.gameObject);
				}
				CartContentWidthCopy = 372 * (Owner.node.cart.GetField("cart")?.Count ?? 0);
				CartContentSizeCopy = Owner.smallCartContent.transform.GetComponent<RectTransform>().sizeDelta;
				CartContentSizeCopy.x = CartContentWidthCopy;
				Owner.smallCartContent.transform.GetComponent<RectTransform>().sizeDelta = CartContentSizeCopy;
				// Without cart items, the layout skips straight to the workout history.
				if (Owner.node.cart.GetField("cart") == null || Owner.node.cart.GetField("cart").Count <= 0)
				{
					return ShowWorkoutHistory();
				}
				Index = 0;
				return ShowNextCartItem();
			}
			
			private bool ShowNextCartItem()
			{
				// Once every cart item is placed, the cart panel moves to WorkOffset and
				// WorkOffset steps down 560 before the history thumbnails start.
				if (Index >= Owner.node.cart.GetField("cart").Count)
				{
					CartLocalY = WorkOffset;
					CartLocalPosition = Owner.smallCartP.transform.localPosition;
					CartLocalPosition.y = CartLocalY;
					Owner.smallCartP.transform.localPosition = CartLocalPosition;
					WorkOffset -= 560;
					return ShowWorkoutHistory();
				}
				ImageUrl = Owner.node._Url + Owner.node.cart.GetField("cart")[Index].GetField("thumbnail").str;
				CartItem = UnityEngine.Object.Instantiate(Owner.smallCart, new Vector3(0f, 0f, 0f), Quaternion.identity);
				CartItem.transform.parent = Owner.smallCartContent.transform;
				// Clicking a cart thumbnail runs OpenCart and then HideProductDetailHandler.
				CartItem.transform.Find("cart/smallCartImg").GetComponent<Button>().onClick.AddListener(Owner.OpenCart);
				CartItem.transform.Find("cart/smallCartImg").GetComponent<Button>().onClick.AddListener(Owner.HideProductDetailHandler);
				CartItem.transform.localScale = new Vector3(1f, 1f, 1f);
				// Thumbnails sit in one row 372 apart starting at x = 181: item 0 at 181, item 1
				// at 553, item 2 at 925. This matches the content width of 372 per item.
				CartItem.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(181 + 372 * Index, -202f, 0f);
				// The download is yielded, so MoveNext resumes in state 5 only after this
				// thumbnail has loaded.
				return Yield(5, Owner.StartCoroutine(Owner.loadTexture(Owner.cloudinaryCMYKSmall, Owner.node.cart.GetField("cart")[Index].GetField("thumbnail").str, "load", CartItem.transform.Find("cart/smallCartImg").gameObject, 350)));
			}
			
			private bool ShowWorkoutHistory()
			{
				WorkEnumerator = Owner.smallWorkContent.transform.GetEnumerator();
				while (WorkEnumerator.MoveNext())
				{
					WorkChild = (Transform)WorkEnumerator.Current;
					UnityEngine.Object.Destroy(WorkChild.gameObject);
				}
				// A missing workout field counts as no history.
				WorkContentWidth = 372 * (Owner.node.workoutHistory.GetField("workout")?.Count ?? 0);
				WorkContentSize = Owner.smallWorkContent.transform.GetComponent<RectTransform>().sizeDelta;
				WorkContentSize.x = WorkContentWidth;
				Owner.smallWorkContent.transform.GetComponent<RectTransform>().sizeDelta = WorkContentSize;
				// With no history, the enumeration ends without moving the history panel.
				if (Owner.node.workoutHistory.GetField("workout") == null || Owner.node.workoutHistory.GetField("workout").Count <= 0)
				{
					YieldDefault(1);
					return false;
				}
				Index = 0;
				return ShowNextWorkItem();
			}
			
			private bool ShowNextWorkItem()
			{
				// After the last history item, the history panel moves to WorkOffset. That is
				// -1628 when the cart thumbnails were placed before it, and -1068 otherwise.
				if (Index >= Owner.node.workoutHistory.GetField("workout").Count)
				{
					WorkY2 = WorkOffset;
					WorkPosition2 = Owner.smallWorkP.GetComponent<RectTransform>().anchoredPosition;
					WorkPosition2.y = WorkY2;
					Owner.smallWorkP.GetComponent<RectTransform>().anchoredPosition = WorkPosition2;
					WorkOffset -= 560;
					YieldDefault(1);
					return false;
				}
				ImageUrl = Owner.node.workoutHistory.GetField("workout")[Index].GetField("image").str;
				// History items reuse the smallCart prefab. They get their click listener only
				// after the image has loaded, in state 6.
				WorkItem = UnityEngine.Object.Instantiate(Owner.smallCart, new Vector3(0f, 0f, 0f), Quaternion.identity);
				WorkItem.transform.parent = Owner.smallWorkContent.transform;
				WorkItem.transform.localScale = new Vector3(1f, 1f, 1f);
				WorkItem.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(181 + 372 * Index, -202f, 0f);
				// The first argument is cloudinaryCMYKSmall with "profileWorkout" appended,
				// whereas cart thumbnails pass cloudinaryCMYKSmall alone.
				return Yield(6, Owner.StartCoroutine(Owner.loadTexture(Owner.cloudinaryCMYKSmall + "profileWorkout", ImageUrl, "load", WorkItem.transform.Find("cart/smallCartImg").gameObject, 350)));
			}
		}
	}
	
	/// <summary>
	/// Same wrapper pattern, producing a new WorkoutPhotoEnumerator per GetEnumerator call.
	/// </summary>
	[System.Serializable]
	internal sealed class WorkoutPhotoLoader : GenericGenerator<Coroutine>
	{
		internal AccountPhotoPage Owner;
		
		public WorkoutPhotoLoader(AccountPhotoPage owner)
			: base()
		{
			Owner = owner;
		}
		
		public override IEnumerator<Coroutine> GetEnumerator()
        {
			return new WorkoutPhotoLoader.WorkoutPhotoEnumerator(Owner);
        }
		
		[System.Serializable]
		internal sealed class WorkoutPhotoEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal AccountPhotoPage Owner;
			
			public WorkoutPhotoEnumerator(AccountPhotoPage owner)
				: base()
			{
				Owner = owner;
			}
			
			/// <summary>
			/// State 0 opens the popup and starts the download. State 2, reached after the download
			/// finishes, copies the texture into workoutPhotoR and shows it.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 0:
					break;
				case 2:
					// workoutPhotoR shares the texture object just loaded into the popup's warn
					// child.
					Owner.workoutPhotoR.GetComponent<RawImage>().texture = Owner.popUpPhoto.transform.Find("warn").GetComponent<RawImage>().texture;
					Owner.workoutPhotoR.SetActive(true);
					YieldDefault(1);
					return false;
				default:
					return false;
				}
				Owner.popUpPhoto.SetActive(true);
				// The address is the name of EventSystem.current.currentSelectedGameObject, which
				// ProfileEnumerator set on each history thumbnail. The enumeration must therefore
				// be started while that thumbnail is the selected object.
				return Yield(2, Owner.StartCoroutine(Owner.loadTextureOneTime(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name, Owner.popUpPhoto.transform.Find("warn").gameObject, 1080)));
			}
		}
	}

	// Listeners of ProfileLoader's items, as profileShow's.
	public void ShowWorkoutPhotoHandler()
	{
		// Parameterless wrapper so it can be added as a button listener; ProfileEnumerator
		// attaches it to each history thumbnail.
		showWorkoutPhoto();
	}

	public void InvokeCreateOrderDetails()
	{
		// Added to every order row together with OpenOrderDetailContent, and runs first.
		orderDetailScript.createOrderDetailsF();
	}

	public void OpenOrderDetailContent()
	{
		// Switches the page to the order detail content after the listener added before it has
		// run.
		showContent(connectNode.ID_ORDER_DETAIL);
	}

	public void OpenCart()
	{
		// Added to each cart thumbnail ahead of HideProductDetailHandler.
		node.getCartF();
	}

	public void HideProductDetailHandler()
	{
		// Second listener on each cart thumbnail, running after OpenCart.
		hideProductDetail();
	}
}
