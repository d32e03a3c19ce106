/*
 * Button handlers that play the ui click, wait one second, then reload the current scene, save and
 * open the menu scene, or load LevelName.
 */
using UnityEngine;
using System.Collections;

public class Ui3Menu : MonoBehaviour {

	public string LevelName;
	
	IEnumerator ResetScene2() {
		
		AudioController.Play("uibtn");
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Application.loadedLevelName);
	}

	IEnumerator Exit2() {
		AudioController.Play("uibtn");
		yield return new WaitForSeconds(1f);
		LevelSerializer.SaveGame("Game");
		Application.LoadLevel("02.MenuSound");
	}
	
	IEnumerator GoLevel2() {
		AudioController.Play("uibtn");
		yield return new WaitForSeconds(1f);
		// An empty LevelName leaves the scene unchanged after the click sound.
		if(LevelName != string.Empty)
			Application.LoadLevel(LevelName);
	}

	public void ResetScene()
	{
		StartCoroutine(ResetScene2());
	}

	public void Exit()
	{
		StartCoroutine(Exit2());
	}

	public void GoLevel()
	{
		StartCoroutine(GoLevel2());
	}
}
