/*
 * Sets or clears PreventChange on the Dialogue component of DialogueObj through two public
 * methods.
 */
using UnityEngine;

[System.Serializable]
public class DialogueStopper : MonoBehaviour
{

	public GameObject DialogueObj ;


	public void PreventChangeDialogue ()
	{

		((Dialogue)DialogueObj.GetComponent("Dialogue")).PreventChange=true;
	}






	public void AllowChangeDialogue ()
	{
		((Dialogue)DialogueObj.GetComponent("Dialogue")).PreventChange=false;	
	}
}
