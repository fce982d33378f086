/*
 * Holds the per-scene flags, resets the game data on Awake and caches the player character found
 * in the scene. While not paused, LateUpdate slows time to 0.7 during an icon drag and eases it
 * back to 1 afterwards.
 */
using UnityEngine;

public class GameCtrl : MonoBehaviour
{
    public bool isDragIcon;
    public bool isPause;
    public bool isBattle;
    public bool isWin;

    Char mChar;

    public GameObject playerChar
    {
        get
        {
            // FindObjectOfType is repeated only while no Char has been found yet.
            if (mChar == null)
			{
				mChar = FindObjectOfType(typeof(Char)) as Char;
            }
            return mChar == null ? null : mChar.gameObject;
        }
    }

    public Char character
    {
        get
        {
            // Reads playerChar only to trigger the lookup, then returns the cached component.
            if (playerChar == null)
            {
                Debug.Log("char not find ");
            }
            return mChar;
        }
    }

    public Arrow arrowPre;
    public static GameCtrl self;

    void Awake()
    {
        self = this;
        GM.gameData = new GameSceneData();
        GM.SaveBattleData();
        this.gameObject.AddComponent<AppPauseEvent>();
    }

    void Start()
    {
        AchievementCtrl.InitByGameStart();
    }

    void LateUpdate()
    {
        // Forces a full garbage collection every 3000 frames.
        if (Time.frameCount % 3000 == 0)
        {
            System.GC.Collect();
        }

        if (!isPause)
        {
            if (isDragIcon)
            {
                Time.timeScale = 0.7f;
                TowerCtrl.self.SetSelectSprEnble(true);
            }
            else
            {
                // Rises by the scaled deltaTime each frame and is capped at 1, so after a drag at
                // 0.7 it is back to 1 within about half a second.
                Time.timeScale = Mathf.Clamp01(Time.timeScale + Time.deltaTime);
                TowerCtrl.self.SetSelectSprEnble(false);
            }
        }
    }
}
