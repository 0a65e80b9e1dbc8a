/*
 * Acknowledge card 4310 adds 4 satisfaction and one random emotion card on each trigger. It also
 * adds up the checked clarity gains in sumClear and removes itself once the total reaches 10.
 */
using UnityEngine;

public class A4310 : AcknowledgeCardBase
{
  //【开门见山】回合结束时，清晰度+3。累计清晰度10点后，获得该卡。然后自动随机触发结果C，触发后abandon该确证卡。
  public int sumClear;
  private void Awake()
  {
    ID = "4310";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Goes straight into the player's satisfaction, not into the pending delta.
    PlayerManager.Instance.presentPlayerData.Satisfaction += 4;
    // Range(1, 5) yields 1 to 4, one value per emotion type, so each trigger queues exactly one
    // emotion card.
    switch (Random.Range(1, 5))
    {
      case 1:
        PlayerManager.Instance.FinalResultData.EmotionCardChange.CalmCardNum++;
        PlayerManager.Instance.AckResult[3].Add("4310");
        break;
      case 2:
        PlayerManager.Instance.FinalResultData.EmotionCardChange.AngryCardNum++;
        PlayerManager.Instance.AckResult[3].Add("4310");
        break;
      case 3:
        PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum++;
        PlayerManager.Instance.AckResult[3].Add("4310");
        break;
      case 4:
        PlayerManager.Instance.FinalResultData.EmotionCardChange.FearCardNum++;
        PlayerManager.Instance.AckResult[3].Add("4310");
        break;
    }
    sumClear += CheckManager.Instance.FinalResult.deltaClearDegree;
    // For example, checked clarity gains of 4 and then 7 reach 11, and the card is removed on the
    // second trigger.
    if (sumClear >= 10)
    {
      PlayerManager.Instance.AckResult[4].Add("4310");
      AcknowledgeCardManager.Instance.DeleteAcknowledge("4310");
    }
  }
}
