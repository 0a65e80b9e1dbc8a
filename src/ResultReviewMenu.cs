/*
 * Holds one serialized Button reference and defines no behaviour of its own.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ResultReviewMenu : MonoBehaviour
{
    [SerializeReference]Button button;
}
