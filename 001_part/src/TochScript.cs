/*
 * Sets the braked flag on the car controller found on the root object, either while the Y key is
 * held or when the on-screen Brake button is pressed.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class TochScript : MonoBehaviour {
	
	public CarControleScript carScript;
	CarControleNitro nitro;
	
	public Rect buttonBrake;
	public Rect buttonNitro;

	void Start(){
		// Both lookups start from the hierarchy root, so this component can sit on any child of
		// the car.
		carScript = (CarControleScript) this.transform.root.gameObject.GetComponent("CarControleScript");
		nitro = (CarControleNitro) this.transform.root.gameObject.GetComponent("CarControleNitro");
	}
	
	void Update(){
		if(Input.GetKey (KeyCode.Y)){carScript.braked=true;}
	}
	
	void OnGUI(){
		if (GUI.Button(buttonBrake,"Brake")){carScript.braked = true;}
	}
}
