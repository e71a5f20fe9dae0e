/*
 * Drives the main menu. It preloads the bus selection scene with activation held back, fades a
 * blur shader in and out behind modal panels, and handles settings, quit, outside links, removing
 * ads and rewarded ads. A panel opens by setting blurNow, clearing UnblurNow and letting the blur
 * image catch raycasts; closing it reverses all three, and Update eases the material's _Size
 * toward the target each frame. Cash lives under the "Cash" PlayerPrefs key and is redrawn
 * zero-padded after every change. Play lets the held scene load activate once the fade has played.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using DG.Tweening;
using admob;
using Heyzap;
using GoogleMobileAds.Api;

public class NavigationMenu : MonoBehaviour
{	public string privacyLink;
    public string rateLink;
    public string moreLink;
    public Animator FadeOutgoingAnimator;
    public Animator settingsBlurAnimator;
    public Animator settingsBoxAnimator;
	public Material blurMat;
	public float speedToUnBlur;
	public float speedToBlur;
	/// <summary>
	/// Current blur size, written to the material's _Size; Update moves it toward 0 or 3.5 at the
	/// matching speed.
	/// </summary>
	public float lerpBlur;
	/// <summary>
	/// The methods here always set blurNow and UnblurNow as opposites; Update animates only when
	/// exactly one of them is true.
	/// </summary>
	public bool blurNow;
	public bool UnblurNow;
	public Image blurBG;
	/// <summary>
	/// Scene load started in Start and held until LoadThisLevel lets it activate.
	/// </summary>
	AsyncOperation ao;
	public Slider soundSlider;
	public Slider musicSlider;
	public static NavigationMenu instance;
	public DOTweenAnimation quitPanel;
	public DOTweenAnimation selectGraphicstPanel;
	bool quitPanelShown;
	public Text cashText;
	public GameObject adsButton;
	public GameObject removeAdsDaba;
	public Animator adsNotAvailable;
	public Animator notEnoughCashAnimator;
	public GameObject yesButton;
	public GameObject noButton;
	public Sprite adsRemovedSprite;
	public DOTweenAnimation addCashUsingWalaDaba;
	/// <summary>
	/// Guards the Heyzap listener so one ViewAd call shows the incentivized ad once, even if the
	/// "available" state arrives more than once.
	/// </summary>
	bool heyzaponce;

	private void Awake()
	{
		// The first instance to wake keeps the static field; later ones leave it alone but are not
		// destroyed.
		if(instance == null)
		{
			instance = this;
		}
	}

	// Use this for initialization
	void Start () 
	{
		// Resets blur to zero so the menu opens sharp whatever value the material held before.
		blurMat.SetFloat("_Size",0);
       // Loading starts right away in the background; with activation off it stops short of
       // switching scenes until Play.
       ao = SceneManager.LoadSceneAsync("Bus Selection");
        ao.allowSceneActivation = false;
        CheckSoundMusic();
        // The key is written before the panel is scheduled, so the graphics panel appears only on
        // the first launch, 8 seconds in.
        if (!PlayerPrefs.HasKey("First Run"))
        {
            PlayerPrefs.SetInt("First Run", 1);
            Invoke("ShowSelectGraphics", 8);
        }
        SoundManager.instance.bgMusic.Play();
        // Only the key's presence is checked, not its value.
        if (PlayerPrefs.HasKey("Ads Removed"))
        {
            adsButton.SetActive(false);
            removeAdsDaba.SetActive(false);
        }

       	int tempCash = PlayerPrefs.GetInt("Cash");
        cashText.text = tempCash.ToString();
        // Pads with zeros to four characters, so 75 shows as 0075; balances of 10000 or more show
        // unpadded.
        cashText.text = cashText.text.PadLeft(4, '0');
	}
	

    public void ShowSelectGraphics()
    {
        selectGraphicstPanel.DORestartById("Show Select Graphics");
        blurNow = true;
        UnblurNow = false;
        // Letting the blur image catch raycasts blocks clicks on the menu behind the panel until
        // it is released.
        blurBG.GetComponent<Image>().raycastTarget = true;
    }

    public void HideGraphicsPanel()
    {
        blurBG.GetComponent<Image>().raycastTarget = false;
        blurNow = false;
        UnblurNow = true;
    }

	// Update is called once per frame
	void Update () 
	{
		// Lerp alone would only approach 0 without reaching it, so easing stops once the value
		// drops below 0.1, leaving _Size just under 0.1 rather than at 0.
		if(UnblurNow && !blurNow)
		{
			if(lerpBlur > 0.1f)
			{
			lerpBlur = Mathf.Lerp(lerpBlur,0,speedToUnBlur * Time.deltaTime);
			blurMat.SetFloat("_Size",lerpBlur);
            }
		}

		// Eases toward 3.5 and stops once past 3.4, because Lerp alone would never reach the
		// target.
		if(!UnblurNow && blurNow)
		{
			if(lerpBlur < 3.4f)
			{
			// Each frame covers speed × deltaTime of the remaining gap; with speedToBlur 5 at 0.02
			// s per frame that is 0.1, so the value goes 0 → 0.35 → 0.665.
			lerpBlur = Mathf.Lerp(lerpBlur,3.5f,speedToBlur * Time.deltaTime);
			blurMat.SetFloat("_Size",lerpBlur);
			}
		}

        // Escape opens the quit panel once; further presses do nothing until HideQuit clears
        // quitPanelShown.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            if(!quitPanelShown)
            {
                quitPanelShown = true;
                quitPanel.DORestartById("Show Quit");
                blurNow = true;
                UnblurNow = false;
                blurBG.GetComponent<Image>().raycastTarget = true;
        		SoundManager.instance.click.Play();
            }
            
        }	
	}

    public void HideQuit()
    {
        blurBG.GetComponent<Image>().raycastTarget = false;
        blurNow = false;
        UnblurNow = true;
       	quitPanelShown = false;	
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void Privacy()
    {
    	SoundManager.instance.click.Play();
        Application.OpenURL(privacyLink);
    }

    public void Rate()
    {	
    	SoundManager.instance.click.Play();
        Application.OpenURL(rateLink);
    }

    /// <summary>
    /// The settings box animates in 0.32 s of real time after the blur starts, through
    /// WaitToShowSettingsBox.
    /// </summary>
    public void Settings()
    {
    	blurNow = true;
		UnblurNow = false;
        blurBG.GetComponent<Image>().raycastTarget = true;
    	StartCoroutine(WaitToShowSettingsBox());
    	SoundManager.instance.click.Play();
    }

    public void DoBlur()
    {
		blurNow = true;
		UnblurNow = false;    	
        blurBG.GetComponent<Image>().raycastTarget = true;
    }
    public void DoUnblur()
    {
		blurNow = false;
		UnblurNow = true;    
    	blurBG.GetComponent<Image>().raycastTarget = false;	
    }

    /// <summary>
    /// Costs 1500 cash. If the balance is enough, it saves the new balance and the Ads Removed
    /// flag, removes the named AdMob banner and closes the panel after 2 s. If not, it shows the
    /// locked notice, and after 2 s the add-cash panel replaces this one.
    /// </summary>
    public void RemoveAds()
    {
        if (PlayerPrefs.GetInt("Cash") >= 1500)
        {
            int tempCash = PlayerPrefs.GetInt("Cash");
            tempCash -= 1500;
            cashText.text = tempCash.ToString();
            cashText.text = cashText.text.PadLeft(4, '0');
            PlayerPrefs.SetInt("Cash", tempCash);
            PlayerPrefs.SetInt("Ads Removed", 1);
            adsButton.SetActive(false);
            // The not-enough-cash animator is reused as the success notice by swapping its sprite
            // and tinting it green.
            notEnoughCashAnimator.gameObject.GetComponent<Image>().sprite = adsRemovedSprite;
            notEnoughCashAnimator.gameObject.GetComponent<Image>().color = Color.green;
            notEnoughCashAnimator.SetTrigger("Show Level Locked");
            // Yes and No stay disabled through the 2 s wait so the purchase cannot be pressed
            // again mid-animation; only the failure path turns them back on.
            yesButton.GetComponent<Button>().interactable = false;
            noButton.GetComponent<Button>().interactable = false;
            StartCoroutine(HideRemoveAdsPanelAfterRemoving());
            Admob.Instance().removeBanner("defaultBanner");
        }
        else
        {
            yesButton.GetComponent<Button>().interactable = false;
            noButton.GetComponent<Button>().interactable = false;
            SoundManager.instance.error.Play();
            notEnoughCashAnimator.SetTrigger("Show Level Locked");
            StartCoroutine(ShowAddCashUsing());
        }
    }

    IEnumerator HideRemoveAdsPanelAfterRemoving()
    {
        yield return new WaitForSeconds(2);
        removeAdsDaba.GetComponent<DOTweenAnimation>().DORestartById("Hide Remove Ads");
        DoUnblur();
    }
    IEnumerator ShowAddCashUsing()
    {
        yield return new WaitForSeconds(2);
        yesButton.GetComponent<Button>().interactable = true;
        noButton.GetComponent<Button>().interactable = true;
        removeAdsDaba.GetComponent<DOTweenAnimation>().DORestartById("Hide Remove Ads");
        addCashUsingWalaDaba.GetComponent<DOTweenAnimation>().DORestartById("Show Add Cash");
    }

    IEnumerator WaitToShowSettingsBox()
    {
    	// Realtime waits keep these delays running even while Time.timeScale is zero.
    	yield return new WaitForSecondsRealtime(0.32f);
    	settingsBoxAnimator.SetTrigger("Show Settings box");
    }

    public void OKForSettings()
    {
    	settingsBoxAnimator.SetTrigger("Hide Settings box");
    	StartCoroutine(WaitToHideSettingsBlur());
    	SoundManager.instance.click.Play();
    }

    IEnumerator WaitToHideSettingsBlur()
    {
    	yield return new WaitForSecondsRealtime(0.32f);
		blurBG.GetComponent<Image>().raycastTarget = false;
		blurNow = false;
		UnblurNow = true;    	
    	// Slider values are saved only here, when the settings box closes; SetSoundLevel and
    	// SetMuiscLevel change the live volume without saving it.
    	PlayerPrefs.SetFloat("Sound Level",soundSlider.value);
    	PlayerPrefs.SetFloat("Music Level",musicSlider.value);
    }

    public void More()
    {
    	SoundManager.instance.click.Play();
        Application.OpenURL(moreLink);
    }

    /// <summary>
    /// The fade trigger gets 0.8 s of real time to play before the preloaded scene is let through.
    /// </summary>
    public void Play()
    {	
        FadeOutgoingAnimator.SetTrigger("Fade Outgoing");
        StartCoroutine(LoadThisLevel("Bus Selection"));
    	SoundManager.instance.click.Play();
    }

    public IEnumerator LoadThisLevel(string levelName)
    {
        yield return new WaitForSecondsRealtime(0.8f);
        // A LoadScene here would force the held preload through and then load the scene again.
        ao.allowSceneActivation = true;

    }

    /// <summary>
    /// AudioListener.volume is the global volume, so this level scales music as well as effects.
    /// </summary>
    public void SetSoundLevel(float level)
    {
    	AudioListener.volume = level;
    }
    public void SetMuiscLevel(float level)
    {
        SoundManager.instance.bgMusic.volume = level;
    }
    void CheckSoundMusic()
    {
        // Defaults of 1 are written only when the Sound Level key is missing; otherwise both saved
        // levels are read back into the audio and the sliders.
        if (!PlayerPrefs.HasKey("Sound Level"))
        {
            AudioListener.volume = 1;
            SoundManager.instance.bgMusic.volume = 1;
            soundSlider.value = 1;
            musicSlider.value = 1;
            PlayerPrefs.SetFloat("Sound Level", 1);
            PlayerPrefs.SetFloat("Music Level", 1);
        }
        else
        {
            AudioListener.volume = PlayerPrefs.GetFloat("Sound Level");
            SoundManager.instance.bgMusic.volume = PlayerPrefs.GetFloat("Music Level");
            soundSlider.value = PlayerPrefs.GetFloat("Sound Level");
            musicSlider.value = PlayerPrefs.GetFloat("Music Level");
        }
    }

    /// <summary>
    /// Add500, Add1000 and Add1500 follow the same read, add, save and display steps as AddCash,
    /// with different amounts.
    /// </summary>
    public void Add500()
    {
        int tempCash = PlayerPrefs.GetInt("Cash");
        tempCash += 500;
        PlayerPrefs.SetInt("Cash", tempCash);
        cashText.text = tempCash.ToString();
        cashText.text = cashText.text.PadLeft(4, '0');
    }
    public void Add1000()
    {
        int tempCash = PlayerPrefs.GetInt("Cash");
        tempCash += 1000;
        PlayerPrefs.SetInt("Cash", tempCash);
        cashText.text = tempCash.ToString();
        cashText.text = cashText.text.PadLeft(4, '0');
    }
    public void Add1500()
    {
        int tempCash = PlayerPrefs.GetInt("Cash");
        tempCash += 1500;
        PlayerPrefs.SetInt("Cash", tempCash);
        cashText.text = tempCash.ToString();
        cashText.text = cashText.text.PadLeft(4, '0');
    }

    /// <summary>
    /// Providers are tried in order: Heyzap, then Unity Ads, then AdMob, else the not-available
    /// message. Heyzap shows from its listener on the "available" state, at most once per request.
    /// </summary>
    public void ViewAd()
    {
        // Unity Ads is asked for the rewardedVideo placement, and its result arrives later in
        // AdCallbackHandler.
        string placementId = "rewardedVideo";
        var options = new ShowOptions { resultCallback = AdCallbackHandler };
        // The Heyzap branch only installs a listener; showing the ad, reporting failure and paying
        // the reward all happen in later callbacks.
        if (HZIncentivizedAd.IsAvailable()){
            heyzaponce = false;
            HZIncentivizedAd.AdDisplayListener listener = delegate(string state, string tag) {
                if (state.Equals("available") && !heyzaponce){
                    HZIncentivizedAd.Show();
                    heyzaponce = true;
                }
                if (state.Equals("fetch_failed")){
                    adsNotAvailable.SetTrigger("Show Level Locked");
                    SoundManager.instance.error.Play();
                }
                // Reward is paid only on the complete result, so a skipped Heyzap ad gives
                // nothing.
                if(state.Equals("incentivized_result_complete")){
                    AddCash();
                    SoundManager.instance.cheers.Play();
                }
             };
            HZIncentivizedAd.SetDisplayListener(listener);
        }else if (Advertisement.IsReady(placementId))
        {
            Advertisement.Show(placementId, options);

        }else if(Admob.Instance().isRewardedVideoReady()){
            Admob.Instance().showRewardedVideo();
            AddCash();
            SoundManager.instance.cheers.Play();
        }
         else
        {
            adsNotAvailable.SetTrigger("Show Level Locked");
            SoundManager.instance.error.Play();
        }
         // A Heyzap fetch is requested on every call, whichever branch ran, so a Heyzap ad can be
         // ready for a later call.
         HZIncentivizedAd.Fetch();
    }

    /// <summary>
    /// Skipped plays no sound and pays nothing; Failed shows the same notice as when no network is
    /// ready.
    /// </summary>
    void AdCallbackHandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
            AddCash();
            SoundManager.instance.cheers.Play();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
            adsNotAvailable.SetTrigger("Show Level Locked");
            SoundManager.instance.error.Play();
                 break;
        }
    }
    /// <summary>
    /// Each rewarded ad pays a fixed 500 cash, saved before the text is redrawn.
    /// </summary>
    private void AddCash()
    {
            int tempCash = PlayerPrefs.GetInt("Cash");
            tempCash += 500;
            PlayerPrefs.SetInt("Cash", tempCash);
            cashText.text = tempCash.ToString();
            cashText.text = cashText.text.PadLeft(4, '0');
    }
}
