/*
 * Acknowledge card 4181 runs on the same three-call cycle as 4161. On an active call it queues
 * clarity +3, satisfaction -3 and immersion +3, and takes one calm card when the deck holds any.
 */
using UnityEngine;

public class A4181 : AcknowledgeCardBase
{
  //【换个平静】回合结束后，清晰度+3，满意度-3，沉浸度+3，如果你有冷静情绪牌，则开门见山，冷静情绪牌-1。每回合可以以此总共进化3次。
  public int count;
  private void Awake()
  {
    ID = "4181";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (count == 0)
    {
      PlayerManager.Instance.AckResult[0].Add("4181");
      PlayerManager.Instance.AckResult[1].Add("4181");
      PlayerManager.Instance.AckResult[2].Add("4181");
      PlayerManager.Instance.FinalResultData.deltaClearDegree += 3;
      PlayerManager.Instance.FinalResultData.deltaSatisfaction -= 3;
      PlayerManager.Instance.FinalResultData.deltaImmerseDegree += 3;
      // The deck count is checked so that the queued -1 applies only while at least one calm card
      // is held.
      if (PlayerManager.Instance.presentPlayerData.EmotionCardDeck.CalmCardNum > 0)
      {
        PlayerManager.Instance.AckResult[3].Add("4181");
        PlayerManager.Instance.FinalResultData.EmotionCardChange.CalmCardNum--;
      }
      count = 2;
    }
    else
    {
      count--;
    }
  }
}
