/*
 * Acknowledge card 4270 adjusts satisfaction according to the checked emotion card code.
 */
using UnityEngine;

public class A4270 : AcknowledgeCardBase
{
  //【用好的过去】如果你该场景抽到的第一张情绪牌是自信或愤怒，则满意度+4，否则失去2满意度。
  private void Awake()
  {
    ID = "4270";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Codes "31" and "33" give +4, and codes "32" and "34" give -2; any other value, null
    // included, leaves satisfaction unchanged.
    if (CheckManager.Instance.EmotionCard == "31" || CheckManager.Instance.EmotionCard == "33")
    {
      PlayerManager.Instance.AckResult[0].Add("4270");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 4;
    }
    else if (CheckManager.Instance.EmotionCard == "32" || CheckManager.Instance.EmotionCard == "34")
    {
      PlayerManager.Instance.AckResult[0].Add("4270");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction -= 2;
    }
  }
}
