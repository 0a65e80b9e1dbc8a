/*
 * Click handlers: the check button resolves the round's result, applies it to the player data and
 * then clears the round, while the reload button loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ButtonManager : MonoBehaviour
{
    public void CheckButtonEvent(){
        CheckManager.Instance.CM_FindFinalResult();
        PlayerManager.Instance.ChangePlayerDataByEvent(CheckManager.Instance.FinalResult);
        PlayerManager.Instance.ClearLastRoundData();

    }
    public void SceneReLoadEvent(){
        SceneManager.LoadScene(0);
    }
}
