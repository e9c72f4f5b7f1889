/*
 * Static wave bookkeeping. curLevel is the current level, and curEnemy counts how many zombies of
 * each type (x, y, z = types 0, 1, 2) have spawned this level. GetEnemyVector gives each level's
 * quota, read at curLevel-1, so StartNewLevel must run before spawning begins. GetEnemyType draws
 * types against the remaining quota, and CheckLevelOver compares that remainder with the live
 * ZombieManager list.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public static LevelManager self;
	/*
	当前关卡
	敌人数组
	当前敌人
	*/
	public static int curLevel = 0;
	/// <summary>
	/// Quotas for levels 1 to 6 (indices 0 to 5); later levels are computed in GetEnemyVector.
	/// </summary>
	public static Vector3[] enemyArray = new Vector3[6]{new Vector3(6, 0 ,0), new Vector3(8, 1, 0), new Vector3(6, 2, 1), new Vector3(8, 3, 2), new Vector3(8, 4, 4), new Vector3(10, 5, 6)};
	public static Vector3 curEnemy = new Vector3(0, 0 ,0);
	
	// Use this for initialization
	void Start ()
	{
		self = this;
	}
	
	public static void reset()
	{
		curLevel = 0;
		curEnemy = new Vector3(0, 0 ,0);
	}
	
	// use this for Update regist
	public void StartLevel()
	{}
	
	public static void SetZombieState(GameObject zombie, int enemyType)
	{
		zombie.GetComponent<ZombieDamageReceiver>().hitPoints = GetHitpoints(enemyType);
		zombie.GetComponent<ZombieMovement>().walkName = GetWalkName(enemyType);
		
	}
	//在一关中按概率随机产生僵尸的类型
	public int GetEnemyType()
	{
		// Remaining quota per type is the level's quota minus what has already spawned, and
		// Vector3 indexing maps types 0, 1 and 2 to x, y and z.
		Vector3 curEnemyLeft = GetEnemyVector(curLevel-1) - curEnemy;
		
		int type = Random.Range(0, 3);
		// Rerolls among types 0 to 2 until one still has quota left. For example, with (6,0,0) and
		// 2 already spawned, only type 0 is ever returned.
		while(curEnemyLeft[type] == 0)
		{
			type = Random.Range(0, 3);
		}
		
		if(curEnemyLeft[type] >0) curEnemy[type]++;
		
		return type;
	}
	
	// 根据僵尸类型返回生命值
	public static  float GetHitpoints(int type)
	{
		// Type 1 gets 500 hit points; every other type gets 100.
		if(type == 1)
			return 500;
		return 100;
	}
	
	// 根据僵尸类型返回脚步到底
		static float GetFootstep(int type)
	{
		// 肥胖僵尸脚步声有所不同
		if(type == 2)
			return 5;
		return 1;
	}
	
	// 根据僵尸类型返回移动状态
	public static string GetWalkName(int type)
	{
		if(type == 2)
			return "run";
		return "walk";
	}
	public static float GetLeftZombieNum()
	{
		Vector3 numLeft = GetEnemyVector(curLevel-1) - curEnemy;
		// For example, level 1 quota (6,0,0) minus curEnemy (2,0,0) leaves 4.
		return numLeft.x + numLeft.y + numLeft.z;
	}
	
	public static void CheckLevelOver()
	{
		// 场景中的僵尸数量为0 及该关所有僵尸数量=已经出现的僵尸数量
		if(GetLeftZombieNum() == 0 && ZombieManager.zombieArray.Count == 0)
		{
			print("CheckLevelOver true");
			
		}
	}
	
	// 进入下一关时新产生的僵尸
	public static void StartNewLevel()
	{
		curLevel ++;	// 当前关数加
		curEnemy = new Vector3(0 ,0 ,0);	
	}
	
	/*
	GetEnemyVector函数定义了每一关出现的僵尸类型和数量
	Vector3(a, b, c)
	其中：a表示该关中普通僵尸的数量
		 b表示该关中肥胖僵尸的数量
		 c表示该关中奔跑僵尸的数量
	*/
	public static Vector3 GetEnemyVector(float level)
	{
		if(level<6)
		{
			return enemyArray[(int)level];
		}
		else
		{
			// Beyond the table, each type grows by one per level: level 7 gives (6,6,4)+(2,2,2) =
			// (8,8,6).
			return new Vector3(6, 6 ,4) +new Vector3(1, 1, 1)*(level-5);
		}
	}
	public static void Info()
	{
		GUI.Box(new Rect(0, 20, 150, 20), "Level:" + curLevel);
		GUI.Box(new Rect(0, 40, 150, 20), "CurEnemy:" + curEnemy.x + "," +curEnemy.y+"," + curEnemy.z);
		
		Vector3 enemyVector = GetEnemyVector(curLevel-1);
		GUI.Box(new Rect(0, 60, 150, 20), "EnemyVector:" + enemyVector.x + "," + enemyVector.y + "," + enemyVector.z);
	}
}
