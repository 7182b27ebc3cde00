/*
 * Places the camera a fixed distance behind the Player-tagged car at x 0, easing its height toward
 * the car's height plus an offset and keeping a fixed downward tilt.
 */
using UnityEngine;

public class carCamera : MonoBehaviour
{

			public Transform car;
			public float distance = 6.4f;
			public float Height = 1.4f;
			public float rotationDamping = 3f;
			public float heightDamping = 2f;
			public float zoomratio = 0.5f;

			// Use this for initialization
			void Awake ()
			{
						car = GameObject.FindGameObjectWithTag ("Player").GetComponent<Transform> ();
			}

			void Start ()
			{

			}


			void LateUpdate ()
			{
				//camera offset
				Vector3 vec;


				float wantedHeight = car.position.y + Height;
				float myHeight = transform.position.y;
				// Each frame closes heightDamping*deltaTime of the gap, about 3% per frame at 2
				// and 60 fps, so the height trails the car smoothly.
				myHeight = Mathf.Lerp (myHeight, wantedHeight, heightDamping * Time.deltaTime);


				transform.position = car.position;

				//distance from target object
				transform.position -= Vector3.forward * distance;

				vec = transform.position;
				vec.y = myHeight;
				vec.x = 0;
				transform.position = vec;
				//set camera rotation
				transform.rotation = Quaternion.Euler (23.5f, 0, 0);
			}
}
