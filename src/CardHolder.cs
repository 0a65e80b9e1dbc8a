/*
 * Abstract base for the places where cards land; every hook is an empty virtual method, so
 * subclasses override only the calls they handle.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 卡牌的落脚点。是一个逻辑脚本
/// 决定了卡牌的逻辑
/// </summary>
public abstract class CardHolder : MonoBehaviour
{
    //伪装成卡槽回收卡牌
    public virtual void CardBackFromCheckSlot(Card card)
    {

    }

    
    public virtual void CardMoveToCheckSlot(Card card)
    {

    }


    public virtual void CardDelete(string CardID)
    {

    }


    public virtual void CardAdd(string cardID)
    {

    }

    public virtual void GameStart()
    {

    }

    
}
