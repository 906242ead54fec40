/*
 * Checks social, store, sound, replay, promo and label features through HUD and GameController
 * commands, reading what each service prints with prefixes such as facebook:, everyplay:, music:
 * and sound:. Play.Start logs out of Facebook, so each test starts logged out. Shown counts any
 * output from "show" as the object being visible.
 */
using Facebook.Unity;
using Xunit;

public class ServiceTests
{
    static bool Shown(string name) => Play.Run("show " + name) != "";

    [Fact]
    public void GameOverLoggedOutOffersShareOrLoginThenShare()
    {
        Play.Start();
        Play.Run("HUD ShowGameOver true");
        // Logged out, game over shows exactly one of the two buttons.
        Assert.NotEqual(Shown("FBShare"), Shown("FBLogin"));
        Play.Run("GameController LoginFB");
        Assert.True(Shown("FBShare"));
        Assert.False(Shown("FBLogin"));
    }

    [Fact]
    public void GameOverLoggedInAsksPermissionThenPostsAndListsScores()
    {
        Play.Start();
        // Logging in before game over makes the panel ask for posting permission first.
        Play.Run("GameController LoginFB", "HUD ShowGameOver true");
        Assert.True(Shown("PostPermission"));
        Play.Run("GameController PostPermission");
        Assert.False(Shown("PostPermission"));

        Play.Game.stats.score = 120;
        Play.Game.stats.Save();
        // Closing and reopening game over reloads the list, which then holds a single entry with
        // the saved score of 120.
        string list = Play.Run("HUD ShowGameOver false", "HUD ShowGameOver true", "show FBScores");
        Assert.Contains("EntryScore \"120\"", list);
        Assert.Contains("EntryName \"Local Player\"", list);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(list, "Entry\\("));
    }

    [Fact]
    public void SharingForTurnsGives20Turns()
    {
        Play.Start();
        Play.Run("HUD ShowGameOver true", "GameController ShareForTurns");
        // Sharing adds 20 turns to the starting 250 and hides the share button.
        Assert.Equal(270, Play.Game.stats.turns);
        Assert.False(Shown("FBShare"));
    }

    [Fact]
    public void RankingListsRankedScoresAfterPermission()
    {
        Play.Start();
        Assert.Contains("facebook: logged in", Play.Run("GameController LoginFBFromRanking"));
        // The order matters: the score is posted, the ranking opened, read permission granted and
        // only then the list fetched.
        Play.Run("GameController UpdateFBScore 50", "open Ranking", "GameController ReadScoresPermission", "GameController FetchFBRanking");
        string list = Play.Run("show RankingList");
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(list, "Entry\\("));
        Assert.Contains("Rank \"1\"", list);
    }

    [Fact]
    public void OptionsShowConnectOnlyWhileLoggedOut()
    {
        Play.Start();
        // Opening Options prints nothing; the connect button shows only while logged out.
        Assert.True(Play.Run("open Options").Length == 0 && Shown("ConnectFB"));
        Play.Run("close Options", "GameController LoginFB", "open Options");
        Assert.False(Shown("ConnectFB"));
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Play.Start();
        Assert.Contains("open market://details?id=com.example.puzzlecastle", Play.Run("GameController Rate"));
    }

    [Fact]
    public void SoundTogglesSilenceAndAreKept()
    {
        Play.Start();
        // The wait comes first so that the click sound is heard.
        Assert.Contains("sound: Click", Play.Run("wait 1", "Store BuyUnlimitedTurns"));
        // Muting music prints its state and relabels the toggle as Music OFF.
        string off = Play.Run("Sound MusicToggle", "open Options", "show Options");
        Assert.Contains("Turning music OFF", off);
        Assert.Contains("music: muted", off);
        Assert.Contains("MusicToggle \"Music OFF\"", off);
        Assert.Contains("Turning music ON", Play.Run("Sound MusicToggle"));
        // The second toggle turns music back off, and the sound toggle then silences clicks.
        Play.Run("Sound MusicToggle", "Sound SoundToggle");
        Assert.Contains("SoundToggle \"Sound OFF\"", Play.Run("show Options"));
        Assert.DoesNotContain("sound:", Play.Run("Store BuyUnlimitedTurns"));

        // After rebuilding, both toggles are still off, so the settings live in PlayerPrefs, which
        // Scene.Build leaves alone.
        Scene.Build();
        string restart = Play.Run("wait 1", "open Options", "show Options", "Store BuyUnlimitedTurns");
        Assert.Contains("music: muted", restart);
        Assert.Contains("Music OFF", restart);
        Assert.Contains("Sound OFF", restart);
        Assert.DoesNotContain("sound:", restart);

        // Game over halves the music volume, and it returns to 1 within five seconds.
        Assert.Contains("music: volume 0.5", Play.Run("HUD ShowGameOver true"));
        Assert.Contains("music: volume 1", Play.Run("wait 5"));
    }

    [Fact]
    public void ReplaysRecordPauseResumeShareAndStopAtGameOver()
    {
        Play.Start();
        Assert.Contains("Everyplay [everyplay]", Play.Run("show Recording"));
        // Each Action step moves the recorder along: start, pause, resume.
        Assert.Contains("everyplay: recording", Play.Run("Recording Action"));
        Assert.Contains("Everyplay [everyplay recording]", Play.Run("show Recording"));
        Assert.Contains("everyplay: paused", Play.Run("Recording Action"));
        Assert.Contains("everyplay: resumed", Play.Run("Recording Action"));

        Assert.Contains("RecordStop in", Play.Run("Recording ToggleActions", "show Recording"));
        // The RecordStop button slides in on ToggleActions and back out within 15 seconds.
        Assert.Contains("RecordStop out", Play.Run("wait 15", "show Recording"));

        Play.Place(3, "Cell00");
        string share = Play.Run("Recording Share", "Recording Show");
        // Sharing after one level-3 placement reports 1 turn and score 30.
        Assert.Contains("everyplay: share turns 1", share);
        Assert.Contains("everyplay: share score 30", share);
        Assert.Contains("everyplay: open", share);

        // Game over stops the recording, offers ShareReplay and resets the recorder label.
        Assert.Contains("everyplay: stopped", Play.Run("HUD ShowGameOver true"));
        Assert.True(Shown("ShareReplay"));
        Assert.Contains("Everyplay [everyplay]", Play.Run("show Recording"));
    }

    [Fact]
    public void PromoOpensEachUrlOnceThenGoes()
    {
        Play.Start();
        // Each GoPromo opens the next of three pages; after the third the Promo object is gone.
        string opened = Play.Run("Promo GoPromo", "Promo GoPromo", "show Promo");
        Assert.Contains("promo", opened);
        opened += Play.Run("Promo GoPromo");
        for (int i = 1; i <= 3; i++) Assert.Single(System.Text.RegularExpressions.Regex.Matches(opened, "open https://example.com/promo" + i));
        Assert.Contains("no object Promo", Play.Run("show Promo"));
        Scene.Build();
        // Its removal persists after a rebuild.
        Assert.Contains("no object Promo", Play.Run("show Promo"));
    }

    [Fact]
    public void LabelsShowTheirTranslation()
    {
        Play.Start();
        Assert.Contains("GameOverLabel \"遊戲結束\"", Play.Run("show Labels"));
        // Translating again clears the label's text.
        Assert.Contains("GameOverLabel \"\"", Play.Run("Labels TranslateNow", "show Labels"));
    }
}
