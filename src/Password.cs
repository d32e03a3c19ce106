using UnityEngine;

/// <summary>
/// Keypad buttons call AddNumber; a full entry equal to Pass activates ObjToActive, a wrong one
/// clears PassHolder.
/// </summary>
[System.Serializable]
public class Password : MonoBehaviour
{
	public string Pass;
	public string PassHolder = "";
	public GameObject ObjToActive;

	public void AddNumber (int Number)
	{
		PassHolder += Number;
		if (PassHolder.Length < Pass.Length)
			return;
		if (PassHolder == Pass)
			ObjToActive.SetActive(true);
		else
			PassHolder = "";
	}
}
