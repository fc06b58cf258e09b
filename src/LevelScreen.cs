/*
 * Runs a level-select screen. On start it tells the ad manager the screen is loading, starts an
 * interstitial, registers the More button and shows it when promotion allows, then switches
 * background music to the level-screen clip. Escape and Home load the previous build index, while
 * Next loads the following one after a short pause behind a loading HUD. Enabling and disabling
 * the component report the screen opening or closing to the ad manager.
 */
using UnityEngine;
using System.Collections;
using AIS;
using AIS.Ads;
using AIS.Promotion;
using System.Collections.Generic;
using DH;
public class LevelScreen : MonoBehaviour
{
	// Use this for initialization
	void Start()
    {
        // OnEnable has already made this call before Start, so it runs twice when the screen first
        // appears.
        AISAdmanager.Instance.LevelScreenWillLoad();
        AISAdmanager.Instance.StartInterstitial();
        MoreButtonManager.instance.SetMoreButton(MoreButton.GetComponent<Renderer>());
        ShowMoreBtn();
        SoundManager._Instance.BG_AudioSource.clip = SoundManager._Instance.LevelScreen_Clip;
        SoundManager._Instance.BackGroudMusic();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            AISAdmanager.Instance.LevelScreenWillClose();
            Application.LoadLevel(Application.loadedLevel - 1);
        }
	}

    public GameObject MoreButton;
    
    public void Action_Loclization()
    {
        SoundManager._Instance.ButtonClickSound();
        AISMultiLanguageMenu.Instance.Show();
    }
    public void Action_Home()
    {
        SoundManager._Instance.ButtonClickSound();
        AISAdmanager.Instance.LevelScreenWillClose();
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    private void OnEnable()
    {
        AISAdmanager.Instance.LevelScreenWillLoad();
    }

    private void OnDisable()
    {
        AISAdmanager.Instance.LevelScreenWillClose();
    }
    
    void ShowMoreBtn()
    {
        // When promotion disallows it, the button keeps whatever active state it has in the scene.
        if (AISPromotion.Instance.CanShowMoreBtn())
        {
            MoreButton.SetActive(true);
        }
    }

    public void Action_Next()
    {
        SoundManager._Instance.ButtonClickSound();
        AISAdmanager.Instance.LevelScreenWillClose();
        StartCoroutine(Next());
    }
    IEnumerator Next()
    {
        // Because this is a coroutine, Action_Next returns at once and the scene switch happens
        // 0.3 s later.
        yield return new WaitForSeconds(0.3f);
        GameHud.Instance.ShowProcessingHud(AISLocalizationExtended.TranslateIfAvailable("Loading"));
        Application.LoadLevel(Application.loadedLevel + 1);
        
    }
    public void MoreButtonClick()
    {
        SoundManager._Instance.ButtonClickSound();
    }
}
