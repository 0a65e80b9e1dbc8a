/*
 * Acknowledge card 4210 queues action card 1000070 when it is created. Each round it rolls one of
 * five rewards, which applies only when the scene did not change and card 1000070 was the checked
 * action.
 */
using System.Collections.Generic;
using UnityEngine;

public class A4210 : AcknowledgeCardBase
{
  //【定神】如果你该轮没有改换场景，回合结束后，随机触发结果A；如果你无论有无使用「定神」该轮没有改换场景，则满意度+？
  private void Awake()
  {
    ID = "4210";
  }

  public void CreateCard()
  {
    PlayerManager.Instance.AckResult[5].Add("4210");
    // CardDeckAdd is null for a result from the table, so it is created first.
    if (PlayerManager.Instance.FinalResultData.CardDeckAdd == null)
      PlayerManager.Instance.FinalResultData.CardDeckAdd = new List<string>();
    PlayerManager.Instance.FinalResultData.CardDeckAdd.Add("1000070");
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Range(1, 6) excludes 6, so status is 1 to 5, with one switch branch for each value.
    int status = Random.Range(1, 6);
    // A SceneIDChange other than "000" means the scene changed; in that case only a reroll happens
    // and no reward applies.
    if (CheckManager.Instance.FinalResult.SceneIDChange != "000")//切换场景
    {
      status = Random.Range(1, 6);
    }
    else if (CheckManager.Instance.ActionCard == "1000070")//定神
    {
      switch (status)
      {
        case 1:
          PlayerManager.Instance.AckResult[0].Add("4210");
          PlayerManager.Instance.FinalResultData.deltaSatisfaction += 10;
          break;
        case 2:
          PlayerManager.Instance.AckResult[2].Add("4210");
          PlayerManager.Instance.FinalResultData.deltaImmerseDegree += 5;
          break;
        case 3:
          PlayerManager.Instance.AckResult[1].Add("4210");
          PlayerManager.Instance.FinalResultData.deltaClearDegree += 5;
          break;
        case 4:
          PlayerManager.Instance.AckResult[3].Add("4210");
          PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum += 2;
          break;
        case 5:
          PlayerManager.Instance.AckResult[0].Add("4210");
          PlayerManager.Instance.AckResult[3].Add("4210");
          // Pays 5 per fear card in the deck, so 3 fear cards give 15. It then sets the pending
          // fear change to 0, which discards any fear change queued earlier this round.
          PlayerManager.Instance.FinalResultData.deltaSatisfaction += 5 * PlayerManager.Instance.presentPlayerData.EmotionCardDeck.FearCardNum;
          PlayerManager.Instance.FinalResultData.EmotionCardChange.FearCardNum = 0;
          break;
      }
    }
  }
}
