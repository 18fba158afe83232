/*
 * Holds the game's clips and plays them through two sources: audioSourceEnvironment carries
 * background music chosen by the Sounds setter, and audioSourceInGame plays one-shot effects on
 * request. Start publishes this component through the static Instance, picks gameplay or menu
 * music by whether the gameplay HUD is active, then plays this object's own AudioSource. Instance
 * is assigned only in Start, so it stays null until this component has started.
 */
using UnityEngine;

public class Audiomanager : MonoBehaviour {
	public AudioClip[] PlaySound;
	public AudioClip[] _500MileCompleted;
	public AudioClip Tyaga_VoiceOver;
	public AudioClip T_RAW_VoiceOver;
	public AudioClip KGC_VoiceOver;
	public AudioClip HoodieCollect;
	public AudioClip ShoeCollect;
	public AudioClip ChainCollect;
	public AudioClip[] LevelLoose;
	public AudioClip[] CaughtInGame;
	public AudioClip CoinCollect;
	public AudioClip PowerCollect;
	public AudioClip ObstacleHit;
	public AudioClip Swipe;
	public AudioClip CamClick;
	public AudioClip MenuSound;
	public AudioClip InGameMusic;
	public AudioSource audioSourceEnvironment;
	MainScript MainScriptRef;
	public BgSound _bgSound;
	public static Audiomanager Instance;
	public AudioSource audioSourceInGame;
	public GameObject GamePlayHUD;
	
	public enum BgSound{
		MenuSound,GamePlaySound
	}
	
	void Start() {
		Instance = this;
		MainScriptRef = GameObject.Find("GameManager").GetComponent<MainScript>();
		if(GamePlayHUD.activeSelf){
			Sounds = BgSound.GamePlaySound;
		}else{
			Sounds = BgSound.MenuSound;
		}
		gameObject.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Write-only: assigning stores the choice in _bgSound, sets the environment clip to
	/// InGameMusic for GamePlaySound or MenuSound otherwise, and calls Play, so assigning the same
	/// value again restarts the track from its beginning.
	/// </summary>
	public BgSound Sounds{
		set {
			_bgSound = value;	
			if (_bgSound == BgSound.GamePlaySound)
				audioSourceEnvironment.clip = InGameMusic;
			else
				audioSourceEnvironment.clip = MenuSound;
			audioSourceEnvironment.Play();
		}
	}

	/// <summary>
	/// PlayOneShot layers each effect over anything the source is already playing instead of
	/// replacing it.
	/// </summary>
	public void PlayCoinCollect(){
		audioSourceInGame.PlayOneShot(CoinCollect);
	}
	
	public void PlayObstacleHit(){
		audioSourceInGame.PlayOneShot(ObstacleHit);
	}
	
	public void PlayPowerCollect(){
		audioSourceInGame.PlayOneShot(PowerCollect);
	}
	
	public void PlaySwipe(){
		audioSourceInGame.PlayOneShot(Swipe);
	}
	public void PlayCameraClickSound(){
		audioSourceInGame.PlayOneShot(CamClick);
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so any index from 0 to Length-1 can
	/// be picked; the array must hold at least one clip.
	/// </summary>
	public void PlayButtonSound(){
		audioSourceInGame.PlayOneShot(PlaySound[Random.Range(0,PlaySound.Length)]);
	}
	
	public void MilesCompletedSound(){
		audioSourceInGame.PlayOneShot(_500MileCompleted[Random.Range(0,_500MileCompleted.Length)]);
	}
	
	public void PlayLevelLooseSound(){
		audioSourceInGame.PlayOneShot(LevelLoose[Random.Range(0,LevelLoose.Length)]);
	}
	
	public void PlayCaughtSound(){
		audioSourceInGame.PlayOneShot(CaughtInGame[Random.Range(0,CaughtInGame.Length)]);
	}
	
	public void PlayHoodieCollect(){
		audioSourceInGame.PlayOneShot(HoodieCollect);
	}
	
	public void PlayShoeCollect(){
		audioSourceInGame.PlayOneShot(ShoeCollect);
	}
	
	public void PlayChainCollect(){
		audioSourceInGame.PlayOneShot(ChainCollect);
	}
	
	public void PlayTyagaVoiceOver(){
		audioSourceInGame.PlayOneShot(Tyaga_VoiceOver);
	}
	public void PlayTrawwVoiceOver(){
		audioSourceInGame.PlayOneShot(T_RAW_VoiceOver);
	}
	public void PlayKGCVoiceOver(){
		audioSourceInGame.PlayOneShot(KGC_VoiceOver);
	}
}
