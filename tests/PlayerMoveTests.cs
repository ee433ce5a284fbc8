/*
 * Builds scene 5 by hand from a tagged ground collider and a body carrying the player's movement,
 * animation and sound scripts, then checks that touching the ground sets the grounded flag, clears
 * isJumping, feeds speed to the animator and plays the landing clip once.
 */
using UnityEngine;
using Xunit;

public class PlayerMoveTests
{
    [Fact]
    public void StandingOnGroundDrivesTheAnimatorAndTheLandingSound()
    {
        Game.Start();
        Engine.Register(5, () =>
        {
            var ground = new GameObject("Ground") { tag = "Ground" };
            ground.AddComponent<Collider2D>().size = new Vector2(20, 1);
            var body = new GameObject("Body");
            body.transform.position = new Vector3(0, 3);
            body.AddComponent<Rigidbody2D>();
            body.AddComponent<Collider2D>();
            body.AddComponent<Animator>();
            body.AddComponent<PlayerMove>();
            body.AddComponent<PlayerAnim>();
            body.AddComponent<PlayerSound>().footsteps = new AudioClip("landing", 0.3f);
        });
        Engine.LoadScene(5);
        var rb = Game.Get<Rigidbody2D>("Body");
        var animator = Game.Get<Animator>("Body");

        // A leftward velocity of -2 gives speed 2, so the animator receives the absolute
        // horizontal speed; lifting the body to y = 3 then drops speed to 0 and sets isJumping.
        rb.position = new Vector2(0, 1);
        rb.velocity = new Vector2(-2, 0);
        Engine.Step();
        Assert.True(Game.Get<PlayerMove>("Body").isGrounded);
        Assert.False(animator.GetBool("isJumping"));
        Assert.Equal(2, animator.GetFloat("speed"));
        Assert.Equal(1, Game.Count("landing plays"));

        rb.position = new Vector2(0, 3);
        Engine.Step();
        Assert.False(Game.Get<PlayerMove>("Body").isGrounded);
        Assert.True(animator.GetBool("isJumping"));
        Assert.Equal(0, animator.GetFloat("speed"));
    }
}
