/*
 * Covers EventManager's two lookups. EM_FindPossibleEvent fills PossibleResult with the rows for
 * an action and object pair. EM_FindPossibleCard fills PossibleCardID with the cards that pair
 * with the one slotted card, where 0000000 marks an empty slot. Both skip pairs already in
 * usedDic. Each test starts a new Play so the tables are loaded and usedDic is empty.
 */
using Xunit;

public class EventManagerTests
{
    [Theory]
    [InlineData("1000010", "2101001", "坐上旧沙发")]   // individual: this action with this object
    [InlineData("1000031", "2101011", "重复")]         // tag: any object ending in the tag digit 1
    [InlineData("1000082", "2101002", "环顾四周")]     // generic: any object
    public void EachKindOfEventFindsItsFourRows(string action, string obj, string name)
    {
        new Play();
        EventManager.Instance.EM_FindPossibleEvent(action, obj);
        // Every event has four rows.
        Assert.Equal(4, EventManager.Instance.PossibleResult.Count);
        Assert.All(EventManager.Instance.PossibleResult, r => Assert.Equal(name, r.ResultName));
    }

    [Fact]
    public void TagEventDoesNotMatchAnotherTag()
    {
        new Play();
        // 1000031 matches objects ending in 1, and 2101002 ends in 2.
        EventManager.Instance.EM_FindPossibleEvent("1000031", "2101002");
        Assert.Empty(EventManager.Instance.PossibleResult);
    }

    [Fact]
    public void UsedPairIsNotOfferedAgain()
    {
        new Play();
        // A used pair is keyed by the two ids joined.
        EventManager.Instance.usedDic.Add("1000010" + "2101001");
        EventManager.Instance.EM_FindPossibleEvent("1000010", "2101001");
        Assert.Empty(EventManager.Instance.PossibleResult);
        EventManager.Instance.EM_FindPossibleCard("1000010", "0000000");
        Assert.Empty(EventManager.Instance.PossibleCardID);
        // 1000031 still offers both objects ending in 1, since only the 1000010 pair is used.
        EventManager.Instance.EM_FindPossibleCard("1000031", "0000000");
        Assert.Equal(new[] { "2101001", "2101011" }, EventManager.Instance.PossibleCardID);
    }

    [Fact]
    public void OnlyAnObjectSlottedFindsTheActionsInTheDeckThatPairWithIt()
    {
        new Play();
        EventManager.Instance.EM_FindPossibleCard("0000000", "2101001");
        // With only an object slotted, the result lists the actions in the deck that pair with it.
        Assert.Equal(new[] { "1000010", "1000031", "1000082" }, EventManager.Instance.PossibleCardID);
        EventManager.Instance.EM_FindPossibleCard("0000000", "2101002");
        Assert.Equal(new[] { "1000020", "1000082" }, EventManager.Instance.PossibleCardID);
    }

    [Fact]
    public void BothOrNeitherSlottedFindsNoCard()
    {
        new Play();
        EventManager.Instance.EM_FindPossibleCard("1000010", "2101001");
        Assert.Empty(EventManager.Instance.PossibleCardID);
    }
}
