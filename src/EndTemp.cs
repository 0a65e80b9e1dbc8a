/*
 * Plays the end screen: the black overlay fades in, a win or lose line is typed out, and then the
 * active scene reloads so the game restarts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndTemp : MonoBehaviour
{
    public static EndTemp instance;
    public Image Black;
    public Text endText;
    private void Awake()
    {
        instance = this;
    }

    public Sequence GameWin()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(Black.DOFade(1, 1));
        // OnComplete is set on the whole sequence, so the reload waits until both the one-second
        // fade and the one-second typing have finished.
        sequence.Append(endText.DOText("梦醒时分————您是一位优秀的梦魇", 1)).OnComplete(() =>
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        });
        return sequence;
    }

    public Sequence GameLose()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(Black.DOFade(1, 1));
        sequence.Append(endText.DOText("梦醒时分————请再接再厉", 1)).OnComplete(() =>
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        });
        return sequence;
    }


}
