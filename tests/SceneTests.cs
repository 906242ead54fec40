/*
 * Plays whole turns on the live scene and inspects objects found with FindObjectOfType: the army
 * and archers, the cursor, clouds, the tile board and file properties. Turn switches between
 * filling Cell55 and clearing it, so the board never fills however many turns a test takes. Seed 5
 * makes the army appear at the same turn and place each run.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    // A turn taken by placing a tombstone on Cell55, or by clearing it with the mini nuke.
    static string Turn() => Play.Place(Play.Run("show Cell55").Contains("tombstone") ? 99 : 40, "Cell55");

    /// <summary>
    /// Takes up to 500 turns until an ArmyController is active and returns null if none appears.
    /// FindObjectOfType skips inactive objects, so an army switched off counts as gone.
    /// </summary>
    static ArmyController SpawnArmy()
    {
        for (int turn = 0; turn < 500 && !Object.FindObjectOfType<ArmyController>(); turn++) Turn();
        return Object.FindObjectOfType<ArmyController>();
    }

    [Fact]
    public void ArmySpawnsWalksAStepATurnAndAttacksTheGate()
    {
        Play.Start(seed: 5);
        SpawnArmy();
        // A new army stands at (4, 7); each turn moves it one step down in x, as (3, 7) after one
        // Turn shows.
        Assert.Contains("Army(Clone) (4, 7)", Play.Run("show Army(Clone)"));
        Assert.Contains("Army(Clone) (3, 7)", Turn() + Play.Run("show Army(Clone)"));
        for (int i = 0; i < 4; i++) Turn();
        // Six turns after it appears the skeleton is attacking, and the next turn reports the gate
        // destroyed.
        Assert.Contains("[skeleton] attack", Turn() + Play.Run("show Army(Clone)"));
        Assert.Contains("GATE DEAD", Turn());
        for (int i = 0; i < 100; i++) Turn();
        // After 100 more turns the full listing holds only one Army(Clone), so later armies add no
        // objects.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Play.Run("show"), "Army\\(Clone\\)"));
    }

    [Fact]
    public void ArchersKillTheArmyWhichGoesBackToItsPool()
    {
        Play.Start(seed: 5);
        Play.Run("Spawner HireSoldier");
        ArmyController army = SpawnArmy();
        Turn();
        Assert.DoesNotContain("[archer] attack", Play.Run("show Archer(Clone)"));
        // The archer hired before the army first attacks on the second turn after the army
        // appears.
        Assert.Contains("[archer] attack", Turn() + Play.Run("show Archer(Clone)"));
        for (int i = 0; i < 29; i++) Turn();
        Assert.Contains("[skeleton] death", Play.Run("show Army(Clone)"));
        // The 1.1-second wait lets the death finish; the army is then inactive, and SpawnArmy
        // returns the same instance.
        Play.Run("wait 1.1");
        Assert.False(Object.FindObjectOfType<ArmyController>());
        Assert.Same(army, SpawnArmy());
    }

    [Fact]
    public void NewGameSendsALivingArmyBack()
    {
        Play.Start(seed: 5);
        ArmyController army = SpawnArmy();
        // NewGame removes a living army the same way, given the same wait.
        Play.Run("GameController NewGame", "wait 1.1");
        Assert.False(Object.FindObjectOfType<ArmyController>());
        Assert.Same(army, SpawnArmy());
    }

    [Fact]
    public void CursorFollowsThePointerAndFadesOnPlacing()
    {
        Play.Start();
        // The half-second wait lets the cursor reach the cell; its lines cross at the cell: LineX
        // at y 3 and LineY at x 2 for Cell23.
        string cursor = Play.Run("enter Cell23", "wait 0.5", "show Cursor");
        Assert.Contains("LineX (2.5, 3) [line]\n", cursor);
        Assert.Contains("LineY (2, 2.5) [line]\n", cursor);
        Play.Run("down Cell23", "wait 0.5");
        Assert.Equal("", Play.Run("show Cursor"));
        // After placing, the cursor fades and stays hidden on the same cell; only entering another
        // cell brings it back.
        Assert.Equal("", Play.Run("enter Cell23", "show Cursor"));
        Assert.Contains("LineX (2.5, 4)", Play.Run("enter Cell24", "show Cursor"));
    }

    [Fact]
    public void CloudsDriftLeftAndComeBackFromTheRight()
    {
        Play.Start();
        float x = Object.FindObjectOfType<ParallaxElement>().transform.position.x;
        Play.Run("wait 1");
        Assert.True(Object.FindObjectOfType<ParallaxElement>().transform.position.x < x);
        // Thirty more seconds take the cloud off the left and back in from the right, past x 5.
        Play.Run("wait 30");
        Assert.True(Object.FindObjectOfType<ParallaxElement>().transform.position.x > 5);
    }

    [Fact]
    public void TileBoardPlacesWoodAndRockAndFlashesNeighbours()
    {
        Play.Start();
        BoardScript board = Object.FindObjectOfType<BoardScript>();
        foreach (string tile in new[] { "Tile01", "Tile10", "Tile21", "Tile12" })
        {
            // A placed tile's colour depends on the type current when it is placed: (0, 0, 1, 1)
            // for wood, (0, 1, 1, 1) otherwise.
            string colour = board.GetCurrentObject() == TileScript.TileType.wood ? "color(0, 0, 1, 1)" : "color(0, 1, 1, 1)";
            Assert.Contains(colour, Play.Run("down " + tile, "exit " + tile, "show " + tile));
        }
        TileScript.TileType current = board.GetCurrentObject();
        string shown = Play.Run("enter Tile11", "show Board");
        // Hovering Tile11, which the four placed tiles surround, tints it (1, 1, 0, 1) and marks
        // as looping only the occupied tiles of the current type.
        Assert.Contains("Tile11 (1, 1) color(1, 1, 0, 1)", shown);
        foreach (TileScript tile in board.GetComponentsInChildren<TileScript>())
            Assert.Equal(tile.occupied && tile.IdenticalTo(current), Play.Run("show " + tile.gameObject.name).Contains("looping"));

        Assert.Contains("Tile11 (1, 1)\n", Play.Run("exit Tile11", "show Tile11"));
        TileScript.TileType placed = board.GetComponentsInChildren<TileScript>()[1].tileType;
        // Clicking an occupied tile changes neither that tile's type nor the current object.
        Play.Run("down Tile01");
        Assert.Equal(placed, board.GetComponentsInChildren<TileScript>()[1].tileType);
        Assert.Equal(current, board.GetCurrentObject());
    }

    [Fact]
    public void FilePropertiesAreFoundByID()
    {
        Play.Start();
        FileProperties stats = XMLFileProperties.FindPropertyWithID("stats");
        Assert.Equal(typeof(Stats), stats.XMLProperties.Type);
        Assert.False(stats.XMLProperties.Hide);
        Assert.Equal(XMLEncrypto.XMLProperties.Hidden.FALSE, stats.XMLProperties.HideType);
        Assert.Null(XMLFileProperties.FindPropertyWithID("unknown"));
        System.IO.StringWriter output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        // Play.Run is not used here, so the console is redirected by hand to catch the message an
        // empty ID prints.
        Assert.Null(XMLFileProperties.FindPropertyWithID(""));
        Assert.Contains("ID cannot be null or empty", output.ToString());
    }
}
