/*
 * Checks acknowledgement cards both through whole rounds typed as Play commands and through direct
 * calls on AcknowledgeCardManager and single card classes. All of them share the PlayerManager
 * singleton. AckResult records ids per kind of event, FinalResultData gathers the round's changes
 * that cards add to, and PastRoundResult holds the rows already applied. Each test starts with new
 * Play or NewRound, which rebuilds the singleton state the previous test left behind. NewRound
 * also gives AckResult its lists, which direct card calls write into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class AcknowledgementTests
{
    /// <summary>
    /// Shortcuts to the same singletons every test touches, which is why each test begins with a
    /// fresh game.
    /// </summary>
    static PlayerManager PM => PlayerManager.Instance;
    static AcknowledgeCardManager Cards => AcknowledgeCardManager.Instance;

    /// <summary>A new game with the round's acknowledgement changes ready, as a check sets them.</summary>
    static Play NewRound()
    {
        var play = new Play();
        // Seven empty lists, one per index. The asserts below read index 0 for applied ids and
        // index 4 for gained ids.
        PM.AckResult = Enumerable.Range(0, 7).Select(_ => new List<string>()).ToList();
        return play;
    }

    [Fact]
    public void GrantedCardIsHeldAndAppliesItsEffectEveryLaterCheck()
    {
        var play = new Play();
        play.Do("drop 1000010 action", "drop 2101001 object", "drop 33 emotion");
        // A clarity of 100 makes the check's roll succeed, so the emotion card's row is the one
        // applied, and that row grants 4101.
        Play.Roll(true);
        string screen = play.Do("check");
        Assert.Contains("5. 获得沉寂中 ", screen);
        Assert.Contains("Acknowledgement: 4101 scale 1.00 turned 0 description and effect hidden", screen);
        Assert.Equal(new[] { "4101" }, Play.Player.AcknowledgeDeck);
        Assert.Equal(1, Play.Player.EmotionCardDeck.FearCardNum); // the card's own +1 on creation

        // Hovering raises the card to scale 1.15 and reveals its text; leaving returns it to 1.00
        // and hides the text again.
        screen = play.Do("hover 4101");
        Assert.Contains("4101 scale 1.15 turned 0 description and effect shown", screen);
        screen = play.Do("leave");
        Assert.Contains("4101 scale 1.00 turned 0 description and effect hidden", screen);

        PlayerData before = new PlayerData { Satisfaction = Play.Player.Satisfaction, ImmerseDegree = Play.Player.ImmerseDegree, EmotionCardDeck = Play.Player.EmotionCardDeck };
        play.Do("drop 1000031 action", "drop 2101011 object", "check");
        ResultData row = PM.PastRoundResult.Last();
        // The held card adds −3 satisfaction, +3 immersion and +1 fear on top of the row's own
        // deltas. For example, a row giving +2 satisfaction from 0 ends at −1.
        Assert.Equal(before.Satisfaction + row.deltaSatisfaction - 3, Play.Player.Satisfaction);
        Assert.Equal(before.ImmerseDegree + row.deltaImmerseDegree + 3, Play.Player.ImmerseDegree);
        Assert.Equal(before.EmotionCardDeck.FearCardNum + row.EmotionCardChange.FearCardNum + 1, Play.Player.EmotionCardDeck.FearCardNum);
        // A rotation of 360 shows the card turned when it fired during this check.
        Assert.Contains("4101 scale 1.00 turned 360", play.Screen);
    }

    [Fact]
    public void EveryCardClassRunsThroughTheManager()
    {
        NewRound();
        // Gives the round history one recorded round and one result row before any card runs.
        ScenePlaceManager.Instance.RecordRound(false);
        PM.PastRoundResult.Add(new ResultData());
        // Each card class name is its id with a leading letter, so Substring(1) turns A4010 into
        // 4010. The test passes when no card throws.
        foreach (var type in typeof(AcknowledgeCardBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(AcknowledgeCardBase))))
            Cards.AcknowledgeImpl(type.Name.Substring(1));
    }

    [Fact]
    public void CountersFireOnTheirOwnRounds()
    {
        NewRound();
        Cards.AddAcknowledge("4010");
        Assert.Equal(1, PM.FinalResultData.EmotionCardChange.FearCardNum); // fear is the fewest
        // Two further applications leave the fear change at 1 and the third raises it to 2, so
        // 4010 fires only on its counted round.
        Cards.AcknowledgeImpl("4010");
        Cards.AcknowledgeImpl("4010");
        Assert.Equal(1, PM.FinalResultData.EmotionCardChange.FearCardNum);
        Cards.AcknowledgeImpl("4010");
        Assert.Equal(2, PM.FinalResultData.EmotionCardChange.FearCardNum);

        var card = new A4161();
        // Four applications of A4161 add two fear cards in all, taking the change from 2 to 4.
        for (int i = 0; i < 4; i++) card.Implement();
        Assert.Equal(2, PM.FinalResultData.EmotionCardChange.FearCardNum - 2);

        var calm = new A4181();
        Play.Player.EmotionCardDeck.CalmCardNum = 0;
        // With no calm card held, A4181 takes none away.
        calm.Implement();
        Assert.Equal(0, PM.FinalResultData.EmotionCardChange.CalmCardNum);
        // Setting count back to 0 makes the second call start where the first did, so only the
        // calm count differs. With one calm card held, the card removes it and adds 6 clarity.
        calm.count = 0;
        Play.Player.EmotionCardDeck.CalmCardNum = 1;
        calm.Implement();
        Assert.Equal(-1, PM.FinalResultData.EmotionCardChange.CalmCardNum);
        Assert.Equal(6, PM.FinalResultData.deltaClearDegree);
    }

    [Fact]
    public void CardsThatCostSatisfaction()
    {
        var play = new Play();
        // Held before the check, so the card applies in the same check as the row.
        Play.Player.AcknowledgeDeck.Add("4110");
        play.Do("drop 1000010 action", "drop 2101001 object", "drop 31 emotion");
        Play.Roll(true);
        play.Do("check");
        // The expected tuple is written as the row's share plus the card's, e.g. satisfaction 5 −
        // 3 = 2 and immersion 50 + 3 + 3 = 56.
        Assert.Equal((5 - 3, 50 + 3 + 3, 1), (Play.Player.Satisfaction, Play.Player.ImmerseDegree, Play.Player.EmotionCardDeck.FearCardNum));
        // The fear card replaces the empty pile's grey card.
        UnityEngine.Transform fear = Play.Scene.piles[3].transform;
        Assert.Single(Enumerable.Range(0, fear.childCount), i => fear.GetChild(i).childCount > 0);

        NewRound();
        // One angry card in the round's change is the condition under which 4240 costs 3
        // satisfaction and 3 immersion and gives one confident card.
        CheckManager.Instance.FinalResult.EmotionCardChange.AngryCardNum = 1;
        Cards.AcknowledgeImpl("4240");
        Assert.Equal((-3, -3, 1), (PM.FinalResultData.deltaSatisfaction, PM.FinalResultData.deltaImmerseDegree, PM.FinalResultData.EmotionCardChange.ConfidentCalmCardNum));
    }

    [Fact]
    public void ConditionsOnTheActionPlayed()
    {
        NewRound();
        CheckManager.Instance.ActionCard = "1000010";
        Cards.AcknowledgeImpl("4040");
        // Action 1000010 meets 4040's condition and adds 5 satisfaction. After the player moves to
        // scene 201, the same card adds nothing.
        Assert.Equal(5, PM.FinalResultData.deltaSatisfaction);
        Play.Player.SceneID = "201";
        Cards.AcknowledgeImpl("4040");
        Assert.Equal(5, PM.FinalResultData.deltaSatisfaction);

        CheckManager.Instance.ActionCard = "1000020";
        // With action 1000020, 4170 adds 2 (5 to 7); with no calm card held it adds 6 (7 to 13).
        Cards.AcknowledgeImpl("4170");
        Assert.Equal(7, PM.FinalResultData.deltaSatisfaction);
        Play.Player.EmotionCardDeck.CalmCardNum = 0;
        Cards.AcknowledgeImpl("4170");
        Assert.Equal(13, PM.FinalResultData.deltaSatisfaction);
        // Index 0 lists every application in order, repeats included.
        Assert.Equal(new[] { "4040", "4170", "4170" }, PM.AckResult[0]);
    }

    [Fact]
    public void GainingACardTwiceEvolvesIt()
    {
        NewRound();
        // Gaining 4050 leaves 4060 in the deck rather than 4050, along with one calm and two
        // confident cards. Likewise, gaining 4070 leaves 4080.
        Cards.AddAcknowledge("4050");
        Assert.Equal(new[] { "4060" }, Play.Player.AcknowledgeDeck);
        Assert.Equal(new EmotionCardDeck { CalmCardNum = 1, ConfidentCalmCardNum = 2 }, PM.FinalResultData.EmotionCardChange);
        Cards.AddAcknowledge("4070");
        Assert.Equal(new[] { "4060", "4080" }, Play.Player.AcknowledgeDeck);
        // Index 4 records the ids as gained, before they change.
        Assert.Equal(new[] { "4050", "4070" }, PM.AckResult[4]);
        // The finished card removes the cards whose fourth digit is 1.
        Play.Player.AcknowledgeDeck.AddRange(new[] { "4090", "4101", "4151" });
        // Applying 4090 drops 4101 and 4151 and keeps itself and the two changed cards.
        Cards.AcknowledgeImpl("4090");
        Assert.Equal(new[] { "4060", "4080", "4090" }, Play.Player.AcknowledgeDeck);
    }

    [Fact]
    public void CardsThatRemoveThemselvesDoNotStopTheCheck()
    {
        var play = new Play();
        Play.Player.AcknowledgeDeck.AddRange(new[] { "4101", "4310" });
        play.Do("drop 1000082 action", "drop 2101001 object", "drop 31 emotion");
        Play.Roll(true);
        // 4310 removes itself during this check, yet 4101 still applies, and the row's clarity
        // change ends at 10.
        play.Do("check");
        Assert.Equal(10, PM.PastRoundResult.Last().deltaClearDegree);
        Assert.Equal(new[] { "4101" }, Play.Player.AcknowledgeDeck);
        play.Do("drop 1000020 action", "drop 2101002 object", "drop 31 emotion");
        Play.Roll(true);
        // This check moves the player to scene 201, and the deck ends empty, 4101 included.
        play.Do("check");
        Assert.Equal("201", Play.Player.SceneID);
        Assert.Empty(Play.Player.AcknowledgeDeck);
    }

    [Fact]
    public void CardsQueueTheirNewCardsOnTheRound()
    {
        NewRound();
        PM.FinalResultData = new ResultData(); // as a row from the table: no lists
        // Each CreateCard queues one id on the same list, creating the list when it is null, in
        // call order.
        new A4210().CreateCard();
        new A4070().CreateCard();
        new A4030().CreateCard();
        new A4120().CreateCard();
        new A4130().CreateCard();
        new A4140().CreateCard();
        Assert.Equal(new[] { "1000070", "1000051", "1000041", "2000021", "2000011", "1000060" }, PM.FinalResultData.CardDeckAdd);
        PM.FinalResultData.CardDeckAdd = null;
        // With the list set back to null, a single card starts a new list holding just its id.
        new A4030().CreateCard();
        Assert.Equal(new[] { "1000041" }, PM.FinalResultData.CardDeckAdd);
    }

    [Fact]
    public void RandomCardIsAlwaysOneWithAClassNotYetHeld()
    {
        NewRound();
        // Ids of the base cards: classes named A4… ending in 0, without the leading letter.
        var ids = typeof(AcknowledgeCardBase).Assembly.GetTypes().Select(t => t.Name).Where(n => n.StartsWith("A4") && n.EndsWith("0")).Select(n => n.Substring(1));
        // Holding every base card but 4120 leaves 4120 as the only class not yet held, so the
        // random pick must be it.
        Play.Player.AcknowledgeDeck.AddRange(ids.Where(id => id != "4120"));
        new A4260().AddRandomAck();
        Assert.Equal("4120", Play.Player.AcknowledgeDeck.Last());
        Play.Player.AcknowledgeDeck.Clear();
        // Thirty seeds give thirty draws. Each drawn id must name an existing class A<id> in the
        // Game assembly.
        for (int seed = 0; seed < 30; seed++)
        {
            UnityEngine.Random.InitState(seed);
            new A4260().AddRandomAck();
            Assert.NotNull(Type.GetType("A" + Play.Player.AcknowledgeDeck.Last() + ", Game"));
        }
    }
}
