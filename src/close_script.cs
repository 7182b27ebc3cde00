using UnityEngine;

public class close_script : MonoBehaviour {
	int tc;

	public UnityEngine.UI.Text cash_t;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		tc=SIS.IAPListener.cash;
		cash_t.text=": "+tc;
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			Application.LoadLevel(5);
		}
	}
	public void Close_btn()
	{
		
		Application.LoadLevel(5);
	}
}
