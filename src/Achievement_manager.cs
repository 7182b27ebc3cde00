/*
 * Keeps one manager that lasts across scene loads, and records each achievement id once in
 * ObscuredPrefs under "Achievement_" plus the id. Only the first call for an id saves the flag,
 * plays the achievement sound and logs it; later calls return at once.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Achievement_manager : MonoBehaviour {

	private static Achievement_manager instance = null;
	public static Achievement_manager Instance {
		get {
			return instance;
		}
	}

	void Awake () {
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
		} else {
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
	}

	//called every frame while its condition holds: earned once, saved, announced
	public void EarnedAcheivments (string id) {
		if (ObscuredPrefs.GetInt ("Achievement_" + id) == 1) {
			return;
		}
		ObscuredPrefs.SetInt ("Achievement_" + id, 1);
		ObscuredPrefs.Save ();
		Soundmanager.instance.AchievmentSoundMag ();
		Debug.Log ("Achievement earned: " + id);
	}
}
