/*
 * Shows and hides a panel by tweening it between the start button's position at small scale and
 * the centre at full scale, fading a CanvasGroup as it moves. Enable toggles, calling UnEnable
 * when the panel is already shown.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ReviewInterface : MonoBehaviour
{

    [SerializeField ]float transitionTime = 20;
    [SerializeReference] Button startButton;
    [SerializeReference] Button endButton;
    [SerializeReference] CanvasGroup canvasGroup;
    Vector2 startPosition;
    RectTransform rectTransform;

    [SerializeField] Ease enablease;
    [SerializeField] Ease disablease;
    bool isEnable = false;
    private void Start()
    {
        rectTransform = GetComponent<RectTransform>();

        // Replaces any serialized CanvasGroup with the one on this object.
        canvasGroup = GetComponent<CanvasGroup>();
        startPosition = startButton.gameObject.GetComponent<RectTransform>().anchoredPosition;
        rectTransform.anchoredPosition = startPosition;
    }

    public void Enable()
    {
        if (isEnable)
        {
            UnEnable();
            return;
        }
        // Durations are transitionTime times the frame time at the call, so they vary with frame
        // rate: 20 at 60 fps gives about 0.33 s.
        isEnable = true;
        endButton.interactable = true;
        //打开一个本页面界面
        rectTransform.DOAnchorPos(new Vector2(0.0f, 0.0f), transitionTime * Time.deltaTime).SetEase(enablease).SetId(1);
        //放大到原始大小
        rectTransform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), transitionTime * Time.deltaTime);
        //显示
        canvasGroup.DOFade(1, transitionTime * Time.deltaTime);
        canvasGroup.blocksRaycasts = true;
    }

    public void UnEnable()
    {
        if (!isEnable)
            return;
        //本页面退回到原本位置
        rectTransform.DOAnchorPos(startPosition, transitionTime * Time.deltaTime).SetEase(disablease);
        //缩小
        rectTransform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), transitionTime * Time.deltaTime);
        //消失
        canvasGroup.DOFade(0, transitionTime * Time.deltaTime);
        isEnable = false;
        endButton.interactable = false;
        // Raycasts stop at once, while the fade-out tween is still running.
        canvasGroup.blocksRaycasts = false;
    }
}
