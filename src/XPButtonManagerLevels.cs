/*
 * Maps a menu button's ButtonType to a target scene stored in XPSettings.CurrentLevelToLoad, then
 * loads the loader scene, which reads that value. The Store button opens a store page instead, but
 * the loader scene is still loaded afterwards.
 */
using UnityEngine;


public class XPButtonManagerLevels : MonoBehaviour {
	
	public enum ButtonType {
		MainMenu,
		Play,
		PlayFree,
		Store,
		Options,
		ChooseWorld,
		PlayUnlocked,
		fb
	}
	
	public ButtonType buttonType;
	
	public void ButtonPress () {
		
		print ("pressedeede" + buttonType);

		switch (buttonType) {
			
			case (ButtonType.Play):
				XPSettings.CurrentLevelToLoad = XPSettings.SceneCourse;
				break;
				
				
			case (ButtonType.PlayUnlocked):
				XPSettings.CurrentLevelToLoad = XPSettings.SceneCourse;
				break;
				
				
			case (ButtonType.Store):
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.goatpro");
				break;
				
			case (ButtonType.MainMenu):
				XPSettings.CurrentLevelToLoad = XPSettings.SceneMainMenuPaid;
				break;
					
			case (ButtonType.fb):
				XPSettings.CurrentLevelToLoad = XPSettings.SceneOptions;
				break;
				
			case (ButtonType.Options):
				XPSettings.CurrentLevelToLoad = XPSettings.SceneOptions;
				break;
				
			case (ButtonType.ChooseWorld):
				XPSettings.CurrentLevelToLoad = XPSettings.SceneChooseWorld;
				break;
				
		
		}
		
		// PlayFree and Store set no target, so for them the loader goes to whatever
		// CurrentLevelToLoad already held.
		Application.LoadLevel(XPSettings.SceneLoader);
		
	}
	
}
