/*
 * Acknowledge card 4120 works only when created. It records itself in result list 6 and queues
 * action card 2000021 in the pending result's CardDeckAdd; Implement and DeleteCard do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class A4120 : AcknowledgeCardBase
{
  //【情绪转移】回合结束后，你获得随机一张【行动卡】。
  private void Awake()
  {
    ID = "4120";
  }

  public void CreateCard()
  {
    // Queues card 2000021, creating CardDeckAdd when it is still null.
    PlayerManager.Instance.AckResult[6].Add("4120");
    if (PlayerManager.Instance.FinalResultData.CardDeckAdd == null)
    {
      PlayerManager.Instance.FinalResultData.CardDeckAdd = new List<string>() { };
    }
    PlayerManager.Instance.FinalResultData.CardDeckAdd.Add("2000021");
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {

  }
}
