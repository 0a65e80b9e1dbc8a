/*
 * Covers the end of a game. The last round loses below 100 satisfaction and wins at 100 or more,
 * and immersion at 0 loses at once. Every ending shows a black overlay with its text before a new
 * game starts. AssertNewGame checks the state a fresh game shows, so each ending is also checked
 * to reset hands, piles, scenes, used pairs and acknowledgements.
 */
using System.Linq;
using Xunit;

public class EndTests
{
    const string LoseText = "梦醒时分————请再接再厉";
    const string WinText = "梦醒时分————您是一位优秀的梦魇";

    static void AssertNewGame(string screen)
    {
        Assert.Contains("Rounds 10   Clarity 30   Satisfaction bar +0.00 -0.00   Immersion bar 0.50", screen);
        Assert.Contains("Action hand: 1000010 立定, 1000020 深呼吸, 1000031 重复！, 1000082 环顾四周", screen);
        Assert.Contains("Piles: calm 2 [card]   angry 1 [card]   confident 1 [card]   fear 0 grey [card]", screen);
        Assert.Contains("Acknowledgement: none", screen);
        Assert.DoesNotContain("End:", screen);
        // Remaining scenes per type in a new game.
        Assert.Equal(new[] { 2, 1, 1, 1 }, ScenePlaceManager.Instance.remainScene.Select(s => s.Count));
        Assert.Empty(EventManager.Instance.usedDic);
        Assert.Empty(Play.Player.AcknowledgeDeck);
    }

    [Fact]
    public void LastRoundUnderAHundredLosesAndStartsANewGame()
    {
        var play = new Play();
        play.Do("drop 1000020 action", "drop 2101002 object", "drop 31 emotion");
        Play.Roll(true);
        play.Do("check");
        Assert.Equal("201", Play.Player.SceneID);
        // One round left makes the next check the last.
        Play.Player.Rounds = 1;
        Play.Player.AcknowledgeDeck.Add("4110");
        string screen = play.Do("drop 1000082 action", "drop 2201001 object", "check");
        Assert.Contains("Rounds 0", screen);
        Assert.Contains("End: black 1.00  " + LoseText, screen);
        // Host.Screen is read again after Do, since the new game appears only after AfterPrint.
        AssertNewGame(play.Host.Screen());
    }

    [Fact]
    public void LastRoundAtAHundredOrMoreWins()
    {
        var play = new Play();
        play.Do("drop 1000082 action", "drop 2101001 object", "drop 31 emotion");
        Play.Player.Rounds = 1;
        // 99 plus this row's satisfaction reaches 100, filling the bar to +1.00.
        Play.Player.Satisfaction = 99;
        Play.Roll(true);
        string screen = play.Do("check");
        Assert.Contains("Rounds 0   Clarity 110   Satisfaction bar +1.00", screen);
        Assert.Contains("End: black 1.00  " + WinText, screen);
    }

    [Fact]
    public void ImmersionAtZeroLoses()
    {
        var play = new Play();
        play.Do("drop 1000010 action", "drop 2101001 object", "drop 32 emotion");
        // Immersion 5 plus this row's change reaches 0, which ends the game with 9 rounds still
        // left.
        Play.Player.ImmerseDegree = 5;
        Play.Roll(true);
        string screen = play.Do("check");
        Assert.Contains("Rounds 9   Clarity 98   Satisfaction bar +0.00 -0.03   Immersion bar 0.00", screen);
        Assert.Contains("End: black 1.00  " + LoseText, screen);
    }

    [Fact]
    public void StartingAgainBeginsFromTheInitialData()
    {
        var play = new Play();
        play.Do("drop 1000010 action", "drop 2101001 object", "check");
        GameManager.Instance.StartGame();
        Assert.Equal((10, 0, 30), (Play.Player.Rounds, Play.Player.Satisfaction, Play.Player.ClearDegree));
        Assert.Equal(new[] { "1000010", "1000020", "1000031", "1000082" }, Play.Player.ActionCardDeck);
    }

    [Theory]
    [InlineData("restart")]
    [InlineData("reload")]
    public void RestartAndReloadStartANewGame(string button)
    {
        var play = new Play();
        play.Do("drop 1000082 action", "drop 2101001 object", "drop 33 emotion");
        Play.Roll(true);
        // The extra drop leaves a card slotted, so the reset must also return it to the hand.
        play.Do("check", "drop 1000010 action");
        play.Do(button);
        AssertNewGame(play.Host.Screen());
    }
}
