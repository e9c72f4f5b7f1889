/*
 * Static game settings and persisted player data, kept in PlayerPrefs. getConfig creates
 * ConfigInfo once and calls getLocalConfig. On the first run, that wipes all preferences and
 * writes a FirstWrite marker; on later runs, it loads coins into playerstate.jinqian and the gun
 * ownership flags. UpdateLocalConfig and UpdateLocalCoins write these values back. checkTop keeps,
 * per key, a descending top-three list stored as key1..key3, with key+"topNum" counting its filled
 * slots.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏配置
/// </summary>
public class GameConfig : MonoBehaviour {
	

	private static ArrayList ConfigInfo=null;
	/// <summary>
	/// 用于保存本地数据
	/// 小车ID ，车的等级，引擎，刹车，轮胎，累计消耗，是否获得
	/// </summary>
	static object[] localData=new object[]{"car1|1|1|1|1|0|1",
										   "car2|2|2|2|2|1250|0",
										   "car3|2|3|3|2|2500|0",
										   "car4|2|3|3|3|3750|0",
										   "car5|3|3|3|3|5000|0",
										   "car6|3|4|4|3|7500|0"
										   };
									
	
	static int initCoin=100000;
	static int MaxGun=3;
	public static string version="zh_1.0";
	public static string Score="score";
	public static string Kills="kills";
	public static string Waves="waves";
	/// <summary>
	/// The gun arrays are parallel: index i describes gun i+1, matching the PlayerPrefs keys
	/// gunOwned1..gunOwned3 and MaxGun.
	/// </summary>
	public static int[] gunPrices=new int[]{500,2000,5000};
	public static int[] gunFireRate=new int[]{2,2,3};
	public static int[] gunMaxClip=new int[]{2,1,3};
	public static int[] gunDamage=new int[]{1,2,3};
	public static int[] gunOwned=new int[]{1,0,0};
//	最高排行榜
	static object[]  topList;
	
	/// <summary>
	/// 检测分数
	/// </summary>
	/// <param name='key'>
	/// @1、保存前三名，前提是比其中一个大
	/// @2、记录上次的分数lastKey
	/// </param>
	public static ArrayList checkTop(string key, float values)
	{
        ArrayList  list =new ArrayList();

		// topNum is raised for the next call before the stored scores are read, so the loop still
		// reads the old count. For example, with topNum 2, stored 300 and 100, and a new 200, the
		// list sorts to 300, 200, 100, and topNum becomes 3.
		if(PlayerPrefs.HasKey(key+"topNum"))
		{

			int num=PlayerPrefs.GetInt(key+"topNum");

			if(num>=3)
			{
                num = 3;
				PlayerPrefs.SetInt(key+"topNum",3);
			} else {
				PlayerPrefs.SetInt(key+"topNum", num+1); 
			}
			
			for(int i=0;i< num;i++)
			{
                list.Add(PlayerPrefs.GetInt(key+(i+1)));
			}
		}else{
			PlayerPrefs.SetInt(key+"topNum", 1); 
		}
		list.Add ((int)values);
		list.Sort();
		list.Reverse();
		int count = list.Count; 
		if(count>=3)
		{
            count = 3;
		} 
		
		//先清除缓存数据
		clearTop(key);
		    for(int i=0;i<count;i++)
		    {				 
		       PlayerPrefs.SetInt(key +(i+1),(int) list[i]);
            }
		
		// Only positive scores are stored as the last score, so the zero passed by getTopList
		// leaves it untouched.
		if(values>0) PlayerPrefs.SetInt("last" + key, (int)values);

        return list;
	}

    /// <summary>
    /// 获取排行榜数据
    /// </summary>
    /// <returns>
    /// The top list.
    /// </returns>
    /// <param name='key'>
    /// Key.
    /// </param>
    public static ArrayList getTopList(string key)
	{
        // The zero goes through checkTop like a real score: it joins the candidates, the slots are
        // rewritten, and topNum may grow.
        return checkTop(key, 0);
	}

    public static void clearTop(string key)
	{
		int num=PlayerPrefs.GetInt(key+"topNum");
		for(int i=0;i< num;i++)
		{
            PlayerPrefs.DeleteKey(key + (i + 1));
		}
	}
	
	 /// <summary>
	 /// Returns a positive value when b is larger, which orders values in descending order.
	 /// </summary>
	 private static int sortNumber(int a,int b)
	{
		 return b - a;
	}
	
	//抓去配置表
	public static ArrayList getConfig()
	{

		if(ConfigInfo==null)
		{
            ConfigInfo = new ArrayList();
			getLocalConfig();
		}

		return ConfigInfo;
	}
	
	/// <summary>
	/// 抓取本地数据
	/// </summary>
	public static void getLocalConfig()
	{
		// The FirstWrite marker separates a first launch, which resets all stored data, from later
		// launches, which load it.
		if(PlayerPrefs.HasKey("FirstWrite"))
		{
			playerstate.jinqian=PlayerPrefs.GetInt("jinqian"); 

			for(int i=1;i<= MaxGun;i++)
			{
			 gunOwned[i-1]=PlayerPrefs.GetInt("gunOwned"+i); 
			}
            // Gun 1 is always marked owned after loading, whatever its stored flag says.
            gunOwned[0] = 1;
		}
		else
		{
			//本地缓存数据清除
			PlayerPrefs.DeleteAll();
			
		  //初始化状态  写入本地数据
			
			PlayerPrefs.SetString("FirstWrite","1"); 
		}
	}
	
	public static void unlockCar()
	{
		
	}
	
	public static void QuitGame()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// 更新本地数据 
	/// </summary>
	public static void UpdateLocalCoins()
	{
		PlayerPrefs.SetInt("jinqian",playerstate.jinqian); 
		
	}
	
	public static void UpdateLocalConfig()
	{
		
		PlayerPrefs.SetInt("jinqian",playerstate.jinqian); 
		
		for(int i=1;i<= MaxGun;i++)
		{
		 PlayerPrefs.SetInt("gunOwned"+i,gunOwned[i-1]); 
		}
	}
	
	public static void UpdateTopList()		//玩家当前的最好成绩
	{
	    
	}
		
	/// <summary>
	/// 获得更多的游戏
	/// </summary>
	public static void MoreGame()
	{
		Application.OpenURL ("http://list.moregames.example/android?language=en&tag=moregames");
	}
	
	/// <summary>
	/// 玩家 评分
	/// </summary>
	public static void RateGame()
	{
		AdunionIns.Instance.ShowFullScreenAdCs("gamedetail");
	}

	private static void GetFreeGame()
	{
	}
	
}
