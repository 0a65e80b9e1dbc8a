/*
 * Acknowledge card 4050 acts only on creation: it queues one calm emotion card and, when "4050" is
 * found in the acknowledge deck, swaps it for card 4060. It has no per-round effect.
 */
using UnityEngine;

public class A4050 : AcknowledgeCardBase
{
  //【放马过来】在第一个场景使用【立定】一次可以获得5天满意度。
  private void Awake()
  {
    ID = "4050";
  }

  public void CreateCard()
  {
    //冷静情绪牌+1
    PlayerManager.Instance.FinalResultData.EmotionCardChange.CalmCardNum++;
    // 若情绪栏已经存在该确证卡进化卡,则合成
    if (PlayerManager.Instance.presentPlayerData.AcknowledgeDeck.Contains("4050"))
    {
      AcknowledgeCardManager.Instance.DeleteAcknowledge("4050");
      AcknowledgeCardManager.Instance.AddAcknowledge("4060");
      PlayerManager.Instance.AckResult[4].Add("4050");
    }
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {

  }
}
