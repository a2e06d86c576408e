/*
 * The game's scene, built in code as Unity would load it from the scene file: each script of src/ on
 * its object with its fields set, and the listeners of buttons and events added as the scene's
 * persistent listeners. Objects are named after the fields that hold them; the art is blank.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code: Build makes each object through the helpers below, sets the
/// scripts' fields, and adds button and event listeners bound to components made earlier in the
/// same call. Make creates and parents objects, MakeSprite adds a renderer with a blank sprite from
/// Blank, Tool makes a sprite into a finger-dragged tool placed by a screen edge, MakeButton adds a
/// button, and Step packs one cleaning step with its two events. All five screens exist before any
/// wiring, since fields and listeners of one screen point into others. The spa, dress-up and share
/// screens end hidden, while the title and manager objects stay active.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Ends the scene before and builds the game's scene on a 1600 x 1000 screen, ready to start.
    /// </summary>
    public static void Build()
    {
        Host.NewScene();
        // With the camera's orthographic size of 5, the view is 10 units high, and at this 1.6
        // aspect it is 16 units wide, which is why the title and backgrounds are made 16 x 10.
        Screen.width = 1600;
        Screen.height = 1000;
        Application.bundleIdentifier = "com.example.spadressup";

        GameObject mainCamera = Make("MainCamera", null);
        // A z of -10 puts the camera in front of the sprites, which MakeSprite places at z 0 in
        // their parents.
        mainCamera.transform.localPosition = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>().orthographicSize = 5;

        GameObject audio = Make("AudioManager", null);
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        audioManager.effectsAudioSource = audio.AddComponent<AudioSource>();
        audioManager.musicAudioSource = audio.AddComponent<AudioSource>();
        audioManager.uiTap = new AudioClip { name = "uiTap" };
        audioManager.completion = new AudioClip { name = "completion" };
        audioManager.particles = new AudioClip { name = "particles" };

        AdsManager adsManager = Make("AdsManager", null).AddComponent<AdsManager>();
        adsManager.adUnitId = "interstitial-unit";
        adsManager.TestDevicID = "test-device";
        adsManager.gameTitle = "Spa and Dress Up";
        adsManager.socialMessage = "I gave her a spa day and a new look!";

        Make("AndroidNative", null).AddComponent<AndroidNative>().notificationIcon = new Texture2D(48, 48);

        // Every type has three sprites; the first five types have thumbnails too.
        SpriteManager spriteManager = Make("SpriteManager", null).AddComponent<SpriteManager>();
        // Sprite items and dressup items are stored at index (int)type in arrays sized by the
        // count of values, so TYPE's values must run from 0 upwards without gaps.
        TYPE[] types = (TYPE[])Enum.GetValues(typeof(TYPE));
        spriteManager.gameSpriteItems = new SpriteItem[types.Length];
        foreach (TYPE type in types)
        {
            // Sprites are named after the type, so TYPE.DRESS gives DRESS_0 to DRESS_2. Types
            // whose value is above BAG's get an empty thumbnail array rather than null.
            spriteManager.gameSpriteItems[(int)type] = new SpriteItem { itemType = type, allItems = Sprites(type + "_", 3),
                allThumbs = type <= TYPE.BAG ? Sprites(type + "_thumb", 3) : new Sprite[0] };
        }

        GameObject title = MakeSprite("Title", null, 0, 0, 16, 10).gameObject;
        GameObject titleUI = Make("TitleUI", null);
        TitleHandler titleHandler = titleUI.AddComponent<TitleHandler>();
        // The method group binds to this titleHandler, so the component has to be added before the
        // button is made.
        MakeButton("Play", titleUI, titleHandler.OnClickPlay);

        GameObject spa = Make("Spa", null);
        GameObject spaUI = Make("SpaUI", null);
        GameObject dressup = Make("Dressup", null);
        GameObject dressupUI = Make("DressupUI", null);
        GameObject shareUI = Make("ShareUI", null);
        CleaningManager cleaningManager = spa.AddComponent<CleaningManager>();
        SpaManager spaManager = spaUI.AddComponent<SpaManager>();
        DressupHandler dressupHandler = dressup.AddComponent<DressupHandler>();
        DressupManager dressupManager = dressupUI.AddComponent<DressupManager>();

        // The spa: the face, what the tools rub on and off it, the pimples, and the tools.
        MakeSprite("Face", spa, 0, 0, 4, 4);
        // The overlays share the face's centre and are 3 x 3 against its 4 x 4. Wet hair sits 1.5
        // units up with a flat 4 x 1.5 sprite.
        SpriteRenderer foam = MakeSprite("Foam", spa, 0, 0, 3, 3);
        SpriteRenderer maskCream1 = MakeSprite("MaskCream1", spa, 0, 0, 3, 3);
        SpriteRenderer maskCream2 = MakeSprite("MaskCream2", spa, 0, 0, 3, 3);
        SpriteRenderer water = MakeSprite("Water", spa, 0, 0, 3, 3);
        SpriteRenderer wetHair = MakeSprite("WetHair", spa, 0, 1.5f, 4, 1.5f);
        ObjectRemover pimpleRemover = Make("Pimples", spa).AddComponent<ObjectRemover>();
        // Positions are offsets from the Pimples object at the face's centre: two pimples at x
        // -0.8 and 0.8 with y 0.5, and one at x 0 with y -0.8.
        pimpleRemover.objectsToRemove = new SpriteRenderer[] { MakeSprite("Pimple0", pimpleRemover.gameObject, -0.8f, 0.5f, 0.2f, 0.2f),
            MakeSprite("Pimple1", pimpleRemover.gameObject, 0.8f, 0.5f, 0.2f, 0.2f), MakeSprite("Pimple2", pimpleRemover.gameObject, 0, -0.8f, 0.2f, 0.2f) };
        foreach (SpriteRenderer pimple in pimpleRemover.objectsToRemove)
            pimple.gameObject.AddComponent<Animator>();
        pimpleRemover.remover = Tool("PimpleRemover", spa, 0.2f, CamSideScript.ScreenEdge.RIGHT, -1);
        pimpleRemover.remover.gameObject.AddComponent<Animator>();
        pimpleRemover.removerAnimationName = "puncture";
        pimpleRemover.objectToRemoveAnimName = "pop";
        pimpleRemover.animationLength = 0.5f;
        pimpleRemover.eventCallback = new UnityEvent();
        pimpleRemover.eventCallback.AddListener(spaManager.OnRemovePimple);
        // Tools on a right-hand edge take an xOffset of -1, and those on a left-hand edge take +1.
        SpriteRenderer soap = Tool("Soap", spa, 1, CamSideScript.ScreenEdge.BOTTOMRIGHT, -1);
        SpriteRenderer shower = Tool("Shower", spa, 1, CamSideScript.ScreenEdge.BOTTOMLEFT, 1);
        SpriteRenderer mask1 = Tool("Mask1", spa, 1, CamSideScript.ScreenEdge.BOTTOMRIGHT, -1);
        SpriteRenderer mask2 = Tool("Mask2", spa, 1, CamSideScript.ScreenEdge.BOTTOMRIGHT, -1);
        SpriteRenderer towel = Tool("Towel", spa, 1, CamSideScript.ScreenEdge.BOTTOMLEFT, 1);
        SpriteRenderer blower = Tool("Blower", spa, 1, CamSideScript.ScreenEdge.BOTTOMLEFT, 1);
        GameObject cocombers = MakeSprite("Cocombers", spa, 0, 0.5f, 2, 0.5f).gameObject;

        // In SpaManager's order: 0 soap, 1 mask 1, 2 mask 2, 3 towel, 4 blower; the shower rinses 0 to 2.
        cleaningManager.cleaningActions = new CleaningAction[] {
            Step(foam, soap, shower, true, spaManager.OnCompleteSoaping, () => spaManager.OnCompleteShower(1)),
            Step(maskCream1, mask1, shower, true, spaManager.OnCompleteMask1, () => spaManager.OnCompleteShower(2)),
            Step(maskCream2, mask2, shower, true, spaManager.OnCompleteMask2, () => spaManager.OnCompleteShower(3)),
            Step(water, towel, null, false, spaManager.OnCompletTowel, null),
            Step(wetHair, blower, null, false, spaManager.OnCompleteBlower, null) };
        // progress must exist before the next line, which makes it the parent of progressBar. The
        // first gets its Image from Make's component list, and the second from AddComponent so
        // that the field receives it typed.
        cleaningManager.progress = Make("progress", spaUI, typeof(RectTransform), typeof(Image));
        cleaningManager.progressBar = Make("progressBar", cleaningManager.progress, typeof(RectTransform)).AddComponent<Image>();
        // The same water object is the towel step's cleanable item and is also given to SpaManager
        // as Water below.
        cleaningManager.water = water.gameObject;

        spaManager.Spa = spa;
        spaManager.DressupUI = dressupUI;
        spaManager.Dressup = dressup;
        // This button shares the name nextBtn with the dress-up one made later, and Program's tap
        // finds objects by name alone.
        spaManager.nextBtn = MakeButton("nextBtn", spaUI, spaManager.OnClickNext).gameObject;
        spaManager.pimpleRemover = pimpleRemover;
        spaManager.Soap = soap.gameObject;
        spaManager.Shower = shower.gameObject;
        spaManager.PimpleRemover = pimpleRemover.remover.gameObject;
        spaManager.Mask1 = mask1.gameObject;
        spaManager.Mask2 = mask2.gameObject;
        spaManager.Towel = towel.gameObject;
        spaManager.Blower = blower.gameObject;
        spaManager.Cocombers = cocombers;
        spaManager.Water = water.gameObject;

        // The dress-up: the background, the girl with a renderer for each category, and the boy.
        dressupHandler.mybg = MakeSprite("mybg", dressup, 0, 0, 16, 10);
        // normalBG and shareBG are bare sprites, not objects in the scene, whereas mybg is a
        // renderer in it.
        dressupHandler.normalBG = Blank("normalBG", 16, 10);
        dressupHandler.shareBG = Blank("shareBG", 16, 10);
        dressupHandler.girl = MakeSprite("girl", dressup, 0, 0, 2, 6).gameObject;
        dressupHandler.boy = MakeSprite("boy", dressup, 1.5f, 0, 2, 6).gameObject;

        // The side bar holds a group of item buttons for each category; a dress hides the necklace.
        dressupManager.sideBarScrollRect = Make("sideBarScrollRect", dressupUI, typeof(RectTransform)).AddComponent<ScrollRect>();
        dressupManager.dressupItems = new DressupItem[types.Length];
        foreach (TYPE type in types)
        {
            // There is one group per type under the scroll rect, e.g. DRESSGroup, with three
            // buttons DRESS0 to DRESS2 that get no click listener here.
            GameObject group = Make(type + "Group", dressupManager.sideBarScrollRect.gameObject, typeof(RectTransform));
            group.AddComponent<ContentPanelInitializer>().type = type;
            for (int i = 0; i < 3; i++)
                MakeButton(type.ToString() + i, group, null);
            // EARING gets two renderers, girlEARING and girlEARING2. Every other type gets one,
            // named girl plus the type.
            SpriteRenderer[] renderers = new SpriteRenderer[type == TYPE.EARING ? 2 : 1];
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i] = MakeSprite("girl" + type + (i == 0 ? "" : "2"), dressupHandler.girl, 0, 0, 1, 1);
                // Replaces the blank sprite from MakeSprite with the type's first item sprite, so
                // the 1 x 1 size passed above no longer counts and each renderer starts on item 0.
                renderers[i].sprite = spriteManager.gameSpriteItems[(int)type].allItems[0];
            }
            // The controller is a button named after the type alone (e.g. DRESS) directly under
            // DressupUI, with no listener. Only DRESS is default; its conflict list holds
            // NECKLES's index, and every other type's list is empty.
            dressupManager.dressupItems[(int)type] = new DressupItem { type = type, dressupGroup = (RectTransform)group.transform,
                dressupController = MakeButton(type.ToString(), dressupUI, null), dressupObjects = renderers, isDefault = type == TYPE.DRESS,
                conflictingItemIndices = type == TYPE.DRESS ? new int[] { (int)TYPE.NECKLES } : new int[0] };
        }

        dressupHandler.Title = title;
        dressupHandler.TitleUI = titleUI;
        dressupHandler.ShareUI = shareUI;
        dressupHandler.Dressup = dressup;
        dressupHandler.DressupUI = dressupUI;
        dressupHandler.nextBtn = MakeButton("nextBtn", dressupUI, dressupHandler.OnClickNext).gameObject;
        MakeButton("Share", shareUI, dressupHandler.OnClickShare);
        MakeButton("Home", shareUI, dressupHandler.OnClickHome);

        titleHandler.Title = title;
        titleHandler.SpaUI = spaUI;
        titleHandler.Spa = spa;

        // Only the title shows at the start.
        foreach (GameObject screen in new GameObject[] { spa, spaUI, dressup, dressupUI, shareUI })
            screen.SetActive(false);
    }

    /// <summary>
    /// Components go to the GameObject constructor, so passing typeof(RectTransform) gives a UI
    /// object. A null parent leaves the object at the scene's root.
    /// </summary>
    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        GameObject gameObject = new GameObject(name, components);
        if (parent != null)
            gameObject.transform.SetParent(parent.transform);
        return gameObject;
    }

    static SpriteRenderer MakeSprite(string name, GameObject parent, float x, float y, float width, float height)
    {
        GameObject gameObject = Make(name, parent);
        // Parenting happens before this, so x and y are offsets from the parent. Since Blank
        // centres the pivot, they place the sprite's middle.
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        SpriteRenderer renderer = gameObject.AddComponent<SpriteRenderer>();
        renderer.sprite = Blank(name, width, height);
        return renderer;
    }

    /// <summary>
    /// A spa tool: put on a screen edge and moved by the finger.
    /// </summary>
    static SpriteRenderer Tool(string name, GameObject parent, float size, CamSideScript.ScreenEdge edge, float xOffset)
    {
        SpriteRenderer tool = MakeSprite(name, parent, 0, 0, size, size);
        // Every active object with DragScript follows the finger while it is down, since
        // DragScript does not check which tool was touched.
        CamSideScript camSide = tool.gameObject.AddComponent<CamSideScript>();
        camSide.screenEdge = edge;
        camSide.xOffset = xOffset;
        tool.gameObject.AddComponent<DragScript>();
        return tool;
    }

    static Button MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        // The Image gives the button a graphic. Buttons made with a null onClick, such as the item
        // buttons and controllers, get no listener here.
        Button button = Make(name, parent, typeof(RectTransform), typeof(Image)).AddComponent<Button>();
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Every step gets a timeRequired of 2, and hasReverse is true exactly when a reverse cleaner
    /// is given. For the towel and blower steps it is false, and reversecallback stays an empty
    /// event. Both events are always created, so neither field is null.
    /// </summary>
    static CleaningAction Step(SpriteRenderer item, SpriteRenderer cleaner, SpriteRenderer reverseCleaner, bool isAdditive,
        UnityAction callback, UnityAction reverseCallback)
    {
        CleaningAction action = new CleaningAction { cleanableItem = item, cleaner = cleaner, reverseCleaner = reverseCleaner,
            isAdditiveTask = isAdditive, timeRequired = 2, hasReverse = reverseCleaner != null,
            callback = new UnityEvent(), reversecallback = new UnityEvent() };
        action.callback.AddListener(callback);
        if (reverseCallback != null)
            action.reversecallback.AddListener(reverseCallback);
        return action;
    }

    /// <summary>
    /// Missing art: a blank sprite of that size in world units, at 100 pixels a unit.
    /// </summary>
    static Sprite Blank(string name, float width, float height)
    {
        // For example, width 3 gives a 300 x 300 pixel texture and rect, which at 100 pixels per
        // unit is 3 world units.
        Sprite sprite = Sprite.Create(new Texture2D((int)(width * 100), (int)(height * 100)), new Rect(0, 0, width * 100, height * 100),
            new Vector2(0.5f, 0.5f), 100);
        sprite.name = name;
        return sprite;
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        Sprite[] sprites = new Sprite[count];
        // Names run from prefix + 0 to prefix + (count - 1), each a 1 x 1 unit sprite. A count of
        // 0 gives an empty array.
        for (int i = 0; i < count; i++)
            sprites[i] = Blank(prefix + i, 1, 1);
        return sprites;
    }
}
