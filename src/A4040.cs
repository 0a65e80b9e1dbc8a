using Unity.VisualScripting;
using UnityEngine;

public class A4040 : AcknowledgeCardBase
{
  //【放马过来】在第一个场景使用【立定】一次可以获得5天满意度。
  private void Awake()
  {
    ID = "4040";
  }

  public void CreateCard()
  {
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Both conditions must hold: the scene ID starts with 1 and action card 1000010 was played.
    // SceneID needs at least one entry.
    if (PlayerManager.Instance.presentPlayerData.SceneID[0] == '1' && CheckManager.Instance.ActionCard == "1000010")
    {
      PlayerManager.Instance.AckResult[0].Add("4040");
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += 5;
    }
  }
}
