/*
 * Base MonoBehaviour for acknowledge cards, handling their on-screen behaviour with DOTween. On
 * pointer enter the card scales up with an eased tween, gives a short punch rotation and fades in
 * its description and effect images. Pointer exit scales it back to 1 and fades those images out.
 * acknowledgeAnimation builds a pulse-and-spin sequence and returns it to the caller.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AcknowledgeCardBase : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
  [Header("引用")]
  [SerializeField]
  private Image acknowledgeImage;

  [SerializeField]
  private Image descriptionImage;

  [SerializeField]
  private Image effectImage;

  [Header("Scale Parameters")]
  [SerializeField]
  private float scaleOnHover = 1.15f;

  [SerializeField]
  private float scaleOnSelect = 1.25f;

  [SerializeField]
  private float scaleTransition = 0.15f;

  [SerializeField]
  private Ease scaleEase = Ease.OutBack;

  [SerializeField]
  private float displayTransition = 20f;

  [Header("Hover Parameters")]
  [SerializeField]
  private float hoverPunchAngle = 5f;

  [SerializeField]
  private float hoverTransition = .15f;

  [Header("状态")]
  private bool isHovering;
  private static readonly int FadeAmount = Shader.PropertyToID("_FadeAmount");
  /// <summary>
  /// Each subclass sets this to its card ID in Awake.
  /// </summary>
  public string ID;

  private void Start()
  {
    // Replaces any image assigned in the Inspector with the Image on this same object.
    acknowledgeImage = gameObject.GetComponent<Image>();
  }


  public void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
  {
    isHovering = true;
    transform.DOScale(scaleOnHover, scaleTransition).SetEase(scaleEase);
    // Punches 5 degrees around the z axis with 20 vibrations and elasticity 1, over 0.15 seconds.
    transform.DOPunchRotation(Vector3.forward * hoverPunchAngle, hoverTransition, 20, 1f);

    descriptionImage.DOFade(1, 0.5f);
    effectImage.DOFade(1, 0.5f);
  }

  public void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
  {
    isHovering = false;
    transform.DOScale(1f, scaleTransition).SetEase(scaleEase);
    descriptionImage.DOFade(0, 0.5f);
    effectImage.DOFade(0, 0.5f);
  }

  public Sequence acknowledgeAnimation()
  {
    Sequence s = DOTween.Sequence();
    s.Append(transform.DOScale(1.2f, 0.25f));
    s.Append(transform.DOScale(1f, 0.25f));
    // Join starts the spin together with the second scale step, at 0.25 seconds, so the whole
    // sequence lasts 0.75 seconds.
    s.Join(transform.DOLocalRotate(Vector3.forward * 360, 0.5f, RotateMode.FastBeyond360).SetEase(Ease.Linear));
    return s;
  }
}
