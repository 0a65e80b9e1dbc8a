/*
 * Acknowledge card 4070 acts only on creation. It queues one calm card, then moves an upgrade
 * chain forward based on what the deck already holds: an existing 4070 becomes 4080, an existing
 * 4080 becomes 4090, and with neither present it queues action card 1000051.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

public class A4070 : AcknowledgeCardBase
{
  //【小胜即安】获得后的下一次遇到看出你情绪的敌人算作你赢了，该确证卡会废弃并转化为确证卡【自得】
  private void Awake()
  {
    ID = "4070";
  }


  public void DeleteCard()
  {

  }
  public void CreateCard()
  {
    PlayerManager.Instance.AckResult[3].Add("4070");
    PlayerManager.Instance.FinalResultData.EmotionCardChange.CalmCardNum++;
    //若情绪栏已经存在该确证卡进化卡,则合成
    if (PlayerManager.Instance.presentPlayerData.AcknowledgeDeck.Contains("4070"))
    {
      // Each swap goes through the manager, which also runs the removed card's DeleteCard and the
      // new card's CreateCard.
      AcknowledgeCardManager.Instance.DeleteAcknowledge("4070");
      PlayerManager.Instance.AckResult[4].Add("4070");
      AcknowledgeCardManager.Instance.AddAcknowledge("4080");
    }
    else
    if (PlayerManager.Instance.presentPlayerData.AcknowledgeDeck.Contains("4080"))
    {
      AcknowledgeCardManager.Instance.DeleteAcknowledge("4080");
      PlayerManager.Instance.AckResult[4].Add("4070");
      AcknowledgeCardManager.Instance.AddAcknowledge("4090");
    }
    else
    {
      // CardDeckAdd is null for a result from the table, so it is created first.
      if (PlayerManager.Instance.FinalResultData.CardDeckAdd == null)
        PlayerManager.Instance.FinalResultData.CardDeckAdd = new List<string>();
      PlayerManager.Instance.FinalResultData.CardDeckAdd.Add("1000051");
      PlayerManager.Instance.AckResult[3].Add("4070");
    }
  }

  public void Implement()
  {

  }
}
