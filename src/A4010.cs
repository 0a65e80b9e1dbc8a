/*
 * Acknowledge card 4010 tops up whichever emotion type the deck holds fewest of. CreateCard adds
 * one at once and starts a three-step cycle kept in the static count. Implement walks that cycle,
 * and AddMinEmotion writes each increase into the pending FinalResultData change, not into the
 * deck itself.
 */
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;

public class A4010 : AcknowledgeCardBase
{
  //游戏开始时情绪牌的数量会增加到2张。如果两种情绪牌数量不同，则按数量从少到多排序并遵从此规则，即「鸴寒、自鸣得意、逐渐平静」的排序。
  //你有两次机会免于情绪牌数量最少的一种情绪2发现情绪牌数量最少的情绪时，将其数量增加1张，同时消耗一次免于情绪的机会。
  public static int count;

  private void Awake()
  {
    ID = "4010";
  }

  public void CreateCard()
  {
    count = 2;
    AddMinEmotion();
  }
  public void DeleteCard()
  {

  }

  public void Implement()
  {
    // Starting from 2, calls step 2 to 1, then 1 to 0, then 0 resets to 2 and adds a card, so
    // every third call adds one.
    if (count == 0)
    {
      count = 2;
      AddMinEmotion();
    }
    else
    {
      count--;
    }
  }

  public void AddMinEmotion()
  {
    PlayerManager.Instance.AckResult[3].Add("4010");
    EmotionCardDeck ecd = PlayerManager.Instance.presentPlayerData.EmotionCardDeck;
    List<int> ecdList = new List<int>();
    ecdList.Add(ecd.CalmCardNum);
    ecdList.Add(ecd.AngryCardNum);
    ecdList.Add(ecd.ConfidentCalmCardNum);
    ecdList.Add(ecd.FearCardNum);
    // Counts are read as calm, angry, confident, fear; for example 3, 1, 2, 1 gives a minimum of
    // 1, tied at indices 1 and 3.
    int minValue = ecdList.Min();
    List<int> minIndices = new List<int>();

    for (int i = 0; i < 4; i++)
    {
      if (ecdList[i] == minValue)
      {
        minIndices.Add(i); // 如果当前元素等于最小值，则将其索引添加到列表中
      }
    }
    // Range's upper bound is exclusive, so two ties give index 0 or 1 with equal odds, picking
    // angry or fear in the example.
    int randomIndex = UnityEngine.Random.Range(0, minIndices.Count);
    switch (minIndices[randomIndex])//0冷静1愤怒2自信3恐惧
    {
      case 0:
        PlayerManager.Instance.FinalResultData.EmotionCardChange.CalmCardNum++;
        break;
      case 1:
        PlayerManager.Instance.FinalResultData.EmotionCardChange.AngryCardNum++;
        break;
      case 2:
        PlayerManager.Instance.FinalResultData.EmotionCardChange.ConfidentCalmCardNum++;
        break;
      case 3:
        PlayerManager.Instance.FinalResultData.EmotionCardChange.FearCardNum++;
        break;
    }
  }
}
