/*
 * Acknowledge card 4140 works only when created. It records itself in result list 5 and queues
 * card 1000060 in the pending CardDeckAdd; it has no per-round effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class A4140 : AcknowledgeCardBase
{
  //【放大镜】回合结束后，你获得随机一张【发现】卡。
  private void Awake()
  {
    ID = "4140";
  }

  public void CreateCard()
  {
    // Queues card 1000060, creating CardDeckAdd when it is still null.
    PlayerManager.Instance.AckResult[5].Add("4140");
    if (PlayerManager.Instance.FinalResultData.CardDeckAdd == null)
    {
      PlayerManager.Instance.FinalResultData.CardDeckAdd = new List<string>() { };
    }
    PlayerManager.Instance.FinalResultData.CardDeckAdd.Add("1000060");
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {

  }
}
