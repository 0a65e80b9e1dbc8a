using UnityEngine;

public class A4240 : AcknowledgeCardBase
{
  //【火星撞地球】如果你该场景的三种情绪牌里有至少1张愤怒，则扣3沉浸度，3满意度，获得一张自信。
  private void Awake()
  {
    ID = "4240";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Reads this round's checked result. One or more angry cards gains a confident card and costs
    // 3 satisfaction and 3 immersion.
    if (CheckManager.Instance.FinalResult.EmotionCardChange.AngryCardNum >= 1)
    {
      PlayerManager.Instance.AckResult[0].Add("4240");
      PlayerManager.Instance.AckResult[2].Add("4240");
      PlayerManager.Instance.AckResult[3].Add("4240");
      PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum++;
      PlayerManager.Instance.FinalResultData.deltaSatisfaction -= 3;
      PlayerManager.Instance.FinalResultData.deltaImmerseDegree -= 3;
    }
  }
}
