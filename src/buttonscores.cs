/*
 * On click, fills the statistics screen's labels from PlayerPrefs. It shows the coin total, and
 * then the best score, kills, wave and rate for three numbered slots plus the last run. Then it
 * shows the scores panel and hides the main menu. Keys that were never saved read as 0, or as 1000
 * for the coin total.
 */
using UnityEngine;

public class buttonscores : MonoBehaviour {
	public GameObject scores;
	public static bool move=false;
	public GameObject mainui; 
	public UILabel money;
	public UILabel scores1;
	public UILabel scores2;
	public UILabel scores3;
	public UILabel scoresl;
	public UILabel killed1;
	public UILabel killed2;
	public UILabel killed3;
	public UILabel killedl;
	public UILabel dwave1;
	public UILabel dwave2;
	public UILabel dwave3;
	public UILabel dwavel;
	public UILabel rate1;
	public UILabel rate2;
	public UILabel rate3;
	public UILabel ratel;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	
	{
	}
	
	void OnClick()
	
	{	
		money.text = ""+PlayerPrefs.GetInt ("jinqian", 1000);
		
		scores1.text = ""+PlayerPrefs.GetInt ("fenshumax1", 0);
		scores2.text = ""+PlayerPrefs.GetInt ("fenshumax2", 0);
		scores3.text = ""+PlayerPrefs.GetInt ("fenshumax3", 0);
		
		scoresl.text = ""+PlayerPrefs.GetInt ("fenshulast", 0);
		
		
		
		killed1.text = ""+PlayerPrefs.GetInt ("killedmax1", 0);
		killed2.text = ""+PlayerPrefs.GetInt ("killedmax2", 0);
		killed3.text = ""+PlayerPrefs.GetInt ("killedmax3", 0);
		
		
		killedl.text = ""+PlayerPrefs.GetInt ("killedlast", 0);
		
		
		
		
		dwave1.text = ""+PlayerPrefs.GetInt("wavemax1",0);
		dwave2.text = ""+PlayerPrefs.GetInt("wavemax2",0);
		dwave3.text = ""+PlayerPrefs.GetInt("wavemax3",0);
		dwavel.text = ""+PlayerPrefs.GetInt("wavelast",0);
		
		
		
		
		// Rates are stored as whole numbers, so a percent sign is appended only for display.
		rate1.text = ""+PlayerPrefs.GetInt ("rate1",0)+"%";
		rate2.text = ""+PlayerPrefs.GetInt("rate2",0)+"%";
		rate3.text = ""+PlayerPrefs.GetInt("rate3",0)+"%";
		ratel.text = ""+PlayerPrefs.GetInt("ratelast",0)+"%";
		
		// SetActiveRecursively also toggles every child, so the whole panel appears and the whole
		// main menu disappears.
		scores.gameObject.SetActiveRecursively(true);
	
		
		mainui.gameObject.SetActiveRecursively(false);
	}
}
