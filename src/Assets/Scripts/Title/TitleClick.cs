/*
 * Slides the title screen away when a start or tutorial button is clicked, then either enables the
 * main canvas or spawns the difficulty canvas. Both coroutines share the same guard flags, so only
 * one transition can begin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TitleClick : MonoBehaviour {
	public GameObject Title;
	public GameObject MainCanvas;
	public GameObject StartButton;
	public GameObject StartBord;
	public GameObject StartText;
	public GameObject TutorialButton;
	public GameObject TutorialBord;
	public GameObject TutorialText;
	public GameObject DifCanvas;
	private bool isTutorial,isStart,isAllStop;
	public void TutorialClickButton(){
		StartCoroutine ("Tutorial");
	}
	public void StartClickButton(){
		StartCoroutine ("Startc");
	}

	IEnumerator Tutorial(){
		// The guard is checked once, when the coroutine starts, so clicks during the slide do
		// nothing.
		if (!isTutorial && !isStart && !isAllStop) {
			isTutorial = true;
			isAllStop = true;
			// 80 steps of at least 0.01 s each: the title rises 400 units, and the two button
			// groups move 560 units apart.
			for(int i=0;i<80;++i){
				yield return new WaitForSeconds(0.01f);

				Title.transform.position+=new Vector3(0,5,0);
				StartButton.transform.position+=new Vector3(-7,0,0);
				StartBord.transform.position+=new Vector3(-7,0,0);
				StartText.transform.position+=new Vector3(-7,0,0);
				TutorialButton.transform.position+=new Vector3(7,0,0);
				TutorialBord.transform.position+=new Vector3(7,0,0);
				TutorialText.transform.position+=new Vector3(7,0,0);
			}
			// The tutorial path enables the existing MainCanvas rather than creating a new one.
			MainCanvas.SetActive(true);
			Destroy(StartButton);
			Destroy(StartBord);
			Destroy(StartText);
			Destroy(TutorialButton);
			Destroy(TutorialBord);
			Destroy(TutorialText);
		}
	}
	IEnumerator Startc(){
		if (!isTutorial && !isStart && !isAllStop) {
			isStart=true;
			isAllStop = true;
			for(int i=0;i<80;++i){
				yield return new WaitForSeconds(0.01f);
				
				Title.transform.position+=new Vector3(0,5,0);
				StartButton.transform.position+=new Vector3(-7,0,0);
				StartBord.transform.position+=new Vector3(-7,0,0);
				StartText.transform.position+=new Vector3(-7,0,0);
				TutorialButton.transform.position+=new Vector3(7,0,0);
				TutorialBord.transform.position+=new Vector3(7,0,0);
				TutorialText.transform.position+=new Vector3(7,0,0);
			}
			Instantiate(DifCanvas);
			Destroy(StartButton);
			Destroy(StartBord);
			Destroy(StartText);
			Destroy(TutorialButton);
			Destroy(TutorialBord);
			Destroy(TutorialText);
		}
	}
	public void TutorialDif(){
		Instantiate (DifCanvas);
		// This clears only isAllStop, while isTutorial and isStart keep their values.
		isAllStop = false;
	}
}
