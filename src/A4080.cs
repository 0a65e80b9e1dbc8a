/*
 * Acknowledge card 4080 has no creation effect. Whenever the checked action card is 1000051, it
 * adds 5 satisfaction and 5 clarity to the pending result.
 */
using UnityEngine;

public class A4080 : AcknowledgeCardBase
{
  //【自得】使用过【夸赞】后，获得该卡。使用任意一张【自得】后，视为本轮赢了，根据你的选择获得3天满意度，5清晰度。
  private void Awake()
  {
    ID = "4080";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (CheckManager.Instance.ActionCard == "1000051")
    {
      PlayerManager.Instance.AckResult[0].Add("4080");
      PlayerManager.Instance.AckResult[1].Add("4080");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 5;
      PlayerManager.Instance.FinalResultData.deltaClearDegree += 5;
    }
  }
}
