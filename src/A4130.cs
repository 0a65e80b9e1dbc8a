using System.Collections.Generic;
using UnityEngine;

public class A4130 : AcknowledgeCardBase
{
  //【实现计划】回合结束后，你获得随机一张【情绪卡】。
  private void Awake()
  {
    ID = "4130";
  }

  /// <summary>
  /// Acknowledge card 4130 works only when created. It records itself in result list 6 and queues
  /// card 2000011 in the pending CardDeckAdd; its Implement and DeleteCard bodies are empty.
  /// </summary>
  public void CreateCard()
  {
    // Queues card 2000011, creating CardDeckAdd when it is still null.
    PlayerManager.Instance.AckResult[6].Add("4130");
    if (PlayerManager.Instance.FinalResultData.CardDeckAdd == null)
    {
      PlayerManager.Instance.FinalResultData.CardDeckAdd = new List<string>() { };
    }
    PlayerManager.Instance.FinalResultData.CardDeckAdd.Add("2000011");
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {

  }
}
