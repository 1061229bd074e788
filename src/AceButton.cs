using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>A UI button: a press raises buttonDown with the button's GameObject name, which handlers match on.</summary>
public class AceButton : MonoBehaviour, IPointerDownHandler
{
	public static event EventHandler buttonDown;

	public void OnPointerDown(PointerEventData eventData)
	{
		if (buttonDown != null)
			buttonDown(gameObject.name, null);
	}
}
