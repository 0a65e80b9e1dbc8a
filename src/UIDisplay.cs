/*
 * On pointer enter, passes this object's description and name strings to the shared Displayer
 * instance; on pointer exit, asks it to hide the display.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class UIDisplay : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    public string UIDescription;
    public string UIname ;
    public void OnPointerEnter(PointerEventData eventData)//设置鼠标进入回调函数
    {
        Displayer.instance.UIDisplay(UIDescription, UIname);
    }

    public void OnPointerExit(PointerEventData eventData)//设置鼠标退出回调函数
    {
        Displayer.instance.UiUnDisplay();
    }

}
