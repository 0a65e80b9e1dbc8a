/*
 * Covers the check. The slotted action, object and optional emotion pick one result row, which is
 * applied to player data and recorded in PastRoundResult, and which may change scene and deal that
 * scene's cards. Most cases run through Play commands, while scene choice and the clamping of
 * player data are also called directly on ScenePlaceManager and PlayerManager. LastRow reads the
 * row the latest check applied, so the asserts compare the player against that row's deltas.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CheckTests
{
    static ResultData LastRow => PlayerManager.Instance.PastRoundResult.Last();

    [Fact]
    public void CheckWithoutEmotionAppliesOneOfTheFourRowsAndReturnsTheCards()
    {
        var play = new Play();
        string screen = play.Do("drop 1000010 action", "drop 2101001 object", "check");
        ResultData row = LastRow;
        Assert.Equal("坐上旧沙发", row.ResultName);
        // A new game starts at 10 rounds, 0 satisfaction, 30 clarity and 50 immersion, so each
        // value below is its start plus the row's delta.
        Assert.Equal(9, Play.Player.Rounds);
        Assert.Equal(row.deltaSatisfaction, Play.Player.Satisfaction);
        Assert.Equal(30 + row.deltaClearDegree, Play.Player.ClearDegree);
        Assert.Equal(50 + row.deltaImmerseDegree, Play.Player.ImmerseDegree);
        Assert.Contains($"Rounds 9   Clarity {30 + row.deltaClearDegree}", screen);
        Assert.Contains("Display: [坐上旧沙发] " + row.ResultDiscription, screen);
        Assert.Contains("2. 清晰程度", screen);
        Assert.Contains("Slots: action -   object -   emotion -   Check disabled", screen);
        // The used action goes back to the end of the hand.
        Assert.Contains("Action hand: 1000020 深呼吸, 1000031 重复！, 1000082 环顾四周, 1000010 立定", screen);
        Assert.Contains("Object hand: 2101002 窗户 (dimmed), 2101011 台灯 (dimmed), 2101001 旧沙发 (dimmed)", screen);
        // The pair is not offered again in this scene.
        play.Do("drop 1000010 action");
        Assert.Equal("2101002~ 2101011~ 2101001~", Play.Hand(Play.Scene.objectHand));
        play.Do("drop 2101001 object");
        Assert.Contains("Check disabled", play.Screen);
    }

    [Fact]
    public void SuccessfulRollGivesTheEmotionsRowAndUsesTheCard()
    {
        var play = new Play();
        play.Do("drop 1000010 action", "drop 2101001 object", "drop 32 emotion");
        // Clarity 100 makes the roll succeed, so the row for emotion 32 is applied.
        Play.Roll(true);
        string screen = play.Do("check");
        Assert.Equal("32", LastRow.ResultID.EmotionCard);
        // The piles end at the same counts a new game deals.
        Assert.Contains("Piles: calm 2 [card]   angry 1 [card]   confident 1 [card]", screen);
        Assert.Equal(new EmotionCardDeck { CalmCardNum = 2, AngryCardNum = 1, ConfidentCalmCardNum = 1, FearCardNum = 0 }, Play.Player.EmotionCardDeck);
    }

    [Fact]
    public void FailedRollGivesAnotherEmotionsRow()
    {
        var play = new Play();
        play.Do("drop 1000010 action", "drop 2101001 object", "drop 31 emotion");
        // A failed roll applies a row for another emotion.
        Play.Roll(false);
        play.Do("check");
        Assert.NotEqual("31", LastRow.ResultID.EmotionCard);
        EmotionCardDeck change = LastRow.EmotionCardChange;
        // Calm is 2 − 1 + change: the slotted calm card is spent even though the roll failed.
        Assert.Equal(2 - 1 + change.CalmCardNum, Play.Player.EmotionCardDeck.CalmCardNum);
        Assert.Equal(1 + change.AngryCardNum, Play.Player.EmotionCardDeck.AngryCardNum);
        Assert.Contains("Slots: action -   object -   emotion -   Check disabled", play.Screen);
    }

    [Fact]
    public void ChecksInARowEachStartFromThePreviousState()
    {
        var play = new Play();
        play.Do("drop 1000031 action", "drop 2101011 object", "check");
        int satisfaction = Play.Player.Satisfaction;
        play.Do("drop 1000082 action", "drop 2101002 object", "check");
        // Two checks take rounds from 10 to 8, and satisfaction builds on the first check's value.
        Assert.Equal(8, Play.Player.Rounds);
        Assert.Equal(satisfaction + LastRow.deltaSatisfaction, Play.Player.Satisfaction);
        Assert.Contains("Rounds 8", play.Screen);
    }

    [Fact]
    public void ResultChangingSceneMovesToThatTypeAndDealsItsCards()
    {
        var play = new Play();
        play.Do("drop 1000010 action", "drop 2101001 object", "check");
        // This pair, rolled successfully, changes scene.
        play.Do("drop 1000020 action", "drop 2101002 object", "drop 31 emotion");
        Play.Roll(true);
        int clarity = Play.Player.ClearDegree;
        string screen = play.Do("check");
        // Scene 201 replaces 101. It brings its own object deck, lowers clarity by 5, empties
        // usedDic and empties its type's list of remaining scenes.
        Assert.Equal("201", Play.Player.SceneID);
        Assert.Contains("Scene 201   backgrounds: 201 card | 201 main | 200 pool up | 200 pool middle | 200 pool bottom | 200 card background", screen);
        Assert.Equal(new[] { "2201001", "2201002" }, Play.Player.ObjectCardDeck);
        Assert.Contains("Object hand: 2201001 老照片, 2201002 旧课桌\n", screen);
        Assert.Equal(clarity - 5, Play.Player.ClearDegree);
        Assert.Empty(EventManager.Instance.usedDic);
        Assert.Empty(ScenePlaceManager.Instance.remainScene[1]);
    }

    [Theory]
    [InlineData(new[] { false, true, false, false, false }, -15, -12)]
    [InlineData(new[] { false, true, false, true, false }, -10, -9)]
    [InlineData(new[] { false, false, false, false, true }, 0, -7)]
    [InlineData(new bool[0], 0, -5)]
    public void SceneChangeCostsByWhereTheLastChangeStands(bool[] lastRounds, int immersion, int clarity)
    {
        new Play();
        ScenePlaceManager.Instance.lastFiveRounds.AddRange(lastRounds);
        ResultData result = ScenePlaceManager.Instance.ChangeScene("101", "200");
        Assert.Equal((immersion, clarity), (result.deltaImmerseDegree, result.deltaClearDegree));
        Assert.Equal("201", result.SceneIDChange);
        // The old scene's three objects are queued for deletion, and target 200 lands on scene
        // 201.
        Assert.Equal(new[] { "2101001", "2101002", "2101011" }, result.CardDeckDelete);
    }

    [Fact]
    public void TypeWithNoSceneLeftIsSwappedForOneWithScenes()
    {
        var play = new Play();
        // Type 1 with no scene left gives another type that still has one.
        ScenePlaceManager.Instance.remainScene[1].Clear();
        int type = ScenePlaceManager.Instance.FindFinalSceneType(1);
        Assert.NotEqual(1, type);
        Assert.NotEmpty(ScenePlaceManager.Instance.remainScene[type]);
        ScenePlaceManager.Instance.remainScene.ForEach(scenes => scenes.Clear());
        // With every list empty the answer is 0.
        Assert.Equal(0, ScenePlaceManager.Instance.FindFinalSceneType(2));
        // With every scene dealt, a result that changes scene keeps the player where they are.
        play.Do("drop 1000020 action", "drop 2101002 object", "drop 31 emotion");
        Play.Roll(true);
        play.Do("check");
        // The scene stays 101 and only the round is spent.
        Assert.Equal(("101", 9), (Play.Player.SceneID, Play.Player.Rounds));
        Assert.Contains("Object hand: 2101001 旧沙发", play.Screen);
    }

    [Fact]
    public void PlayerDataClampsEmotionCountsAndChangesTheDecks()
    {
        new Play();
        var result = new ResultData
        {
            EmotionCardChange = new EmotionCardDeck { CalmCardNum = -5, FearCardNum = -1, AngryCardNum = 2 },
            SceneIDChange = "000",
            CardDeckAdd = new List<string> { "1000060", "2000011", "31" },
            CardDeckDelete = new List<string> { "1000010", "2101002", "2999999" }
        };
        // Calm −5 clamps to 0 and fear −1 stays at 0, while angry rises from 1 to 3. 1000060 joins
        // the action deck, 2000011 joins the object deck, and 31 joins neither. 2999999, which is
        // not held, is ignored.
        PlayerManager.Instance.ChangePlayerData(result);
        Assert.Equal(new EmotionCardDeck { CalmCardNum = 0, AngryCardNum = 3, ConfidentCalmCardNum = 1, FearCardNum = 0 }, Play.Player.EmotionCardDeck);
        Assert.Equal(new[] { "1000020", "1000031", "1000082", "1000060" }, Play.Player.ActionCardDeck);
        Assert.Equal(new[] { "2101001", "2101011", "2000011" }, Play.Player.ObjectCardDeck);
    }
}
