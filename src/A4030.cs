using System.Collections.Generic;
using UnityEngine;

public class A4030 : AcknowledgeCardBase
{
  //【互动】根据「发现互动」的调整，获得确证卡的回合会导致你获得一张随机场景的【交流】。

  public string AddActionCard = "1000041";
  private void Awake()
  {
    ID = "4030";
  }

  /// <summary>
  /// CardDeckAdd is created when it is still null, then the action card is added to it.
  /// </summary>
  public void CreateCard()
  {
    PlayerManager.Instance.AckResult[3].Add("4030");
    if (PlayerManager.Instance.FinalResultData.CardDeckAdd == null)
    {
      PlayerManager.Instance.FinalResultData.CardDeckAdd = new List<string>();
    }
    PlayerManager.Instance.FinalResultData.CardDeckAdd.Add(AddActionCard);

  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {

  }

}
