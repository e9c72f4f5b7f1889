/*
 * Integer constants for the shared GameManager.State: Run is 0 and Pause is 1.
 */
using UnityEngine;

//游戏状态
public class GameState
{
	
public static int Run=0;//运行态
	
	public static int Pause=1;
	
}
