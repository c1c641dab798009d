/*
 * Clears the event system's selected object when the pointer leaves this button, unless the input
 * manager is waiting to add a light.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class MyAddLightButtonHandler : MonoBehaviour, IPointerExitHandler
{
    public User_InputManager userInputManagerScript;

    public void OnPointerExit(PointerEventData eventData)
    {
        if (userInputManagerScript.isTimeToAddLight == false)
        {
            EventSystem.current.SetSelectedGameObject(null);
        }


    }
}
