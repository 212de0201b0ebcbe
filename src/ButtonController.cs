/*
 * Forwards UI clicks to a controller object by SendMessage, passing this button's TypeButton: NEXT
 * goes to ButtonPressedInstruction, and every other type goes to ButtonPressed.
 */
using UnityEngine;
using System.Collections;

public class ButtonController : MonoBehaviour {
	
	public TypeButton type;
	public GameObject controller;

	public bool disable = false;
	public bool isEnable = false;

	public Texture blockedTexture;

	/// <summary>
	/// The four WORLD buttons start disabled until EnableButton is called.
	/// </summary>
	void Start() {
		switch (type) {
		case TypeButton.WORLD_1:
		case TypeButton.WORLD_2:
		case TypeButton.WORLD_3:
		case TypeButton.WORLD_4:
			disable = true;
			break;
		}
	}

	void OnClick() {
		// While a gamepad is active, only GAME_PAD and NEXT respond to clicks.
		if(!GlobalSettings.gamePadActivated)StartCoroutine(WaitForButton());
		else if(type == TypeButton.GAME_PAD || type == TypeButton.NEXT)StartCoroutine(WaitForButton());
	}
	
	IEnumerator WaitForButton() {
		if(!disable) 
		{
			if(type == TypeButton.NEXT) 
			{
				controller.SendMessage("ButtonPressedInstruction", type);
				
			} else 
			{
				controller.SendMessage("ButtonPressed", type);
			}
		}
		yield return new WaitForSeconds(0.2f);
	}
	
	public void DisableButton() {
		disable = true;
	}
	
	public void EnableButton() {
		disable = false;
	}
	
	/// <summary>
	/// Gated by isEnable rather than disable; a message is still sent only when disable is false.
	/// </summary>
	public void ClickedButton() {
		if(!isEnable) return;
		StartCoroutine(WaitForButton());
	}

	public void SetEnable(bool state) {
		isEnable = state;
		// SetEnable(true) leaves the current texture as it is.
		if(!isEnable)
			gameObject.GetComponent<UITexture>().mainTexture = blockedTexture;
	}
}
