/*
 * Acknowledge card 4090 queues one calm card and one confident card on every trigger, and adds 5
 * satisfaction and 5 clarity when action card 1000051 was played. It then removes from the
 * acknowledge deck every card whose ID has '1' as its fourth character.
 */
using UnityEngine;

public class A4090 : AcknowledgeCardBase
{
  //【滋长的乐趣】结束一回合后，如果你获得的确证卡数量不多于3张，则获得该卡。当你获得该确证卡和【自得】时，视为你本轮赢了，获得5天满意度、5清晰度、自信和冷静情绪牌各1张。然后移除你拥有的同名确证卡
  private void Awake()
  {
    ID = "4090";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    PlayerManager.Instance.AckResult[3].Add("4090");
    PlayerManager.Instance.FinalResultData.EmotionCardChange.CalmCardNum++;
    PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum++;
    if (CheckManager.Instance.ActionCard == "1000051")
    {
      PlayerManager.Instance.AckResult[0].Add("4090");
      PlayerManager.Instance.AckResult[1].Add("4090");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 5;
      PlayerManager.Instance.FinalResultData.deltaClearDegree += 5;
    }
    // A copy, because DeleteAcknowledge removes from the deck during the loop.
    foreach (string card in PlayerManager.Instance.presentPlayerData.AcknowledgeDeck.ToArray())
    {
      // For example "4101", "4161" and "4181" are removed, while "4090" itself stays; an ID
      // shorter than four characters would throw.
      if (card[3] == '1')
      {
        PlayerManager.Instance.AckResult[4].Add("4090");
        AcknowledgeCardManager.Instance.DeleteAcknowledge(card);
      }
    }
  }
}
