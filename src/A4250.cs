/*
 * Acknowledge card 4250 queues two confident cards when it is created. Each round it can add
 * satisfaction for a scene change and for playing action card 1000020.
 */
using UnityEngine;

public class A4250 : AcknowledgeCardBase
{
  //【深藏不露】当你在该场景抽中与上次不同的场景卡时，获得3满意度、1自信冷静情绪牌；如果你该场景使用了深呼吸，获得1满意度，失去1沉浸度。
  private void Awake()
  {
    ID = "4250";
  }

  public void CreateCard()
  {
    PlayerManager.Instance.AckResult[3].Add("4250");
    PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum += 2;
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (CheckManager.Instance.FinalResult.SceneIDChange != "000")
    {
      PlayerManager.Instance.AckResult[0].Add("4250");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 3;
    }
    // This check is independent of the scene check, so a scene change together with card 1000020
    // gives +4 satisfaction and -1 immersion.
    if (CheckManager.Instance.ActionCard == "1000020")
    {
      PlayerManager.Instance.AckResult[0].Add("4250");
      PlayerManager.Instance.AckResult[2].Add("4250");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction++;
      PlayerManager.Instance.FinalResultData.deltaImmerseDegree--;
    }
  }
}
