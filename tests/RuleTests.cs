/*
 * Checks the finer rules behind the features. These cover how sound settings are saved and read
 * back, singletons surviving a second load of scene 0, and the no-ads purchase and its
 * persistence. They also cover back-key guards, the reposition helpers without a camera, how
 * dealing permutes targets and pictures, what counts as a match, how an unstarted view is reset,
 * the hand hint, the wrap after view 10 and one special tap animation. Each test starts from the
 * Game helper's cleared preferences and relaunches through Application.Quit and Program.Launch
 * where saved state must survive.
 */
using System.Linq;
using AIS;
using AIS.Promotion;
using DH.HoverBoard;
using OBTATIA;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The rules and branches the features rest on.</summary>
public class RuleTests
{
    [Fact]
    public void SoundToggledBackOn_PlaysAndSavesOn_ForTheNextLaunch()
    {
        var game = new Game();
        game.Run("send Title Action_BGSound", "send Title Action_VocalButton");
        // Toggling a second time switches back on: music restarts, both prefs are saved as 1, and
        // the voice volume is 1.
        string on = game.Run("send Title Action_BGSound", "send Title Action_VocalButton");
        Assert.Contains("sound Music: MenuMusic", on);
        Assert.Equal(1, PlayerPrefs.GetInt("AudioBG"));
        Assert.Equal(1, PlayerPrefs.GetInt("AudioPlayer"));
        Assert.Equal(1f, SoundManager._Instance.Vocal_AudioSource.volume);

        Application.Quit();
        Program.Launch();
        // The fields read back 0 for on, the opposite of the prefs' 1 for on; FeatureTests reads 1
        // after switching off.
        Assert.Equal(0, SoundManager._Instance.soundBG);
        Assert.Equal(0, SoundManager._Instance.soundAll);
        Assert.Equal("MusicOn", Texture("MusicButton").name);
    }

    [Fact]
    public void Scene0LoadedAgain_KeepsTheFirstSoundManagerAndPromotion()
    {
        var game = new Game();
        var sound = SoundManager._Instance;
        var promotion = AISPromotion.Instance;
        // Find returns the first live object of that name in creation order, so the kept
        // SoundManager is the one found unless it was destroyed.
        Application.LoadLevel(0);
        game.Run("wait 0.1");
        Assert.Same(sound, SoundManager._Instance);
        Assert.Same(promotion, AISPromotion.Instance);
        Assert.Same(sound.gameObject, Find("SoundManager"));
    }

    [Fact]
    public void NoAdsPurchase_HidesAdsAndDimsTheButton_OnSuccessAndAtTheNextLaunch()
    {
        var game = new Game();
        // A purchase of a different product id leaves the buy button usable.
        AISInAppManager.Instance.onProductPurchasedSuccessfully("another.product");
        Assert.True(Get<Collider>("BuyButton").enabled);
        // With the test purchase set to succeed, buying removes ads, disables the button, dims it
        // to alpha 0.5, hides the price and shows the purchased text.
        AISInAppManager.Instance.testPurchaseSucceeds = true;
        Assert.Contains("ads: removed", game.Run("send Title Action_OpenShopScreen", "send Title Action_PurchaseButton"));
        Assert.False(Get<Collider>("BuyButton").enabled);
        Assert.True(Get<Renderer>("PurchasedText").enabled);
        Assert.False(Get<Renderer>("PriceText").enabled);
        Assert.Equal(0.5f, Get<Renderer>("BuyButton").material.color.a);

        // Output is sliced from here so only the relaunch's lines are checked. The purchase
        // survives Quit and Launch: the promotion start page is skipped and the banner is hidden.
        int before = game.Output.Length;
        Application.Quit();
        Program.Launch();
        string launch = game.Output.Substring(before);
        Assert.DoesNotContain("promotion: start page", launch);
        Assert.Contains("ads: banner hidden", launch);
        Assert.False(Get<Collider>("BuyButton").enabled);
        Assert.Equal(0.5f, Get<Renderer>("BuyButton").material.color.a);
    }

    [Fact]
    public void BackKey_OnTheTitle_DoesNothingWhileTheShopIsClosed()
    {
        var game = new Game();
        // With the shop closed, the back key neither leaves the title nor moves the shop from its
        // closed y of 10.
        game.Run("key Escape", "wait 0.5");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(10f, Find("Shop").transform.position.y);
    }

    [Fact]
    public void RepositionVector_IsTheOriginWithoutACamera()
    {
        new Game(launch: false);
        // Both reposition helpers give the origin when passed a null camera, whatever the point
        // and anchor.
        Assert.Equal(Vector3.zero, Reposition.GetScreenRepositionVector(new Vector3(1, 2, 3), HorizontalAnchor.Right, null));
        Assert.Equal(Vector3.zero, RepositionX.GetScreenRepositionVector(new Vector3(1, 2, 3), HorizontalAnchor.Left, null));
    }

    [Fact]
    public void Deal_PlacesTargetsAndPicturesByPermutations()
    {
        var game = new Game();
        game.ToPlayArea();
        // Sorting each sequence and comparing it with 0 to 7 proves it is a permutation, with
        // every index exactly once.
        Assert.Equal(Enumerable.Range(0, 8), View(1).SequenceOfPanelObject.OrderBy(n => n));
        Assert.Equal(Enumerable.Range(0, 8), View(1).SequenceOfDragableSpine.OrderBy(n => n));
        for (int slot = 0; slot < 8; slot++)
            Assert.Equal($"DragSpine1_{Picture(1, slot)}", Find($"Card1_{slot + 1}").transform.GetChild(1).name);
    }

    [Fact]
    public void Match_NeedsTheSameSetAsWellAsTheSameSlot()
    {
        var game = new Game();
        game.ToPlayArea();
        // EmObject2_p has the right picture number but belongs to view 2, so card 1 of view 1 is
        // not marked done and keeps its picture.
        game.Run("send Card1_1 OnMouseDown", $"send Card1_1 OnTriggerEnter EmObject2_{Picture(1, 0)}");
        Assert.Equal(0, View(1).isDoneObjectArr[0]);
        Assert.Equal("DragSpine1_" + Picture(1, 0), Find("Card1_1").transform.GetChild(1).name);
    }

    [Fact]
    public void ReturningCard_BlocksTheBackKeyUntilItsSpinEnds()
    {
        var game = new Game();
        game.ToPlayArea();
        // Releasing a card away from any target starts its return; the back key is ignored during
        // the return and works 0.3 s later.
        game.Run("send Card1_1 OnMouseDown", "send Card1_1 OnMouseUp", "key Escape");
        Assert.Equal(3, Application.loadedLevel);
        game.Run("wait 0.3", "key Escape");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ViewLeftUnstarted_IsResetAndShuffledAgain()
    {
        var game = new Game();
        game.ToPlayArea();
        // Leaving view 1 before placing anything puts card 1 back at its start spot and locks it.
        game.Run("send PlayArea Action_PanelButton 1", "wait 1.5");
        Assert.Equal(PlayAreaScript.instance.startPosOfDragableObject[0].position, Find("Card1_1").transform.position);
        Assert.False(Get<Collider>("Card1_1").enabled);

        game.Run("send PlayArea Action_PanelButton 0", "wait 1.5");
        // On return, view 2's first card is also back at its start, all view 1 targets are shown
        // again and card 1 can be grabbed.
        Assert.Equal(PlayAreaScript.instance.startPosOfDragableObject[0].position, Find("Card2_1").transform.position);
        Assert.True(Enumerable.Range(1, 8).All(n => Find($"EmObject1_{n}").activeSelf));
        Assert.Contains("sound Fx: Pick", game.Run("send Card1_1 OnMouseDown"));
    }

    [Fact]
    public void HandHint_StopsForGoodAfterTheFirstPlacement()
    {
        var game = new Game();
        game.ToPlayArea();
        game.Run("send Card1_1 OnMouseDown");
        // The hand hint hides during a drag and returns when the card is let go; after one
        // placement it stays off, even in another view.
        Assert.False(Find("Hand").activeSelf);
        game.Run("send Card1_1 OnMouseUp");
        Assert.True(Find("Hand").activeSelf);

        game.Run("wait 0.3");
        game.Place(1, 0);
        game.Run("send PlayArea Action_PanelButton 1", "wait 1.5");
        Assert.False(Find("Hand").activeSelf);
    }

    [Fact]
    public void FinishingView10_WrapsToView1()
    {
        var game = new Game();
        game.ToPlayArea();
        // Button 9 opens view 10; after its eight placements, 11.5 s is enough for view 1 to be
        // dealt again.
        game.Run("send PlayArea Action_PanelButton 9", "wait 1.5");
        game.PlaceAll(10);
        Assert.Contains("sound Vocal: ViewName1", game.Run("wait 11.5"));
        Assert.Equal("Background1", Texture("Background").name);
        Assert.True(Get<Collider>("Card1_1").enabled);
    }

    [Fact]
    public void TappedPicture_InView4Slot7_SwingsInsteadOfTapping()
    {
        var game = new Game();
        game.ToPlayArea();
        // ObjectSound 6 is the seventh slot of view 4, which swings, while index 5 plays the usual
        // tap.
        game.Run("send PlayArea Action_PanelButton 3", "wait 1.5", "send PlayArea ObjectSound 6");
        Assert.Equal("Swing_Start", View(4).AnimatorDragableSpine[6].state);
        game.Run("send PlayArea ObjectSound 5");
        Assert.Equal("Tap", View(4).AnimatorDragableSpine[5].state);
    }
}
