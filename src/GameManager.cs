/*
 * Keeps the game stage and ends the game: JudgeState checks the current player data, and EndGame
 * records a win or loss stage before returning to the menu. StartGame resets the player through
 * PlayerManager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [HideInInspector]public static GameManager Instance;
    /// <summary>
    /// Set only by EndGame in this class.
    /// </summary>
    public GameStage gameStage; 
    [HideInInspector]public Load[] loads;
    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Resets the player data and card holders from the initial data.
    /// </summary>
    public void StartGame(){
        PlayerManager.Instance.Initialize();
    }
    /// <summary>
    /// Sets the stage to WinScene or LoseScene before ReturnMenu runs.
    /// </summary>
    public void EndGame(bool IfWin){
        if(IfWin){
            gameStage = GameStage.WinScene;
        }
        else{
            gameStage = GameStage.LoseScene;
        }

        ReturnMenu();
    }
    public void LoadGame(int LoadDeck){
        
    }
    public void ReadLoad(int LoadDeck){
        
    }
    public void DeleteLoad(int LoadDeck){

    }
    public void ReturnMenu(){
        LoadGame(0);
    }
    /// <summary>
    /// Checked in order: immersion below 0 loses, then satisfaction below -100 loses. With no
    /// rounds left, satisfaction of at least 100 wins and anything lower loses.
    /// </summary>
    public void JudgeState(){       //判断游戏是否结束
        if (PlayerManager.Instance.presentPlayerData.ImmerseDegree < 0){
            EndGame(false);
            return;
        }
        if (PlayerManager.Instance.presentPlayerData.Satisfaction < -100){
            EndGame(false);
            return;
        }
        if (PlayerManager.Instance.presentPlayerData.Rounds <= 0){
            if(PlayerManager.Instance.presentPlayerData.Satisfaction < 100){
                EndGame(false);
                return;
            }
            else{
                EndGame(true);
            }
        }
    }

}
