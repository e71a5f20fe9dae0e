/*
 * Drives a bus-selection screen. MoveBus2 and MoveBackBus cycle three buses (rb1, rb2 and rb3,
 * matching busIndex 0, 1 and 2). They place the chosen bus at busPoint2 and the next one in the
 * travel direction at busPoint3, then let physics drive them until a Player-tagged object enters
 * this object's trigger. Each move refreshes the lock overlay and swaps the select and purchase
 * buttons, based on the digit string of unlocked buses that PurchaseBus extends. Cash lives in
 * PlayerPrefs under "Cash", and every spend or reward rewrites both the stored value and the
 * four-digit counter. Rewarded ads, an ad-removal purchase and a blur eased in Update round out
 * the screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using Heyzap;
using UnityEngine.Advertisements;
using admob;

public class MoveBus : MonoBehaviour {

	public Button handBrake;
	public Button move;

	public Rigidbody rb1;
	public Rigidbody rb2;
	public Rigidbody rb3;

	public GameObject busPoint2;
	public GameObject busPoint3;

	/// <summary>
	/// Set when a move starts and cleared only in OnTriggerEnter, so further moves are ignored
	/// until the moving bus reaches the trigger. The 4 s StopBus brake does not clear it.
	/// </summary>
	bool canNotClick = false;

	/// <summary>
	/// Selected bus, kept in 0..2 by the wraps in MoveBus2 and MoveBackBus. 0 is rb1, 1 is rb2 and
	/// 2 is rb3, as traced from which body each case places at busPoint2.
	/// </summary>
	public int busIndex;
	/// <summary>
	/// Digits of owned buses, e.g. "012". Ownership is a substring test, which holds only while
	/// indices stay single digits.
	/// </summary>
	public string unlockedBuses;
	public Animator lockPopAnimator, blackStripAnimator;

	public Sprite price2000, price3000;

	public Image PriceStrip;

	public Animator selectBtnAnimator,purchaseBtnAnimator;
	public Text cashText;



	/// <summary>
	/// Cleared at the start of each Heyzap request in ViewAd and set once its listener shows an ad.
	/// </summary>
	bool heyzaponce;

	public Animator adsNotAvailable,notEnoughCashAnimator;


	/// <summary>
	/// lerpBlur is the blur size last written to the material's "_Size"; Update eases it toward 0
	/// or 3.5 depending on the two flags.
	/// </summary>
	public float speedToUnBlur, speedToBlur, lerpBlur;
	public bool blurNow,UnblurNow;
	public Material blurMat;
	public Image blurBG;


	public GameObject adsButton,removeAdsDaba,yesButton,noButton;


	public static MoveBus instance;
	public Sprite adsRemovedSprite;
	public DOTweenAnimation addCashUsingWalaDaba;



	// Use this for initialization
	void Start () {

		// The first instance to start keeps the static reference; later ones leave it as is.
		if (MoveBus.instance==null) {

			MoveBus.instance = this;

		}
		// Starts the screen unblurred; Update only changes "_Size" once blurNow or UnblurNow is
		// set.
		blurMat.SetFloat ("_Size", 0);

		unlockedBuses = PlayerPrefs.GetString("Unlocked Buses");

		int cash = PlayerPrefs.GetInt ("Cash");

		cashText.GetComponent<Text> ().text = cash.ToString ();
		// Pads to at least four digits, e.g. 50 becomes "0050"; values of 10000 or more show in
		// full.
		cashText.GetComponent<Text> ().text = cashText.GetComponent <Text>().text.PadLeft(4,'0');


		// A first run has no saved string, so bus 0 is granted here and CheckBusStatus always
		// finds it owned.
		if (unlockedBuses == string.Empty) {

			unlockedBuses = "0";

			PlayerPrefs.SetString ("Unlocked Buses", "0");

		}//if (unlockedBuses == string.Empty) {


		selectBtnAnimator.SetTrigger ("Show Button");
		purchaseBtnAnimator.SetTrigger ("Hide Button");




		// Only the key's presence matters, not its stored value; RemoveAds is what sets it.
		if (PlayerPrefs.HasKey ("Ads Removed")) {

			adsButton.SetActive (false);
			removeAdsDaba.SetActive (false);
		}


		if (!PlayerPrefs.HasKey ("Ads Removed")) {

			// Removes and then re-shows the banner named "defaultBanner"; RemoveAds removes the
			// same name once ads are bought off.
			Admob.Instance ().removeBanner ("defaultBanner");
			Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");


		}

	}//void Start () {




	void Update(){


		// Escape is also what Unity reports for the Android back key, so either leaves to the
		// menu.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			BackToMenu ();
		}

		// Lerp with a per-frame factor only approaches its target, so the 0.1 and 3.4 cutoffs end
		// the easing near 0 and 3.5. For example, with speedToUnBlur 5 at 60 fps, each frame keeps
		// about 92% of the value.
		if (UnblurNow && !blurNow && lerpBlur>0.1f) {

			lerpBlur = Mathf.Lerp (lerpBlur, 0f, speedToUnBlur * Time.deltaTime);
			blurMat.SetFloat ("_Size", lerpBlur);
		}


		if (!UnblurNow && blurNow && lerpBlur<3.4f) {

			lerpBlur = Mathf.Lerp (lerpBlur, 3.5f, speedToBlur * Time.deltaTime);
			blurMat.SetFloat ("_Size", lerpBlur);
		}


	}//void Update(){






	/// <summary>
	/// Also makes the backdrop catch raycasts so the UI beneath the blur can't be clicked; DoUnblur
	/// releases it.
	/// </summary>
	public void DoBlur(){

		blurNow = true;
		UnblurNow = false;
		blurBG.GetComponent<Image> ().raycastTarget = true;


	}//public void DoBlur(){

	public void DoUnblur(){

		blurNow = false;
		UnblurNow = true;
		blurBG.GetComponent<Image> ().raycastTarget = false;

	}//public void DoUnblur(){






	/// <summary>
	/// Applies the handbrake and drops the throttle through the RCC UI controllers. It is invoked 4
	/// s after each move.
	/// </summary>
	public void StopBus(){


		handBrake.GetComponent<RCC_UIController> ().pressing = true;
		move.GetComponent<RCC_UIController> ().pressing = false;

	}//public void StopBus(){




	/// <summary>
	/// Advances to the next bus, wrapping 2 to 0. The case for the new index puts its bus at
	/// busPoint2 and the following one at busPoint3. For example, from 2 the index reaches 3, rb1
	/// goes to busPoint2, rb2 to busPoint3, and busIndex becomes 0.
	/// </summary>
	public void MoveBus2(){


		if (!canNotClick) {

			busIndex += 1;
			canNotClick = true;
			SoundManager.instance.click.Play ();
			if (busIndex == 1) {

				rb2.gameObject.transform.localPosition = busPoint2.transform.localPosition;
				rb3.gameObject.transform.localPosition = busPoint3.transform.localPosition;

				rb2.gameObject.transform.localRotation = busPoint2.transform.localRotation;
				rb3.gameObject.transform.localRotation = busPoint3.transform.localRotation;


			}//if (busIndex == 1) {
			else if (busIndex == 2) {

				rb3.gameObject.transform.localPosition = busPoint2.transform.localPosition;
				rb1.gameObject.transform.localPosition = busPoint3.transform.localPosition;

				rb3.gameObject.transform.localRotation = busPoint2.transform.localRotation;
				rb1.gameObject.transform.localRotation = busPoint3.transform.localRotation;

			}//				else if (busIndex == 2) {
			else if (busIndex == 3) {

				rb2.gameObject.transform.localPosition = busPoint3.transform.localPosition;
				rb1.gameObject.transform.localPosition = busPoint2.transform.localPosition;

				rb2.gameObject.transform.localRotation = busPoint3.transform.localRotation;
				rb1.gameObject.transform.localRotation = busPoint2.transform.localRotation;

				busIndex = 0;
			}//			else if (busIndex == 3) {

			// The trigger collider was switched off when the last move ended; it returns after 4 s
			// of real time so the arriving bus can end this drive.
			StartCoroutine (EnableBox ());
			// Releasing the brake, holding the throttle and clearing the isKinematic that
			// OnTriggerEnter set is what lets the bodies drive.
			handBrake.GetComponent<RCC_UIController> ().pressing = false;
			move.GetComponent<RCC_UIController> ().pressing = true;
			rb1.isKinematic = false;
			rb2.isKinematic = false;
			rb3.isKinematic = false;
			// Whichever comes first, the 4 s brake here or the trigger, ends the drive; the last
			// drive's brake, still due after its trigger, must not end this one.
			CancelInvoke ("StopBus");
			Invoke ("StopBus", 4f);




			// Uses the already wrapped index, so the lock state matches the bus now placed at
			// busPoint2.
			CheckBusStatus (busIndex);

		}//if (!canNotClick) {



	}//public void MoveBus2(){




	/// <summary>
	/// Mirrors MoveBus2 stepping backward, wrapping 0 to 2 through -1. The new index's bus goes to
	/// busPoint2 and the one before it to busPoint3. For example, from 0 the index reaches -1, rb3
	/// goes to busPoint2, rb2 to busPoint3, and busIndex becomes 2.
	/// </summary>
	public void MoveBackBus(){




		if (!canNotClick) {

			busIndex -= 1;
			canNotClick = true;
			SoundManager.instance.click.Play ();
			if (busIndex == 0) {

				rb1.gameObject.transform.localPosition = busPoint2.transform.localPosition;
				rb3.gameObject.transform.localPosition = busPoint3.transform.localPosition;

				rb1.gameObject.transform.localRotation = busPoint2.transform.localRotation;
				rb3.gameObject.transform.localRotation = busPoint3.transform.localRotation;


			}//if (busIndex == 0) {
			else if (busIndex == 1) {

				rb2.gameObject.transform.localPosition = busPoint2.transform.localPosition;
				rb1.gameObject.transform.localPosition = busPoint3.transform.localPosition;

				rb2.gameObject.transform.localRotation = busPoint2.transform.localRotation;
				rb1.gameObject.transform.localRotation = busPoint3.transform.localRotation;

			}//				else if (busIndex == 1) {
			else if (busIndex == -1) {

				rb3.gameObject.transform.localPosition = busPoint2.transform.localPosition;
				rb2.gameObject.transform.localPosition = busPoint3.transform.localPosition;

				rb3.gameObject.transform.localRotation = busPoint2.transform.localRotation;
				rb2.gameObject.transform.localRotation = busPoint3.transform.localRotation;
				
				busIndex = 2;
			}//			else if (busIndex == -1) {

			StartCoroutine (EnableBox ());
			handBrake.GetComponent<RCC_UIController> ().pressing = false;
			move.GetComponent<RCC_UIController> ().pressing = true;
			rb1.isKinematic = false;
			rb2.isKinematic = false;
			rb3.isKinematic = false;

			CheckBusStatus (busIndex);

			CancelInvoke ("StopBus");
			Invoke ("StopBus", 4f);

		}//if (!canNotClick) {




	}//	public void MoveBackBus(){




	/// <summary>
	/// The parameter hides the field of the same name, but both callers pass busIndex itself. Owned
	/// buses hide the lock and show the select button. Locked ones set the price sprite (2000 for
	/// index 1, 3000 for index 2) and show the lock and purchase button. Index 0 gets no price
	/// sprite, since Start always lists it as owned.
	/// </summary>
	void CheckBusStatus(int busIndex){


		if (unlockedBuses.Contains (busIndex.ToString ())) {

			blackStripAnimator.SetBool ("Pop Lock", false);
			blackStripAnimator.SetBool ("Hide Lock", true);

			lockPopAnimator.SetBool ("Pop Lock", false);
			lockPopAnimator.SetBool ("Hide Lock", true);
			CheckBtn (1);

		} else {

			if (busIndex == 1) {

				PriceStrip.sprite = price2000;

			}//if (busIndex == 1) {

			if (busIndex == 2) {

				PriceStrip.sprite = price3000;

			}//if (busIndex == 2) {


			blackStripAnimator.SetBool ("Pop Lock", true);
			blackStripAnimator.SetBool ("Hide Lock", false);

			lockPopAnimator.SetBool ("Pop Lock", true);
			lockPopAnimator.SetBool ("Hide Lock", false);
			CheckBtn (2);



		}




	}//	void CheckBusStatus(int busIndex){




	/// <summary>
	/// Ends a drive. The collider turns off at once, so the trigger fires only once until EnableBox
	/// turns it back on. The bodies then freeze and moves are accepted again.
	/// </summary>
	void OnTriggerEnter(Collider obj){


		if (obj.tag == "Player") {
			gameObject.GetComponent<BoxCollider> ().enabled = false;


			move.GetComponent<RCC_UIController> ().pressing = false;
			rb1.isKinematic = true;
			rb2.isKinematic = true;
			rb3.isKinematic = true;
			canNotClick = false;

		}//if (obj.tag == "Player") {

	}//void OnTriggerEnter(Collider obj){

	IEnumerator EnableBox(){

		yield return new WaitForSecondsRealtime (4f);
		gameObject.GetComponent<BoxCollider> ().enabled = true;

	}




	/// <summary>
	/// Saves the chosen index on GameManager, then fades and loads "Level Selection" 0.8 s later.
	/// The select button is shown only for owned buses, via CheckBtn(1).
	/// </summary>
	public void SelectBus(){

		GameManager.instance.selectedBus = busIndex;
		GameObject.Find ("Fade Outgoing").GetComponent<Animator> ().SetTrigger ("Fade Outgoing");
		StartCoroutine (GotoHERE ("Level Selection"));
		SoundManager.instance.click.Play ();

	}//public void SelectBus(){


	/// <summary>
	/// Bus 1 costs 2000 and bus 2 costs 3000. A purchase appends the digit to both the saved and
	/// in-memory ownership strings and deducts the cost; e.g. 2500 cash buying bus 1 leaves 500,
	/// shown as "0500". Any other case, whether short of cash, already owned or index 0, plays the
	/// error sound and the "Not Enough Cash" trigger.
	/// </summary>
	public void PurchaseBus(){

		int cash = PlayerPrefs.GetInt ("Cash");

		if (busIndex == 1 && cash >= 2000 && !unlockedBuses.Contains ("1")) {

			blackStripAnimator.SetBool ("Pop Lock", false);
			blackStripAnimator.SetBool ("Hide Lock", true);

			lockPopAnimator.SetBool ("Pop Lock", false);
			lockPopAnimator.SetBool ("Hide Lock", true);


			string unlocked = PlayerPrefs.GetString ("Unlocked Buses");
			unlocked = unlocked + "1";

			PlayerPrefs.SetString ("Unlocked Buses", unlocked);

			unlockedBuses += "1";

			cash -= 2000;

			PlayerPrefs.SetInt ("Cash", cash);

			cashText.GetComponent<Text> ().text = cash.ToString ();
			cashText.GetComponent<Text> ().text = cashText.GetComponent <Text>().text.PadLeft(4,'0');
			CheckBtn (1);

		}//if (busIndex == 1 && cash >= 2000 && !unlockedBuses.Contains ("1")) {
		else if (busIndex == 2 && cash >= 3000 && !unlockedBuses.Contains ("2")) {


			blackStripAnimator.SetBool ("Pop Lock", false);
			blackStripAnimator.SetBool ("Hide Lock", true);

			lockPopAnimator.SetBool ("Pop Lock", false);
			lockPopAnimator.SetBool ("Hide Lock", true);

			string unlocked = PlayerPrefs.GetString ("Unlocked Buses");
			unlocked = unlocked + "2";

			PlayerPrefs.SetString ("Unlocked Buses", unlocked);

			unlockedBuses += "2";

			cash -= 3000;

			PlayerPrefs.SetInt ("Cash", cash);

			cashText.GetComponent<Text> ().text = cash.ToString ();
			cashText.GetComponent<Text> ().text = cashText.GetComponent <Text>().text.PadLeft(4,'0');

			CheckBtn (1);


		}//else if (busIndex == 2 && cash >= 3000 && !unlockedBuses.Contains ("2")) {

		else {

			Debug.Log ("Not Enough Cash");
			SoundManager.instance.error.Play ();

			blackStripAnimator.SetTrigger ("Not Enough Cash");

		}



	}//public void PurchaseBus(){


	/// <summary>
	/// Waits in real time, so the 0.8 s delay still runs if Time.timeScale is 0.
	/// </summary>
	IEnumerator GotoHERE(string sceneToLoad){


		yield return new WaitForSecondsRealtime (0.8f);
		SceneManager.LoadScene (sceneToLoad);



	}//IEnumerator GotoHERE(string sceneToLoad){



	/// <summary>
	/// 1 swaps to the select button and 2 to the purchase button; the incoming button appears 0.07
	/// s after the other is hidden. Any other value does nothing.
	/// </summary>
	public void CheckBtn(int buttonID){


		if (buttonID == 1) {
			purchaseBtnAnimator.SetBool ("Hide Button", true);
			purchaseBtnAnimator.SetBool ("Show Button", false);
			StartCoroutine (WaitAndShowSelectButton());

		} else if (buttonID == 2) {

			selectBtnAnimator.SetBool ("Hide Button", true);
			selectBtnAnimator.SetBool ("Show Button", false);
			StartCoroutine (WaitAndShowPurchaseButton());

		}//if (buttonID == 1) {

	}//public void CheckBtn(int buttonID){



	IEnumerator WaitAndShowSelectButton(){


		yield return new WaitForSecondsRealtime (0.07f);
		selectBtnAnimator.SetBool ("Show Button", true);
		selectBtnAnimator.SetBool ("Hide Button", false);

	}//IEnumerator WaitAndShowSelectButton(){

	IEnumerator WaitAndShowPurchaseButton(){


		yield return new WaitForSecondsRealtime (0.07f);
		purchaseBtnAnimator.SetBool ("Show Button", true);
		purchaseBtnAnimator.SetBool ("Hide Button", false);

	}//IEnumerator WaitAndShowPurchaseButton(){




	public void BackToMenu(){


		GameObject.Find("Fade Outgoing").GetComponent <Animator>().SetTrigger ("Fade Outgoing");
		StartCoroutine (GotoHERE ("Menu"));
		SoundManager.instance.click.Play ();

	}//public void BackToMenu(){









	// VIEW AD SCRIPT ### START ###

	public void ViewAd(){



		// Providers are tried in order: Heyzap, then Unity Ads under this placement, then AdMob,
		// and otherwise the not-available popup.
		string zoneID = "rewardedVideo";
		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackHandler;

		if (HZIncentivizedAd.IsAvailable ()) {



			// heyzaponce stops the "available" callback from showing the ad more than once across
			// repeated fetches; each request starts it afresh.
			heyzaponce = false;
			// Heyzap reports through this listener. "available" shows the ad once, "fetch_failed"
			// shows the not-available popup, and a completed incentivized view adds 500 cash.
			HZIncentivizedAd.AdDisplayListener listener = delegate(string state,string tag) {
				if (state.Equals("available") && heyzaponce == false) {
					HZIncentivizedAd.Show ();
					heyzaponce = true;

				}//if (state.Equals("available")) {

				if (state.Equals("fetch_failed")) {

					adsNotAvailable.SetTrigger ("Show Level Locked");
					SoundManager.instance.error.Play ();

				}//if (state.Equals("fetch_failed")) {


				if (state.Equals("incentivized_result_complete")) {

					AddCash ();
					SoundManager.instance.cheers.Play ();
				}//if (state.Equals("incentivized_result_complete")) {


			};

			HZIncentivizedAd.SetDisplayListener (listener);



		}//if (HZIncentivizedAd.IsAvailable ()) {

		else if (Advertisement.IsReady (zoneID)) {




			// The reward arrives later through AdCallbackHandler, which was set on options above.
			Advertisement.Show (zoneID,options);


		}//if (Advertisement.IsReady (zoneID)) {


		else if (Admob.Instance ().isRewardedVideoReady ()) {

			// Cash is added right after the show call returns, not on a completion result.
			Admob.Instance ().showRewardedVideo();
			AddCash ();
			SoundManager.instance.cheers.Play ();

		}//else if (Admob.Instance ().isRewardedVideoReady ()) {

		else {

			adsNotAvailable.SetTrigger ("Show Level Locked");
			SoundManager.instance.error.Play ();

		}

		// Runs on every path, whichever provider handled the request.
		HZIncentivizedAd.Fetch ();
	}//public void ViewAd(){






	/// <summary>
	/// Handles the Unity Ads result: a failure shows the not-available popup, a skip gives nothing,
	/// and a finished view adds 500 cash.
	/// </summary>
	void AdCallbackHandler(ShowResult result){


		switch (result) {

		case ShowResult.Failed:


			adsNotAvailable.SetTrigger ("Show Level Locked");
			SoundManager.instance.error.Play ();


			break;
		case ShowResult.Skipped:

			break;
		case ShowResult.Finished:

			AddCash ();
			SoundManager.instance.cheers.Play ();


			break;
		}//switch (result) {




	}//void AdCallbackHandler(ShowResult result){







	/// <summary>
	/// Reward for a watched ad. It reads, adds and saves cash before refreshing the padded counter,
	/// so the display matches the stored value.
	/// </summary>
	void AddCash(){

		int cash = PlayerPrefs.GetInt ("Cash");
		cash += 500;
		PlayerPrefs.SetInt ("Cash", cash);
		cashText.GetComponent<Text> ().text = cash.ToString ();
		cashText.GetComponent <Text>().text = cashText.GetComponent <Text>().text.PadLeft(4,'0');


	}//void AddCash(){






	// VIEW AD SCRIPT ### END ###





	public void RemoveAds(){




		// Costs 1500 cash, and both outcomes first disable the Yes and No buttons. On success the
		// popup becomes a green ads-removed notice, the banner is removed and the panel hides
		// after 2 s. On failure the buttons return after 2 s together with the add-cash panel.
		if (PlayerPrefs.GetInt ("Cash") >= 1500) {

			int c = PlayerPrefs.GetInt ("Cash");
			c -= 1500;

			cashText.GetComponent<Text> ().text = c.ToString ();
			cashText.GetComponent <Text>().text = cashText.GetComponent <Text>().text.PadLeft(4,'0');

			PlayerPrefs.SetInt ("Cash", c);

			// Any stored value works, since Start only tests HasKey.
			PlayerPrefs.SetInt ("Ads Removed", 1);

			adsButton.SetActive (false);
			notEnoughCashAnimator.gameObject.GetComponent<Image> ().sprite = adsRemovedSprite;
			notEnoughCashAnimator.gameObject.GetComponent<Image> ().color = Color.green;
			notEnoughCashAnimator.SetTrigger ("Show Level Locked");
			yesButton.GetComponent<Button> ().interactable = false;
			noButton.GetComponent<Button> ().interactable = false;
			StartCoroutine (HideRemoveAdsPanelAfterRemoving ());
			Admob.Instance ().removeBanner ("defaultBanner");



		}//if (PlayerPrefs.GetInt("Cash")>=1500) {

		else {
			yesButton.GetComponent<Button> ().interactable = false;
			noButton.GetComponent<Button> ().interactable = false;
			SoundManager.instance.error.Play ();
			notEnoughCashAnimator.SetTrigger ("Show Level Locked");
			StartCoroutine (ShowAddCashUsing ());

		}





	}//public void RemoveAds(){


	IEnumerator ShowAddCashUsing(){

		// WaitForSeconds counts scaled time, unlike the real-time waits used elsewhere in this
		// class.
		yield return new WaitForSeconds (2f);
		yesButton.GetComponent<Button> ().interactable = true;
		noButton.GetComponent<Button> ().interactable = true;
		removeAdsDaba.gameObject.GetComponent<DOTweenAnimation> ().DORestartById ("Hide Remove Ads");
		addCashUsingWalaDaba.gameObject.GetComponent<DOTweenAnimation> ().DORestartById ("Show Add Cash");

	}//	IEnumerator ShowAddCashUsing(){


	/// <summary>
	/// Leaves the ads-removed notice up for 2 s, then restarts the panel's hide tween and clears
	/// the blur.
	/// </summary>
	IEnumerator HideRemoveAdsPanelAfterRemoving(){


		yield return new WaitForSeconds (2f);
		removeAdsDaba.gameObject.GetComponent<DOTweenAnimation> ().DORestartById ("Hide Remove Ads");
		DoUnblur ();

	}






	/// <summary>
	/// Adds a fixed amount using the same save-then-display steps as AddCash; Add1000 and Add1500
	/// differ only in the amount.
	/// </summary>
	public void Add500(){

		int cash = PlayerPrefs.GetInt ("Cash");
		cash += 500;
		PlayerPrefs.SetInt ("Cash", cash);
		cashText.GetComponent<Text> ().text = cash.ToString ();
		cashText.GetComponent <Text>().text = cashText.GetComponent <Text>().text.PadLeft(4,'0');

	}//public void Add500(){


	public void Add1000(){

		int cash = PlayerPrefs.GetInt ("Cash");
		cash += 1000;
		PlayerPrefs.SetInt ("Cash", cash);
		cashText.GetComponent<Text> ().text = cash.ToString ();
		cashText.GetComponent <Text>().text = cashText.GetComponent <Text>().text.PadLeft(4,'0');

	}//public void Add1000(){


	public void Add1500(){

		int cash = PlayerPrefs.GetInt ("Cash");
		cash += 1500;
		PlayerPrefs.SetInt ("Cash", cash);
		cashText.GetComponent<Text> ().text = cash.ToString ();
		cashText.GetComponent <Text>().text = cashText.GetComponent <Text>().text.PadLeft(4,'0');

	}//public void Add1500(){















}//public class MoveBus : MonoBehaviour {
