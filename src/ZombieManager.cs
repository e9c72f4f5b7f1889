/*
 * Runs the zombie waves of a game session. Every tenth frame Update decides whether to spawn,
 * picks a zombie type from per-wave caps and random rolls, and calls a spawn helper; the helper
 * leaves the new object in newZombie, and Update counts it and adds it to zombieArray. A wave ends
 * once its quota has spawned and ZombieNum is back to zero. wavend then advances the static wave
 * index i, shows the banner and shortens the spawn interval, and from the seventh wave on it grows
 * the endless quota and caps. Static counters are shared with other scripts and reassigned in
 * Start, which reset reuses; gameover freezes time, fills the results panel and ranks top-three
 * records in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class ZombieManager : MonoBehaviour {
	
	public UILabel lablemiss;//MISS文字
	public UILabel lablecombos;//COMBOS文字
	public UILabel wave;//第几波
	public UILabel fenshuzhi;//分数
	public UILabel headshots;//爆头数
	public UILabel shadishu;//杀敌数
	public UILabel combos;
	public UILabel wavetext;
	public UILabel usedbomb;//炸弹命中率
	public UILabel addbomb;//加子弹
	public UILabel addmoney;//加钱
	public UILabel addscores;//加分
	public UILabel addhealth;//加血
	public UILabel nomoney;
	public UILabel govermoney;
	public UIPanel b1;
	public Transform target;//玩家的朝向
	/// <summary>
	/// Assigned in Start so other scripts can reach the running manager through the class.
	/// </summary>
	public static ZombieManager self;//自己
	public GameObject Zombie1;//小兵1
	public GameObject Zombie2;//小兵2
	public GameObject Zombie3;//小兵3
	public GameObject Zombie4;//小Boss
	public GameObject Zombie5;//护士
	public GameObject Zombie6;//Boss
	
	public GameObject panelgameover;//游戏结束标志
	public GameObject bigwave;//WAVEX2
	public GameObject combo;//COMBO
	/// <summary>
	/// Time of the last spawn, or banner time plus 2 seconds after showwaves; spawning waits until
	/// generateStep seconds past this.
	/// </summary>
	private float preTime;
	/// <summary>
	/// Zombies spawned so far in the current wave, compared with waves[i] or wave6; wavend zeroes
	/// it.
	/// </summary>
	private float totalZombieNum;//记录波次总数
	/// <summary>
	/// Raised here on each spawn; a wave only ends when it is back to zero, so whatever removes a
	/// zombie must lower it.
	/// </summary>
	public static int ZombieNum;//记录当前屏幕上的僵尸数
	/// <summary>
	/// Zero-based wave index: 0 to 4 use the scripted cases in Update, 5 and up use the endless
	/// branch; shown to the player as i+1.
	/// </summary>
	public static int i;//关卡计数
	public static int killed;//僵尸死亡数
	public static int hdnum;//击头数
	public static int hitrate;
	public static int maxcombos;
	public static bool playerdead;//玩家死亡
	/// <summary>
	/// Starts at 5, drops by 0.5 per wave and is floored at 1, so from the ninth wave on it stays
	/// 1.
	/// </summary>
	private static float generateStep = 5f;//僵尸生成频率
	private static ArrayList zombie;//临时储存垃圾堆里僵尸的数组

	//各种僵尸的数量
	private int putongnum;//普僵个数
	/// <summary>
	/// Per-wave counts of each spawned type, checked against the caps in Update and zeroed by
	/// wavend.
	/// </summary>
	private int runnum;//跑僵个数
	private int knifenum;//刀僵个数
	
	/// <summary>
	/// Caps used only by the endless branch (i &gt; 4); Start sets putong 6, run 6 and knife 4, and
	/// wavend adds one to each per wave from i = 6.
	/// </summary>
	private int putongmax ;//普僵数量上限
	
	private int runmax;//跑僵数量上限
	
	private int knifemax;//刀僵数量上限
	
	/// <summary>
	/// In the endless branch, the spawn whose index in the wave equals this value is a smallboss;
	/// starts at 6 and rises with the caps.
	/// </summary>
	private int smallbossnum ;//大小僵数量上限

	//小兵
	public Transform[] zombiepoint = new Transform[5];

	//护士从这出生
	public Transform[] nursepoint = new Transform[3];//nurse
	
	/// <summary>
	/// Written by every spawn helper and read right after by Update.
	/// </summary>
	private GameObject newZombie;
	/// <summary>
	/// At most this many zombies alive at once, as counted by ZombieNum.
	/// </summary>
	private static int maxZombieNum = 5;//最大僵尸数量
	/// <summary>
	/// Every spawned zombie of the current wave; DeleteZombie removes entries, and reset and
	/// gameover destroy whatever is left.
	/// </summary>
	public static ArrayList zombieArray; // 存所有僵尸
	public UITexture zombieIcon;//没卵用
	
	/// <summary>
	/// Quota per scripted wave, indexed by i from 0 to 4.
	/// </summary>
	public static int[] waves = new int[]{6, 7, 8, 9, 15};//每一关僵尸的波次数量
	/// <summary>
	/// Quota for endless waves; starts at 18 and grows by 3 per wave from i = 6.
	/// </summary>
	public int wave6;
	
	private Vector3 zombieForward;
	// Use this for initialization
	void Start () {
		// Static fields survive scene reloads, so all of them are reassigned here; reset calls
		// this again to restart the session.
		runmax = 6;
		knifemax = 4;
		putongmax = 6;
		smallbossnum = 6;
		
		maxcombos = 0;
		hdnum = 0;
		playerdead = false;
		generateStep = 5f;
		self=this;
		preTime = Time.time;
		zombieArray = new ArrayList();
		killed=0;
		ZombieNum=0;
		totalZombieNum=0;
		maxZombieNum=5;
		i=0;
		wave6 = 18;
		// showwaves pushes preTime 2 s ahead, so with generateStep 5 the first zombie comes about
		// 7 s after start, on the first tenth frame past that.
		showwaves(i+1);
		Invoke("hidewaves", 2);
		// Update fades any of these labels whose alpha is above zero, so zero keeps them hidden.
		lablemiss.alpha=0;
		lablecombos.alpha=0;
		addbomb.alpha=0;
		addmoney.alpha=0;
		addscores.alpha=0;
		addhealth.alpha=0;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame takes 0.01 off, so a label set to 1 fades out in 100 frames, about 1.7 s at
		// 60 frames per second.
		if(lablemiss.alpha>0)
		{
			fadealpham();
		}//MISS
		
		if(lablecombos.alpha>0)
		{
			fadealphac();
		}//COMBOS
		if(addbomb.alpha>0)
		addbomb.alpha-=0.01f;
		if(addmoney.alpha>0)
		addmoney.alpha-=0.01f;
		if(addscores.alpha>0)
		addscores.alpha-=0.01f;
		if(addhealth.alpha>0)
		addhealth.alpha-=0.01f;
		if(nomoney.alpha>0)
		nomoney.alpha-=0.01f;
		// Spawning and wave-end checks run only on every tenth frame; the fades above still run
		// every frame.
		if (Time.frameCount % 10 != 0)
		return;
		switch(i)
		{
		case 0:
			// Three gates shared by every case: the interval has passed, fewer than maxZombieNum
			// are alive, and the wave quota is not yet reached.
			if ((Time.time - preTime > generateStep) && (ZombieNum < maxZombieNum)&&totalZombieNum<waves[i])//就照这个1杆子，同时出1个
			{
				
				putong();
				zombieArray.Add(newZombie);
				ZombieNum++;
				totalZombieNum++;
				preTime = Time.time;//不设置的话所有僵尸同时出现
				
			}
			break;
		case 1:
			if ((Time.time - preTime > generateStep) && (ZombieNum < maxZombieNum)&&totalZombieNum<waves[i])//第2杆子增加跑僵
			{
				
				// Coin flip between run and putong; once runnum reaches 4 or putongnum 3, that
				// side falls back to the other type with no cap, so all 7 still spawn.
				int a=Random.Range(0,2);
				if(a==0)
				{
					if(runnum<4)
					{
						run();
						runnum++;
					}
					else
					{
						putong();
						putongnum++;
					}
					
				}
				if(a==1)
				{
					if(putongnum<3)
					{
						putong();
						putongnum++;
					}
					else
					{
						run();
						runnum++;
					}
						
				}
				zombieArray.Add(newZombie);
				ZombieNum++;
				totalZombieNum++;
				preTime = Time.time;//不设置的话所有僵尸同时出现
				
			}
			break;
		case 2:
			if ((Time.time - preTime > generateStep) && (ZombieNum < maxZombieNum)&&totalZombieNum<waves[i])//第3杆子增加刀僵
			{
				// The first 7 of 8 use the same mix as the previous wave; the eighth is a knife()
				// spawn, which does not touch knifenum.
				if(totalZombieNum<waves[i]-1)
				{
					int a=Random.Range(0,2);
					if(a==0)
					{
						if(runnum<4)
						{
							run();
							runnum++;
						}
						else
						{
							putong();
							putongnum++;
						}
						
					}
					if(a==1)
					{
						if(putongnum<3)
						{
							putong();
							putongnum++;
						}
						else
						{
							run();
							runnum++;
						}	
						
					}
					zombieArray.Add(newZombie);
					ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;//不设置的话所有僵尸同时出现
				}
				else
				{
					knife();
					zombieArray.Add(newZombie);
					ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;//不设置的话所有僵尸同时出现
				}
				
			}
			break;
		case 3:
			if ((Time.time - preTime > generateStep) && (ZombieNum < maxZombieNum)&&totalZombieNum<waves[i])//第4杆子增加大小僵
			{
				if(totalZombieNum<waves[i]-1)
				{
					// Three-way roll with caps 4, 3 and 2; they total 9, more than the 8 random
					// slots, so some branch in each chain always spawns.
					int a=Random.Range(0,3);
					if(a==0)
					{
						if(runnum<4)
						{
							run();
							runnum++;
						}
						else if(putongnum<3)
						{
							putong();
							putongnum++;
						}
						else if(knifenum<2)
						{
							knife();
							knifenum++;
						}
						
					}
					if(a==1)
					{
						if(putongnum<3)
						{
							putong();
							putongnum++;
						}
						else if(runnum<4)
						{
							run();
							runnum++;
						}
						else if(knifenum<2)
						{
							knife();
							knifenum++;
						}
					}
					if(a==2)
					{
						if(knifenum<2)
						{
							knife();
							knifenum++;
						}
						else if(putongnum<3)
						{
							putong();
							putongnum++;
						}
						else if(runnum<4)
						{
							run();
							runnum++;
						}
					}
					zombieArray.Add(newZombie);
					ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;//不设置的话所有僵尸同时出现
				}
				else
				{
					// The ninth and final spawn of this wave is a smallboss.
					smallboss();
					zombieArray.Add(newZombie);
					ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;//不设置的话所有僵尸同时出现
				}
				
			}
			break;
		case 4:
			if ((Time.time - preTime > generateStep) && (ZombieNum < maxZombieNum)&&totalZombieNum<waves[i])
			{
				// The sixth spawn (index 5) is a smallboss.
				if(totalZombieNum==5)
				{
					smallboss();
					zombieArray.Add(newZombie);
					ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;//不设置的话所有僵尸同时出现
				}
				else if(totalZombieNum==waves[i]-1)
				{
					// Last slot: the bigboss waits until ZombieNum is zero, so it appears only on
					// an empty field; preTime is not touched while waiting.
					if(ZombieNum==0)
					{
						bigboss();
						zombieArray.Add(newZombie);
						ZombieNum++;
						totalZombieNum++;
						preTime = Time.time;//不设置的话所有僵尸同时出现
					}
					
				}
				else
				{
					// Caps 5, 5 and 3 sum to 13, the number of random slots in a 15-zombie wave
					// with two boss slots, so every roll finds an open cap.
					int a=Random.Range(0,3);
					if(a==0)
					{
						if(runnum<5)
						{
							run();
							runnum++;
						}
						else if(putongnum<5)
						{
							putong();
							putongnum++;
						}
						else if(knifenum<3)
						{
							knife();
							knifenum++;
						}
						
					}
					if(a==1)
					{
						if(putongnum<5)
						{
							putong();
							putongnum++;
						}
						else if(runnum<5)
						{
							run();
							runnum++;
						}
						else if(knifenum<3)
						{
							knife();
							knifenum++;
						}
					}
					if(a==2)
					{
						if(knifenum<3)
						{
							knife();
							knifenum++;
						}
						else if(putongnum<5)
						{
							putong();
							putongnum++;
						}
						else if(runnum<5)
						{
							run();
							runnum++;
						}
					}
					zombieArray.Add(newZombie);
					ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;//不设置的话所有僵尸同时出现
					
				}
				
			}
			break;
			
		}
		if(i<=4)
		{
			
			// The wave ends only when the full quota has spawned and none is left alive.
			if(totalZombieNum==waves[i]&&ZombieNum==0)
			{
				wavend();
			}
		}
		else if(i>4)
		{
			// Endless waves repeat the last scripted wave's structure with wave6, smallbossnum and
			// the growing caps.
			if ((Time.time - preTime > generateStep) && (ZombieNum < maxZombieNum)&&totalZombieNum<wave6)
			{
				// At i = 5: smallboss at index 6, bigboss at index 17 once the field clears, and
				// 16 random slots matching caps 6 + 6 + 4; each later wave adds 3 to both sides,
				// so they keep matching.
				if(totalZombieNum==smallbossnum)
				{
					smallboss();
					zombieArray.Add(newZombie);
					ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;//不设置的话所有僵尸同时出现
				}
				else if(totalZombieNum==wave6-1)
				{
					if(ZombieNum==0)
					{
						bigboss();
						zombieArray.Add(newZombie);
						ZombieNum++;
						totalZombieNum++;
						preTime = Time.time;//不设置的话所有僵尸同时出现
					}
					
				}
				else
				{
					int a=Random.Range(0,3);
					if(a==0)
					{
						if(runnum<runmax)
						{
							run();
							runnum++;
						}
						else if(putongnum<putongmax)
						{
							putong();
							putongnum++;
						}
						else if(knifenum<knifemax)
						{
							knife();
							knifenum++;
						}
						
					}
					if(a==1)
					{
						if(putongnum<putongmax)
						{
							putong();
							putongnum++;
						}
						else if(runnum<runmax)
						{
							run();
							runnum++;
						}
						else if(knifenum<knifemax)
						{
							knife();
							knifenum++;
						}
					}
					if(a==2)
					{
						if(knifenum<knifemax)
						{
							knife();
							knifenum++;
						}
						else if(putongnum<putongmax)
						{
							putong();
							putongnum++;
						}
						else if(runnum<runmax)
						{
							run();
							runnum++;
						}
					}
					zombieArray.Add(newZombie);
					ZombieNum++;
					totalZombieNum++;
					preTime = Time.time;//不设置的话所有僵尸同时出现
					
				}
				
			}
			if(totalZombieNum==wave6&&ZombieNum==0)
			{
				wavend();
			}
		}
		
		zombieIcon.alpha = 0.0f;
		
		
	}
	
	void wavend()
	{
		// Counters are reset before i++ so the next case starts from zero.
		totalZombieNum=0;
		runnum=0;
		putongnum=0;
		knifenum=0;
		i++;
		// Shows the next wave number 1-based; showwaves also delays the next spawn by 2 s.
		showwaves(i+1);
		Invoke("hidewaves", 2);
		generateStep-=0.5f;
		// Growth starts at i = 6; at i = 5 the values from Start are used. At i = 6: wave6 21,
		// caps 7, 7, 5, smallboss at index 7.
		if(i>5)
		{
			wave6+=3;
			smallbossnum++;
			knifemax++;
			runmax++;
			putongmax++;
				
		}
		zombieArray.Clear();
		// The clamp follows the subtraction: 5 − 0.5 × 8 = 1, and later waves stay at 1.
		generateStep = Mathf.Max(1, generateStep);
	}
	/// <summary>
	/// Static so zombie scripts can unregister themselves; ArrayList.Remove does nothing when the
	/// object is not in the list.
	/// </summary>
	public static void DeleteZombie(GameObject gameObject)
	{
		if(zombieArray.Count >0)
		{
			zombieArray.Remove(gameObject);
		}
	}
		
	/// <summary>
	/// Destroys tracked zombies, hides the banner and reruns Start to restore counters, labels and
	/// the spawn timer.
	/// </summary>
	public void reset()
	{	
		if(null != zombieArray)
		{
			foreach(GameObject obj in zombieArray)
			{
				Destroy(obj);
			}
			zombieArray.Clear();
		}
		hidewaves();
		Start();
	}
	
	public void showwaves(int w)
	{
		// Each call adds a new TweenScale that bounces the banner from 0 to full size over 1 s.
		bigwave.SetActiveRecursively(true);
		preTime=Time.time+2;
		TweenScale tw=bigwave.AddComponent<TweenScale>();
		tw.method=UITweener.Method.BounceOut;
		tw.duration=1;
		tw.from=new Vector3(0,0,0);
		tw.to=new Vector3(1,1,1);
		wave.text="wave"+w;
	}
	public void hidewaves()
	{
		bigwave.SetActiveRecursively(false);
		// Removing the tween here keeps repeated showwaves calls from stacking TweenScale
		// components on bigwave.
		Destroy(bigwave.GetComponent<TweenScale>());
		
		wave.text=string.Empty;
	}
	
	public void gameover()
	{
		foreach(GameObject obj in zombieArray)
			{
				Destroy(obj);
			}
			zombieArray.Clear();
			PlayerHealth.hitEffectTime=0;
			// A time scale of zero stops time-scaled play and timers while the results panel is
			// up.
			Time.timeScale=0;
			DragCross.pause=true;
			govermoney.text=string.Empty +playerstate.jinqian;
			shadishu.text=string.Empty + killed;
			headshots.text=string.Empty + hdnum;
			// maxcombos only records streaks ended by ShowMiss, so the streak still running is
			// compared too.
			combos.text=string.Empty + Mathf.Max(maxcombos,playerstate.combos);
			if(playerstate.useedzidan==0)
			{
				hitrate=0;
				usedbomb.text="0";
			}
			else
			{
				// Float division, then truncation: 37 hits out of 80 shots gives 46.25, shown as
				// 46%. The zero branch above avoids dividing by zero.
				hitrate=(int)((float)playerstate.mingzhong / (float)playerstate.useedzidan * 100);//cast ,keep point
			usedbomb.text= string.Empty + hitrate + "%";
			}
			
			wavetext.text=string.Empty + (i+1);
			fenshuzhi.text= string.Empty + playerstate.fenshu;
			PlayerPrefs.SetInt("jinqian",playerstate.jinqian);
			PlayerPrefs.SetInt("bomb",playerstate.bombleft);
		panelgameover.gameObject.SetActiveRecursively(true);
		this.b1.gameObject.SetActiveRecursively(false);
		// paihangbang ranks hitrate, so it must run after hitrate is set above.
		paihangbang();
		AdunionIns.Instance.ShowFullScreenAdCs("gamegift");
		
			}
	
	public void showcombos()//显示combos
	{
		lablemiss.alpha=0;
		// The label starts fully visible and Update fades it; MISS is cleared so the two never
		// overlap.
		lablecombos.alpha=1;
		lablecombos.text="combos"+playerstate.combos;
		combo.SetActiveRecursively(true);
		
		TweenPosition tp=combo.AddComponent<TweenPosition>();
		tp.method=UITweener.Method.BounceIn;
		tp.from=new Vector3(211.3815f,0,0);
		tp.to=new Vector3(211.3815f,30,0);
		tp.duration=1;
		
		// When the 1 s tween ends, the tweener sends hideself to combo itself.
		tp.eventReceiver=combo;
		tp.callWhenFinished="hideself";
	}
	public void ShowMiss()
	{
		// Banks the streak before zeroing it, so gameover can report the best one.
		if(playerstate.combos>maxcombos)
		{
			maxcombos=playerstate.combos;
		}
		playerstate.combos=0;
		lablemiss.alpha=1;
	}
	
	private void fadealphac()
	{
		lablecombos.alpha-=0.01f;
	}
	private void fadealpham()
	{
		lablemiss.alpha-=0.01f;
	}
	
	private void daojureset()
	{
	}
	
	
	//以下是僵尸的生成
	
	private void putong()//普僵总生成
	{
		// This local i hides the static wave index inside the method, as in run, crawl, knife and
		// paihangbang. One roll in three becomes crawl(), which the caller still counts as putong.
		int i = Random.Range(0, 3);//有占背的
		if(i==0)
		{
			crawl();//占背普僵
		}
		else
		{
			int j = Random.Range(0, 3);//无占背的
		if(j==0)
		{
			// Random.Range with ints excludes the upper bound, so a is 1 to 5; it picks both
			// zombiepoint[a-1] and the object named line+a, keeping spawn point and path paired.
			int a=Random.Range(1,6);
			newZombie= (GameObject)Instantiate(Zombie1, zombiepoint[a - 1].position, Zombie1.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "walk";
		}
		else if(j==1)
		{	
			int a=Random.Range(1,6);
			newZombie= (GameObject)Instantiate(Zombie2, zombiepoint[a-1].position, Zombie2.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "walk";
		}
		else
		{	
			int a=Random.Range(1,6);
			newZombie= (GameObject)Instantiate(Zombie3, zombiepoint[a-1].position, Zombie3.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 3.5f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "walk";
		}
		}
		
		
	}
	
	private void run()//跑僵总生成
	{
		// Same as putong with footStep 6 and the run animation; one roll in three becomes crawl(),
		// still counted as run.
		int i = Random.Range(0,3);//有占背的
		if(i==0)
		{
			crawl();//占背跑僵
		}
		else
		{
			int j = Random.Range(0, 3);//无占背的
		if(j==0)
		{
			int a=Random.Range(1,6);
			newZombie= (GameObject)Instantiate(Zombie1, zombiepoint[a-1].position, Zombie1.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 6f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "run";
		}
		else if(j==1)
		{
			int a=Random.Range(1,6);
			newZombie= (GameObject)Instantiate(Zombie2, zombiepoint[a-1].position, Zombie2.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 6f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "run";
		}
		else
		{
			int a=Random.Range(1,6);
			newZombie= (GameObject)Instantiate(Zombie3, zombiepoint[a-1].position, Zombie3.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 6f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "run";
		}
		}
	}
	
	private void crawl()//占背僵总生成
	{
		int i =Random.Range(0, 3);//哪种
		if(i==0)
		{
			//A
			int a=Random.Range(2,6);
			// a is 2 to 5 here, so crawlers never use zombiepoint[0] or line1.
			newZombie= (GameObject)Instantiate(Zombie1, zombiepoint[a-1].position, Zombie1.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 2.5f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "crawl";
			// For the crawl, the collider center moves down and forward, attackdis is cut by 0.5
			// from the prefab value, and the damage receiver is flagged as crawling with death
			// name falldead.
			newZombie.GetComponent<CharacterController>().center=new Vector3(0.1f,-1.2f,0.8f);
			newZombie.GetComponent<ZombieMovement>().attackdis-=0.5f;
			newZombie.GetComponent<ZombieDamageReceiver>().iscrawling=true;
			newZombie.GetComponent<ZombieDamageReceiver>().deadname="falldead";
		}
		else if(i==1)
		{
			//B
			int a=Random.Range(2,6);
			newZombie= (GameObject)Instantiate(Zombie2, zombiepoint[a-1].position, Zombie2.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 2.5f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "crawl";
			newZombie.GetComponent<CharacterController>().center=new Vector3(0.1f,-1.2f,0.8f);
			newZombie.GetComponent<ZombieMovement>().attackdis-=0.5f;
			newZombie.GetComponent<ZombieDamageReceiver>().iscrawling=true;
			newZombie.GetComponent<ZombieDamageReceiver>().deadname="falldead";
			
		}
		else
		{
			//C
			int a=Random.Range(2,6);
			newZombie= (GameObject)Instantiate(Zombie3, zombiepoint[a-1].position, Zombie3.transform.rotation);
			string s="line"+a;
			newZombie.GetComponent<ZombieMovement>().line = GameObject.Find(s);
			newZombie.GetComponent<ZombieMovement>().footStep = 2.5f;
	 		newZombie.GetComponent<ZombieMovement>().walkName = "crawl";
			newZombie.GetComponent<CharacterController>().center=new Vector3(0.1f,-1.2f,0.8f);
			newZombie.GetComponent<ZombieMovement>().attackdis-=0.5f;
			newZombie.GetComponent<ZombieDamageReceiver>().iscrawling=true;
			newZombie.GetComponent<ZombieDamageReceiver>().deadname="falldead";
			
		}
	}
	
	private void knife()//刀僵 
	{
		// i from 1 to 3 picks a nursepoint; position is jittered ±0.3 on x and ±0.5 on z, and yaw
		// is a whole number from 10 to 39 degrees because the int overload is used. No line or
		// footStep is set.
		int i=Random.Range(1, 4);
		newZombie= (GameObject)Instantiate(Zombie5, nursepoint[i-1].position + new Vector3(Random.Range(-0.3f,0.3f),0,Random.Range(-0.5f,0.5f)), Quaternion.Euler(0,Random.Range(10,40),0));
	}
	
	private void smallboss()//小僵生成
	{
		// Uses zombiepoint[3] with line4, the same pair a roll of 4 gives in putong.
		newZombie = (GameObject)Instantiate(Zombie4, zombiepoint[3].position, Zombie4.transform.rotation);
		newZombie.GetComponent<ZombieMovement>().line = GameObject.Find("line4");
		newZombie.GetComponent<ZombieMovement>().footStep = 3f;
		newZombie.GetComponent<ZombieMovement>().attackdis=7;
	}
	
	private void bigboss()//大僵生成
	{
		// Spawns at zombiepoint[3] but follows line5, with a fixed attackdis of 6.
		newZombie = (GameObject)Instantiate(Zombie6, zombiepoint[3].position, Zombie6.transform.rotation);
		newZombie.GetComponent<ZombieMovement>().line = GameObject.Find("line5");
		newZombie.GetComponent<ZombieMovement>().footStep = 2f;
		newZombie.GetComponent<ZombieMovement>().attackdis=6;
			
	}
	
	/// <summary>
	/// Keeps a top three per stat in PlayerPrefs keys ending 1 to 3, plus a last value. A new value
	/// shifts lower entries down: with 500, 300, 100 stored and score 400, slot 3 becomes 300 and
	/// slot 2 becomes 400. Ties do not enter because the tests are strict, and missing keys read as
	/// 0.
	/// </summary>
	private void paihangbang()
	{
		int i=ZombieManager.i+1;//the wave counts from 1, as the panels show it
		 if(playerstate.fenshu>PlayerPrefs.GetInt("fenshumax1",0))
		{
		PlayerPrefs.SetInt("fenshumax3",PlayerPrefs.GetInt("fenshumax2",0));
		PlayerPrefs.SetInt("fenshumax2",PlayerPrefs.GetInt("fenshumax1",0));
		PlayerPrefs.SetInt("fenshumax1",playerstate.fenshu);
		}
		else if(playerstate.fenshu>PlayerPrefs.GetInt("fenshumax2",0))
		{
		PlayerPrefs.SetInt("fenshumax3",PlayerPrefs.GetInt("fenshumax2",0));
		PlayerPrefs.SetInt("fenshumax2",playerstate.fenshu);
		}
		else if(playerstate.fenshu>PlayerPrefs.GetInt("fenshumax3",0))
		{
		PlayerPrefs.SetInt("fenshumax3",playerstate.fenshu);
		}
		PlayerPrefs.SetInt("fenshulast",playerstate.fenshu);
	
		if(killed>PlayerPrefs.GetInt("killedmax1",0))
		{
		PlayerPrefs.SetInt("killedmax3",PlayerPrefs.GetInt("killedmax2",0));
		PlayerPrefs.SetInt("killedmax2",PlayerPrefs.GetInt("killedmax1",0));
		PlayerPrefs.SetInt("killedmax1",killed);
		}
		else if(killed>PlayerPrefs.GetInt("killedmax2",0))
		{
		PlayerPrefs.SetInt("killedmax3",PlayerPrefs.GetInt("killedmax2",0));
		PlayerPrefs.SetInt("killedmax2",killed);
		}
		else if(killed>PlayerPrefs.GetInt("killedmax3",0))
		{
		PlayerPrefs.SetInt("killedmax3",killed);
		}
		PlayerPrefs.SetInt("killedlast",killed);
	
		// Same ranking for the 1-based wave reached, then for hitrate.
		if(i>PlayerPrefs.GetInt("wavemax1",0))
		{
		PlayerPrefs.SetInt("wavemax3",PlayerPrefs.GetInt("wavemax2",0));
		PlayerPrefs.SetInt("wavemax2",PlayerPrefs.GetInt("wavemax1",0));
		PlayerPrefs.SetInt("wavemax1",i);
		}
		else if(i>PlayerPrefs.GetInt("wavemax2",0))
		{
		PlayerPrefs.SetInt("wavemax3",PlayerPrefs.GetInt("wavemax2",0));
		PlayerPrefs.SetInt("wavemax2",i);
		}
		else if(i>PlayerPrefs.GetInt("wavemax3",0))
		{
		PlayerPrefs.SetInt("wavemax3",i);
		}
		PlayerPrefs.SetInt("wavelast",i);
		
		if(hitrate>PlayerPrefs.GetInt("rate1",0))
		{
		PlayerPrefs.SetInt("rate3",PlayerPrefs.GetInt("rate2",0));
		PlayerPrefs.SetInt("rate2",PlayerPrefs.GetInt("rate1",0));
		PlayerPrefs.SetInt("rate1",hitrate);
		}
		else if(hitrate>PlayerPrefs.GetInt("rate2",0))
		{
		PlayerPrefs.SetInt("rate3",PlayerPrefs.GetInt("rate2",0));
		PlayerPrefs.SetInt("rate2",hitrate);
		}
		else if(hitrate>PlayerPrefs.GetInt("rate3",0))
		{
		PlayerPrefs.SetInt("rate3",hitrate);
		}
		PlayerPrefs.SetInt("ratelast",hitrate);
		
	}
	
	
	private void moregame()
	{
		// Requests the full-screen ad under key gamedefault; gameover uses gamegift.
		AdunionIns.Instance.ShowFullScreenAdCs("gamedefault");
	}
	
	void OnGUI()
	{}
}
