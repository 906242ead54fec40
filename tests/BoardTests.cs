/*
 * Drives the board through Play's command strings and checks the printed cell descriptions, the
 * GameController stats and the game state. Each test starts with Play.Start, which wipes saved
 * preferences and rebuilds the scene, so no test depends on another. The asserts imply a start of
 * 250 turns and 1000 coins. Several tests chain placements, so a later step only holds if every
 * earlier one placed or merged as expected.
 */
using System.Linq;
using Xunit;

public class BoardTests
{
    [Fact]
    public void TutorialTeachesEachRuleThenPlayBegins()
    {
        // With tutorialDone false the tutorial runs, and each following Run clicks the cell its
        // current step needs, so these steps must stay in this order.
        Play.Start(tutorialDone: false);
        Assert.Contains("Welcome to", Play.Run("show MessageText"));
        Assert.Contains("Place 3 objects", Play.Run("down Cell00", "show MessageText"));
        // A click on Cell33 at this step leaves it as lawn, so the tutorial does not place items
        // on cells off its script.
        Assert.Contains("Cell33 (3, 3) [lawn]", Play.Run("down Cell33", "show Cell33"));
        // Three grass placements in a row on Cell00, Cell10 and Cell20 merge into a bush on the
        // last cell clicked.
        Assert.Contains("[bush]", Play.Run("down Cell00", "down Cell10", "down Cell20", "show Cell20"));
        Assert.Contains("[bonus bush]", Play.Run("down Cell44", "down Cell54", "down Cell42", "down Cell43", "show Cell43"));
        Assert.Contains("[tree]", Play.Run("down Cell40", "show Cell40"));
        Assert.Contains("[house]", Play.Run("down Cell51", "show Cell51"));
        Assert.Contains("Cell31 (3, 1) [lawn]", Play.Run("down Cell00", "down Cell31", "show Cell31"));
        Assert.Contains("[tree]", Play.Run("down Cell44", "show Cell44"));
        Assert.Contains("[angry pig]", Play.Run("down Cell04", "show Cell04"));
        // The pig on Cell04 is hemmed in once Cell05 is filled, and becomes a tombstone.
        Assert.Contains("[tombstone]", Play.Run("down Cell05", "show Cell04"));
        Assert.Equal(Definitions.GameStates.playing, Play.Game.currentState);

        // Rebuilding keeps PlayerPrefs, so the finished tutorial is remembered: no message appears
        // and the state stays playing.
        Scene.Build();
        Assert.Equal("", Play.Run("show MessageText"));
        Assert.Equal(Definitions.GameStates.playing, Play.Game.currentState);
    }

    [Fact]
    public void TurnPlacesScoresMovesEnemiesAndPaysIncome()
    {
        Play.Start();
        Play.Place(4, "Cell00");
        // One placement of level 4 gives score 40, takes turns from 250 to 249 and coins from 1000
        // to 1001.
        Assert.Equal(40, Play.Game.stats.score);
        Assert.Equal(249, Play.Game.stats.turns);
        Assert.Equal(1001, Play.Game.stats.coins);
        Assert.NotEqual("[house]", Play.Run("show CurrentItem").Split(' ').Last().Trim());

        // Cell00 is taken, so the click only plays CantPlace and costs no turn.
        Assert.Contains("sound: CantPlace", Play.Place(1, "Cell00"));
        Assert.Equal(249, Play.Game.stats.turns);

        Play.Place(20, "Cell55");
        // The pig placed on Cell55 moves at the end of the turn to Cell54 or Cell45, so the test
        // accepts either neighbour.
        Assert.DoesNotContain("angry pig", Play.Run("show Cell55"));
        Assert.Contains("angry pig", Play.Run("show Cell54", "show Cell45"));

        Assert.DoesNotContain("[house]", Play.Place(99, "Cell00") + Play.Run("show Cell00"));
        // Two placements since the first check, the pig and the level-99 item, take turns from 249
        // to 247.
        Assert.Equal(247, Play.Game.stats.turns);

        Play.Place(1, "Cell01");
        Play.Place(1, "Cell02");
        // The third level-1 item in the column Cell01 to Cell03 merges the three into a bush on
        // the cell placed last and empties the other two.
        Assert.Contains("sound: Upgrade", Play.Place(1, "Cell03"));
        Assert.Contains("[bush]", Play.Run("show Cell03"));
        Assert.DoesNotContain("[grass]", Play.Run("show Cell01", "show Cell02"));
    }

    [Fact]
    public void CombineMakesBonusesChainsAndUsesThePillar()
    {
        Play.Start();
        Play.Place(1, "Cell00");
        Play.Place(1, "Cell20");
        Play.Place(1, "Cell11");
        Play.Place(1, "Cell10");
        Assert.Contains("[bonus bush]", Play.Run("show Cell10"));
        // Cell00, Cell20 and Cell11 all touch Cell10, so four matching items make a bonus bush;
        // the score is written as 4*10 for the placements plus 2*20 for the merge.
        Assert.Equal(4 * 10 + 2 * 20, Play.Game.stats.score);

        Play.Place(2, "Cell20");
        // Grass on Cell40, Cell41 and Cell30 merges into a bush on Cell30, which then joins the
        // bushes on Cell20 and Cell10 into a tree, a chained merge.
        Play.Place(1, "Cell40");
        Play.Place(1, "Cell41");
        Play.Place(1, "Cell30");
        Assert.Contains("[tree]", Play.Run("show Cell30"));
        Assert.DoesNotContain("bush", Play.Run("show Cell10", "show Cell20"));

        Play.Place(2, "Cell55");
        Play.Place(2, "Cell53");
        // Level 100 placed between the bushes on Cell53 and Cell55 completes a match and becomes a
        // tree.
        Play.Place(100, "Cell54");
        Assert.Contains("[tree]", Play.Run("show Cell54"));
        // Alone on Cell05 with nothing to match, the same item ends as a tombstone.
        Play.Place(100, "Cell05");
        Assert.Contains("[tombstone]", Play.Run("show Cell05"));
    }

    [Fact]
    public void TrappedEnemyTurnsIntoATombstone()
    {
        Play.Start();
        // Trees on Cell10 and Cell01 close the corner Cell00, so a pig placed there cannot move.
        Play.Place(3, "Cell10");
        Play.Place(3, "Cell01");
        Play.Place(20, "Cell00");
        Assert.Contains("[tombstone]", Play.Run("show Cell00"));
    }

    [Fact]
    public void OutOfTurnsShowsThePanelAndPlacesNothing()
    {
        Play.Start();
        // Zero turns set directly on the stats makes the next click open the NoTurns panel instead
        // of placing.
        Play.Game.stats.turns = 0;
        Play.Place(3, "Cell00");
        Assert.Contains("Out of turns!", Play.Run("show NoTurns"));
        Assert.DoesNotContain("[tree]", Play.Run("show Cell00"));
    }

    [Fact]
    public void FullBoardEndsTheGameAndNewGameStartsAgain()
    {
        Play.Start();
        for (int x = 0; x < 6; x++)
            for (int y = 0; y < 6; y++) Play.Place(x == 0 && y == 0 ? 3 : 40, "Cell" + x + y);
        Assert.Equal(Definitions.GameStates.gameover, Play.Game.currentState);
        Assert.Contains("FinalScore \"30\"", Play.Run("show GameOver"));
        Assert.Equal(30, Play.Game.stats.highScore);

        // NewGame must hide the panel, zero the score, clear the grid and let placing work again.
        Play.Run("GameController NewGame");
        Assert.Equal("", Play.Run("show GameOver"));
        Assert.Equal(0, Play.Game.stats.score);
        Assert.DoesNotContain("ground", Play.Run("show Grid"));
        Play.Place(3, "Cell00");
        Assert.Contains("[tree]", Play.Run("show Cell00"));
    }

    [Fact]
    public void NextItemIsRandomEasyStashedOrQueued()
    {
        // Seed 1 makes the 60-item draws the same on every run.
        Play.Start(seed: 1);
        Placeholder spawn = Play.Game.currentSpawn;
        // Draw calls SetRandomItem 60 times on the same Placeholder and records each level.
        int[] Draw() => Enumerable.Range(0, 60).Select(i => { spawn.SetRandomItem(); return spawn.level; }).ToArray();
        Assert.All(Draw(), level => Assert.Contains(level, new[] { 1, 2, 3, 100 }));
        spawn.OffEasyMode();
        int[] normal = Draw();
        Assert.Contains(20, normal);
        Assert.All(normal, level => Assert.Contains(level, new[] { 1, 2, 3, 20, 99, 100 }));

        int first = spawn.level;
        // After queueing level 20 and two clicks, the current item is 20.
        Play.Run("Spawn AddToQueue 20", "down Cell00", "down Cell55");
        Assert.Equal(20, spawn.level);
        Play.Run("down Cell05");
        // One more click brings back the level that was current before queueing, and a SetItem
        // followed by a click leaves it in place.
        Assert.Equal(first, spawn.level);
        Play.Run("Spawn SetItem 2", "down Cell50");
        Assert.Equal(first, spawn.level);
    }
}
