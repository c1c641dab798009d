/*
 * On pointer down, clears any UI selection in the event system and then has the screenshot script
 * take a screenshot.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class MyButtonPressHandler : MonoBehaviour, IPointerDownHandler
{
    public MyScreenShotScript screenShotScript;

    public void OnPointerDown(PointerEventData data)
    {
        if (EventSystem.current.currentSelectedGameObject != null)
        {
            EventSystem.current.SetSelectedGameObject(null);
        }

        screenShotScript.TakeScreenShot();
    }


}// ends monobehavior
