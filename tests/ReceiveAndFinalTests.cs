/*
 * Covers the receive scene 3, where the ordered dish is graded, and the final scene 4 with its
 * score and alternating credits, plus a full run over all four levels and both quit buttons.
 * Receive sets the level, loads scene 1 so that the level's ingredient list is set, then adds the
 * collected items and loads scene 3; the items go in after scene 1 because entering it empties
 * collectedItems.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ReceiveAndFinalTests
{
    /// <summary>Orders at the level, collects the items given, then enters the receive scene.</summary>
    static void Receive(int level, params string[] collected)
    {
        Game.Start();
        Storage.Instance.GameLevel = level;
        Engine.LoadScene(1);
        Engine.Step();
        Storage.Instance.collectedItems.AddRange(collected);
        Engine.LoadScene(3);
        Game.Do("wait 1.1");
    }

    [Theory]
    [InlineData(3, Result.Good, "Good")]
    [InlineData(2, Result.Neutral, "Neutral")]
    [InlineData(1, Result.Bad, "Bad")]
    public void GradeScoreAndDishTabFollowTheIngredientsCollected(int matching, Result grade, string name)
    {
        // Worked: matching 1 gives Картошка, Мох, Картошка, which earns 1 point, so neither the
        // decoy nor the repeated item scores; stars 2 and 3 appear at 2 and 3 matches.
        Receive(1, new[] { "Картошка", "Соя", "Лук" }.Take(matching).Append("Мох").Append("Картошка").ToArray());
        Assert.Equal(grade, DeliveryChecker.Instance.Assessment);
        Assert.Equal(matching, Storage.Instance.Points);
        Assert.Equal($"Dish 1 ({name})", Game.Get<Text>("DishName").text);
        Assert.Equal($"Дворник gets a {name.ToLower()} dish.", Game.Get<Text>("Description").text);
        Assert.Equal($"Dish 1 {name}", Game.Get<Image>("DishImage").sprite.name);
        Assert.Equal(matching >= 2, Game.Find("Star 2") != null);
        Assert.Equal(matching == 3, Game.Find("Star 3") != null);
    }

    [Fact]
    public void ReceiveDialogueGivesTheReactionThenTheVerdictAndKnucklesOwnClip()
    {
        Receive(2, "Кофе", "Огурец");
        Assert.Equal("Bon appetit, Наклз!", Game.Get<Text>("CookText").text);
        Assert.NotNull(Game.Find("DishTab"));
        Game.Do("wait 2.1", "space");
        Assert.Equal("Наклз: it will do.", Game.Get<Text>("VisitorText").text);
        Assert.Null(Game.Find("Next"));

        var voice = Game.Find("Наклз(Clone)").GetComponent<AudioSource>();
        // Наклз's voice source plays at pitch 1.5 during the talk and is back at 1 once the
        // verdict line starts his theme clip.
        Assert.Equal(1.5f, voice.pitch);
        Game.Do("wait 2.1", "space");
        Assert.Equal("Ты мог бы и лучше, Соник.", Game.Get<Text>("CookText").text);
        Assert.Null(Game.Find("DishTab"));
        Assert.NotNull(Game.Find("Next"));
        Assert.Equal(1, Game.Count("Наклз theme plays on Наклз(Clone)"));
        Assert.Equal(1, voice.pitch);
    }

    [Fact]
    public void NextRaisesTheLevelToTheNextVisitorAndEndsAfterTheFourth()
    {
        Receive(1);
        // Talk(2) runs the reaction and verdict so that Next appears; from level 1 it raises
        // GameLevel to 2 and brings the next visitor, while from level 4 it goes to the final
        // scene 4.
        Game.Talk(2);
        Game.Do("click Next", "wait 1.1");
        Assert.Equal(2, Storage.Instance.GameLevel);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Game.Find("Наклз(Clone)"));

        Receive(4);
        Game.Talk(2);
        Game.Do("click Next", "wait 1.1");
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void FinalShowsTheScoreAndAlternatesCreditsUntilOneSideRunsOut()
    {
        Game.Start();
        // Points are set before scene 4 loads, so the score text shows 9 after the 2.1-second
        // wait.
        Storage.Instance.Points = 9;
        Engine.LoadScene(4);
        Game.Do("wait 2.1");
        Assert.Equal("Score: 9", Game.Get<TMP_Text>("Score").text);
        Assert.Equal("Cook: thank you for playing.", Game.Get<Text>("CookText").text);
        Assert.True(Game.Count("plays on Cook") > 0);
        Game.Do("wait 2.1", "space");
        Assert.Equal("Player: thank you, cook!", Game.Get<Text>("PlayerText").text);
        Assert.Null(Game.Find("CookBubble"));
        Assert.True(Game.Count("plays on Player") > 0);
        // The credits alternate between cook and player until the cook's last line; the final
        // Space closes both bubbles, the cook's bubble lasting between 1.1 and 1.3 seconds.
        Game.Talk(3);
        Assert.Equal("Cook: see you!", Game.Get<Text>("CookText").text);
        Game.Do("space", "wait 1.1");
        Assert.NotNull(Game.Find("CookBubble"));
        Game.Do("wait 0.2");
        Assert.Null(Game.Find("CookBubble"));
        Assert.Null(Game.Find("PlayerBubble"));
    }

    [Fact]
    public void AWholeRunThroughTheButtonsEndsInTheFinalAndStartsAgainFromTheMenu()
    {
        Game.Start();
        Game.Do("wait 1.2", "click Play", "wait 1.1");
        for (int level = 1; level <= 4; level++)
        {
            Assert.NotNull(Game.Find(Scenes.Names[level - 1] + "(Clone)"));
            Game.Do("wait 1");
            Game.Talk(4);
            // Each level: the order talk, Next to the forest, a walk up to the item at (0, 4),
            // waiting out the timer, ToKitchen to receive, then reaction, verdict and Next; four
            // levels give Score: 4.
            Game.Do("click Next", "wait 1.1", "hold up 1.5", "wait 40", "click ToKitchen", "wait 1.1", "wait 1");
            Game.Talk(2);
            Game.Do("click Next", "wait 1.1");
        }
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Score: 4", Game.Get<TMP_Text>("Score").text);

        // Menu returns to scene 0, whose reset brings back level 1 and 0 points, so Play reaches
        // the first visitor again.
        Game.Do("click Menu", "wait 1.1", "wait 1.2", "click Play", "wait 1.1");
        Assert.Equal((1, 0), (Storage.Instance.GameLevel, Storage.Instance.Points));
        Assert.NotNull(Game.Find("Дворник(Clone)"));
    }

    [Fact]
    public void TheQuitButtonsEndTheGame()
    {
        Game.Start();
        Game.Do("click Exit");
        Assert.True(Engine.QuitRequested);

        Game.Start();
        Engine.LoadScene(4);
        // Exit in the menu and Quit in the final scene both set QuitRequested.
        Game.Do("click Quit");
        Assert.True(Engine.QuitRequested);
    }
}
