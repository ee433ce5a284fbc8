/*
 * Covers scene 0, the menu, and scene 1, where a visitor orders: resetting the Storage kept across
 * loads, fading music and ambience, toggling the Controls panel, the alternating order dialogue,
 * the ingredient list for a level and the hover sprite of menu buttons. Each test begins with
 * Game.Start() alone, so only the menu is loaded until a test loads another scene itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuAndOrderTests
{
    [Fact]
    public void MenuResetsTheKeptStorageFadesUpAndPlayFadesOutToTheOrderScene()
    {
        Game.Start();
        var storage = Storage.Instance;
        // Level and points are set before the menu reloads, so the checks show the menu resets
        // them to 1 and 0 on the same Storage object rather than a new one.
        storage.GameLevel = 3;
        storage.Points = 7;
        Engine.LoadScene(0);
        Game.Do("wait 1.2");
        Assert.Same(storage, Object.FindObjectOfType<Storage>());
        Assert.Same(storage, Storage.Instance);
        Assert.Equal((1, 0), (storage.GameLevel, storage.Points));
        var music = Game.Get<AudioSource>("Music");
        var ambience = Game.Get<AudioSource>("Ambience");
        Assert.True(music.volume >= 0.7f && ambience.volume >= 0.7f);

        Game.Do("click Play", "wait 0.5");
        // Half a second after Play both sources are fading below 0.7 but scene 0 is still active;
        // by 1.1 seconds ambience is at 0 and scene 1 has loaded.
        Assert.True(music.volume > 0 && music.volume < 0.7f && ambience.volume < 0.7f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Game.Do("wait 0.6");
        Assert.Equal(0, ambience.volume);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Contains("scene 1 loaded", Game.Lines);
    }

    [Fact]
    public void ControlsTogglesThePanelAndTheVoicePlaysOnOpening()
    {
        Game.Start();
        Game.Do("click Controls", "wait 2.5");
        Assert.True(Game.Find("ControlsPanel").activeSelf);
        Assert.Equal(20, Game.Count("plays on Player"));

        // Lines are counted only from here, so the close must play nothing and the reopening must
        // again play the voice 20 times.
        int mark = Game.Lines.Count;
        Game.Do("click Controls", "wait 1");
        Assert.Null(Game.Find("ControlsPanel"));
        Assert.Equal(0, Game.Count("plays on", mark));

        Game.Do("click Controls", "wait 2.5");
        Assert.NotNull(Game.Find("ControlsPanel"));
        Assert.Equal(20, Game.Count("plays on Player", mark));
    }

    [Fact]
    public void OrderDialogueAlternatesSpeakersAndEndsWithTheOrderAndTheIngredients()
    {
        Game.Start();
        // Play at 1.2 seconds and 1.1 seconds of fade load scene 1 with the level 1 visitor cloned
        // from its prefab.
        Game.Do("wait 1.2", "click Play", "wait 1.1");
        Assert.NotNull(Game.Find("Дворник(Clone)"));
        Game.Do("wait 1");
        var cook = Game.Get<Text>("CookText");
        Assert.Equal("Дворник, давно не виделись!", cook.text);
        Assert.True(Game.Count("plays on Cook") > 0);
        // After the cook's greeting the speakers alternate, and each Space hides the bubble of
        // whoever spoke last.
        Game.Do("wait 1", "space");
        Assert.Null(Game.Find("VisitorBubble"));

        Game.Do("wait 1", "space");
        Assert.Equal("Дворник: hello, cook.", Game.Get<Text>("VisitorText").text);
        Assert.Null(Game.Find("CookBubble"));
        Assert.True(Game.Count("plays on Дворник(Clone)") > 0);
        Game.Do("wait 2", "space");
        Assert.Equal("Cook: coming up, Дворник.", cook.text);
        Game.Do("wait 2", "space");
        Assert.Equal("Дворник: I'll take Dish 1.", Game.Get<Text>("VisitorText").text);
        // Next stays hidden while the visitor names the dish and appears only with the cook's
        // order line.
        Assert.Null(Game.Find("Next"));

        int mark = Game.Lines.Count;
        Game.Do("wait 2", "space");
        Assert.Equal("Соник! Чтобы в этот раз без ошибок! Принеси мне лук, сою и картошку.", cook.text);
        Assert.True(Game.Count("plays on Cook", mark) > 0);
        Assert.NotNull(Game.Find("Next"));
        var shown = Enumerable.Range(1, 3).Select(i => Game.Get<Image>("Ingredient " + i).sprite);
        // The three ingredient images come from the first dish in Scenes.Dishes, the level 1 dish.
        Assert.Equal(Scenes.Dishes[0].ingredientImages, shown);
        // The ingredients panel is still shown 4.9 seconds after the order and gone by 5.1
        // seconds.
        Game.Do("wait 4.9");
        Assert.NotNull(Game.Find("IngredientsPanel"));
        Game.Do("wait 0.2");
        Assert.Null(Game.Find("IngredientsPanel"));
        Assert.Null(Game.Find("CookBubble"));
    }

    [Fact]
    public void OrderDialogueThatEndsOnTheVisitorsTurnGivesTheOrderInTheCooksBubble()
    {
        Game.Start();
        Engine.LoadScene(1);
        var two = new Phrases { phrases = new List<string> { "Cook: one.", "Cook: two." } };
        // Four two-line phrase sets replace the cook's phrasesArray, changing how many lines come
        // before the order, so that after four talk turns the next Space gives the order while the
        // visitor's bubble is closed.
        Engine.SetField(Cook.Instance, "phrasesArray", new[] { two, two, two, two });
        Game.Do("wait 1.1");
        Game.Talk(4);

        int mark = Game.Lines.Count;
        Game.Do("space");
        Assert.NotNull(Game.Find("CookBubble"));
        Assert.Equal("Соник! Чтобы в этот раз без ошибок! Принеси мне лук, сою и картошку.", Game.Get<Text>("CookText").text);
        Assert.Null(Game.Find("VisitorBubble"));
        Game.Do("wait 0.5");
        Assert.True(Game.Count("plays on Cook", mark) > 0);
        // The order line is voiced by the cook only, with nothing played on the visitor's clone
        // after it.
        Assert.Equal(0, Game.Count("plays on Дворник(Clone)", mark));
        Assert.NotNull(Game.Find("Next"));
    }

    [Fact]
    public void EnteringTheOrderSceneClearsCollectedItemsAndTakesTheVisitorsDish()
    {
        Game.Start();
        // A leftover item and level 2, set before scene 1 loads, show that entering it empties
        // collectedItems and takes the ingredient list from the level 2 visitor's dish.
        Storage.Instance.collectedItems.Add("Мох");
        Storage.Instance.GameLevel = 2;
        Engine.LoadScene(1);
        Engine.Step();
        Assert.Empty(Storage.Instance.collectedItems);
        Assert.Equal(new[] { "Ягоды", "Кофе", "Огурец" }, Storage.Instance.GiveIngredientList());
    }

    [Fact]
    public void HoveringAMenuButtonSwitchesItToTheOnSprite()
    {
        Game.Start();
        var sprite = Game.Get<SpriteRenderer>("Exit");
        Assert.Equal("Exit off", sprite.sprite.name);
        Game.Do("hover Exit");
        Assert.Equal("Exit on", sprite.sprite.name);
    }
}
