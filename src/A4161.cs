/*
 * Acknowledge card 4161 applies fear +1, immersion +3 and satisfaction -3 on a three-call cycle
 * kept in count.
 */
using UnityEngine;

public class A4161 : AcknowledgeCardBase
{
  //【汪汪】每回合可以免于「冷静」情绪牌2次，每回合自动触发一次，恐惧情绪牌+1，沉浸度+3，每日满意度-3，满意度+？总共产生3次后abandon该确证卡。
  public int count;
  private void Awake()
  {
    ID = "4161";
  }

  public void CreateCard()
  {

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // count starts at 0, so calls 1, 4, 7 and so on apply the effect, and the two calls in between
    // only count down.
    if (count == 0)
    {
      PlayerManager.Instance.AckResult[0].Add("4161");
      PlayerManager.Instance.AckResult[2].Add("4161");
      PlayerManager.Instance.AckResult[3].Add("4161");
      PlayerManager.Instance.FinalResultData.EmotionCardChange.FearCardNum++;
      PlayerManager.Instance.FinalResultData.deltaImmerseDegree += 3;
      PlayerManager.Instance.FinalResultData.deltaSatisfaction -= 3;
      count = 2;
    }
    else
    {
      count--;
    }
  }
}
