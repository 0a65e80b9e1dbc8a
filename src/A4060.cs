/*
 * Acknowledge card 4060 queues two confident cards when it is created. On a round whose latest
 * lastFiveRounds flag is true, it also queues one calm card and one confident card and adds 5
 * satisfaction.
 */
using UnityEngine;

public class A4060 : AcknowledgeCardBase
{
  //【虎头蛇尾】在最后一个场景使用【转身就跑】一次可以获得5天满意度，冷静和自信各一个。
  private void Awake()
  {
    ID = "4060";
  }

  public void CreateCard()
  {
    PlayerManager.Instance.AckResult[3].Add("4060");
    PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum += 2;
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Index Count - 1 reads the latest flag, so lastFiveRounds must hold at least one entry.
    if (ScenePlaceManager.Instance.lastFiveRounds[ScenePlaceManager.Instance.lastFiveRounds.Count - 1])
    {
      PlayerManager.Instance.AckResult[3].Add("4060");
      PlayerManager.Instance.AckResult[0].Add("4060");
      PlayerManager.Instance.FinalResultData.EmotionCardChange.CalmCardNum++;
      PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum++;
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 5;
    }
  }
}
