/*
 * Controls the floating bonus text: while timebool is set it counts time and shows the text, and
 * after 1.5 seconds or above height 7.5 it hides the text and clears the shared state.
 */
using UnityEngine;

public class textmesh_enable : MonoBehaviour {


	public playercontroller ply_ctr;
	public GameObject txt_mesh;
	public float time;
	public static bool timebool ;
	public text_animation ta;
	Vector3 defaultpos;
	public ui u;
	void Awake () {


	}
	// Use this for initialization
	void Start () {


		txt_mesh = GameObject.FindGameObjectWithTag ("txtmesh").gameObject;
		 defaultpos = txt_mesh.transform.position;
		ta = GameObject.FindGameObjectWithTag ("txtmesh").GetComponent<text_animation>();
		ply_ctr = GameObject.FindGameObjectWithTag ("Player").GetComponent<playercontroller> ();
        u = GameObject.Find("ui").GetComponent<ui>();
		txt_mesh.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		if (timebool) {
			time += Time.deltaTime;
			txt_mesh.SetActive(true);

		}


        // Hides the text while the save-me panel is up; time keeps counting, so the reset below
        // still happens.
        if(u.saveme_obj.activeInHierarchy && txt_mesh.activeInHierarchy)
        {
            txt_mesh.SetActive(false);
        }
		// Resetting i, txt_once and timebool together lets text_animation write +100 again on the
		// next trigger.
		if (time > 1.5f || txt_mesh.transform.position.y >7.5f ) {

			//reset text mesh to default position
			txt_mesh.transform.position = new Vector3(txt_mesh.transform.position.x,defaultpos.y,txt_mesh.transform.position.z);
			txt_mesh.SetActive(false);
			time = 0.0f;
			ta.i = 0;
			text_animation.txt_once=false;
			timebool = false;
		}


	}
}
