// The engine's part: the setups of levels 0 to 3, built from the game's own classes and wired as
// the scripts read them. Placeholder art is blank and named for its role.
using System.Linq;
using AIS;
using AIS.Promotion;
using DH.HoverBoard;
using OBTATIA;
using UnityEngine;

public static class Scenes
{
    // Assets shared by the levels, as the engine's assets are.
    static readonly Material voiceButton = Mat("VoiceButton"), musicButton = Mat("MusicButton");
    /// <summary>
    /// These two texture pairs and the two button materials above are handed to both the title and
    /// the settings panel, so both work on the same objects; each pair holds its On texture at
    /// index 0 and its Off texture at index 1.
    /// </summary>
    static readonly Texture2D[] voiceTextures = { Tex("VoiceOn"), Tex("VoiceOff") }, musicTextures = { Tex("MusicOn"), Tex("MusicOff") };
    static readonly string[] titleLanguages = { "Arabic", "Chinese", "Dutch", "English", "French", "German", "Japanese", "Korean", "Russian", "Spanish" };

    /// <summary>
    /// Application looks up levels[index] when it swaps a level in, so loading any index other than
    /// 0 to 3 throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Application.levels[0] = Persistent;
        Application.levels[1] = Title;
        Application.levels[2] = LevelMenu;
        Application.levels[3] = PlayArea;
    }

    static Texture2D Tex(string name) => new Texture2D { name = name };
    static AudioClip Clip(string name, float length = 1f) => new AudioClip { name = name, length = length };
    /// <summary>
    /// With no texture given, each call makes a new blank texture named like the material, so two
    /// Mat("More") calls give two unrelated materials.
    /// </summary>
    static Material Mat(string name, Texture texture = null) => new Material { name = name, mainTexture = texture ?? Tex(name) };

    /// <summary>
    /// Sets the parent before localPosition, so x and y are local to the parent; SetActive comes
    /// last.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        // An object made inactive is skipped when a loaded level's new objects are woken, and the
        // frame loop leaves it out of Start and Update.
        go.SetActive(active);
        return go;
    }

    static GameObject Art(GameObject go, Material material)
    {
        // Every renderer made here shares the given material object until something reads its
        // material property, which swaps in a private copy.
        go.AddComponent<MeshRenderer>().sharedMaterial = material;
        return go;
    }

    static T With<T>(this GameObject go) where T : Component, new() => go.AddComponent<T>();

    static Camera MainCamera()
    {
        // Each level makes its own camera; Camera.main returns the first object with a camera.
        var cam = Make("Main Camera").With<Camera>();
        // At z -10 the camera sits in front of the z = 0 plane where every object here is made.
        cam.transform.localPosition = new Vector3(0, 0, -10);
        return cam;
    }

    /// <summary>
    /// Makes count root objects named name plus index; for example, Spots("CardSpot", 8, i =&gt;
    /// -4.2f + 1.2f * i, ...) puts CardSpot0 at x -4.2 and CardSpot7 at -4.2 + 8.4 = 4.2.
    /// </summary>
    static Transform[] Spots(string name, int count, System.Func<int, float> x, System.Func<int, float> y) =>
        Enumerable.Range(0, count).Select(i => Make(name + i, x(i), y(i)).transform).ToArray();

    // Level 0: the sound manager and the promotion on one persistent object.
    static void Persistent()
    {
        var go = Make("SoundManager");
        // The sound manager and the promotion are two components on one object.
        var sound = go.With<SoundManager>();
        go.With<AISPromotion>();
        // Each source is a child of the SoundManager object, named for its role.
        AudioSource Source(string name) => Make(name, parent: go.transform).With<AudioSource>();
        sound.Vocal_AudioSource = Source("Vocal");
        sound.Fx_AudioSource = Source("Fx");
        sound.Button_AudioSource = Source("Button");
        sound.BG_AudioSource = Source("Music");
        sound.Gardan_Ambiance = Source("Ambiance");
        sound.Extra_AudioSource = Source("Extra");
        sound.SFX_Loop_AudioSource = Source("SFXLoop");
        sound.SFX_Particle_AudioSource = Source("SFXParticle");
        sound.matVocal = new[] { voiceButton };
        sound.matMainSound = new[] { musicButton };
        sound.ExtraBtnSound = Clip("Click", 0.2f);
        sound.FullScreenParticleSound1 = Clip("Fireworks");
        // The 60-second menu music is both MainScreen_Clip and the music source's clip, so after
        // that source's Play, isPlaying stays true for 60 seconds.
        sound.MainScreen_Clip = sound.BG_AudioSource.clip = Clip("MenuMusic", 60);
        sound.LevelScreen_Clip = Clip("LevelMusic", 60);
    }

    // Level 1: the title.
    static void Title()
    {
        var cam = MainCamera();
        var title = Make("Title").With<TitleManager>();
        title.vocalTex = voiceTextures;
        title.BGMatTex = musicTextures;
        title.matVocal = voiceButton;
        title.matBG = musicButton;
        // The voice button is kept in a local variable because it gets the Reposition below; its
        // renderer draws the same voiceButton material the title holds as matVocal.
        var voice = Art(Make("VoiceButton", 6, 4), voiceButton);
        Art(Make("MusicButton", 4.5f, 4), musicButton);
        title.moreBtn = Art(Make("MoreButton", -6, -4), Mat("More"));
        title.TitleGo = Art(Make("TitlePicture", 0, 2), Mat("Title"));
        title.TitleGo.With<MultilanguageTitle1>().len = 2;
        title.FullCollider = Make("FullCollider", active: false);
        title.PlayParticle = Make("PlayParticle").With<ParticleSystem>();
        title.SFX_ParticleSound = Clip("PlaySparkle");
        title.TitleArray = titleLanguages.Select(l => Tex("Title" + l)).ToArray();
        title.Vocal_Title = Clip("TitleVoice", 2);
        title.curve = new AISAnimationCurve();
        // The camera shows y from -5 to 5 (orthographicSize 5 around y 0), so the shop at y 10 and
        // everything under it start out of view.
        title.ShopScreenAndroid = Make("Shop", 0, 10).transform;
        // One object serves as both the purchase button and its renderer field; it is placed at
        // local 0,0 under the shop, which puts it at world 0,10.
        title.PurchaseButton = title.PurchseButtonRender = Art(Make("BuyButton", 0, 0, title.ShopScreenAndroid), Mat("Buy"));
        // The collider is what lets Program.Send pass OnMouse messages to this button.
        title.PurchaseButton.With<BoxCollider>();
        title.PriceText = Make("PriceText", 0, -1, title.ShopScreenAndroid).With<TextMesh>();
        title.PriceText.gameObject.With<MeshRenderer>();
        title.PurchasedText = Make("PurchasedText", 0, -1, title.ShopScreenAndroid).With<TextMesh>();
        // The purchased text has a renderer that starts disabled; the price text's renderer starts
        // enabled.
        title.PurchasedText.gameObject.With<MeshRenderer>().enabled = false;
        title.BlackBGTransparent = Make("ShopBackground", active: false);

        var shift = voice.With<Reposition>();
        shift.horizontalAnchor = HorizontalAnchor.Right;
        shift.DoScaleAccToScreen = true;
        shift.cam = cam;
        var shiftX = title.moreBtn.With<RepositionX>();
        shiftX.horizontalAnchor = HorizontalAnchor.Left;
        shiftX.DoScaleAccToScreen = true;
        shiftX.cam = cam;
    }

    // Level 2: the level menu.
    static void LevelMenu()
    {
        var cam = MainCamera();
        // The aspect component is given an array holding only this level's camera.
        cam.gameObject.With<aspect>().cam = new[] { cam };
        // The level screen's more button starts inactive, so it is not woken when the level loads.
        Make("LevelScreen").With<LevelScreen>().MoreButton = Art(Make("MoreButton", -6, -4, active: false), Mat("More"));
    }

    // Level 3: the play area, ten views of eight cards, pictures (spines) and targets.
    static void PlayArea()
    {
        var cam = MainCamera();
        // One curve object is shared by the play area, every card's Drage2d and the settings
        // panel.
        var curve = new AISAnimationCurve();
        var play = Make("PlayArea").With<PlayAreaScript>();
        play.curve = curve;
        play.BG_Mat = Mat("Background");
        play.Object_BG_Mat = Mat("ObjectBackground");
        Art(Make("Background"), play.BG_Mat);
        Art(Make("ObjectBackground"), play.Object_BG_Mat);
        // Textures are numbered from 1, so view v uses index v - 1 of each array.
        play.BG_Textures = Enumerable.Range(1, 10).Select(v => Tex("Background" + v)).ToArray();
        play.Object_BG_Textures = Enumerable.Range(1, 10).Select(v => Tex("ObjectBackground" + v)).ToArray();
        play.midPosOfDragableObject = Spots("CardSpot", 8, i => -4.2f + 1.2f * i, i => -3.8f);
        // All eight start spots are at x 12; at 16:9 the camera reaches only 5 × 1.78 ≈ 8.9 to
        // each side, so cards start off screen to the right.
        play.startPosOfDragableObject = Spots("CardStart", 8, i => 12, i => -3.8f);
        foreach (var start in play.startPosOfDragableObject) start.localEulerAngles = new Vector3(0, 0, 30);
        // Two rows of four: x is -3, -1, 1, 3 and y is 2 for spots 0 to 3 and -0.5 for 4 to 7;
        // spot 5 gives x -3 + 2 × 1 = -1, y -0.5.
        play.PosOfMidPanel = Spots("PictureSpot", 8, i => -3 + 2 * (i % 4), i => i < 4 ? 2 : -0.5f);
        // Buttons step down 0.9 from y 4, so ViewButton9 sits at 4 - 8.1 = -4.1.
        play.PanelButtonsArr = Enumerable.Range(0, 10).Select(v => Make("ViewButton" + v, -7.5f, 4 - 0.9f * v)).ToArray();
        play.LastAnimation = Enumerable.Range(1, 4).Select(k => Make("Celebration" + k, 15)).ToArray();
        play.PlayAreaInput = Make("PlayAreaInput", active: false);
        play.UIInput = Make("UIInput", active: false);
        play.UpPosOfDrag = Make("DropMarker");
        play.shadowImage = Make("Shadow", active: false);
        // One particle system per picture spot, at that spot's world position.
        play.SmallEventParticle = play.PosOfMidPanel.Select((p, i) => Make("SpotParticles" + i, p.position.x, p.position.y).With<ParticleSystem>()).ToArray();
        play.FullScreenParticle = Make("FullScreenParticles").With<ParticleSystem>();
        play.Vocal_ButtonArr = Enumerable.Range(1, 10).Select(v => Clip("ViewName" + v)).ToArray();
        play.AnimBGSound = Enumerable.Range(1, 5).Select(k => Clip("CelebrationMusic" + k, 10)).ToArray();
        play.OtherButton = Clip("Pick", 0.3f);
        play.SFX_FullScreenParticle = Clip("Fireworks", 2);
        play.SFX_SmallEventParticle = Clip("Sparkle");
        play.SFX_CardEntry = Clip("CardsIn");
        // Both arrays are filled by the loop below at index v - 1 for views 1 to 10.
        play.Dragableclass = new DragableObjectViewClass[10];
        play.midPanelViewArr = new MidPanelObjectClass[10];
        for (int v = 1; v <= 10; v++)
        {
            var view = Make("View" + v);
            // The eight flags start at 0.
            var cards = new DragableObjectViewClass { isDoneObjectArr = new int[8] };
            cards.dragableObjectArr = Enumerable.Range(1, 8).Select(n =>
            {
                var start = play.startPosOfDragableObject[n - 1];
                // Card n copies the position of start spot n - 1; that world position becomes the
                // card's local position under the view, which sits at the origin, so the card
                // lands on the spot itself.
                var card = Make($"Card{v}_{n}", start.position.x, start.position.y, view.transform);
                // The card also takes the spot's 30° tilt.
                card.transform.localEulerAngles = start.localEulerAngles;
                Make($"Card{v}_{n}Frame", parent: card.transform);
                // The collider starts disabled, so Program.Send turns down mouse and trigger
                // messages to a card until something enables it.
                card.With<BoxCollider>().enabled = false;
                var drag = card.With<Drage2d>();
                drag.cam = cam;
                drag.curve = curve;
                return card;
            }).ToArray();
            cards.dragableSpineArr = Enumerable.Range(1, 8).Select(n =>
            {
                // Each picture gets a material of its own with its own texture, although all are
                // named Picture; all start off screen at x 12.
                var spine = Art(Make($"DragSpine{v}_{n}", 12, -3.8f, view.transform), Mat("Picture", Tex($"Picture{v}_{n}")));
                spine.With<BoxCollider>().enabled = false;
                spine.With<Animator>();
                return spine;
            }).ToArray();
            // The animators line up by index with dragableSpineArr.
            cards.AnimatorDragableSpine = cards.dragableSpineArr.Select(s => s.GetComponent<Animator>()).ToArray();
            cards.Vocal_ObjectName = Enumerable.Range(1, 8).Select(n => Clip($"Word{v}_{n}")).ToArray();
            cards.SFX_Object = Enumerable.Range(1, 8).Select(n => Clip($"Sound{v}_{n}")).ToArray();
            play.Dragableclass[v - 1] = cards;
            play.midPanelViewArr[v - 1] = new MidPanelObjectClass {
                MidPanelObjectArr = Enumerable.Range(1, 8).Select(n => Make($"EmObject{v}_{n}", parent: view.transform, active: false)).ToArray() };
            // These targets have enabled colliders but are inactive, so Send still turns down
            // touches until they are activated.
            foreach (var target in play.midPanelViewArr[v - 1].MidPanelObjectArr) target.With<BoxCollider>();
        }

        var hand = Make("HandHint").With<HandIndication>();
        // The hand starts inactive; HandDown and HandUp are at y -3 and y 1.
        hand.Hand = Make("Hand", active: false).transform;
        hand.DownPos = Make("HandDown", 0, -3).transform;
        hand.UpPos = Make("HandUp", 0, 1).transform;

        var settings = Make("SettingPanel").With<SettingManager>();
        play.SettingPanel = settings.gameObject;
        settings.curve = curve;
        settings.vocalTex = voiceTextures;
        settings.BGMatTex = musicTextures;
        settings.matVocal = voiceButton;
        settings.matBG = musicButton;
        // The closed spots are all at (7.5, 4); the open spots go down 1.1 each, to y 3, 1.9 and
        // 0.8.
        settings.initialPos = Spots("SettingClosed", 3, i => 7.5f, i => 4);
        settings.btnPosition = Spots("SettingOpen", 3, i => 7.5f, i => 3 - 1.1f * i);
        // All four buttons start stacked at (7.5, 4), the closed spot; the music and voice buttons
        // reuse the shared materials.
        settings.Buttons = new[] {
            Make("SettingButton", 7.5f, 4).transform, Art(Make("MusicButton", 7.5f, 4), musicButton).transform,
            Art(Make("VoiceButton", 7.5f, 4), voiceButton).transform, Make("HomeButton", 7.5f, 4).transform };
    }
}
