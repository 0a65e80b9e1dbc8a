/*
 * Acknowledge card 4191 applies a fixed change on every trigger, with no condition: clarity -1,
 * satisfaction -1 and immersion +3, tagged in result lists 0, 1 and 2.
 */
using UnityEngine;

public class A4191 : AcknowledgeCardBase
{
  //【换个平淡】回合结束后，清晰度-1，满意度-1，沉浸度+3。取消冷静替换。
  private void Awake()
  {
    ID = "4191";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    PlayerManager.Instance.AckResult[0].Add("4191");
    PlayerManager.Instance.AckResult[1].Add("4191");
    PlayerManager.Instance.AckResult[2].Add("4191");
    PlayerManager.Instance.FinalResultData.deltaClearDegree -= 1;
    PlayerManager.Instance.FinalResultData.deltaSatisfaction -= 1;
    PlayerManager.Instance.FinalResultData.deltaImmerseDegree += 3;
  }
}
