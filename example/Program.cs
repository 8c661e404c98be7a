// The start: does the Unity engine's part for the game's scripts. It builds the camp and the level
// from the real scripts, wires their fields as a saved scene would, runs frames through the
// stand-in's SceneLoop, and delivers button clicks and physics hits. Run: dotnet run --project example
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the level's scripts and the tagged objects the ball can meet, so that Main and LevelTests
/// can raise a hit on any of them by field.
/// </summary>
public class Level
{
    public ball Ball;
    public CameraFollow Camera;
    public ChestOpen Chests;
    public GameObject Ground, Spikes, Coin, Iron, Wood, Food;

    /// <summary>The physics engine's part: the ball hits a solid object, or enters a trigger.</summary>
    public void Hit(GameObject other) => Ball.OnCollisionEnter(new Collision(other));
    /// <summary>
    /// Hit wraps the object in a new Collision, and Touch passes the object's Collider; an object
    /// without a Collider would make OnTriggerEnter receive null, which is why Tagged adds one.
    /// </summary>
    public void Touch(GameObject other) => Ball.OnTriggerEnter(other.GetComponent<Collider>());
}

/// <summary>
/// Builds scenes in code in place of a saved scene; each GameObject joins SceneLoop's list when it
/// is constructed, so the next SceneLoop.Frame gives its scripts Awake and Start.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// An object made with active false gets no frames and no coroutine steps from SceneLoop until
    /// a script shows it with SetActive(true).
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Sets a public instance field by name through reflection; a misspelt name makes GetField
    /// return null and the call throw a NullReferenceException.
    /// </summary>
    static void Wire(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    static GameObject Tagged(string tag)
    {
        var go = Obj(tag);
        go.tag = tag;
        go.AddComponent<Collider>();
        return go;
    }

    public static (CAMP camp, Buildings buildings) Camp()
    {
        // The three kale objects start hidden; CastleGrowsWithKingdomPoints expects at most one of
        // them to be shown after a frame, chosen by KingdomPoint.
        var camp = Obj("Camp").AddComponent<CAMP>();
        foreach (var name in new[] { "kale1", "kale2", "kale3" })
            Wire(camp, name, Obj(name, false));
        // HudShowsTheResources expects these labels to show KingdomPoint, et, wood and iron, in
        // this order.
        foreach (var name in new[] { "KingPoint", "PlayerEt", "PlayerBalik", "PlayerTool" })
            Wire(camp, name, Obj(name).AddComponent<Text>());

        var buildings = Obj("Buildings").AddComponent<Buildings>();
        foreach (var name in new[] { "milekazanc", "minekazanc", "woodkazanc" })
            Wire(buildings, name, Obj(name).AddComponent<Text>());
        // BuildButton starts shown and BuildPanel, CloseButton and yokyok start hidden, the same
        // state that CloseMenu leaves, as MenuOpensAndCloses checks.
        Wire(buildings, "BuildButton", Obj("BuildButton"));
        foreach (var name in new[] { "BuildPanel", "CloseButton", "yokyok" })
            Wire(buildings, name, Obj(name, false));
        // Each building model pays its resource at the rate that Buildings.Update gives its level.
        var kinds = new[] { ("mile", "Mille0", "et", new[] { 2, 10, 15 }), ("mine", "Mine0", "iron", new[] { 2, 6, 10 }), ("wood", "Wood0", "wood", new[] { 2, 8, 12 }) };
        // Wires nine buttons and nine payers from concatenated names, such as milebuton2 and
        // Mille02, which pays et at 10; each name must match a public Buildings field exactly or
        // Wire throws.
        foreach (var (button, model, odul, rates) in kinds)
            for (int level = 1; level <= 3; level++)
            {
                Wire(buildings, button + "buton" + level, Obj(button + "buton" + level));
                // The payer starts hidden, so its BinaOdeme gets no frames until something shows
                // its object.
                var pay = Obj(model + level, false).AddComponent<BinaOdeme>();
                pay.odul = odul;
                pay.miktar = rates[level - 1];
                Wire(buildings, model + level, pay.gameObject);
            }
        return (camp, buildings);
    }

    public static Level Level()
    {
        // The ball's fields are set directly, while the AudioSource is only added, so it can be
        // reached only through GetComponent, as CoinIsCountedWithARandomPitch does.
        var ball = Obj("Ball").AddComponent<ball>();
        ball.gameObject.AddComponent<AudioSource>();
        ball.rb = ball.gameObject.AddComponent<Rigidbody>();
        ball.impact = new AudioClip { name = "impact" };
        ball.loselose = new AudioClip { name = "loselose" };
        ball.W = Obj("W", false);
        ball.F = Obj("F", false);
        ball.I = Obj("I", false);

        var camera = Obj("Camera").AddComponent<CameraFollow>();
        camera.transform.position = new Vector3(0, 10, -20);
        camera.target = ball.transform;
        camera.offset = new Vector3(0, 3, -6);

        // The spawner is its own spawn point, so ChestSpawnsUnderTheSpawner expects each chest to
        // be parented to this object's transform.
        var chests = Obj("ChestSpawner").AddComponent<ChestOpen>();
        chests.Collections = new[] { Obj("WoodenChest"), Obj("GoldenChest") };
        chests.spawnPosition = chests.gameObject;

        return new Level
        {
            Ball = ball, Camera = camera, Chests = chests, Ground = Tagged("zemin"), Spikes = Tagged("kazik"),
            Coin = Tagged("coin"), Iron = Tagged("iron"), Wood = Tagged("wood"), Food = Tagged("food"),
        };
    }

    /// <summary>The chests that ChestOpen has spawned, from its own list.</summary>
    public static List<GameObject> Spawned(ChestOpen chests) =>
        (List<GameObject>)typeof(ChestOpen).GetField("activeTiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chests);

    /// <summary>Runs frames of a quarter second until the given time has passed.</summary>
    public static void Run(float seconds)
    {
        // Frames last a fixed 0.25 s, so a duration is rounded up to whole frames: Run(0.3f) runs
        // two frames, or 0.5 s, and Run(0) runs none.
        for (float passed = 0; passed < seconds; passed += 0.25f)
            SceneLoop.Frame(0.25f);
    }
}

public static class Program
{
    public static void Main()
    {
        // The camp, with the resources of a saved game.
        PlayerPrefs.SetInt("et", 1200);
        PlayerPrefs.SetInt("wood", 400);
        PlayerPrefs.SetInt("iron", 200);
        PlayerPrefs.SetInt("KingdomPoint", 7000);
        // Camp is built after the resources are stored, and the quarter-second run gives its
        // scripts Awake, Start and one Update before any button is pressed.
        var (camp, buildings) = Scenes.Camp();
        Scenes.Run(0.25f);
        buildings.OpenMenu();
        // With et at 1200, below the 2500 that the Mine1 test row pays, the line below shows
        // whether yokyok appears and et stays unchanged.
        buildings.Mine1();
        Console.WriteLine($"Mine1 without 2500 food: yokyok shown {buildings.yokyok.activeSelf}, et {PlayerPrefs.GetInt("et")}, minelevel {PlayerPrefs.GetInt("minelevel")}");
        // Every resource here is above the Mille1 costs in the test data (250, 300, 100, 1000),
        // which the build needs because a resource that only equals its cost spends nothing.
        buildings.Mille1();
        Console.WriteLine($"Mille1: menu open {buildings.BuildPanel.activeSelf}, milelevel {PlayerPrefs.GetInt("milelevel")}");
        // Five seconds runs twenty frames, so the labels printed next include the build and any
        // payments made since it.
        Scenes.Run(5);
        Console.WriteLine($"HUD: KingdomPoint {camp.KingPoint.text}, et {camp.PlayerEt.text}, wood {camp.PlayerBalik.text}, iron {camp.PlayerTool.text}");
        Console.WriteLine($"Mill level {PlayerPrefs.GetInt("milelevel")} {buildings.milekazanc.text}, mine level {PlayerPrefs.GetInt("minelevel")} {buildings.minekazanc.text}, lumber yard level {PlayerPrefs.GetInt("woodlevel")} {buildings.woodkazanc.text}");
        Console.WriteLine($"Castle: kale1 {camp.kale1.activeSelf}, kale2 {camp.kale2.activeSelf}, kale3 {camp.kale3.activeSelf}");

        // The level.
        SceneLoop.Clear();
        var level = Scenes.Level();
        // The pickup tests expect each touched object to be destroyed, so (bool)level.Coin prints
        // False.
        Scenes.Run(0.25f);
        level.Hit(level.Ground);
        Console.WriteLine($"Ball velocity after the ground: {level.Ball.rb.velocity}");
        level.Touch(level.Coin);
        level.Touch(level.Iron);
        level.Touch(level.Wood);
        level.Touch(level.Food);
        Console.WriteLine($"Icons I, W, F: {level.Ball.I.activeSelf}, {level.Ball.W.activeSelf}, {level.Ball.F.activeSelf}; coin left {(bool)level.Coin}");
        // The 2.5 s covers the two seconds for which the pickup tests expect each icon to stay
        // shown.
        Scenes.Run(2.5f);
        Console.WriteLine($"2.5 s later: {level.Ball.I.activeSelf}, {level.Ball.W.activeSelf}, {level.Ball.F.activeSelf}; iron {PlayerPrefs.GetInt("iron")}, wood {PlayerPrefs.GetInt("wood")}, et {PlayerPrefs.GetInt("et")}");
        // The spikes hit comes last, because SpikesTakeALifeAndDestroyTheBall expects it to
        // destroy the ball.
        level.Hit(level.Spikes);
        Console.WriteLine($"GameManager: Can {GameManager.Can}, Coin {GameManager.Coin}, ToplananCoin {GameManager.ToplananCoin}; ball left {(bool)level.Ball.gameObject}");
        // Index 0 assumes that the first frame spawned a chest; with an empty list this throws
        // ArgumentOutOfRangeException.
        var chest = Scenes.Spawned(level.Chests)[0];
        Console.WriteLine($"Chest: {chest.name} under {chest.transform.parent.gameObject.name} at {chest.transform.position}");
        // The stub has no physics, so the ball stays at the origin, and the camera's place and
        // facing come only from CameraFollow's frames.
        Console.WriteLine($"Camera at {level.Camera.transform.position}, facing {level.Camera.transform.forward}");
    }
}
