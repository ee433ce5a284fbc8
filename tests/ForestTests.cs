/*
 * Exercises the forest scene, reached through Game.Start(1, 2): ingredient spawning at the ten
 * numbered points, arrow-key movement and animation, pickup into the inventory slots, the
 * countdown with its end panel, the hint on Space and the Stop sprite's click. Spawned and At find
 * ingredients by scanning what Engine.Shown returns, and At needs exactly one ingredient at the
 * exact coordinates, since Single throws otherwise.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ForestTests
{
    static Ingredient[] Spawned() =>
        Engine.Shown().Select(g => g.GetComponent<Ingredient>()).Where(i => i != null).ToArray();

    static Ingredient At(float x, float y) =>
        Spawned().Single(i => i.transform.position.x == x && i.transform.position.y == y);

    [Fact]
    public void EachRecipeItemSpawnsOnceAtItsOwnPointAndDecoysFillTheRest()
    {
        Game.Start(1, 2);
        var spawned = Spawned();
        var points = Enumerable.Range(1, 10).Select(i => Game.Find("Point " + i).transform.position.ToString());
        // Sorted position strings must match, so each point holds one ingredient and none sits off
        // a point.
        Assert.Equal(points.OrderBy(p => p), spawned.Select(i => i.transform.position.ToString()).OrderBy(p => p));
        Assert.Equal(10, spawned.Select(i => i.itemName).Distinct().Count());
        // Subset checks the storage's ingredient list against the spawned names, so every recipe
        // item spawns; the remaining items are decoys.
        Assert.Subset(spawned.Select(i => i.itemName).ToHashSet(), Storage.Instance.GiveIngredientList().ToHashSet());
    }

    [Fact]
    public void ArrowsMoveThePlayerAndAnimateItUntilTheTimeIsOut()
    {
        Game.Start(1, 2);
        var player = Game.Find("Player");
        var animator = player.GetComponent<Animator>();
        Game.Do("hold right 1");
        // AnimationNum is 3 while moving right, 1 while moving up-left and 0 once the player
        // stands still.
        Assert.Equal(3, animator.GetInteger("AnimationNum"));
        Assert.True(Game.Count("plays on Player") > 0);
        Game.Do("wait 0.1");
        Assert.Equal(3f, player.transform.position.x, 3);
        Assert.Equal(0, animator.GetInteger("AnimationNum"));
        Game.Do("hold up left 0.5");
        Assert.Equal(1, animator.GetInteger("AnimationNum"));

        // Forty seconds outlasts the round timer, after which arrows neither move the player nor
        // change its animation.
        Game.Do("wait 40");
        var stopped = player.transform.position;
        Game.Do("hold right 1");
        Assert.Equal(stopped.x, player.transform.position.x);
        Assert.Equal(0, animator.GetInteger("AnimationNum"));
    }

    [Fact]
    public void WalkingIntoAnIngredientStoresItUntilTheSlotsAreFull()
    {
        Game.Start(1, 2);
        var first = At(0, 4).itemName;
        Game.Do("hold up 1.5");
        Assert.Equal(new[] { first }, Storage.Instance.collectedItems);
        // The picked item's icon is cloned under the first slot, and the world ingredient's clone
        // is destroyed once.
        Assert.Same(Game.Find("Slot 1").transform, Game.Find($"Icon {first}(Clone)").transform.parent);
        Assert.Equal(1, Game.Count($"pickup {first} plays on PlayerAudioSource"));
        Assert.Equal(1, Game.Count($"{first}(Clone) destroyed"));

        var second = At(0, -4).itemName;
        // With every entry of isFool set to true, the next ingredient is destroyed on contact
        // without being stored or playing a pickup sound.
        Game.Find("Player").GetComponent<Inventory>().isFool = Enumerable.Repeat(true, 8).ToArray();
        Game.Do("hold down 3");
        Assert.Equal(1, Game.Count($"{second}(Clone) destroyed"));
        Assert.Equal(new[] { first }, Storage.Instance.collectedItems);
        Assert.Equal(0, Game.Count($"pickup {second}"));
    }

    [Fact]
    public void TimerCountsDownWarnsUnder35SecondsAndEndsTheRound()
    {
        Game.Start(1, 2);
        var text = Game.Get<Text>("TimerText");
        Game.Do("wait 1");
        Assert.Equal("00 : 38", text.text);
        // At 4.9 seconds no warning has sounded yet; by 8.1 seconds the hurry-up sound has played
        // three times.
        Game.Do("wait 3.9");
        Assert.Equal(0, Game.Count("hurry up"));
        Game.Do("wait 3.2");
        Assert.Equal(3, Game.Count("hurry up plays on PlayerAudioSource"));
        Assert.Null(Game.Find("EndPanel"));

        Game.Do("wait 32");
        Assert.Equal("00 : 00", text.text);
        Assert.NotNull(Game.Find("EndPanel"));
        // ToKitchen leads to build index 3, the receive scene, after a 1.1-second wait.
        Game.Do("click ToKitchen", "wait 1.1");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void HintShowsAtFourSecondsAndSpaceHidesIt()
    {
        Game.Start(1, 2);
        // A Space at 2 seconds comes before the hint, so it must not stop the hint from appearing
        // at 4 seconds.
        Game.Do("wait 2", "space");
        Assert.Null(Game.Find("Hint"));
        Game.Do("wait 2");
        Assert.NotNull(Game.Find("Hint"));
        Game.Do("space");
        Assert.Null(Game.Find("Hint"));
    }

    [Fact]
    public void ClickingTheStopSpriteLogsClick()
    {
        Game.Start(1, 2);
        Game.Do("click Stop");
        Assert.Contains("log: Click", Game.Lines);
    }
}
