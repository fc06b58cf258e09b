using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using AIS;
using AIS.Ads;
using AIS.Promotion;

/// <summary>
/// Title screen controller. Awake publishes it through the static instance, but only once the
/// promotion singleton from scene 0 exists.
/// </summary>
public class TitleManager : MonoBehaviour {
	public static TitleManager instance;
	public Texture2D[] vocalTex, BGMatTex;
	public Material matVocal, matBG;
	
	public GameObject moreBtn,TitleGo,FullCollider;
	public ParticleSystem PlayParticle;
	public AudioClip SFX_ParticleSound;
	string SysLang;
	public Texture2D[] TitleArray;

	public AudioClip Vocal_Title;

	public AISAnimationCurve curve;

	public Transform ShopScreenAndroid;			//Panel that contains all the android custom shop UI.
	bool _isOpenAndroidShopScreen = false;			//Check if android shop screen is open or not.
	public GameObject PurchaseButton,PurchseButtonRender;					//Button for purchase.
	public TextMesh PriceText,PurchasedText;							//Price text.
	public GameObject BlackBGTransparent;			//Black transparent BG.
	
	//Your License key
    public string Base64Key = "YOUR_BASE64_LICENSE_KEY";

	void Awake()
	{
		// Without the promotion singleton, scene 0 is reloaded. The return also skips setting
		// instance and the in-app Init, so this scene must be entered after scene 0.
		if(AISPromotion.Instance==null)
		{
			Application.LoadLevel(0);
			enabled=false;
			return;
		}
		instance=this;
		//Must call just after init to listen the purchase successful callback;
        AISInAppManager.Instance.Init(Base64Key);
    }

	void Start () {
		// Assigned with = in Start, after Init in Awake, so it replaces any earlier handler
		// instead of adding to it.
		AISInAppManager.Instance.onProductPurchasedSuccessfully = OnPurchaseSuccess;
		AISAndroidNotification.Instance.ScheduleLocalNotification(AISLocalizationExtended.TranslateIfAvailable("Christmas Baby Care And Bath"), AISLocalizationExtended.TranslateIfAvailable("Let's Play with Christmas Baby Care And Bath"));
		ChangeTextures();
		AISMultiLanguageMenu.Instance.SetScaleFactor(1);
		AISExitPopupInteraction.HomeViewStarted();
		MoreButtonManager.instance.SetMoreButton(moreBtn.GetComponent<Renderer>());
		SoundManager._Instance.BG_AudioSource.clip=SoundManager._Instance.MainScreen_Clip;

		SoundManager._Instance.BackGroudMusic();

		SoundManager._Instance.PlayVocalForceWithoutForce(Vocal_Title);

		ShowLanguageTitle();
		//Purchase Code for Home
		if(!AISInAppManager.Instance.IsBought("com.jalvario.firstwordlearning.ads"))
		{
			// The start-of-game promotion runs only while the no-ads product is not owned.
			Debug.Log("Show Home Alert");
			AISPromotion.Instance.AtGameStart();
		}
		
		// This block and OnPurchaseSuccess must stay identical: hide ads, disable the buy
		// collider, swap price for purchased text, and dim the button.
		if(AISInAppManager.Instance.IsBought("com.jalvario.firstwordlearning.ads"))		//Call when user has purchase no ad.
		{
			Debug.Log("Call");
			AISAdmanager.Instance.ShowAds(false);									//Set false to hide ads.
			AISAdmanager.Instance.SetAdIsRemoved();									//Set ad is removed to not call ads while the game next run again.
			PurchaseButton.GetComponent<BoxCollider>().enabled=false;
			PriceText.GetComponent<MeshRenderer>().enabled=false;
			PurchasedText.GetComponent<MeshRenderer>().enabled=true;
			// Renderer.material gives this renderer its own material copy, so the fixed 0.5 alpha
			// does not dim other objects sharing the material.
			Color NewColor=PurchseButtonRender.GetComponent<Renderer>().material.color;
			NewColor.a=0.5f;
			PurchseButtonRender.GetComponent<Renderer>().material.color=NewColor;
		}
		//End
		
	}
	private void OnPurchaseSuccess(string _inappID)			//Purchase Successful Callback.
	{
		// Any other product ID is ignored here.
		if(_inappID == "com.jalvario.firstwordlearning.ads")		//Call when user has purchase no-ad In App.
		{
			
			AISAdmanager.Instance.ShowAds(false);									//Set false to hide ads.
			AISAdmanager.Instance.SetAdIsRemoved();									//Set ad is removed to not call ads while the game next run again.
			PurchaseButton.GetComponent<BoxCollider>().enabled=false;
			PriceText.GetComponent<MeshRenderer>().enabled=false;
			PurchasedText.GetComponent<MeshRenderer>().enabled=true;
			Color NewColor=PurchseButtonRender.GetComponent<Renderer>().material.color;
			NewColor.a=0.5f;
			PurchseButtonRender.GetComponent<Renderer>().material.color=NewColor;
		}
	}
	
	void Update()
	{
		// The back key is handled here only while the shop is open.
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if(_isOpenAndroidShopScreen==true)
			{
				Action_Back();
			}
		}
	}

	//----------------------------------------------------------
	public void Action_PlayButton()
	{
		// The full-screen collider is switched on before the 0.5 s wait in PlayLate, which runs
		// before scene 2 loads.
		FullCollider.SetActive(true);

		AISExitPopupInteraction.HomeViewEnded();

		SoundManager._Instance.SFX_ParticleAudio(SFX_ParticleSound);
		PlayParticle.Play();
		StartCoroutine(PlayLate());
	}

	public void Action_MultiLanguage(){

		AISMultiLanguageMenu.Instance.Show();
		SoundManager._Instance.ButtonClickSound();
	}

	public void Action_VocalButton(){
		
		SoundManager._Instance.Action_SoundMain();
		SoundManager._Instance.ButtonClickSound();
		ChangeTextures();
	
	}

	public void Action_BGSound(){
		
		SoundManager._Instance.Action_SoundBG();
		SoundManager._Instance.ButtonClickSound();
		ChangeTextures();
		
	}

	/// <summary>
	/// The 0.5 s wait lets the particle and its sound start before scene 2 replaces this scene.
	/// </summary>
	IEnumerator PlayLate(){
		
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(2);
	}

	public void Action_Title(){

		SoundManager._Instance.PlayVocalForceWithoutForce(Vocal_Title);
	}
	
	/// <summary>
	/// A setting of 0 picks texture index 0 and any other value picks index 1, so both arrays need
	/// at least two entries.
	/// </summary>
	void ChangeTextures(){
		
		if(SoundManager._Instance.soundBG == 0){
			
			matBG.mainTexture=BGMatTex[0];
		}
		else{
			
			matBG.mainTexture=BGMatTex[1];
		}
		
		if(SoundManager._Instance.soundAll == 0){
			
			matVocal.mainTexture=vocalTex[0];
		}
		else{
			
			matVocal.mainTexture=vocalTex[1];
		}
	}
	
	void OnEnable(){
		
		// Paired with the removal in OnDisable, so the event never calls into a disabled or
		// destroyed title screen.
		AISLocalizationController.Instance.languageChanged +=ShowLanguageTitle;
	}
	
	void OnDisable(){
		
		AISLocalizationController.Instance.languageChanged -=ShowLanguageTitle;
	}
	
	/// <summary>
	/// Language names map to TitleArray indices 0 to 9 in alphabetical order. Unlisted languages
	/// fall back to English at index 3, so the array needs ten entries in this order.
	/// </summary>
	void ShowLanguageTitle(){
		
		SysLang=AISLocalizationController.GetSelectedLanguage.ToString();			
		Debug.Log("Lang"+SysLang);
		switch(SysLang){
		
		case "Arabic":
			// sharedMaterial is changed, so every renderer using this material shows the new
			// title.
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[0];
			break;
			
		case "Chinese":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[1];
			break;
			
		case "Dutch":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[2];
			break;
			
		case "English":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[3];
			break;
			
		case "French":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[4];
			break;

		case "German":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[5];
			break;
			
		case "Japanese":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[6];
			break;
			
		case "Korean":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[7];
			break;
			
		case "Russian":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[8];
			break;

		case "Spanish":
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[9];
			break;
			
		default:
			TitleGo.GetComponent<Renderer>().sharedMaterial.mainTexture=TitleArray[3];
			break;
		}
		
	}
	//Open android shop screen.
	public void Action_OpenShopScreen()
	{
		AISExitPopupInteraction.HomeViewEnded();
		SoundManager._Instance.ButtonClickSound();		//Play button sound.
		StopCoroutine("CloseBlackBG");
		BlackBGTransparent.SetActive(true);				//Show black BG.
		// Slides the shop panel to its local origin over 0.4 s.
		Animation2D.DoAnimate(ShopScreenAndroid,new Vector3(0f,0f,0f),Animation2D.AnimationMode.LocalPosition,false,0f,curve,.4f,Vector3.one);
		_isOpenAndroidShopScreen = true;
	}
	//Close android shop screen.
	public void Action_CloseShopScreen()
	{
		AISExitPopupInteraction.HomeViewStarted();
		SoundManager._Instance.ButtonClickSound();     //Play button sound.
		// Slides the panel back to local y 10 with the same 0.4 s duration.
		Animation2D.DoAnimate(ShopScreenAndroid,new Vector3(0f,10f,0f),Animation2D.AnimationMode.LocalPosition,false,0f,curve,.4f,Vector3.one);
		StartCoroutine("CloseBlackBG");					//Coroutine to close BG after the animation finished.
		_isOpenAndroidShopScreen = false;
	}
	
	//Close android shop screen. (Called when user press back key).
	public void Action_Back()
	{
		// Same as Action_CloseShopScreen but without the click sound.
		AISExitPopupInteraction.HomeViewStarted();
		Animation2D.DoAnimate(ShopScreenAndroid,new Vector3(0f,10f,0f),Animation2D.AnimationMode.LocalPosition,false,0f,curve,.4f,Vector3.one);
		StartCoroutine("CloseBlackBG");					//Coroutine to close BG after the animation finished.
		_isOpenAndroidShopScreen = false;
	}
	
	//Coroutine to control BG.
	IEnumerator CloseBlackBG()
	{
		// Keep this in step with the 0.4 s passed to DoAnimate, or the background vanishes early
		// or lingers.
		yield return new WaitForSeconds(0.4f);			//Delay impelemnted same as animation duirtion.
		BlackBGTransparent.SetActive(false);			//Close BG.
	}
	
	//Attach this function when you want to Buy or Remove Ads.
	public void Action_PurchaseButton()
	{
		UnityEngine.Debug.Log("Purchase");
		SoundManager._Instance.ButtonClickSound();		//Play button sound.
		AISInAppManager.Instance.PurchaseProduct("com.jalvario.firstwordlearning.ads",1);
	}

	public void Action_Restore()
	{
		SoundManager._Instance.ButtonClickSound();		     //Play button sound.
		AISInAppManager.Instance.RestorePurchases();		//Restore
	}
}
