/*
 * Check-button handler: computes the round's final result in CheckManager, then applies it to the
 * player's data.
 */
using UnityEngine.UI;

public class ButtonAction
{
  public void CheckButtonAction()
  {
    CheckManager.Instance.CM_FindFinalResult();
    PlayerManager.Instance.ChangePlayerDataByEvent(CheckManager.Instance.FinalResult);
  }
}
