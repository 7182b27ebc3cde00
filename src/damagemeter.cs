/*
 * Drives a UI fill image as a damage meter from static flags set elsewhere: damagemeter_bool
 * drains it at 0.5 per second, damgerepair_bool refills it up to a cap set by the player
 * controller's cnt, and saveme_dmgmet resets it to full. Once the fill reaches half, the repair
 * box generator is initialized on the first such frame and told to reposition on later ones.
 */
using UnityEngine;
using UnityEngine.UI;
public class damagemeter : MonoBehaviour {
	public Image damageimg;
	Color damagecolor;
	public static bool damagemeter_bool;
	public static bool damgerepair_bool;
	public static bool saveme_dmgmet;
	float disabledamageimg;
	// Use this for initialization
	float damageMeter_limt;
	public playercontroller pconr;
	void Awake(){
		damageimg.fillAmount=1;
		disabledamageimg=0.75f;
	}
	void Start () {
		pconr = GameObject.FindGameObjectWithTag ("Player").GetComponent<playercontroller> ();
	}
	public repair_boxgenerator repairbox_generator;
	// Update is called once per frame
	bool first=false;
	void Update () {
		if (damageimg.fillAmount <= 0.5f) {
			if (!first) {
				repairbox_generator.Repairbox_Initialize ();
				repairbox_generator.repairbox_active = true;
				first = true;
			} else {
				repairbox_generator.reposTime_atv = true;
			}
		}
		// Hides the first repair box once the meter is full again.
		if (first && damageimg.fillAmount == 1.0f && repairbox_generator.Repairbox_list [0].activeInHierarchy) {
			repairbox_generator.Repairbox_list [0].SetActive (false);
		}
		if (damagemeter_bool) {
			if(damageimg.fillAmount>0){
				damageimg.fillAmount-=Time.deltaTime*0.5f;
			}
			if(pconr.cnt==2){
				disabledamageimg=0.25f;
			}
			if(pconr.cnt>=3){
				disabledamageimg=0f;
			}
		}
		// Draining halts at this threshold and then lowers it: with cnt 1, starting from 1.0, it
		// stops at 0.75 after 0.5 seconds, and the next stop becomes 0.25.
		if (damageimg.fillAmount <= disabledamageimg) {
			if(pconr.cnt==1){
				disabledamageimg=0.25f;
				
			}
			if(pconr.cnt==2){
				disabledamageimg=0f;
			}
			damagemeter_bool = false;
		}
		if(pconr.cnt==1){
			damageMeter_limt=0.75f;
		}else if(pconr.cnt==2){
			damageMeter_limt=0.25f;
		}else{
			damageMeter_limt=1.0f;
		}
		if(damgerepair_bool){
			damageimg.fillAmount+=Time.deltaTime*0.5f;
			disabledamageimg=0.75f;
			if(damageimg.fillAmount>=damageMeter_limt){
				damgerepair_bool=false;
			}
		}
		if (saveme_dmgmet) {
						damageimg.fillAmount = 1.0f;
						disabledamageimg=0.75f;
						saveme_dmgmet=false;
		}
	}
	public void defaultvalue(){
		
	}
}
