/*
 * Acknowledge card 4290 reads the checked round result and, when its satisfaction change is
 * negative, adds 3 to the pending satisfaction change.
 */
using UnityEngine;

public class A4290 : AcknowledgeCardBase
{
  //【反抗】如果你该场景的满意度为负，则额外增加3满意度。
  private void Awake()
  {
    ID = "4290";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (CheckManager.Instance.FinalResult.deltaSatisfaction < 0)
    {
      PlayerManager.Instance.AckResult[0].Add("4290");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 3;
    }
  }
}
