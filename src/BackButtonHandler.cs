/*
 * Sends the Escape key and any AceButton whose text contains backButtoName to one back action.
 * That action plays a click, vibrates for 5, and walks MenusCombinations in order. It swaps the
 * first entry whose DeactivateMenu is active for its ActivateMenu, and quits instead if QuitMenu
 * is showing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ActivateAndDeactivateMenu{
    public GameObject DeactivateMenu;
    public GameObject ActivateMenu;
    public bool isDisable;
}

public class BackButtonHandler : MonoBehaviour
{
    public ActivateAndDeactivateMenu[] MenusCombinations;

    public GameObject backButton;
	public GameObject QuitMenu;

    public string backButtoName = "Back";
    public void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            OnBackButtonPress();
        }
    }

    private void OnEnable()
    {
        AceButton.buttonDown += OnButtonClick;
    }

    void OnDisable()
    {
        AceButton.buttonDown -= OnButtonClick;
    }

    void OnButtonClick(object obj, System.EventArgs args)
    {
        Debug.Log(obj.ToString());
        if(obj.ToString().Contains(backButtoName))
        {
            OnBackButtonPress();
        }
    }

    public void OnBackButtonPress()
    {
        AceEvents.playSingleshotsounds.Invoke("Click",null);
        Vibration.Vibrate(5);
        foreach (ActivateAndDeactivateMenu item in MenusCombinations)
        {
			// Checked inside the loop, so an empty MenusCombinations array never quits.
			if (QuitMenu != null && QuitMenu.activeSelf) {
				Application.Quit ();
			}
            if(item.DeactivateMenu.activeSelf){
                // isDisable hides the back button along with the swap.
                if(item.isDisable){
                    backButton.SetActive(false);
                }
                item.ActivateMenu.SetActive(true);
                item.DeactivateMenu.SetActive(false);
                break;
            }
        }
    }
}
