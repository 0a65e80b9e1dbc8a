/*
 * Acknowledge card 4110 does nothing on creation or removal. Its per-round effect is written to
 * the pending FinalResultData, tagged in result lists 0, 2 and 3.
 */
using UnityEngine;

public class A4110 : AcknowledgeCardBase
{
  //【不见刀】每回合自动触发一次，恐惧情绪牌+1，沉浸度+3，每日满意度-3。
  private void Awake()
  {
    ID = "4110";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  /// <summary>
  /// Applies on every trigger with no condition: fear +1, satisfaction -3, immersion +3.
  /// </summary>
  public void Implement()
  {
    PlayerManager.Instance.AckResult[0].Add("4110");
    PlayerManager.Instance.AckResult[2].Add("4110");
    PlayerManager.Instance.AckResult[3].Add("4110");
    PlayerManager.Instance.FinalResultData.EmotionCardChange.FearCardNum++;
    PlayerManager.Instance.FinalResultData.deltaSatisfaction -= 3;
    PlayerManager.Instance.FinalResultData.deltaImmerseDegree += 3;
  }
}
