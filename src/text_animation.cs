/*
 * While textmesh_enable.timebool is set, floats this object upward at 1.95 units per second and
 * writes its bonus text once per showing.
 */
using UnityEngine;

public class text_animation : MonoBehaviour {

	Vector3 defaultpos;
	public TextMesh tm;
	public static bool txt_once;
	public int i;

	void Awake () {

		defaultpos = transform.position;


		i = 0;
		tm = GameObject.Find ("textmesh").GetComponent<TextMesh>();
	}

	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

		if (textmesh_enable.timebool) {
					// txt_once limits the add to one frame, and since textmesh_enable resets i to
					// 0, the text reads +100 each time.
					if(!txt_once){i += 100;
					tm.text = "+"+i.ToString();
					txt_once = true;
				}


			float yaxis = transform.position.y;

				yaxis += Time.deltaTime  * 1.95f;
				transform.position = new Vector3(transform.position.x,yaxis,transform.position.z);
		

		} else {
				
		}


	}
}
