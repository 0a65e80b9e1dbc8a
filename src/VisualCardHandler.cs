/*
 * Exposes the most recently awakened instance through a static field set in Awake.
 */
using UnityEngine;

public class VisualCardHandler : MonoBehaviour
{
    public static VisualCardHandler instance;

    private void Awake()
    {
        instance = this;
    }
}
