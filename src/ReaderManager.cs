/*
 * Parses the result table from a CSV TextAsset into ResultData entries at Awake and shares them
 * through the static Instance. Loading first asks ScenePlaceManager to build every scene, and
 * those scenes are added to SceneDataList. Each row's object card id is then filed under the scene
 * whose id matches characters 1 to 3 of that card id, which gives each scene the card list that
 * scene changes later deal from.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class ReaderManager : MonoBehaviour
{
    [HideInInspector]
    public static ReaderManager Instance;
    public TextAsset ResultCSV;
    public List<ResultData> ResultDataList;
    public List<SceneData> SceneDataList;

    private void Awake()
    {
        // This must be set before LoadResultCSV, because InitScene adds scenes through
        // ReaderManager.Instance; ScenePlaceManager.Instance must also be set by then.
        Instance = this;
        LoadResultCSV();

    }

    /// <summary>
    /// 读取CSV文件，填充结果数据集合
    /// </summary>
    public void LoadResultCSV()
    {
        ScenePlaceManager.Instance.InitScene();
        // With no CSV assigned the scenes still exist, but their card lists stay empty and no
        // results are read.
        if (ResultCSV == null)
        {
            return;
        }
        using (StringReader objStringStream = new StringReader(ResultCSV.text))
        {
            // Skips the header row.
            objStringStream.ReadLine();
            while (true)
            {
                string myLine = objStringStream.ReadLine();
                if (myLine == null)
                {
                    break;
                }
                ResultData resultData = new ResultData();
                // Each row needs at least 17 comma-separated cells. Cells 12 and 13 are not read,
                // and cells 4 to 10 must be integers or int.Parse throws.
                string[] info = myLine.Split(',');
                resultData.ResultID.ResultType = info[0]; //结果类型
                resultData.ResultID.ActionCard = info[1]; //行动卡
                resultData.ResultID.ObjectCard = info[2]; //场景物体卡
                foreach (var scene in SceneDataList)
                {
                    // For example, an object card whose characters 1 to 3 are "203" goes to scene
                    // "203" once; the Contains check stops repeated rows from listing it twice.
                    if(scene.SceneID == resultData.ResultID.ObjectCard.Substring(1, 3) && !scene.SceneCard.Contains(resultData.ResultID.ObjectCard))
                    {
                        scene.SceneCard.Add(resultData.ResultID.ObjectCard);
                    }
                }
                resultData.ResultID.EmotionCard = info[3]; //情绪卡
                resultData.deltaSatisfaction = int.Parse(info[4]); //满意度变化
                resultData.deltaClearDegree = int.Parse(info[5]); //清晰度变化
                resultData.deltaImmerseDegree = int.Parse(info[6]); //沉溺度变化
                resultData.EmotionCardChange.CalmCardNum = int.Parse(info[7]); //平静卡牌数变化
                resultData.EmotionCardChange.AngryCardNum = int.Parse(info[8]); //愤怒卡牌数变化
                resultData.EmotionCardChange.ConfidentCalmCardNum = int.Parse(info[9]); //自信镇定卡牌数变化
                resultData.EmotionCardChange.FearCardNum = int.Parse(info[10]); //恐惧卡牌数变化
                resultData.SceneIDChange = info[11]; //场景ID变化

                if (info[14] != "")
                {
                    // Commas split the line, so several ids in this cell are separated by '|'.
                    string[] cardIds = info[14].Split('|');
                    resultData.AcknowledgeDeckAdd = new List<string>(cardIds);
                }
                if (info[15] != "")
                {
                    resultData.ResultDiscription = info[15];
                }
                if (info[16] != "")
                {
                    resultData.ResultName = info[16];
                }
                ResultDataList.Add(resultData);
            }
        }

    }

}
