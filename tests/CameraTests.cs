/*
 * Checks that the main camera in the forest scene follows the player step by step and stays inside
 * the right limit; Game.Start(1, 2) reaches that scene through the menu and order scenes.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    [Fact]
    public void CameraClosesInStepByStepAndKeepsTheViewInsideTheLimits()
    {
        Game.Start(1, 2);
        var camera = Game.Find("Main Camera").transform;
        var player = Game.Find("Player").transform;
        Game.Do("hold up 0.5", "wait 0.1");
        float gap = player.position.y - camera.position.y;
        Engine.Step();
        Assert.Equal(gap * 0.98f, player.position.y - camera.position.y, 4);
        Assert.Equal(-10, camera.position.z);

        // The right limit less half the view's width (orthographic size 5, aspect 16:9).
        float edge = 15 - 5 * 16f / 9;
        // Worked: 15 - 8.889 = 6.111, so eight one-second walks right carry the player past x = 20
        // while the camera must stop at 6.111.
        for (int i = 0; i < 8; i++)
        {
            Game.Do("hold right 1");
            Assert.True(camera.position.x <= edge + 1e-4f);
        }
        Assert.True(player.position.x > 20);
        Assert.Equal(edge, camera.position.x, 3);
    }
}
