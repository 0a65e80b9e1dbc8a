/*
 * Acknowledge card 4020 puts action card 1000031 straight into the action deck when it is created.
 * Afterwards, each time that card is the checked action, it grants +2 clarity, +2 immersion and a
 * satisfaction bonus that shrinks as useTime grows.
 */
using UnityEngine;

public class A4020 : AcknowledgeCardBase
{
  //【复读机】每局的机会上限减1次，不低于2次。你的行动卡组中加入一张随机场景的【重复！】，当你使用它并且等级提高的时候立刻触发一次本确证卡的效果。根据你这次对场景使用的次数增加满意度、清晰度和沉浸度，当然使用次数越多关于【重复！】的增益就越小，最终增益不低于零。
  public string AddCardID = "1000031";
  public int useTime;
  private void Awake()
  {
    ID = "4020";
  }

  public void CreateCard()
  {
    PlayerManager.Instance.presentPlayerData.ActionCardDeck.Add(AddCardID);
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    if (CheckManager.Instance.ActionCard == AddCardID)
    {
      PlayerManager.Instance.AckResult[0].Add("4020");
      PlayerManager.Instance.AckResult[1].Add("4020");
      PlayerManager.Instance.AckResult[2].Add("4020");
      // The satisfaction gain drops by one per use on this instance: 6, 5, 4 and so on, down to
      // zero.
      PlayerManager.Instance.FinalResultData.deltaSatisfaction += Mathf.Max(0, 6 - useTime);
      PlayerManager.Instance.FinalResultData.deltaClearDegree += 2;
      PlayerManager.Instance.FinalResultData.deltaImmerseDegree += 2;
      // Counted after the gain, so the first use reads useTime 0 and gets 6.
      useTime++;
    }
  }
}
