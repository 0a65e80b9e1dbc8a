/*
 * Acknowledge card 4280 adds 3 satisfaction when the previous round's satisfaction change was
 * exactly 0.
 */
using UnityEngine;

public class A4280 : AcknowledgeCardBase
{
  //【挑剔】如果前一场景你的满意度增加值为0，则此场景的满意度增加3一次，并扣除1层。
  private void Awake()
  {
    ID = "4280";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Reads the last past result, so PastRoundResult must not be empty.
    if (PlayerManager.Instance.PastRoundResult[PlayerManager.Instance.PastRoundResult.Count - 1].deltaSatisfaction == 0)
    {
      PlayerManager.Instance.AckResult[0].Add("4280");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 3;
    }
  }
}
