/*
 * Static helpers that convert card ID strings to card and emotion types, load CardData assets,
 * read the current emotion card counts, map a signed number to a degree, and remap a float between
 * ranges.
 */
using System;
using UnityEngine;

public static class ExtensionMethods
{
    /// <summary>
    /// Linear map from the range from1..to1 to the range from2..to2, without clamping; for example,
    /// Remap(5, 0, 10, 0, 100) gives 5/10*100+0 = 50, and 15 gives 150.
    /// </summary>
    public static float Remap(this float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }

    public static EmotionCardType IDToEmotion(this string ID)
    {
        if (ID == "31")
            return EmotionCardType.Calm;
        if (ID == "32")
            return EmotionCardType.Angry;
        if (ID == "33")
            return EmotionCardType.Confident;
        if (ID == "34")
            return EmotionCardType.Fear;
        return EmotionCardType.None;
    }
    
    /// <summary>
    /// Only the first character decides the type, so any ID starting with '3' is Emotion.
    /// </summary>
    public static CardType IDToCardType(this string ID)
    {
        if (ID[0] == '1')
            return CardType.Action;
        if (ID[0] == '2')
            return CardType.Object;
        if(ID[0] == '3')
            return CardType.Emotion;
        if(ID[0] == '4')
            return CardType.Acknowledge;
        return CardType.None;
    }

    /// <summary>
    /// Loads from the Resources path CardData/ followed by the ID; Resources.Load returns null when
    /// no asset is there.
    /// </summary>
    public static CardData IDToCard(this string cardID)
    {
        return Resources.Load<CardData>("CardData/" + cardID);
    }

    /// <summary>
    /// Not an extension method. It reads presentPlayerData, while EmotionCardHolder.GameStart seeds
    /// from InitialPlayerData; unknown IDs give 0.
    /// </summary>
    public static int IDToEmotionCardNum(string cardID)
    {
        if (cardID == "31")
            return PlayerManager.Instance.presentPlayerData.EmotionCardDeck.CalmCardNum;
        if (cardID == "32")
            return PlayerManager.Instance.presentPlayerData.EmotionCardDeck.AngryCardNum;
        if (cardID == "33")
            return PlayerManager.Instance.presentPlayerData.EmotionCardDeck.ConfidentCalmCardNum;
        if (cardID == "34")
            return PlayerManager.Instance.presentPlayerData.EmotionCardDeck.FearCardNum;
        return 0;
    }

    /// <summary>
    ///1-3代表1级，4-6代表2级，7-8代表3级，9-11代表4级，12-15代表5级
    ///-1到-3代表6级，-4到-6代表7级，-7到-8代表8级，-9到-11代表9级，-12到-15代表10级
    ///-15到15是合法的输入，其他的都为错误输入
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static int NumScopeToDegree(int num)
    {
        // Example: -5 falls in -6..-4 and gives 7, while 20 matches no range, so it logs an error
        // and returns 300.
        if(num == 0)
            return 0;
        if (num >= 1 && num <= 3)
            return 1;
        if (num >= 4 && num <= 6)
            return 2;
        if (num >= 7 && num <= 8)
            return 3;
        if (num >= 9 && num <= 11)
            return 4;
        if (num >= 12 && num <= 15)
            return 5;
        if (num >= -3 && num <= -1)
            return 6;
        if (num >= -6 && num <= -4)
            return 7;
        if (num >= -8 && num <= -7)
            return 8;
        if (num >= -11 && num <= -9)
            return 9;
        if (num >= -15 && num <= -12)
            return 10;

        Debug.LogError("错误数值添加");
        return 300;
    }

}
