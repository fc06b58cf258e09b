/*
 * Each test builds a fresh Game, which quits any running game, clears saved preferences, installs
 * a new purchase manager and selects English before launching. It then drives the game with host
 * command strings such as send, wait, key and mouse, and checks what was printed, which textures
 * the renderers show, which objects are active and where transforms sit. Run returns only the text
 * printed by its own commands, so asserting on that slice proves the step itself caused a line
 * rather than the launch. Tests that need saved state to survive relaunch with Application.Quit
 * and Program.Launch instead of a new Game, which skips the constructor's clearing of preferences.
 */
using System.Linq;
using AIS.Promotion;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>One test for each feature of the game, through the example's scenes and host commands.</summary>
public class FeatureTests
{
    [Fact]
    public void Launch_BringsUpTheTitle()
    {
        var game = new Game();
        // Assert.Contains on strings is a substring test over everything printed since the
        // constructor, so the order of these lines is not checked and "notification: " only needs
        // that prefix.
        foreach (var line in new[] { "level 0 loaded", "level 1 loaded", "billing: ready", "notification: ", "sound Music: MenuMusic",
                     "sound Vocal: TitleVoice", "promotion: start page" })
            Assert.Contains(line, game.Output);
        // The constructor cleared PlayerPrefs and chose English, so the sound buttons start in
        // their on textures and the title picture is the English one.
        Assert.Equal("VoiceOn", Texture("VoiceButton").name);
        Assert.Equal("MusicOn", Texture("MusicButton").name);
        Assert.Equal("TitleEnglish", Texture("TitlePicture").name);
    }

    [Fact]
    public void Title_WithoutScene0_ReloadsScene0()
    {
        // Sets up the cleared state without launching, so level 1 is loaded with scene 0 never
        // run; 3/60 of a second later, scene 0 is expected to be loaded and the promotion
        // singleton to exist.
        new Game(launch: false);
        Scenes.Register();
        Application.LoadLevel(1);
        Time.Advance(3 / 60f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(AISPromotion.Instance != null);
    }

    [Fact]
    public void TitlePlay_LoadsTheLevelMenuAfterHalfASecond_AndATapSaysTheTitle()
    {
        var game = new Game();
        string played = game.Run("send Title Action_PlayButton");
        Assert.Contains("particles PlayParticle", played);
        Assert.Contains("sound SFXParticle: PlaySparkle", played);
        // The tap's level change is bracketed in time: still level 1 at 0.4 s, level 2 by 0.6 s.
        game.Run("wait 0.4");
        Assert.Equal(1, Application.loadedLevel);
        game.Run("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);

        game = new Game();
        // The launch itself already printed TitleVoice, so only Run's own output shows that the
        // tap played it.
        game.Run("wait 2");
        Assert.Contains("sound Vocal: TitleVoice", game.Run("send Title Action_Title"));
    }

    [Fact]
    public void SoundToggles_SwapTextures_AndAreReadBackAtTheNextLaunch()
    {
        var game = new Game();
        game.Run("send Title Action_BGSound", "send Title Action_VocalButton");
        Assert.Equal("MusicOff", Texture("MusicButton").name);
        Assert.Equal("VoiceOff", Texture("VoiceButton").name);

        // Quit and Launch without a new Game skip PlayerPrefs.DeleteAll, so the toggles saved
        // above are read back.
        Application.Quit();
        Program.Launch();
        Assert.Equal("MusicOff", Texture("MusicButton").name);
        Assert.Equal("VoiceOff", Texture("VoiceButton").name);
        // Both fields read back as 1 for off; RuleTests reads 0 after both are switched on again.
        Assert.Equal(1, SoundManager._Instance.soundBG);
        Assert.Equal(1, SoundManager._Instance.soundAll);
        // With music and voice off, the title tap prints no sound line at all.
        Assert.DoesNotContain("sound ", game.Run("send Title Action_Title"));
    }

    [Fact]
    public void Language_MenuOpens_TitlePictureFollows_AndTitleScales()
    {
        var game = new Game();
        Assert.Contains("language menu", game.Run("send Title Action_MultiLanguage"));
        game.Run("send LanguageMenu SelectLanguage French");
        Assert.Equal("TitleFrench", Texture("TitlePicture").name);
        // Italian is expected to show the English title picture. It is still the chosen language
        // when level 1 is loaded below, where the title scale is 1, against 2 for English.
        game.Run("send LanguageMenu SelectLanguage Italian");
        Assert.Equal("TitleEnglish", Texture("TitlePicture").name);

        Application.LoadLevel(1);
        game.Run("wait 0.1");
        Assert.Equal(1f, Find("TitlePicture").transform.localScale.x);
        game.Run("send LanguageMenu SelectLanguage English");
        Application.LoadLevel(1);
        game.Run("wait 0.1");
        Assert.Equal(2f, Find("TitlePicture").transform.localScale.x);
    }

    [Fact]
    public void Shop_OpensClosesOnBackKey_AndBuyingUnpaidDoesNothing()
    {
        var game = new Game();
        // The shop counts as open when its background is active and the Shop object is at y 0;
        // closing puts it back at y 10.
        game.Run("send Title Action_OpenShopScreen", "wait 0.5");
        Assert.True(Find("ShopBackground").activeSelf);
        Assert.Equal(0f, Find("Shop").transform.position.y);

        // The constructor installs a fresh AISInAppManager, so buying and restoring both fail here
        // and the buy button stays usable; RuleTests sets testPurchaseSucceeds for the other case.
        string bought = game.Run("send Title Action_PurchaseButton", "send Title Action_Restore");
        Assert.Contains("not bought", bought);
        Assert.Contains("nothing to restore", bought);
        Assert.False(Get<Renderer>("PurchasedText").enabled);
        Assert.True(Get<Collider>("BuyButton").enabled);

        game.Run("key Escape", "wait 0.5");
        Assert.False(Find("ShopBackground").activeSelf);
        Assert.Equal(10f, Find("Shop").transform.position.y);
    }

    [Fact]
    public void LevelMenu_NoticesAdsShowsMoreButton_NextLoadsThePlayArea()
    {
        var game = new Game();
        // The level menu (level 2) is loaded 0.6 s after the play tap, and the ad and level-music
        // lines are printed by then.
        string menu = game.Run("send Title Action_PlayButton", "wait 0.6");
        Assert.Contains("ads: level screen will load", menu);
        Assert.Contains("ads: interstitial", menu);
        Assert.Contains("sound Music: LevelMusic", menu);
        Assert.True(Find("MoreButton").activeSelf);
        Assert.Contains("language menu", game.Run("send LevelScreen Action_Loclization"));

        // The loading HUD appears between 0.25 and 0.35 s after Next, together with level 3.
        Assert.DoesNotContain("hud shown", game.Run("send LevelScreen Action_Next", "wait 0.25"));
        Assert.Contains("hud shown: Loading", game.Run("wait 0.1"));
        Assert.Equal(3, Application.loadedLevel);

        game = new Game();
        // Both Home and the back key lead from the level menu back to the title, level 1.
        game.Run("send Title Action_PlayButton", "wait 0.6", "send LevelScreen Action_Home");
        Assert.Equal(1, Application.loadedLevel);
        game.Run("send Title Action_PlayButton", "wait 0.6", "key Escape");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void PlayArea_DealsTheFirstView()
    {
        var game = new Game();
        // By 1.5 s after Next, the HUD is hidden again but nothing is dealt yet. After 2.5 s more,
        // 4 s in all as in ToPlayArea, all eight targets and cards are out.
        game.Run("send Title Action_PlayButton", "wait 1", "send LevelScreen Action_Next", "wait 1.5");
        Assert.False(DH.GameHud.Instance.shown);
        Assert.False(Find("EmObject1_1").activeSelf);
        game.Run("wait 2.5");
        var spots = PlayAreaScript.instance.PosOfMidPanel;
        for (int n = 1; n <= 8; n++)
        {
            Assert.True(Find($"EmObject1_{n}").activeSelf);
            // SequenceOfPanelObject maps target n to one of the mid-panel spots, so target n sits
            // at PosOfMidPanel[sequence[n - 1]], while card n sits at the n-th mid drag spot.
            Assert.Equal(spots[View(1).SequenceOfPanelObject[n - 1]].position, Find($"EmObject1_{n}").transform.position);
            Assert.Equal(PlayAreaScript.instance.midPosOfDragableObject[n - 1].position, Find($"Card1_{n}").transform.position);
            // Only card 1 takes input at first.
            Assert.Equal(n == 1, Get<Collider>($"Card1_{n}").enabled);
            // Card angles are compared with the start spot's local angles, which the transform
            // stub treats as the same as eulerAngles.
            Assert.Equal(PlayAreaScript.instance.startPosOfDragableObject[n - 1].localEulerAngles, Find($"Card1_{n}").transform.eulerAngles);
        }
        Assert.Equal("Background1", Texture("Background").name);
        Assert.True(Find("Hand").activeSelf);
    }

    [Fact]
    public void CardDroppedOffTarget_ReturnsAndSpins_ThenCanBeGrabbedAgain()
    {
        var game = new Game();
        game.ToPlayArea();
        Vector3 spot = Find("Card1_1").transform.position;
        // The mouse command moves the pointer to (640, 360) before the drag message, so the card
        // leaves its spot.
        game.Run("send Card1_1 OnMouseDown", "mouse 640 360", "send Card1_1 OnMouseDrag");
        Assert.NotEqual(spot, Find("Card1_1").transform.position);
        // A card released away from any target is busy on its way back, so grabbing it again right
        // away prints that it can't be touched. 0.4 s later it is back at its spot with its z
        // angle at 0 and picks up again.
        Assert.Contains("can't be touched", game.Run("send Card1_1 OnMouseUp", "send Card1_1 OnMouseDown"));
        game.Run("wait 0.4");
        Assert.Equal(spot, Find("Card1_1").transform.position);
        Assert.Equal(0f, Find("Card1_1").transform.eulerAngles.z);
        Assert.Contains("sound Fx: Pick", game.Run("send Card1_1 OnMouseDown"));
    }

    [Fact]
    public void CardDroppedOnItsTarget_SnapsSpeaksAndUnlocksTheNextCard()
    {
        var game = new Game();
        game.ToPlayArea();
        int picture = Picture(1, 0);
        // Gives a different picture in the range 1 to 8: picture 3 gives 4, and picture 8 gives 8
        // % 8 + 1 = 1.
        int wrong = picture % 8 + 1;
        game.Run("send Card1_1 OnMouseDown", $"send Card1_1 OnTriggerEnter EmObject1_{wrong}");
        // The card touched a wrong target, so slot 0 of the view is not marked done.
        Assert.Equal(0, View(1).isDoneObjectArr[0]);

        Vector3 target = Find($"EmObject1_{picture}").transform.position;
        string placed = game.Place(1, 0);
        Assert.Contains($"sound Vocal: Word1_{picture}", placed);
        Assert.Contains("particles SpotParticles", placed);
        Assert.False(Find($"EmObject1_{picture}").activeSelf);
        // A placed card snaps 0.1 below its target; the target is then hidden, slot 0 is marked 1
        // and card 2 becomes grabbable.
        Assert.Equal(target - new Vector3(0, 0.1f, 0), Find("Card1_1").transform.position);
        Assert.Equal(1, View(1).isDoneObjectArr[0]);
        Assert.True(Get<Collider>("Card1_2").enabled);
    }

    [Fact]
    public void FinishedView_Celebrates_ThenTheNextViewIsDealt()
    {
        var game = new Game();
        game.ToPlayArea();
        // PlaceAll waits 0.3 s after each of the eight placements. The celebration particles come
        // within 6 s more, and the switch to view 2 comes within a further 4 s, after which view
        // 1's done flags are all back to 0.
        game.PlaceAll(1);
        Assert.Contains("View Complite", game.Output);
        Assert.Contains("particles FullScreenParticles", game.Run("wait 6"));
        Assert.Equal("Background1", Texture("Background").name);
        Assert.Contains("sound Vocal: ViewName2", game.Run("wait 4"));
        Assert.Equal("Background2", Texture("Background").name);
        Assert.All(View(1).isDoneObjectArr, done => Assert.Equal(0, done));
    }

    [Fact]
    public void PanelButtons_SwitchViews_AndAStartedViewResumes()
    {
        var game = new Game();
        game.ToPlayArea();
        game.Place(1, 0);
        // Panel buttons are 0-based, so button 1 opens view 2. View 1's cards are hidden rather
        // than destroyed, since Find still returns them.
        game.Run("send PlayArea Action_PanelButton 1", "wait 1.5");
        Assert.Equal("Background2", Texture("Background").name);
        Assert.False(Find("Card1_1").activeSelf);
        Assert.True(Get<Collider>("Card2_1").enabled);

        Vector3 placed = Find("Card1_1").transform.position;
        game.Run("send PlayArea Action_PanelButton 0", "wait 0.5");
        Assert.Equal("Background1", Texture("Background").name);
        Assert.True(Find("Card1_1").activeSelf);
        // Coming back to a started view keeps the placed card where it was and its target hidden,
        // while the next target and card 2 are live.
        Assert.Equal(placed, Find("Card1_1").transform.position);
        Assert.False(Find($"EmObject1_{Picture(1, 0)}").activeSelf);
        Assert.True(Find($"EmObject1_{Picture(1, 1)}").activeSelf);
        Assert.Contains("sound Fx: Pick", game.Run("send Card1_2 OnMouseDown"));
    }

    [Fact]
    public void TappedPicture_VoiceAndSoundTakeTurns_WithItsAnimation()
    {
        var game = new Game();
        game.ToPlayArea();
        game.Place(1, 0);
        // ObjectSound takes a 0-based picture index, so picture p is slot p - 1; successive taps
        // alternate between that picture's word and its sound clip.
        int slot = Picture(1, 0) - 1;
        Assert.Contains($"sound Vocal: Word1_{slot + 1}", game.Run($"send PlayArea ObjectSound {slot}"));
        Assert.Contains($"sound Vocal: Sound1_{slot + 1}", game.Run($"send PlayArea ObjectSound {slot}"));
        Assert.Equal("Tap", View(1).AnimatorDragableSpine[slot].state);
    }

    [Fact]
    public void BackKey_InThePlayArea_LoadsTheTitle()
    {
        var game = new Game();
        game.ToPlayArea();
        game.Run("key Escape");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SettingsPanel_SlidesTogglesAndGoesHome()
    {
        var game = new Game();
        game.ToPlayArea();
        // btnPosition holds the slid-out spots, index 0 for music and 2 for home, and initialPos
        // holds the spots the buttons return to when the panel closes again.
        var manager = PlayAreaScript.instance.SettingPanel.GetComponent<SettingManager>();
        game.Run("send SettingPanel Action_btnSetting", "wait 0.5");
        Assert.Equal(manager.btnPosition[0].position, Find("MusicButton").transform.position);
        Assert.Equal(manager.btnPosition[2].position, Find("HomeButton").transform.position);
        game.Run("send SettingPanel Action_btnBGSound", "send SettingPanel Action_btnVocalSound");
        Assert.Equal("MusicOff", Texture("MusicButton").name);
        Assert.Equal("VoiceOff", Texture("VoiceButton").name);
        game.Run("send SettingPanel Action_btnSetting", "wait 0.5");
        Assert.Equal(manager.initialPos[0].position, Find("MusicButton").transform.position);
        game.Run("send SettingPanel Action_HomeButton");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SoundRules_OffIsSilent_WithoutForceKeeps_WithForceCuts_LevelSetsTheAngle()
    {
        var game = new Game();
        var sound = SoundManager._Instance;
        // The first vocal material's _Angle is 0.2 at launch and 0 once the level menu has loaded.
        Assert.Equal(0.2f, sound.matVocal[0].GetFloat("_Angle"));
        AudioClip a = new AudioClip { name = "A", length = 1 }, b = new AudioClip { name = "B", length = 1 };
        // No time passes between these calls, so the 1 s clip A is still playing. The call without
        // force leaves A in place, and the call with force replaces it with B.
        sound.PlayingFxSoundsWithoutForce(a);
        sound.PlayingFxSoundsWithoutForce(b);
        Assert.Equal("A", sound.Fx_AudioSource.clip.name);
        sound.PlayingFxSoundsWithForce(b);
        Assert.Equal("B", sound.Fx_AudioSource.clip.name);

        // After Action_SoundMain, sound is off, so neither the title tap nor the play tap prints a
        // sound line.
        sound.Action_SoundMain();
        string silent = game.Run("send Title Action_Title", "send Title Action_PlayButton");
        Assert.DoesNotContain("sound ", silent);
        game.Run("wait 0.6");
        Assert.Equal(0f, sound.matVocal[0].GetFloat("_Angle"));
    }

    [Fact]
    public void Layout_FollowsTheScreenShape_AndTheAdEvents()
    {
        var game = new Game();
        // At 1280x720 the voice button is scaled by 1.333, the ratio of 16:9 to 4:3; at 1024x768
        // its scale is 1.
        Assert.Equal(3.944f, Find("VoiceButton").transform.position.x, 3);
        Assert.Equal(1.333f, Find("VoiceButton").transform.localScale.x, 3);
        Assert.Equal(-3.944f, Find("MoreButton").transform.position.x, 3);

        Screen.width = 1024;
        Screen.height = 768;
        AIS.Ads.AISAdmanager.Instance.ShowAds(true);
        // The new layout is read after the ShowAds(true) event; the more button keeps the same x
        // in both shapes.
        Assert.Equal(6f, Find("VoiceButton").transform.position.x, 3);
        Assert.Equal(1f, Find("VoiceButton").transform.localScale.x, 3);
        Assert.Equal(-3.944f, Find("MoreButton").transform.position.x, 3);

        // Screen is static and the Game constructor does not reset it, so the size is put back for
        // the rest of this test and for later ones.
        Screen.width = 1280;
        Screen.height = 720;
        game.Run("send Title Action_PlayButton", "wait 0.6");
        // After the level menu loads, the main camera's aspect is 4:3, even with the screen back
        // at 16:9.
        Assert.Equal(4 / 3f, Camera.main.aspect, 3);
    }
}
