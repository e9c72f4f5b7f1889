/*
 * Scene-level controller. On start, it sets the shared game state to Pause and loads the saved
 * config. Its helpers play, pause or stop the background AudioSource. ResumeGame resets the level
 * counters, switches the state to Run, stops the music, saves coins and then loads scene 2.
 */
using UnityEngine;
//备注:游戏管理类


public class GameManager : MonoBehaviour{
	
	public static int State;

	public AudioClip backMusic;
	public AudioSource backMC;
	
	GameManager self;
	void Start () {

		State=GameState.Pause;
		//保存当前场景用于暂停时使用
		self = this;

		GameConfig.getLocalConfig();
	}
	
	
	void Update () {

	}

	void PlayBackMusic()
	{
		// Enabling the source before Play makes sure a disabled AudioSource still starts.
		if(!backMC.isPlaying){
			backMC.enabled=true;
			backMC.Play();
		}
	}

	void PauseBackMusic()
	{
		if(backMC.isPlaying){
			backMC.Pause();
		}
	}

	void StopBackMusic()
	{
		if(backMC.isPlaying){
			backMC.Stop();
		}
	}
	
	private  void SetState(int state)
	{
		State = state;
		if(State==GameState.Pause)
		{
		}else if(State==GameState.Run)
		{
		}
	}

	private  void ResumeGame()
	{
		LevelManager.reset();
		SetState(GameState.Run);
		StopBackMusic();
		GameConfig.UpdateLocalCoins();
	    Application.LoadLevel(2);
	}
	
}
