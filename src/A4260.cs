using System;
using UnityEngine;

public class A4260 : AcknowledgeCardBase
{
  //【欢愉】获得该卡时，从剩余没获得的确证卡里随机两张给你加进去。每回合结束后，满意度+1。
  private void Awake()
  {
    ID = "4260";
  }

  public void CreateCard()
  {
    AddRandomAck();
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {

  }

  //增加几种不同的确证卡
  public void AddRandomAck()
  {
    string newID;
    // The number of assets under Resources/CardData sets the upper bound for the random ID.
    int nums = Resources.LoadAll("CardData").Length;
    if (nums == 0)
    {
      return;
    }
    do
    {
      // The maximum is exclusive, so IDs run from 1 to nums-1. A roll of 7 formats as "4070".
      int randomID = UnityEngine.Random.Range(1, nums);
      newID = "4" + randomID.ToString("D2") + "0";
      // An id with no card class, such as 4100 (the class is A4101), is drawn again.
    } while (PlayerManager.Instance.presentPlayerData.AcknowledgeDeck.Contains(newID) || Type.GetType("A" + newID) == null);
    AcknowledgeCardManager.Instance.AddAcknowledge(newID);
    // Adds one acknowledgement card and logs it under slot 4.
    PlayerManager.Instance.AckResult[4].Add("4260");
  }
}
