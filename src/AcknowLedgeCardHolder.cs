/*
 * Holds cognition cards: adding a card instantiates its prefab under this holder and keeps the
 * card's component in acknowledgeCards.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
/// <summary>
/// 认知卡牌堆
/// </summary>
public class AcknowLedgeCardHolder : CardHolder
{
    public List<AcknowledgeCardBase> acknowledgeCards;
    /// <summary>
    /// 放置卡牌到卡牌堆中
    /// </summary>
    /// <param name="cardID"></param>
    public override void CardAdd(string cardID)
    {
        // The prefab path is the folder 认知 plus the card id, so the id must match a prefab name
        // under Resources.
        Object obj = Instantiate(Resources.Load(path: $"认知/{cardID}"), transform);
        acknowledgeCards.Add(obj.GetComponent<AcknowledgeCardBase>());
    }
    public override void CardDelete(string cardID)
    {
        
    }
}
