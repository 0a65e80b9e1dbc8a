/*
 * Covers dealing and slotting. A new Play loads the result and scene tables and deals hands and
 * piles, and drops onto slots, hands and piles then update CheckManager's three slots. A slotted
 * action dims objects that cannot pair with it, a full pair previews its event, and check is
 * enabled only when the slots can be checked. Dropping cards back empties the slots again.
 */
using System.Linq;
using Xunit;

public class SlottingTests
{
    [Fact]
    public void NewGameReadsTheTableAndDealsTheHandAndPiles()
    {
        var play = new Play();
        // The result table has 40 rows and the scene table has five scenes.
        Assert.Equal(40, ReaderManager.Instance.ResultDataList.Count);
        Assert.Equal(new[] { "101", "102", "201", "301", "401" }, ReaderManager.Instance.SceneDataList.Select(s => s.SceneID));
        Assert.Contains("Rounds 10   Clarity 30   Satisfaction bar +0.00 -0.00   Immersion bar 0.50", play.Screen);
        Assert.Contains("Action hand: 1000010 立定, 1000020 深呼吸, 1000031 重复！, 1000082 环顾四周", play.Screen);
        Assert.Contains("Object hand: 2101001 旧沙发, 2101002 窗户, 2101011 台灯", play.Screen);
        Assert.Contains("Piles: calm 2 [card]   angry 1 [card]   confident 1 [card]   fear 0 grey [card]", play.Screen);
        Assert.Contains("Slots: action -   object -   emotion -   Check disabled", play.Screen);
        Assert.DoesNotContain("ERROR", play.Screen);

        // Several acknowledgement ids in one cell are split on '|'.
        ReaderManager reader = ReaderManager.Instance;
        // A result row whose acknowledgement cell holds two ids; the last column is the name.
        reader.ResultCSV = new UnityEngine.TextAsset("header\n1,1000010,2101001,33,8,1,2,0,0,1,0,000,,,4030|4120,故事,名字");
        // Cleared first so the row just read is at index 0.
        reader.ResultDataList.Clear();
        reader.LoadResultCSV();
        Assert.Equal(new[] { "4030", "4120" }, reader.ResultDataList[0].AcknowledgeDeckAdd);
        Assert.Equal("名字", reader.ResultDataList[0].ResultName);
    }

    [Fact]
    public void SlottedCardsPreviewTheirEventAndEnableCheck()
    {
        var play = new Play();
        play.Do("drop 1000010 action");
        // Only the paired object stays undimmed, and the drop plays the up and down sounds.
        Assert.Equal("2101001 2101002~ 2101011~", Play.Hand(Play.Scene.objectHand));
        Assert.Contains("CardUp, CardDown", play.Screen);
        play.Do("drop 2101001 object");
        Assert.Contains("Check enabled", play.Screen);
        // The emotion completes the row choice, so the preview shows that row's text and effect
        // lines.
        string screen = play.Do("drop 31 emotion");
        Assert.Contains("Display: [坐上旧沙发] 你安静地坐下，沙发吱呀作响。", screen);
        Assert.Contains("1. 满意感  <degree2>", screen);
        Assert.Contains("3. 入梦值  <degree1>", screen);
        Assert.Contains("4. 冷静+1", screen);
        Assert.Contains("Slots: action 1000010   object 2101001   emotion 31   Check enabled", screen);
    }

    [Fact]
    public void TagAndGenericActionsLeaveOnlyTheirObjectsUndimmed()
    {
        var play = new Play();
        play.Do("drop 1000031 action");
        // Tag action 1000031 leaves the objects ending in 1 undimmed, and generic action 1000082
        // leaves all of them undimmed.
        Assert.Equal("2101001 2101002~ 2101011", Play.Hand(Play.Scene.objectHand));
        play.Do("drop 1000082 action");
        Assert.Equal("2101001 2101002 2101011", Play.Hand(Play.Scene.objectHand));
    }

    [Fact]
    public void CardOfAnotherKindIsRefusedWithTheCardOutSound()
    {
        var play = new Play();
        // An object dropped on the action slot is refused and stays in its hand.
        string screen = play.Do("drop 2101001 action");
        Assert.Contains("Sounds: CardUp, CardOut", screen);
        Assert.Contains("Slots: action -   object -   emotion -   Check disabled", screen);
        Assert.Equal("2101001 2101002 2101011", Play.Hand(Play.Scene.objectHand));
    }

    [Fact]
    public void SecondActionSwapsTheFirstBackIntoTheHand()
    {
        var play = new Play();
        // 1000020 replaces 1000010, which returns to the hand, and now only 2101002 pairs.
        play.Do("drop 1000010 action", "drop 1000020 action");
        Assert.Equal("1000020", CheckManager.Instance.ActionCard);
        Assert.Contains("Action hand: 1000010 立定, 1000031 重复！, 1000082 环顾四周", play.Screen);
        Assert.Equal(3, Play.Scene.actionHand.transform.childCount);
        Assert.Equal("2101001~ 2101002 2101011~", Play.Hand(Play.Scene.objectHand));
    }

    [Fact]
    public void EmotionFromAnEmptyPileShowsItsEventButCannotBeChecked()
    {
        var play = new Play();
        // Emotion 34 comes from an empty pile: its text shows but check stays disabled.
        string screen = play.Do("drop 1000010 action", "drop 2101001 object", "drop 34 emotion");
        Assert.Contains("Display: [坐上旧沙发] 沙发底下好像有什么在动。", screen);
        Assert.Contains("emotion 34   Check disabled", screen);
    }

    [Fact]
    public void CardsDroppedBackOnHandAndPileEmptyTheSlots()
    {
        var play = new Play();
        play.Do("drop 1000010 action", "drop 2101001 object", "drop 31 emotion");
        int unchecks = 0;
        // Counts CardUncheck events from the calm pile.
        Play.Scene.piles[0].CardUncheck.AddListener(_ => unchecks++);
        // Dropping 31 back on the calm pile unslots it and fires the event once.
        play.Do("drop 31 calm");
        Assert.Equal(1, unchecks);
        play.Do("drop 31 calm"); // a pile card dropped on its own pile stays there
        string screen = play.Do("drop 2101001 hand", "drop 1000010 hand");
        Assert.Contains("Display: [] \n", screen);
        Assert.Contains("Slots: action -   object -   emotion -   Check disabled", screen);
        Assert.Contains("Piles: calm 2 [card]", screen);
        // Empty slots read 0000000, 0000000 and 00.
        Assert.Equal(new[] { "0000000", "0000000", "00" }, new[] { CheckManager.Instance.ActionCard, CheckManager.Instance.ObjectCard, CheckManager.Instance.EmotionCard });
        Assert.Equal(4, Play.Scene.actionHand.cards.Count);
    }
}
