/*
 * Tracks which scenes have not been dealt yet, grouped into four types whose ids start with 1 to
 * 4, and decides what a scene change does. InitScene builds the groups and registers every scene
 * with ReaderManager, which then fills each scene's card list from the CSV. ChangeScene combines a
 * stay penalty worked out from the last five recorded rounds, the removal of the old scene's
 * object cards, and a random undealt scene from the requested type or from another type that still
 * has scenes. FindBg supplies background sprites for a scene id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ScenePlaceManager : MonoBehaviour
{
    public static ScenePlaceManager Instance;
    /// <summary>
    /// Holds at most five flags, oldest first, because RecordRound appends new flags and drops
    /// index 0.
    /// </summary>
    public List<bool> lastFiveRounds;
    public int PresentSceneNum;
    public int PastSceneNum;
    public int FantasySceneNum;
    public int TerrorSceneNum;
    /// <summary>
    /// Indexes 0 to 3 hold the present, past, fantasy and terror scenes, matching id first digits 1
    /// to 4; a scene is removed once it has been dealt.
    /// </summary>
    public List<List<SceneData>> remainScene = new List<List<SceneData>>(); //剩下未生成的场景
    [Serializable]
    public struct SceneBackgroundstruct
    {
        public string SceneID;
        public List<Sprite> SceneBg;
    }
    [Serializable]
    public struct CheckPoolBgstruct
    {
        public string SceneID;
        public List<Sprite> CheckPool;
    }

    public List<SceneBackgroundstruct> SceneBackgroundList;
    public List<CheckPoolBgstruct> CheckPoolBgList;
    public Dictionary<string, List<Sprite>> SceneBackground = new Dictionary<string, List<Sprite>>();
    public Dictionary<string, List<Sprite>> CheckPoolBg = new Dictionary<string, List<Sprite>>();

    private void Awake()
    {
        Instance = this;
        // The inspector lists are copied into dictionaries, and Dictionary.Add throws if two
        // entries share a SceneID.
        foreach (var SceneBg in SceneBackgroundList)
        {
            SceneBackground.Add(SceneBg.SceneID, SceneBg.SceneBg);
        }
        foreach (var CheckPool in CheckPoolBgList)
        {
            CheckPoolBg.Add(CheckPool.SceneID, CheckPool.CheckPool);
        }
    }

    /// <summary>
    /// Returns the scene's own sprites followed by the check-pool sprites shared by its type, which
    /// are looked up by the first digit plus "00"; for example, "203" reads the key "200".
    /// </summary>
    public List<Sprite> FindBg(string SceneID)
    {
        List<Sprite> bg = new List<Sprite>();
        List<Sprite> box;
        SceneBackground.TryGetValue(SceneID, out box);
        foreach (var item in box)
        {
            bg.Add(item);
        }
        CheckPoolBg.TryGetValue(SceneID[0].ToString() + "00", out box);
        foreach (var item in box)
        {
            bg.Add(item);
        }
        return bg;
    }

    public ResultData ChangeScene(string LastSceneID, string NewSceneID)
    {
        EventManager.Instance.usedDic.Clear();
        ResultData resultData = new ResultData();
        //根据在场景中停留时间计算结果并写入resultData

        resultData = ChangeSceneData(resultData);

        //删除物体牌
        resultData.CardDeckDelete = new List<string>();
        // The object cards of the scene being left are the ones whose characters 1 to 3 equal
        // LastSceneID.
        foreach (var card in PlayerManager.Instance.presentPlayerData.ObjectCardDeck)
        {
            if (card.Substring(1, 3) == LastSceneID)
            {
                resultData.CardDeckDelete.Add(card);
            }
        }

        //更换场景
        int sceneID = int.Parse(NewSceneID[0].ToString());
        // For example, NewSceneID "301" gives index 2, and if no fantasy scenes remain another
        // type is picked. The first character must be 1 to 4 to keep the index in range.
        sceneID = FindFinalSceneType(sceneID - 1);
        // Every scene has been dealt: the player stays in this scene and keeps its cards.
        if (remainScene[sceneID].Count == 0)
        {
            resultData.CardDeckDelete.Clear();
            resultData.SceneIDChange = "000";
            return resultData;
        }

        // Random.Range with ints excludes the upper bound, so it picks from every remaining scene
        // of the type.
        int random = UnityEngine.Random.Range(0, remainScene[sceneID].Count);
        resultData.SceneIDChange = remainScene[sceneID][random].SceneID;
        // RandomCards can remove ids from this scene's SceneCard list; the scene itself is removed
        // from remainScene right after.
        List<string> newSceneCardList = RandomCards(remainScene[sceneID][random].SceneCard);
        if (resultData.CardDeckAdd == null)
        {
            resultData.CardDeckAdd = new List<string>();
        }
        foreach (var newSceneCard in newSceneCardList)
        {
            resultData.CardDeckAdd.Add(newSceneCard);
        }
        // Removing the picked scene stops it from being dealt a second time.
        remainScene[sceneID].Remove(remainScene[sceneID][random]);
        return resultData;

    }

    /// <summary>
    /// 寻找本场景类型类还有剩余的场景。如果剩余场景数量为0，则重新选一个类型，直到场景全部探索完毕
    /// </summary>
    /// <param name="SceneTypeID"></param>
    /// <returns></returns>
    public int FindFinalSceneType(int SceneTypeID)
    {
        // Types are tried at random without repeats. When all four are empty it returns 0, and
        // ChangeScene then finds group 0 empty and keeps the current scene.
        List<int> sceneTypeList = new List<int>();
        sceneTypeList.Add(0); sceneTypeList.Add(1); sceneTypeList.Add(2); sceneTypeList.Add(3);
        while (remainScene[SceneTypeID].Count == 0)
        {
            sceneTypeList.Remove(SceneTypeID);

            if (sceneTypeList.Count == 0)
            {
                Debug.Log("场景全部探索完了");
                return 0;
            }
            SceneTypeID = sceneTypeList[UnityEngine.Random.Range(0, sceneTypeList.Count)];
        }
        return SceneTypeID;
    }
    public List<string> RandomCards(List<string> CardDeck)
    {
        //如果场景牌数目大于5
        if (CardDeck.Count > 5)
        {
            //从中选择5个
            List<string> NewCardDeck = new List<string>();
            // Each pick is removed from the given list, so no id is picked twice; with 7 ids, 5
            // are returned and 2 stay in the list. With 5 or fewer ids, the same list object comes
            // back whole.
            for (int i = 0; i < 5; i++)
            {
                int cardIndex = UnityEngine.Random.Range(0, CardDeck.Count);
                NewCardDeck.Add(CardDeck[cardIndex]);
                CardDeck.Remove(CardDeck[cardIndex]);
            }
            return NewCardDeck;
        }
        //如果场景数量小于5，则全部加入即可
        return CardDeck;
    }

    public void RecordRound(bool ChangeScene)
    {
        //记录过去5回合的记录
        lastFiveRounds.Add(ChangeScene);
        if (lastFiveRounds.Count > 5)
        {
            // Remove deletes the first element equal to this value, and that is index 0 itself.
            lastFiveRounds.Remove(lastFiveRounds[0]);
        }
    }

    /// <summary>
    /// 计算场景时间带来的数值修改
    /// </summary>
    /// <param name="rd"></param>
    /// <returns></returns>
    private ResultData ChangeSceneData(ResultData rd)
    {
        // This is the position of the latest true flag, where a higher index means more recent, or
        // -1 if there is none.
        int lastSceneRound = lastFiveRounds.LastIndexOf(true);
        int SceneStayRoundNum = 0;
        foreach (var change in lastFiveRounds)
        {
            if (change)
            {
                SceneStayRoundNum++;
            }
        }
        // For example, with [false, true, false, true, false] the latest true is at 3 and two
        // flags are true, so immersion drops by 5 × 2 = 10 and clarity by 9. Index 0 or -1 falls
        // to the default case, which takes 5 from clarity.
        switch (lastSceneRound)
        {
            case 1: rd.deltaImmerseDegree -= 15 * SceneStayRoundNum; rd.deltaClearDegree -= 12; break;
            case 2: rd.deltaImmerseDegree -= 9 * SceneStayRoundNum; rd.deltaClearDegree -= 10; break;
            case 3: rd.deltaImmerseDegree -= 5 * SceneStayRoundNum; rd.deltaClearDegree -= 9; break;
            case 4: rd.deltaClearDegree -= 7; break;
            default: rd.deltaClearDegree -= 5; break;
        }
        return rd;
    }
    public void InitScene()
    {
        // Fresh lists are built on each call, so earlier groups are discarded rather than added
        // to.
        remainScene = new List<List<SceneData>>();
        remainScene.Add(new List<SceneData>());
        remainScene.Add(new List<SceneData>());
        remainScene.Add(new List<SceneData>());
        remainScene.Add(new List<SceneData>());

        for (int i = 0; i < PresentSceneNum; i++)
        {
            SceneData sceneData = new SceneData();
            // An id is the type digit plus a two-digit number; for example, the third past scene
            // is "203".
            sceneData.SceneID = "1" + (i + 1).ToString("D2");
            sceneData.SceneCard = new List<string>();
            remainScene[0].Add(sceneData);
            ReaderManager.Instance.SceneDataList.Add(sceneData);
        }
        for (int i = 0; i < PastSceneNum; i++)
        {
            SceneData sceneData = new SceneData();
            sceneData.SceneID = "2" + (i + 1).ToString("D2");
            sceneData.SceneCard = new List<string>();
            remainScene[1].Add(sceneData);
            ReaderManager.Instance.SceneDataList.Add(sceneData);
        }
        for (int i = 0; i < FantasySceneNum; i++)
        {
            SceneData sceneData = new SceneData();
            sceneData.SceneID = "3" + (i + 1).ToString("D2");
            sceneData.SceneCard = new List<string>();
            remainScene[2].Add(sceneData);
            ReaderManager.Instance.SceneDataList.Add(sceneData);
        }
        for (int i = 0; i < TerrorSceneNum; i++)
        {
            SceneData sceneData = new SceneData();
            sceneData.SceneID = "4" + (i + 1).ToString("D2");
            sceneData.SceneCard = new List<string>();
            remainScene[3].Add(sceneData);
            ReaderManager.Instance.SceneDataList.Add(sceneData);
        }

    }


}
