/*
 * Keeps one persistent sound object across scene loads: it builds its AudioSource components in
 * Start, starts or stops music, engine and ambience from Update according to the loaded scene, and
 * offers one-shot play methods that other scripts call through the static instance. Every playback
 * is gated by menu_input's static gamemusic or gamesounds flag, and Update also shows a preloaded
 * interstitial ad on request.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class Soundmanager : MonoBehaviour {

	//AudioSorces
	private AudioListener Al;
	/// <summary>
	/// Start replaces these references with sources created by SoundComponent, so sources assigned
	/// in the inspector are not the ones played.
	/// </summary>
	public AudioSource Bg_audio;
	public AudioSource fuel_pickupsound;
	public AudioSource hitsound;
	public AudioSource ButtonSound;
	public AudioSource BusEngine_sound;
	public AudioSource Repair_pickupSound;
	public AudioSource DayAmbient_Sound;
	public AudioSource NightAmbient_Sound;
	public AudioSource AchievmentSound;
	public AudioSource closeCall_sound;
	public AudioSource HitVoice_sound;
	public AudioSource Horn_sound;
	public AudioSource Bus_selectionSound;
	public AudioSource BreakSound;
	public AudioSource SpeedSound;
	//Clips
	public AudioClip fuel_pickup_clip;
	public AudioClip hitsound_clip;
	public AudioClip ButtonClick_sound;
	public AudioClip BusEngineSoundClip;
	public AudioClip RepairPickupSoundClip;
	public AudioClip DayAmbientClip;
	public AudioClip NightAmbientClip;
	public AudioClip Ach_clip;
	public AudioClip Horn_clip;
	public AudioClip BusSelection_Clip;
	public AudioClip Break_clip;
	/// <summary>
	/// Start reads index 0 of each of these arrays, so each needs at least one clip.
	/// </summary>
	public AudioClip[] bg_clip;
	public AudioClip[] Bus_closeClip;
	public AudioClip[] PlayeraccidentClip;
	public AudioClip[] SpeedClip;

	/// <summary>
	/// Latch so Update starts music and ambience once per scene entry instead of every frame; only
	/// music being off or a scene outside car, night_car, menu and shop clears it.
	/// </summary>
	bool setOnce=false;

	//singleton
	private static Soundmanager Instance=null;
	public static Soundmanager instance{
		get{
			return Instance;
		}
	}

	//Interstitial AD
	public InterstitialAd interstitial;
	/// <summary>
	/// Any caller may set this; Update leaves it pending until the interstitial has loaded, then
	/// shows it, clears the flag and loads the next ad.
	/// </summary>
	public bool showAD;
	
	public static bool premium;
	
	void Awake(){
		//Init singleton
		if(Instance!=null && Instance!=this){
			Destroy(this.gameObject);
		}else{
			Instance=this;
		}

		DontDestroyOnLoad(this.gameObject);

		Al=this.gameObject.GetComponent<AudioListener>();
		showAD = false;
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
	}
	// Use this for initialization
	void Start () {

		//Init Audio
		Bg_audio=SoundComponent(bg_clip[0],0.2f,false, true, true);
		fuel_pickupsound=SoundComponent(fuel_pickup_clip,1.0f,false,false,false);
		Repair_pickupSound=SoundComponent(RepairPickupSoundClip, 1.0f,false,false,false);
		hitsound=SoundComponent(hitsound_clip,1.0f,false,false,false);
		ButtonSound=SoundComponent(ButtonClick_sound,1.0f,false,false,false);
		BusEngine_sound=SoundComponent(BusEngineSoundClip, 1.0f,false, true, true);
		DayAmbient_Sound = SoundComponent(DayAmbientClip, 0.1f, false, true, true);
		NightAmbient_Sound = SoundComponent(NightAmbientClip, 0.1f, false, true, true);
		AchievmentSound=SoundComponent(Ach_clip, 0.5f, false, false, false);
		closeCall_sound=SoundComponent(Bus_closeClip[0],0.5f,false, false, false);
		HitVoice_sound=SoundComponent(PlayeraccidentClip[0],0.5f,false, false, false);
		Horn_sound=SoundComponent(Horn_clip,0.5f,false, false, false);
		Bus_selectionSound=SoundComponent(BusSelection_Clip,0.7f,false, false, false);
		BreakSound=SoundComponent(Break_clip,0.5f,false, false, false);
		SpeedSound=SoundComponent(SpeedClip[0],0.5f,false,false,false);
		// Looping sources are stopped right after creation so Update alone decides when they play.
		Bg_audio.Stop();
		BusEngine_sound.Stop();
		DayAmbient_Sound.Stop();
		NightAmbient_Sound.Stop();
		SpeedSound.Stop();
		//load interstitial ad
		interstitial=new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		AdRequest request=new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (showAD && interstitial.IsLoaded ()) {
			interstitial.Show ();
			showAD = false;
			//an interstitial is shown once: load the next
			interstitial=new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
			interstitial.LoadAd(new AdRequest.Builder().Build());
		}
		// Clearing setOnce here means switching music back on restarts music and ambience on the
		// next Update in the four listed scenes.
		if (! menu_input.gamemusic) {
			Bg_audio.Stop();
			setOnce = false;
		}
		// The shop test has no !setOnce, so in the shop this block runs every frame; the isPlaying
		// check keeps the track from restarting and the engine is stopped again each time.
		if ((Application.loadedLevelName == "car" && !setOnce && menu_input.gamemusic) 
			|| (Application.loadedLevelName == "night_car" && !setOnce && menu_input.gamemusic) 
			|| (Application.loadedLevelName == "menu" && !setOnce && menu_input.gamemusic) 
			|| (Application.loadedLevelName == "shop" && menu_input.gamemusic)) {
			if (!Bg_audio.isPlaying) {
				Bg_audio.clip=bg_clip[0];
				Bg_audio.Play ();
			}
			else{
			}
			// Engine and ambience start only if gamesounds is on when the scene is entered; once
			// setOnce latches, turning sounds on later in that scene does not start them.
			if(Application.loadedLevelName=="car"){
				if(menu_input.gamesounds){
					DayAmbient_Sound.Play();
					BusEngine_sound.Play();
				}
			}
			else if(Application.loadedLevelName=="night_car"){
				if(menu_input.gamesounds){
					NightAmbient_Sound.Play();
					BusEngine_sound.Play();
				}
			}
			else{
				BusEngine_sound.Stop();
			}
			setOnce=true;
		}else if(Application.loadedLevelName != "car" && Application.loadedLevelName != "night_car" &&
		         Application.loadedLevelName != "menu" && Application.loadedLevelName != "shop"){
			Bg_audio.Stop ();
			DayAmbient_Sound.Stop();
			NightAmbient_Sound.Stop();
			setOnce=false;
		}
	}

	public void fuelplayPickUpSound(){
		if (menu_input.gamesounds) {
			fuel_pickupsound.Play ();
		}
	}

	public void RepairToolPickup(){
		if (menu_input.gamesounds) {
			Repair_pickupSound.Play();		
		}
	}
	
	public void playHitSound(){
		if (menu_input.gamesounds) {
			hitsound.Play ();
		}
	}

	public void ButtonSund(){
		if (menu_input.gamesounds) {
			ButtonSound.Play ();		
		}
	}

	public void AchievmentSoundMag(){
		if (menu_input.gamesounds) {
			AchievmentSound.Play ();		
		}
	}

	public void BusCloseSound(){
		if (menu_input.gamesounds) {
			// Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 may
			// be picked.
			closeCall_sound.clip = Bus_closeClip [Random.Range (0, Bus_closeClip.Length)];
			closeCall_sound.Play ();		
		}
	}

	public void BusHit_voiceover(){
		if (menu_input.gamesounds) {
			HitVoice_sound.clip = PlayeraccidentClip [Random.Range (0, PlayeraccidentClip.Length)];
			HitVoice_sound.Play ();		
		}
	}

	public void Horn(){
		if (menu_input.gamesounds) {
			Horn_sound.Play ();		
		}
	}

	public void BusSelectionSound(){
		if (menu_input.gamesounds) {
			Bus_selectionSound.Play ();		
		}
	}

	public void BreakSoundF(){
		if (menu_input.gamesounds) {
			BreakSound.Play ();		
		}
	}

	/// <summary>
	/// clipNo must index SpeedClip; swapping the clip and calling Play restarts the speed sound
	/// from the beginning.
	/// </summary>
	public void SpeedSoundF(int clipNo){
		if (menu_input.gamesounds) {

			SpeedSound.clip=SpeedClip[clipNo];
			SpeedSound.Play ();		
		}
	}
	/// <summary>
	/// Each call adds another AudioSource to this object rather than reusing one, so every sound
	/// gets its own source.
	/// </summary>
	AudioSource SoundComponent(AudioClip soundClip, float volume, bool mute, bool playonawake, bool loop){
		AudioSource Sp=this.gameObject.AddComponent<AudioSource> ();
		Sp.clip = soundClip;
		Sp.volume = volume;
		Sp.mute = mute;
		Sp.playOnAwake = playonawake;
		Sp.loop = loop;
		return Sp;
	}
	
}
