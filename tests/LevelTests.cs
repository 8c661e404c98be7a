/*
 * Checks the level's ball, CameraFollow and ChestOpen scripts in a scene from Scenes.Level, after
 * the one quarter-second frame that the constructor runs for every test. Hits and touches go
 * through Level.Hit and Level.Touch. Results are read from GameManager, PlayerPrefs, the Rigidbody
 * velocity, the objects' active flags and the spawner's private chest list.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    readonly Level level;

    public LevelTests()
    {
        level = Scenes.Level();
        Scenes.Run(0.25f);
    }

    [Fact]
    public void CameraMovesAnEighthOfTheWayAndFacesTheBall()
    {
        // Trace: the ball at the origin plus the offset gives (0, 3, -6), and an eighth of the way
        // from (0, 11, -14) gives (0, 10, -13); facing the origin from there gives (0, -10, 13)
        // divided by the square root of 100 + 169.
        level.Camera.transform.position = new Vector3(0, 11, -14);
        Scenes.Run(0.25f);
        var position = level.Camera.transform.position;
        Assert.Equal(new[] { 0f, 10f, -13f }, new[] { position.x, position.y, position.z });
        var forward = level.Camera.transform.forward;
        Assert.Equal(new[] { 0f, -10f / MathF.Sqrt(269), 13f / MathF.Sqrt(269) }, new[] { forward.x, forward.y, forward.z });
    }

    [Fact]
    public void ChestSpawnsUnderTheSpawner()
    {
        var chest = Assert.Single(Scenes.Spawned(level.Chests));
        Assert.Same(level.Chests.transform, chest.transform.parent);
        Assert.Equal((600f, 1000f, 500f), (chest.transform.position.x, chest.transform.position.y, chest.transform.position.z));
        Assert.Contains(chest.name, level.Chests.Collections.Select(prefab => prefab.name));
    }

    [Fact]
    public void ChestNeverRepeatsThePreviousPrefab()
    {
        for (int i = 0; i < 20; i++)
            level.Chests.SpawnTile();
        var names = Scenes.Spawned(level.Chests).Select(chest => chest.name).ToList();
        // Skip(1).Zip pairs each name with the one before it, so any two neighbours that match
        // fail the test.
        Assert.All(names.Skip(1).Zip(names), pair => Assert.NotEqual(pair.First, pair.Second));
    }

    [Fact]
    public void SingleChestPrefabIsAlwaysSpawned()
    {
        SceneLoop.Clear();
        var single = Scenes.Level();
        // The list is cut to one prefab before the level's first frame, so the spawn from that
        // frame also has only this prefab to choose from.
        single.Chests.Collections = single.Chests.Collections.Take(1).ToArray();
        Scenes.Run(0.25f);
        single.Chests.SpawnTile();
        Assert.All(Scenes.Spawned(single.Chests), chest => Assert.Equal(single.Chests.Collections[0].name, chest.name));
    }

    [Fact]
    public void BallBouncesOffTheGround()
    {
        level.Hit(level.Ground);
        // The ball starts at rest and the stub has no physics, so the velocity is exactly what the
        // hit set.
        Assert.Equal((0f, 7f, 0f), (level.Ball.rb.velocity.x, level.Ball.rb.velocity.y, level.Ball.rb.velocity.z));
    }

    [Fact]
    public void SpikesTakeALifeAndDestroyTheBall()
    {
        level.Hit(level.Spikes);
        Assert.Equal(-1, GameManager.Can);
        Assert.False(level.Ball.gameObject);
    }

    [Fact]
    public void CoinIsCountedWithARandomPitch()
    {
        level.Touch(level.Coin);
        Assert.InRange(level.Ball.GetComponent<AudioSource>().pitch, 0.5f, 0.6f);
        Assert.Equal((1, 1), (GameManager.Coin, GameManager.ToplananCoin));
        Assert.False(level.Coin);
    }

    [Theory]
    [InlineData("iron", "iron", "I")]
    [InlineData("wood", "wood", "W")]
    [InlineData("food", "et", "F")]
    public void PickupAddsTenAndShowsItsIconForTwoSeconds(string tag, string key, string icon)
    {
        // Picks the pickup whose tag matches the row; food is stored under the et key.
        var pickup = new[] { level.Iron, level.Wood, level.Food }.Single(p => p.CompareTag(tag));
        var shown = (GameObject)typeof(ball).GetField(icon).GetValue(level.Ball);
        level.Touch(pickup);
        Assert.Equal(10, PlayerPrefs.GetInt(key));
        Assert.False(pickup);
        // After 1.75 s the icon is still shown, and after one more frame it is hidden, so it hides
        // at the two-second mark.
        Scenes.Run(1.75f);
        Assert.True(shown.activeSelf);
        Scenes.Run(0.25f);
        Assert.False(shown.activeSelf);
    }
}
