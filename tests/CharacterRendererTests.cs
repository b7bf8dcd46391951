/*
 * Checks what the renderer plays on the animator as the walking direction changes, and the index
 * that DirectionToIndex gives each of four directions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterRendererTests
{
    [Fact]
    public void FacesTheWayItLastWalked()
    {
        var player = new GameObject("Player");
        var animator = player.AddComponent<Animator>();
        var renderer = player.AddComponent<CharacterRenderer>();

        // A zero direction plays the front idle before any walking, but the left idle after a step
        // left.
        renderer.SetDirections(new Vector2(0, 0));
        Assert.Equal("PlayerIdleFront", animator.playing);
        renderer.SetDirections(new Vector2(-1, 0));
        Assert.Equal("PlayerWalkingLeft", animator.playing);
        renderer.SetDirections(new Vector2(0, 0));
        Assert.Equal("PlayerIdleLeft", animator.playing);

        var directions = new[] { Vector2.up, new Vector2(-1, 0), new Vector2(0, -1), new Vector2(1, 0) };
        // Up, left, down and right give 0 to 3, counting counterclockwise from up.
        Assert.Equal(new[] { 0, 1, 2, 3 }, directions.Select(d => CharacterRenderer.DirectionToIndex(d, 4)));
    }
}
