/*
 * Runs a car-selection screen. Update reads cash and ownership flags from PlayerPrefs, moves a
 * wrapping index Cars from arrow-key and touch input, shows the matching model, and sets stat bars
 * and lock state. It then saves the index as "Vehicle". OnGUI draws stats, prices and the back,
 * buy or select button. A purchase writes PlayerPrefs, which Update reads back on the next frame
 * to unlock the car.
 */
using UnityEngine;

public class SwitchCars : MonoBehaviour {
	/// <summary>
	/// Recomputed each frame in Update, where only indices 0 and 3 can be locked; OnGUI uses it to
	/// choose between the buy and select buttons.
	/// </summary>
	public bool CarLocked;

	/// <summary>
	/// Set only for indices 0 and 3; other indices are never locked, so their price is never shown.
	/// </summary>
	int CarPrice;
	
	public GameObject Coupe;
	public GameObject Pouche;
	public GameObject Audi;
	public GameObject OldCar;
	
	public GUITexture NextBtn;
	public GUITexture PreviousBtn;
	
	public AudioClip TapSound;
	
	public Texture NextHover;
	public Texture NextNormal;
	
	public Texture PreviousTexture;
	public Texture PreviousNormal;
	
	public Texture Specs;
	public Texture green;
	public Texture red;
	public Texture orange;
	float i;
	float j;
	float k,SpeedBar,AccBar,HandlingBar;
	public GUISkin skin;
	public GUIStyle Featurefont;
	public GUIStyle Carfont;
	public GUIStyle Cashfont;
	public GUIStyle Pricefont;
	public Font fontType;
	public int Cars=4;
	
	public int WinCash;
	public int AvailCash;
	public int DodgeBought;
	public int PorscheBought;
	
	void Start () {
		audio.volume =PlayerPrefs.GetFloat("MusicVol");
		Time.timeScale = 1;
		AudioListener.volume = 1;
		
		Featurefont.font = fontType;
		// Font sizes scale with screen width, so at 1280 pixels this is 32 and the cash font 67.
		Featurefont.fontSize = (int)(Screen.width*0.025f);
		Featurefont.normal.textColor = Color.white;
		
		Carfont.font = fontType;
		Carfont.normal.textColor = Color.white;
		Carfont.fontSize = (int)(Screen.width*0.03f);
		
		Cashfont.font = fontType;
		Cashfont.normal.textColor = Color.white;
		Cashfont.fontSize = (int)(Screen.width*0.053f);
		
		Pricefont.font = fontType;
		Pricefont.normal.textColor = Color.white;
		Pricefont.fontSize = (int)(Screen.width*0.035f);
	}
	
	void Update () {
		audio.volume =PlayerPrefs.GetFloat("MusicVol");
		// These are re-read each frame, so a purchase saved in OnGUI unlocks the car on the next
		// frame.
		AvailCash = PlayerPrefs.GetInt("AvailCash");
		DodgeBought = PlayerPrefs.GetInt("BoughtCoupe");
		PorscheBought = PlayerPrefs.GetInt("BoughtPorsche");
		
		// GetKeyDown is true only in the frame the key goes down, so one press steps once.
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			audio.PlayOneShot(TapSound);
			Cars--;
			if(Cars<0)
			{
				Cars=3;
			}
			
		}
		// Each branch activates only the chosen model and sets its stat bar ends.
		if(Cars==0){
			
			Pouche.SetActive(true);
			Coupe.SetActive(false);
			Audi.SetActive(false);
			OldCar.SetActive(false);
			SpeedBar = 0.521f;
			AccBar = 0.473f;
			HandlingBar = 0.456f;
			CarPrice=2500;
			if(PorscheBought==1){
				CarLocked=false;
			}else{
				CarLocked=true;
			}
		}else if(Cars==1){
			Pouche.SetActive(false);
			Coupe.SetActive(true);
			Audi.SetActive(false);
			OldCar.SetActive(false);
			SpeedBar = 0.489f;
			AccBar = 0.473f;
			HandlingBar = 0.473f;
			CarLocked=false;
		}else if(Cars==2){
			Pouche.SetActive(false);
			Coupe.SetActive(false);
			Audi.SetActive(true);
			OldCar.SetActive(false);
			SpeedBar = 0.456f;
			AccBar = 0.456f;
			HandlingBar = 0.44f;
			CarLocked=false;
		}else if(Cars==3){
			Pouche.SetActive(false);
			Coupe.SetActive(false);
			Audi.SetActive(false);
			OldCar.SetActive(true);
			SpeedBar = 0.488f;
			AccBar = 0.472f;
			HandlingBar = 0.472f;
			CarPrice=1000;
			// Index 3's ownership uses the "BoughtCoupe" key, the same key OnGUI writes when index
			// 3 is bought.
			if(DodgeBought==1){
				CarLocked=false;
			}else{
				CarLocked=true;
			}
		}
		foreach(Touch touch in Input.touches) {
			// Began swaps in the pressed texture and steps once per touch, and Ended over the
			// button restores the normal one. NextBtn steps down and PreviousBtn steps up, each
			// wrapping between 0 and 3.
			if(touch.phase ==TouchPhase.Began && NextBtn.HitTest(touch.position))
			{
				NextBtn.guiTexture.texture = NextHover;
				audio.PlayOneShot(TapSound,1);
				Cars--;
				if(Cars<0)
				{
					Cars=3;
				}
				
			}
			else if (touch.phase == TouchPhase.Ended && NextBtn.HitTest(touch.position)){
				NextBtn.guiTexture.texture = NextNormal;
			}
			if(touch.phase ==TouchPhase.Began && PreviousBtn.HitTest(touch.position))
			{
				PreviousBtn.guiTexture.texture = PreviousTexture;
				audio.PlayOneShot(TapSound,1);
				Cars++;
				if(Cars>3)
				{
					Cars=0;
				}
				
			}
			else if (touch.phase == TouchPhase.Ended && PreviousBtn.HitTest(touch.position)){
				PreviousBtn.guiTexture.texture = PreviousNormal;
			}
		}
		// Written every frame, so "Vehicle" holds the shown index whenever OnGUI loads another
		// scene.
		PlayerPrefs.SetInt("Vehicle",Cars);
	}
	void OnGUI () {
		GUI.skin = skin;
		
		
		GUI.DrawTexture(new Rect(Screen.width*0.145f,Screen.height*0.26f,Screen.width*0.4f,Screen.height*0.15f),Specs);
		if(CarLocked)
		{
			GUI.Label(new Rect(Screen.width*0.7f,Screen.height*0.19f,Screen.width*0.4f,Screen.height*0.3f),"$"+CarPrice,Pricefont);
		}
		GUI.Label(new Rect(Screen.width*0.3f,Screen.height*0.19f,Screen.width*0.4f,Screen.height*0.3f),"$"+AvailCash,Pricefont);
		if(Cars==0){
			GUI.Label(new Rect(Screen.width*0.2f,Screen.height*0.257f,Screen.width*0.3f,Screen.height*0.2f),"PORSCHE        911",Carfont);
		}else if(Cars==1){
			GUI.Label(new Rect(Screen.width*0.21f,Screen.height*0.257f,Screen.width*0.3f,Screen.height*0.2f),"RWD         COUPE",Carfont);
		}else if(Cars==2){
			GUI.Label(new Rect(Screen.width*0.25f,Screen.height*0.257f,Screen.width*0.3f,Screen.height*0.2f),"A  U  D  I",Carfont);
		}else if(Cars==3){
			GUI.Label(new Rect(Screen.width*0.155f,Screen.height*0.257f,Screen.width*0.3f,Screen.height*0.2f),"DODGE     CHALLENGER",Carfont);
		}
		// Loads the scene whose build index is one below the current one.
		if(GUI.Button(new Rect(Screen.width*0.57f,Screen.height*0.783f,Screen.width*0.12f,Screen.height*0.1f), string.Empty,skin.customStyles[10]))
		{
			Application.LoadLevel(Application.loadedLevel -1);
		}
		if(CarLocked)
		{
			// The +1 makes this AvailCash >= CarPrice: with 2500 cash and price 2500, 2501 > 2500,
			// so the buy button appears.
			if(PlayerPrefs.GetInt("AvailCash")+1>CarPrice)
			{
			if(GUI.Button(new Rect(Screen.width*0.43f,Screen.height*0.783f,Screen.width*0.15f,Screen.height*0.1f), string.Empty,skin.customStyles[4]))
			{
				if (Cars==0)
				{
					AvailCash=AvailCash-CarPrice;
					PlayerPrefs.SetInt("BoughtPorsche",1);
					PlayerPrefs.SetInt("AvailCash",AvailCash);
				}
				else if (Cars==3)
				{
					AvailCash=AvailCash-CarPrice;
					PlayerPrefs.SetInt("BoughtCoupe",1);
					PlayerPrefs.SetInt("AvailCash",AvailCash);
				}
			}
			}
			else
			{
				// Without enough cash, a differently styled button is drawn and clicking it does
				// nothing.
				if(GUI.Button(new Rect(Screen.width*0.43f,Screen.height*0.783f,Screen.width*0.13f,Screen.height*0.1f), string.Empty,skin.customStyles[3]))
				{
				}
			}
		}
		else{
			if(GUI.Button(new Rect(Screen.width*0.43f,Screen.height*0.783f,Screen.width*0.13f,Screen.height*0.1f), string.Empty,skin.customStyles[2]))
			{
				Application.LoadLevel(2);
			}
		}
		
		
		// Squares are drawn every 0.015 of screen width from 0.345 up to the bar value; for
		// SpeedBar 0.521 that gives 12 squares.
		for(i=0.345f;i<=SpeedBar;i=i+0.015f)
		{
			GUI.DrawTexture(new Rect(Screen.width*i,Screen.height*0.305f,Screen.width*0.011f,Screen.height*0.022f),green);
		}
		for(j=0.345f;j<=AccBar;j=j+0.015f)
		{
			GUI.DrawTexture(new Rect(Screen.width*j,Screen.height*0.343f,Screen.width*0.011f,Screen.height*0.022f),red);
		}
		for(k=0.345f;k<=HandlingBar;k=k+0.015f)
		{
			GUI.DrawTexture(new Rect(Screen.width*k,Screen.height*0.381f,Screen.width*0.011f,Screen.height*0.022f),orange);
		}
	}
}
