/*
 * Acknowledge card 4220 grants 3 satisfaction and one confident card whenever the checked action
 * card is 1000010.
 */
using UnityEngine;

public class A4220 : AcknowledgeCardBase
{
  //【自我检视】如果你在该轮使用了「自我检视」，每日满意度+3，自信冷静牌+1。
  private void Awake()
  {
    ID = "4220";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (CheckManager.Instance.ActionCard == "1000010")
    {
      PlayerManager.Instance.AckResult[0].Add("4220");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 3;
      PlayerManager.Instance.AckResult[3].Add("4220");
      PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum++;
    }
  }
}
