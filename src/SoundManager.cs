/*
 * Holds the game's audio sources and plays one on request, gated by the soundOn and musicOn flags
 * restored from PlayerPrefs. Other scripts reach it through Instance, and DontDestroyOnLoad keeps
 * it and its settings alive across scene loads.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public AudioSource buttonClick;
	public AudioSource swim;
	public AudioSource crash;
	public AudioSource bgMusic;
	public AudioSource bubbles;
	public AudioSource bomb;
	public AudioSource coingold;
	public AudioSource coinred;
	public AudioSource coinhorse1;
	public AudioSource coinhorse2;
	public AudioSource coinblue;
	public AudioSource coinqueen;
	
	/// <summary>
	/// Hidden from the Inspector; 1 allows playback and any other value silences it.
	/// </summary>
	[HideInInspector]
	public int soundOn=1;
	[HideInInspector]
	public int musicOn=1;
	
	/// <summary>
	/// Cached by Instance after the first lookup.
	/// </summary>
	private static SoundManager instance;
    public static SoundManager Instance
    {
		get
		{
			// FindObjectOfType searches the scene only while the cache is empty, and Instance
			// returns null if no SoundManager exists.
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
			}
			return instance;
		}
    }

	
	void Start(){
		DontDestroyOnLoad(gameObject);
		
		// Both settings are read only when SoundOn exists; MusicOn is read on the assumption that
		// it was saved alongside SoundOn.
		if(PlayerPrefs.HasKey("SoundOn")){
			soundOn=PlayerPrefs.GetInt("SoundOn");
			musicOn=PlayerPrefs.GetInt("MusicOn");				
		}
	}
	
	public void play_buttonClick (){
		
		// Each play method skips a source with no clip and plays only while soundOn is 1.
		if(buttonClick.clip!=null && soundOn==1) {
			buttonClick.Play ();
		}
	}
	public void play_Swim (){
		
		if(swim.clip!=null && soundOn==1) {
			swim.Play ();
		}
	}
	public void play_Crash (){
		
		if(crash.clip!=null && soundOn==1) {
			crash.Play ();
		}
	}
	
	public void play_Bomb (){
		
		if(bomb.clip!=null && soundOn==1) {
			bomb.Play ();
		}
	}
	
	public void play_CoinGold (){
		
		if(coingold.clip!=null && soundOn==1) {
			coingold.Play ();
		}
	}
	
	public void play_CoinQueen (){
		
		if(coinqueen.clip!=null && soundOn==1) {
			coinqueen.Play ();
		}
	}
	
	public void play_CoinHorse1 (){
		
		if(coinhorse1.clip!=null && soundOn==1) {
			coinhorse1.Play ();
		}
	}
	
	public void play_CoinHorse2 (){
		
		if(coinhorse2.clip!=null && soundOn==1) {
			coinhorse2.Play ();
		}
	}
	
	public void play_CoinRed (){
		
		if(coinred.clip!=null && soundOn==1) {
			coinred.Play ();
		}
	}
	
	public void play_CoinBlue (){
		
		if(coinblue.clip!=null && soundOn==1) {
			coinblue.Play ();
		}
	}
	
	public void play_Bubbles (){
		
		if(bubbles.clip!=null && soundOn==1) {
			bubbles.Play ();
		}
	}
	
	public void play_BgMusic (){
		
		// Background music is gated by musicOn rather than soundOn.
		if(bgMusic.clip!=null && musicOn==1) {
			bgMusic.Play ();
		}
	}
	
	public void stop_BgMusic (){
		
		// Stopping ignores musicOn, so it also halts music that began before the flag changed.
		if(bgMusic.clip!=null) {
			bgMusic.Stop ();
		}
	}
}
