/*
 * Shows tutorial panels one at a time, moving on at each button press, and hands control to
 * UIManager after the last panel.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	public GameObject[] panels;
	
	private int currentPanel;
	
	public void Start(){
		NGUITools.SetActive(panels[0], true);
	}
	
	
	public void ButtonPress(){
	
		currentPanel++;
		// With 3 panels, the third press makes currentPanel 3, which ends the tutorial instead of
		// indexing past the array.
		if (currentPanel == panels.Length){
		
			UIManager.Instance.EndTutorial();
		}
		
		else{
		
			foreach ( GameObject go in panels){
				NGUITools.SetActive(go, false);
			}
			
			NGUITools.SetActive(panels[currentPanel], true);
		}
		
	}
}
