/*
 * Class A4151, whose ID is "4150", changes nothing on creation. When the latest lastFiveRounds
 * flag is true, it lowers clarity by 5 and raises immersion by 5, tagging both under "4150".
 */
using UnityEngine;

public class A4151 : AcknowledgeCardBase
{
  //【放松】如果你在最后一个场景，此确证卡将永久失效
  private void Awake()
  {
    ID = "4150";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (ScenePlaceManager.Instance.lastFiveRounds[ScenePlaceManager.Instance.lastFiveRounds.Count - 1])
    {
      PlayerManager.Instance.AckResult[1].Add("4150");
      PlayerManager.Instance.AckResult[2].Add("4150");
      PlayerManager.Instance.FinalResultData.deltaClearDegree -= 5;
      PlayerManager.Instance.FinalResultData.deltaImmerseDegree += 5;
    }
  }
}
