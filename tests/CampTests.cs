/*
 * Checks the camp's Buildings and CAMP scripts in scenes from Scenes.Camp, driving them with
 * SceneLoop frames and menu and build calls, and reading the results from PlayerPrefs, the wired
 * Text labels and the objects' active flags. All of this state is static, so SceneTest's
 * constructor empties it before each test, and parallel runs are turned off so that no two tests
 * share it at once. Resources and levels go into PlayerPrefs before Camp when the first frame must
 * see them. A frame is run wherever a script must have had Start or Update.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The scene, PlayerPrefs and GameManager are static: each test starts them empty.</summary>
public abstract class SceneTest
{
    /// <summary>
    /// xUnit builds a new test-class instance for each test, so this reset runs before every test.
    /// </summary>
    protected SceneTest()
    {
        SceneLoop.Clear();
        PlayerPrefs.DeleteAll();
        GameManager.Can = GameManager.Coin = GameManager.ToplananCoin = 0;
    }
}

public class CampTests : SceneTest
{
    /// <summary>
    /// The order matches SetResources' parameters, and the build tests compare all four keys.
    /// </summary>
    static readonly string[] Resources = { "et", "wood", "iron", "KingdomPoint" };

    static GameObject Field(Buildings buildings, string name) => (GameObject)typeof(Buildings).GetField(name).GetValue(buildings);

    static void SetResources(int et, int wood, int iron, int kingdomPoint)
    {
        PlayerPrefs.SetInt("et", et);
        PlayerPrefs.SetInt("wood", wood);
        PlayerPrefs.SetInt("iron", iron);
        PlayerPrefs.SetInt("KingdomPoint", kingdomPoint);
    }

    [Fact]
    public void BuiltModelPaysEveryTwoSeconds()
    {
        // Setting milelevel before Camp makes the level-1 mill count as already built.
        PlayerPrefs.SetInt("milelevel", 1);
        Scenes.Camp();
        Scenes.Run(0.25f);
        // Trace: the first run brings Time.time to 0.25 and this one to 2.0, with no et yet; the
        // next frame, at 2.25, pays 2, and two more seconds, at 4.25, pay 2 more.
        Scenes.Run(1.75f);
        Assert.Equal(0, PlayerPrefs.GetInt("et"));
        Scenes.Run(0.25f);
        Assert.Equal(2, PlayerPrefs.GetInt("et"));
        Scenes.Run(2);
        Assert.Equal(4, PlayerPrefs.GetInt("et"));
    }

    [Fact]
    public void MenuOpensAndCloses()
    {
        var (_, buildings) = Scenes.Camp();
        buildings.OpenMenu();
        Assert.True(buildings.BuildPanel.activeSelf && buildings.CloseButton.activeSelf && !buildings.BuildButton.activeSelf);
        buildings.CloseMenu();
        Assert.True(!buildings.BuildPanel.activeSelf && !buildings.CloseButton.activeSelf && buildings.BuildButton.activeSelf);
    }

    [Theory]
    [InlineData("Mille1", 250, 300, 100, 1000, "milelevel", 1)]
    [InlineData("Mille2", 500, 600, 300, 5000, "milelevel", 2)]
    [InlineData("Mille3", 1000, 1500, 500, 10000, "milelevel", 3)]
    [InlineData("Mine1", 2500, 500, 300, 5000, "minelevel", 1)]
    [InlineData("Mine2", 5000, 1000, 500, 8000, "minelevel", 2)]
    [InlineData("Mine3", 8000, 2500, 1000, 15000, "minelevel", 3)]
    [InlineData("wood1", 1000, 250, 150, 1000, "woodlevel", 1)]
    [InlineData("wood2", 2000, 500, 300, 4000, "woodlevel", 2)]
    [InlineData("wood3", 4000, 800, 600, 8000, "woodlevel", 3)]
    public void BuildSpendsItsCostsSetsItsLevelAndClosesTheMenu(string build, int et, int wood, int iron, int kingdomPoint, string levelKey, int level)
    {
        var (_, buildings) = Scenes.Camp();
        // Each resource is one above the row's cost, so a build that spends exactly its cost
        // leaves 1 of each, which the next assert checks.
        SetResources(et + 1, wood + 1, iron + 1, kingdomPoint + 1);
        buildings.OpenMenu();
        typeof(Buildings).GetMethod(build).Invoke(buildings, null);
        Assert.All(Resources, key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
        Assert.Equal(level, PlayerPrefs.GetInt(levelKey));
        Assert.False(buildings.BuildPanel.activeSelf || buildings.CloseButton.activeSelf || buildings.yokyok.activeSelf);
        Assert.True(buildings.BuildButton.activeSelf);
    }

    [Theory]
    [InlineData("et")]
    [InlineData("wood")]
    [InlineData("iron")]
    [InlineData("KingdomPoint")]
    public void BuildWithExactlyTheCostOfOneResourceSpendsNothing(string exact)
    {
        var (_, buildings) = Scenes.Camp();
        // These are one above the Mille1 costs, so lowering one of them by one leaves it exactly
        // at cost, for example et 250, and the build must then spend nothing.
        SetResources(251, 301, 101, 1001);
        PlayerPrefs.SetInt(exact, PlayerPrefs.GetInt(exact) - 1);
        var before = Resources.Select(PlayerPrefs.GetInt).ToArray();
        buildings.OpenMenu();
        buildings.Mille1();
        Assert.Equal(before, Resources.Select(PlayerPrefs.GetInt));
        Assert.Equal(0, PlayerPrefs.GetInt("milelevel"));
        Assert.True(buildings.yokyok.activeSelf && buildings.BuildPanel.activeSelf);
    }

    [Theory]
    [InlineData(1, 2, 2, 2)]
    [InlineData(2, 10, 6, 8)]
    [InlineData(3, 15, 10, 12)]
    public void BuildingsShowTheirLevelAndIncome(int level, int mill, int mine, int wood)
    {
        foreach (var key in new[] { "milelevel", "minelevel", "woodlevel" })
            PlayerPrefs.SetInt(key, level);
        var (_, buildings) = Scenes.Camp();
        Scenes.Run(0.5f);
        foreach (var (button, model, label, income, rate) in new[] { ("mile", "Mille0", buildings.milekazanc, "milegelir", mill), ("mine", "Mine0", buildings.minekazanc, "minegelir", mine), ("wood", "Wood0", buildings.woodkazanc, "woodgelir", wood) })
        {
            // For example, at level 2 Mille01 is hidden and Mille02 is shown, while milebuton1 and
            // milebuton2 are both hidden.
            for (int lower = 1; lower <= level; lower++)
            {
                Assert.Equal(lower == level, Field(buildings, model + lower).activeSelf);
                Assert.False(Field(buildings, button + "buton" + lower).activeSelf);
            }
            // The rate is stored under a gelir key and shown with a plus sign, for example +10 for
            // a level-2 mill.
            Assert.Equal(rate, PlayerPrefs.GetInt(income));
            Assert.Equal("+" + rate, label.text);
        }
    }

    [Fact]
    public void HudShowsTheResources()
    {
        SetResources(11, 22, 33, 44);
        var (camp, _) = Scenes.Camp();
        Scenes.Run(0.25f);
        // The labels are read in the order KingPoint, PlayerEt, PlayerBalik, PlayerTool, so 44,
        // 11, 22 and 33 are KingdomPoint, et, wood and iron.
        Assert.Equal(new[] { "44", "11", "22", "33" }, new[] { camp.KingPoint.text, camp.PlayerEt.text, camp.PlayerBalik.text, camp.PlayerTool.text });
    }

    [Theory]
    [InlineData(5000, 0)]
    [InlineData(5001, 1)]
    [InlineData(30000, 2)]
    [InlineData(100001, 3)]
    public void CastleGrowsWithKingdomPoints(int points, int stage)
    {
        PlayerPrefs.SetInt("KingdomPoint", points);
        var (camp, _) = Scenes.Camp();
        Scenes.Run(0.25f);
        // The rows put the first threshold between 5000, which shows no kale, and 5001, which
        // shows kale1; 30000 shows kale2 and 100001 shows kale3.
        Assert.Equal(new[] { stage == 1, stage == 2, stage == 3 }, new[] { camp.kale1.activeSelf, camp.kale2.activeSelf, camp.kale3.activeSelf });
    }
}
