/*
 * Clears the event system's selection when the pointer leaves this button, leaving it selected
 * only while haze is active.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class MyHazeButtonHandler : MonoBehaviour, IPointerExitHandler
{
    public void OnPointerExit(PointerEventData eventData)
    {
        if (LightsManager.theLightsManager.isHazeActive == false)
        {
            EventSystem.current.SetSelectedGameObject(null);
        }


    }
}
