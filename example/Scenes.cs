using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Builds the scenes that the engine would load, by build index: 0 menu, 1 order, 2 forest,
/// 3 receive, 4 final. Content is placeholder: blank sprites, silent clips, short lines.
/// </summary>
public static class Scenes
{
    /// <summary>What each button calls when it is clicked.</summary>
    public static readonly Dictionary<GameObject, Action> Buttons = new Dictionary<GameObject, Action>();

    /// <summary>The visitors in level order, with the ingredients that the cook orders for each.</summary>
    public static readonly string[] Names = { "Дворник", "Наклз", "Тейлз", "Доктор Эггман" };
    static readonly string[][] Recipes =
    {
        new[] { "Лук", "Соя", "Картошка" }, new[] { "Ягоды", "Кофе", "Огурец" },
        new[] { "Мята", "Ягоды", "Слизь" }, new[] { "Черви", "Слизь", "Мох" },
    };

    public static readonly Dish[] Dishes = Names.Select((name, i) => new Dish
    {
        dishName = "Dish " + (i + 1),
        ingredientList = Recipes[i].ToList(),
        ingredientImages = Recipes[i].Select(item => new Sprite(item)).ToList(),
    }).ToArray();

    static readonly LetterSounds Letters = new LetterSounds
    {
        packName = "letters",
        sounds = new[] { "a", "b", "c" }.Select(letter => new AudioClip("letter " + letter, 0.05f)).ToList(),
    };

    public static void Register()
    {
        Buttons.Clear();
        Engine.Register(0, Menu);
        Engine.Register(1, Order);
        Engine.Register(2, Forest);
        Engine.Register(3, Receive);
        Engine.Register(4, Final);
    }

    static void Menu()
    {
        Add<Storage>(Obj("Storage"), "collectedItems", new List<string>());
        var managers = Obj("Managers");
        Add<LevelChanger>(managers);
        Add<GameManager>(managers);
        var changer = Add<SceneChanger>(managers);
        var ui = Music(managers, true);
        Voices(managers, true);
        var panel = Obj("ControlsPanel", 0, 0, null, false);
        Label("ControlsText", panel, "Arrows: walk. Space: talk.");
        var controls = Add<ControlsMenuManager>(managers, "controlsMenu", panel);
        MenuButton("Play", 1, ui.LoadOrderScene);
        MenuButton("Controls", 0, controls.SwitchVisibility);
        MenuButton("Exit", -1, changer.Exit);
    }

    static void Order()
    {
        var managers = Obj("Managers");
        var ui = Music(managers, true);
        Voices(managers, false);
        Add<GameManager>(managers);
        Add<StorageManager>(managers);
        Visitors();
        var panel = Obj("IngredientsPanel", 0, 2, null, false);
        var images = Enumerable.Range(1, 3).Select(i => Add<Image>(Obj("Ingredient " + i, i - 2, 2, panel))).ToArray();
        Cook(Add<IngredientsController>(Obj("Ingredients"), "dishes", Dishes.ToList(), "ingredientImages", images));
        Dialogue(managers, Button("Next", 6, -4, ui.LoadForestScene, false), panel, Obj("DishTab", 0, 2, null, false));
    }

    static void Forest()
    {
        var managers = Obj("Managers");
        var ui = Music(managers, true);
        var player = Obj("Player");
        player.tag = "Player";
        player.AddComponent<Player>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<SpriteRenderer>();
        var controller = player.AddComponent<PlayerController>();
        controller.speed = 3;
        controller.animator = player.AddComponent<Animator>();
        controller.anfas = new Sprite("player front");
        controller.back = new Sprite("player back");
        controller.right = new Sprite("player right");
        controller.left = new Sprite("player left");
        controller.stepsClips = new[] { new AudioClip("step 1", 0.3f), new AudioClip("step 2", 0.3f) };
        controller.stepsAudio = player.AddComponent<AudioSource>();
        var inventory = player.AddComponent<Inventory>();
        var slots = Obj("InventoryPanel", 0, -6);
        inventory.slots = Enumerable.Range(1, 8).Select(i => Obj("Slot " + i, i - 4.5f, -6, slots)).ToArray();
        inventory.isFool = new bool[8];
        var sounds = Obj("PlayerAudioSource");
        sounds.tag = "PlayerAudioSource";
        sounds.AddComponent<AudioSource>();

        // One prefab for each ingredient that the dishes name; the points are the three recipe
        // items' and one for each decoy left over.
        var spawner = Obj("SpawnPoint").AddComponent<SpawnPoint>();
        spawner.itemList = Recipes.SelectMany(recipe => recipe).Distinct().Select(item =>
        {
            var icon = Obj("Icon " + item);
            Add<Image>(icon).sprite = new Sprite(item);
            Engine.Prefab(icon);
            var prefab = Obj(item);
            Add<SpriteRenderer>(prefab).sprite = new Sprite(item);
            prefab.AddComponent<Collider2D>().isTrigger = true;
            var ingredient = prefab.AddComponent<Ingredient>();
            ingredient.itemName = item;
            ingredient.pickUpClip = new AudioClip("pickup " + item, 0.4f);
            ingredient.slotButton = icon;
            Engine.Prefab(prefab);
            return ingredient;
        }).ToList();
        spawner.spawnPointsList = Enumerable.Range(0, spawner.itemList.Count)
            .Select(i => Obj("Point " + (i + 1), -8 + 4 * (i % 5), i < 5 ? 4 : -4)).ToList();

        var end = Obj("EndPanel", 0, 0, null, false);
        Button("ToKitchen", 0, 0, ui.LoadReceiveScene, true, end);
        var timer = Obj("Timer", 7, 4);
        Add<CoroutineTimer>(timer, "time", 40f, "timerImage", Add<Image>(Obj("TimerImage", 6, 4, timer)),
            "timerText", Label("TimerText", timer), "TargetObj", player, "endPanel", end, "audioClip", new AudioClip("hurry up", 1.5f));

        var camera = Obj("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        Add<CameraController>(camera, "player", player.transform, "leftLimit", -15f, "rightLimit", 15f, "upLimit", 10f, "downLimit", -10f);

        var hint = Obj("Hint", 0, 3, null, false);
        Label("HintText", hint, "Bring the three ingredients of the order.");
        Add<HintShower>(managers, "hint", hint);
        var stop = Obj("Stop", 14, 9);
        Add<SpriteRenderer>(stop).sprite = new Sprite("stop");
        stop.AddComponent<Collider2D>();
        stop.AddComponent<StopButtonScript>();
    }

    static void Receive()
    {
        var managers = Obj("Managers");
        Music(managers, true);
        Voices(managers, false);
        var game = Add<GameManager>(managers);
        var levels = Add<LevelChanger>(managers);
        Visitors();
        Cook(null);
        Add<DeliveryChecker>(managers);
        var tab = Obj("DishTab", 0, 2, null, false);
        // Each visitor's result dishes in the order of Result: Bad, Neutral, Good.
        List<ResultDish> Results(int visitor) => new[] { "Bad", "Neutral", "Good" }.Select(grade => new ResultDish
        {
            dishName = $"{Dishes[visitor].dishName} ({grade})",
            description = $"{Names[visitor]} gets a {grade.ToLower()} dish.",
            sprite = new Sprite($"{Dishes[visitor].dishName} {grade}"),
        }).ToList();
        Add<DishTabManager>(managers, "dishName", Label("DishName", tab), "description", Label("Description", tab),
            "dishImage", Add<Image>(Obj("DishImage", 0, 2, tab)), "knucklesResultDishes", Results(1), "tailsResultDishes", Results(2),
            "eggmanResultDishes", Results(3), "janitorResultDishes", Results(0),
            "star2", Obj("Star 2", 1, 1, tab, false), "star3", Obj("Star 3", 2, 1, tab, false));
        Dialogue(managers, Button("Next", 6, -4, levels.SetNextLevel, false), null, tab);
        Button("Retry", -6, -4, game.ChangeLevel);
    }

    static void Final()
    {
        var managers = Obj("Managers");
        var ui = Music(managers, false);
        Voices(managers, true);
        Add<ScoreShower>(managers, "score", Add<TMP_Text>(Obj("Score", 0, 4)));
        var cookBubble = Obj("CookBubble", 2, -1, null, false);
        var playerBubble = Obj("PlayerBubble", -2, -1, null, false);
        Add<CreditsManager>(managers, "cookSpeechBubble", cookBubble, "playerSpeechBubble", playerBubble,
            "cookText", Label("CookText", cookBubble), "playerText", Label("PlayerText", playerBubble),
            "cookPhrases", Lines("Cook: thank you for playing.", "Cook: made by the team.", "Cook: see you!"),
            "playerPhrases", Lines("Player: thank you, cook!", "Player: bye!"));
        var changer = Add<SceneChanger>(managers);
        Button("Menu", -3, -4, ui.LoadMenuScene);
        Button("Restart", 0, -4, () => changer.ChangeScene(0));
        Button("Quit", 3, -4, ui.Quit);
    }

    static void Visitors()
    {
        var prefabs = Names.Select((name, i) =>
        {
            var visitor = Obj(name);
            Add<SpriteRenderer>(visitor).sprite = new Sprite(name);
            var voice = visitor.AddComponent<AudioSource>();
            voice.clip = new AudioClip(name + " theme", 3);
            if (name == "Наклз") voice.pitch = 1.5f;
            Add<Visitor>(visitor, "visitorName", name, "dish", Dishes[i],
                "orderPhrases", Lines($"{name}: hello, cook.", $"{name}: I'll take {Dishes[i].dishName}."),
                "receivePhrases", Lines($"{name}: yuck.", $"{name}: it will do.", $"{name}: delicious!"));
            Engine.Prefab(visitor);
            return visitor;
        }).ToArray();
        Add<VisitorSpawner>(Obj("VisitorSpawner"), "visitorPrefabs", prefabs, "visitorPos", Obj("VisitorPos", 3, 0).transform);
    }

    /// <summary>The cook, with one line fewer for each visitor than the visitor has, in the order that Cook reads.</summary>
    static void Cook(IngredientsController ingredients)
    {
        var cook = Obj("Cook", -3, 0);
        Add<SpriteRenderer>(cook).sprite = new Sprite("cook");
        cook.AddComponent<AudioSource>();
        Add<RecipeContainer>(cook, "dishes", Dishes.ToList());
        var phrases = new[] { "Наклз", "Тейлз", "Доктор Эггман", "Дворник" }.Select(name => Lines($"Cook: coming up, {name}.")).ToArray();
        Add<Cook>(cook, "cookName", "Cook", "phrasesArray", phrases, "ingredients", ingredients);
    }

    static void Dialogue(GameObject managers, GameObject next, GameObject ingredients, GameObject dishTab)
    {
        var visitorBubble = Obj("VisitorBubble", 3, 3, null, false);
        var cookBubble = Obj("CookBubble", -3, 3, null, false);
        Add<DialogueManager>(managers, "visitorsSpeechBubble", visitorBubble, "visitorsText", Label("VisitorText", visitorBubble),
            "cooksSpeechBubble", cookBubble, "cooksText", Label("CookText", cookBubble),
            "nextSceneButton", next, "showedIngredients", ingredients, "dishTab", dishTab);
    }

    /// <summary>Music and ambience that start low; AudioVolumeChanger fades them up where asked.</summary>
    static UIManager Music(GameObject managers, bool fadeUp)
    {
        var music = Obj("Music").AddComponent<AudioSource>();
        var ambience = Obj("Ambience").AddComponent<AudioSource>();
        music.volume = ambience.volume = 0.1f;
        if (fadeUp) Add<AudioVolumeChanger>(managers, "musicAudioSource", music, "atmAudioSource", ambience);
        return Add<UIManager>(managers, "musicAudioSource", music, "atmAudioSource", ambience);
    }

    /// <summary>AudioManager; in scenes 0 and 4 also the "Player" and "Cook" voices that it finds by name.</summary>
    static void Voices(GameObject managers, bool speakers)
    {
        Add<AudioManager>(managers, "letterSounds", Letters);
        if (!speakers) return;
        Obj("Player", -2, -3).AddComponent<AudioSource>();
        Obj("Cook", 2, -3).AddComponent<AudioSource>();
    }

    static void MenuButton(string name, float y, Action onClick)
    {
        var button = Obj(name, 0, y);
        Buttons[button] = onClick;
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<Collider2D>();
        Add<ActiveButtonScript>(button, "on", new Sprite(name + " on"), "off", new Sprite(name + " off"));
    }

    static GameObject Button(string name, float x, float y, Action onClick, bool shown = true, GameObject parent = null)
    {
        var button = Obj(name, x, y, parent, shown);
        Add<Image>(button).sprite = new Sprite(name);
        Buttons[button] = onClick;
        return button;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Add<Text>(Obj(name, parent.transform.position.x, parent.transform.position.y, parent));
        label.text = text;
        return label;
    }

    static Phrases Lines(params string[] lines) => new Phrases { phrases = lines.ToList() };

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool shown = true)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent?.transform);
        made.transform.position = new Vector3(x, y);
        if (!shown) made.SetActive(false);
        return made;
    }

    /// <summary>Adds a component and sets its fields, as the scene would, by name and value pairs.</summary>
    static T Add<T>(GameObject owner, params object[] fields) where T : Component, new()
    {
        var component = owner.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2) Engine.SetField(component, (string)fields[i], fields[i + 1]);
        return component;
    }
}
