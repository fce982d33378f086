/*
 * With a level selected, copies the chosen difficulty and level name into GM before loading that
 * level's scene.
 */
using UnityEngine;

public class BtnGoToScene : MonoBehaviour {
	
	void OnClick(){
		BtnLevelSelect levelSelect = LevelSelectCtrl.self.level;
		if(levelSelect != null){
			GM.difficulty = DifficultyCtrl.self.current;
			GM.currentLevelName = levelSelect.levelName;
			GM.GoToScene(levelSelect.sceneName);
		}
	}
}
