/*
 * Acknowledge card 4231 subtracts 2 satisfaction when the previous round's satisfaction change was
 * exactly 0.
 */
using UnityEngine;

public class A4231 : AcknowledgeCardBase
{
  //【得寸进尺】如果前一场景你的满意度增加值为0，则此场景的满意度减少2一次，并扣除1层。
  private void Awake()
  {
    ID = "4231";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Reads the last entry, so PastRoundResult must hold at least one round.
    if (PlayerManager.Instance.PastRoundResult[PlayerManager.Instance.PastRoundResult.Count - 1].deltaSatisfaction == 0)
    {
      PlayerManager.Instance.AckResult[0].Add("4231");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction -= 2;
    }
  }
}
