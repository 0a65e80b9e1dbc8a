/*
 * Acknowledge card 4201 costs satisfaction on each trigger and removes itself after five triggers.
 */
using UnityEngine;

public class A4201 : AcknowledgeCardBase
{
  //【压制】每回合每日满意度-5，触发5次后abandon该确证卡。
  public int count = 5;
  private void Awake()
  {
    ID = "4201";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    PlayerManager.Instance.AckResult[0].Add("4201");
    // The penalty equals count before the decrement, giving 5, 4, 3, 2, 1 for a total of 15.
    PlayerManager.Instance.FinalResultData.deltaSatisfaction -= count;
    count--;
    if (count == 0)
    {
      PlayerManager.Instance.AckResult[4].Add("4201");
      AcknowledgeCardManager.Instance.DeleteAcknowledge("4201");
    }
  }
}
