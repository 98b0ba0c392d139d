/*
 * Runs a chase camera that follows a target transform from one of five viewpoints, chosen through
 * on-screen buttons. Update maps CamPos to the target, height and distance, reads mouse and touch
 * presses on the button textures, and swaps each button between its green and empty look.
 * FixedUpdate turns CamPos, or backward motion of the target, into a wanted yaw stored in
 * rotationVector. LateUpdate then eases the camera toward that yaw and height and places it behind
 * the target. A separate camera button, debounced by Timer, shows or hides the whole button set.
 */
using UnityEngine;

[AddComponentMenu("CarPhys/Scripts/Car Camera Script")]
[System.Serializable]
public class CarCameraScript : MonoBehaviour 
{
	public Transform	car; 
	public Transform	DriverView;
	public Transform	BusView;
	/// <summary>
	/// Distance used for CamPos 1, 3 and 4; it is copied into distance every frame.
	/// </summary>
	public float		firstCamDistance;
	/// <summary>
	/// Overwritten by Update for every CamPos, and doubled when LateUpdate places the camera.
	/// </summary>
	public float		distance = 6.4f;
	public float		height = 1.4f;
	/// <summary>
	/// Used as the per-frame lerp factor after scaling by Time.deltaTime, so larger values turn the
	/// camera faster.
	/// </summary>
	public float		rotationDamping = 3.0f;
	public float		heightDamping = 2.0f;
	public float		zoomRacio = 0.5f; 
	public float		DefaultFOV = 60; 
	public bool			rotate = true;
	private Vector3	rotationVector;			// Wanted camera rotation around the Y axis	
	
	/// <summary>
	/// Set once the car can be controlled; until then the camera button cannot toggle the button
	/// set.
	/// </summary>
	public	bool	started;

	private GUITexture	CamBtn;
// Camera buttons textures
	private GUITexture emp_back_T;
	private GUITexture emp_reverse_T;
	private GUITexture emp_top_T;
	private GUITexture emp_right_T;
	private GUITexture emp_left_T;
	private GUITexture green_back_T;
	private GUITexture green_reverse_T;
	private GUITexture green_right_T;
	private GUITexture green_left_T;
	private GUITexture green_Top_T;
	private GUITexture camera_BG;

	/// <summary>
	/// Selects which button is drawn green: 1 back, 2 top, 3 left, 4 right, 5 reverse.
	/// </summary>
	private int counter;
	private bool reverse_check_bool;
	/// <summary>
	/// 0 shows the view buttons and 1 hides them; Start sets it to 1, so they begin hidden.
	/// </summary>
	private int camera_hide_int = 0;
	private	bool	Active_textures=false;
	
	/// <summary>
	/// Viewpoint index: 0 top, 1 back, 2 right, 3 left, 4 reverse.
	/// </summary>
	public int	CamPos= 1;
	/// <summary>
	/// Counts down while StartTimer is set, so further camera-button presses are ignored. The first
	/// wait is 2 seconds and later waits are 0.5 seconds.
	/// </summary>
	public float Timer = 2.0f;
	public bool StartTimer = false;
	
	public void Awake ()
	{
		// Creates the "Buttons" prefab from Resources and keeps the GUITexture of its "Camera"
		// child as the show/hide button.
		CamBtn = (Instantiate(Resources.Load("Buttons", typeof(GameObject))) as GameObject).transform.FindChild("Camera").GetComponent("GUITexture") as GUITexture;	
		reverse_check_bool = false;
		Active_textures = false;
	}

     /// <summary>
     /// Finds the instance made in Awake by its default clone name, so the prefab must keep its
     /// name and child names. Setting Active_textures first lets Update start using these textures
     /// on the next frame.
     /// </summary>
     public void delay_for()
	 {
		Active_textures = true;
	// Get camera button textures components
		emp_reverse_T = GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_Rev_button").GetComponent("GUITexture") as GUITexture;	
		green_reverse_T = GameObject.Find("Buttons(Clone)").transform.FindChild("green_Rev_button").GetComponent("GUITexture") as GUITexture;
		emp_top_T = GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_Top_button").GetComponent("GUITexture") as GUITexture;	
		green_Top_T = GameObject.Find("Buttons(Clone)").transform.FindChild("green_Top_button").GetComponent("GUITexture") as GUITexture;
		emp_right_T = GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_right_button").GetComponent("GUITexture") as GUITexture;	
		green_right_T = GameObject.Find("Buttons(Clone)").transform.FindChild("green_right_button").GetComponent("GUITexture") as GUITexture;
		emp_left_T = GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_left_button").GetComponent("GUITexture") as GUITexture;	
		green_left_T = GameObject.Find("Buttons(Clone)").transform.FindChild("green_left_button").GetComponent("GUITexture") as GUITexture;
		emp_back_T = GameObject.Find("Buttons(Clone)").transform.FindChild("Emp_back_button").GetComponent("GUITexture") as GUITexture;	
		green_back_T = GameObject.Find("Buttons(Clone)").transform.FindChild("green_back_button").GetComponent("GUITexture") as GUITexture;
		camera_BG = GameObject.Find("Buttons(Clone)").transform.FindChild("Camera_BG_button").GetComponent("GUITexture") as GUITexture;
     } 

	public void Start()
	{
		// The button textures come from the "Buttons(Clone)" object that Awake made; until they
		// are looked up, Active_textures keeps Update from touching the still-null references.
		Invoke("delay_for",3);
		camera_hide_int = 1;
		counter = 1;
		started = false;
		// Stores 1 under the "check_buttons" key in PlayerPrefs.
		PlayerPrefs.SetInt("check_buttons",1);
	}
	
	public void LateUpdate()
	{
		// Covers every CamPos that Update and the buttons can set, so the camera is positioned
		// each frame.
		if (CamPos == 4|| CamPos == 3 || CamPos == 2 || CamPos == 1 || CamPos == 0 )
		{
			float wantedRotationAngle 	= rotationVector.y;
			float wantedHeight			= car.position.y + height;
	
			float currentRotationAngle 	= transform.eulerAngles.y;
			float currentHeight 		= transform.position.y;	
	
			// With rotationDamping 3 and a 0.02 s frame, t is 0.06, so the yaw closes 6% of the
			// remaining gap per frame. LerpAngle takes the short way across 0/360.
			currentRotationAngle 	= Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		    currentHeight 			= Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
			Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
			transform.position = car.position;		
			// Puts the camera behind the target along the eased yaw. With distance 6.4 it ends
			// 12.8 units back, and with CamPos 0 (distance 0) it sits directly above the target.
			transform.position -= currentRotation * Vector3.forward * distance *2;		
			Vector3 position = transform.position;
			// Only the height is eased; the horizontal position snaps to the target each frame.
			position.y = currentHeight;
			transform.position = position;
		
			transform.LookAt (car);
			// After LookAt, taking 12 degrees off the pitch tilts the view upward so the target
			// sits lower in the frame.
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - 12,
			 transform.localEulerAngles.y							, transform.localEulerAngles.z + 0);
		}
	}
	
	public void FixedUpdate()
	{
		// Backward motion in the target's own frame, faster than 0.5, takes priority over every
		// CamPos. The wanted yaw flips to face the other way, and the reverse button is
		// highlighted in Update.
		if(car.InverseTransformDirection((car.rigidbody).velocity).z < -0.5f && rotate) 
		{
			rotationVector.y = car.eulerAngles.y+180;
			reverse_check_bool = true;
		}
		else if(CamPos == 1 || CamPos == 0)
		{ 
			rotationVector.y = car.eulerAngles.y;
			reverse_check_bool = false;
		}
		else if(CamPos == 3)
		{
			rotationVector.y = car.eulerAngles.y+90;
			reverse_check_bool = false;
		}
		else if(CamPos == 2)
		{
			rotationVector.y = car.eulerAngles.y-90;
			reverse_check_bool = false;
		}
		else if(CamPos == 4)
		rotationVector.y = car.eulerAngles.y-180;
    }
	
	public void Update()
	{
	// Start camera when car starts to move
		if(CanControlScript.started && !started)	started = true;
	// Camera hide buffer
		if(StartTimer)	Timer -= Time.deltaTime;
		// Ends the debounce window and rearms Timer at 0.5 seconds for the next press.
		if(Timer < 0)
		{
			Timer = 0.5f; 
			StartTimer = false;
		}
		
		// Every case aims at BusView. Only height and distance differ between viewpoints, while
		// the yaw comes from FixedUpdate.
		switch(CamPos)
		{	
			// Height 40 with distance 0 gives a top-down view.
			case 0:
			car = BusView;
			height = 40;
			distance = 0;
			rotate = true;
			break;
			case 1:
			car = BusView;
			height = 12;
			distance = firstCamDistance;
			rotate = true;
			break;
			case 2:
			car = BusView;
			height = 16;
			distance = 12;
			rotate = true;
			break;
			case 3:
			car = BusView;
			height = 12;
			distance = firstCamDistance;
			rotate = true;
			break;
			case 4:
			car = BusView;
			height = 12;
			distance = firstCamDistance;
			rotate = true;
			break;
		}
	
	
// Camera buttons press events, if buttons are enabled
		if(Active_textures)
		{
			if(camera_hide_int == 0)
			{
				// GetMouseButton is true while the button is held, so these checks repeat every
				// frame of a held click. If textures overlap, the last match in this order wins.
				if(Input.GetMouseButton(0))
				{
					if(emp_back_T.HitTest(Input.mousePosition))
					{
						CamPos = 1;
						counter = 1;
					}
				}
				if(Input.GetMouseButton(0))
				{
					if(emp_top_T.HitTest(Input.mousePosition))
					{
						CamPos = 0;
						counter = 2;
					}
				}
				if(Input.GetMouseButton(0))
				{
					if(emp_left_T.HitTest(Input.mousePosition))
					{
						CamPos = 3;
						counter = 3;
					}
				}
				if(Input.GetMouseButton(0))
				{
					if(emp_right_T.HitTest(Input.mousePosition))
					{
						CamPos = 2;
						counter = 4;
					}
				}
				if(Input.GetMouseButton(0))
				{
					if(emp_reverse_T.HitTest(Input.mousePosition))
					{
						CamPos = 4;
						counter = 5;
					}
				}
				
			// Same but for multitouching
				foreach (Touch touch in Input.touches) 
				{
					
					// Touches count only on their first frame, unlike the mouse checks above.
					if(touch.phase == TouchPhase.Began )
					{
						if(emp_back_T.HitTest(touch.position))
						{
							CamPos = 1;
							counter = 1;
						}
					}
					if(touch.phase == TouchPhase.Began )
					{
						if(emp_top_T.HitTest(touch.position))
						{
							CamPos = 0;
							counter = 2;
						}
					}
					if(touch.phase == TouchPhase.Began )
					{
						if(emp_left_T.HitTest(touch.position))
						{
							CamPos = 3;
							counter = 3;
						}
					}
					if(touch.phase == TouchPhase.Began )
					{
						if(emp_right_T.HitTest(touch.position))
						{
							CamPos = 2;
							counter = 4;
						}
					}
					if(touch.phase == TouchPhase.Began )
					{
						if(emp_reverse_T.HitTest(touch.position))
						{
							CamPos = 4;
							counter = 5;
						}
					}
				}
			
			
			
			// making the pressed button green and the others empty
				if(counter == 1)
				{
					green_back_T.guiTexture.enabled = true;
					emp_top_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					emp_back_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					green_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
			
				// While reversing, the top highlight is skipped so the reverse branch below
				// controls the display.
				if(counter == 2 && reverse_check_bool == false)
				{
					emp_back_T.guiTexture.enabled = true;
					green_Top_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					green_back_T.guiTexture.enabled = false;
					emp_top_T.guiTexture.enabled = false;
					green_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
			
				if(counter == 3)
				{
					emp_back_T.guiTexture.enabled = true;
					emp_top_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					green_left_T.guiTexture.enabled = true;
					green_back_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					emp_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
			
				if(counter == 4)
				{
					emp_back_T.guiTexture.enabled = true;
					emp_top_T.guiTexture.enabled = true;
					emp_reverse_T.guiTexture.enabled = true;
					green_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					green_back_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					green_left_T.guiTexture.enabled = false;
					emp_right_T.guiTexture.enabled = false;
					green_reverse_T.guiTexture.enabled = false;
				}
			
				// Runs after the other highlight branches and overrides them whenever the target
				// moves backward. It also resets height to 12 and distance to firstCamDistance, so
				// a top or right view switches to the reverse framing for that frame. LateUpdate
				// uses these values.
				if(counter == 5 || reverse_check_bool == true)
				{
								
					car = BusView;
					height = 12;
					distance = firstCamDistance;
					rotate = true;		
					
					emp_back_T.guiTexture.enabled = true;
					emp_top_T.guiTexture.enabled = true;
					green_reverse_T.guiTexture.enabled = true;
					emp_right_T.guiTexture.enabled = true;
					emp_left_T.guiTexture.enabled = true;
					green_back_T.guiTexture.enabled = false;
					green_Top_T.guiTexture.enabled = false;
					green_left_T.guiTexture.enabled = false;
					green_right_T.guiTexture.enabled = false;
					emp_reverse_T.guiTexture.enabled = false;
				}
				// The background is drawn only while the buttons are shown.
				camera_BG.guiTexture.enabled = true;
			}
			else
			{
				// Hidden state: every button texture and the background are turned off.
				emp_back_T.guiTexture.enabled = false;
				emp_top_T.guiTexture.enabled = false;
				emp_right_T.guiTexture.enabled = false;
				emp_reverse_T.guiTexture.enabled = false;
				emp_left_T.guiTexture.enabled = false;
				green_back_T.guiTexture.enabled = false;
				green_Top_T.guiTexture.enabled = false;
				green_reverse_T.guiTexture.enabled = false;
				green_left_T.guiTexture.enabled = false;
				green_right_T.guiTexture.enabled = false;
				camera_BG.guiTexture.enabled = false;
			}
		}
			
		if(Input.GetMouseButton(0))
		{
			// Toggles camera_hide_int between 0 and 1 and starts the debounce. A held mouse button
			// therefore toggles at most once per Timer period.
			if(CamBtn.HitTest(Input.mousePosition) && !StartTimer && started)
			{
				StartTimer = true;
				camera_hide_int = camera_hide_int + 1;
				if(camera_hide_int > 1)	camera_hide_int = 0;
			}
		}
        foreach (Touch touch in Input.touches) 
        {
            if(touch.phase == TouchPhase.Began )
            {
                if(CamBtn.HitTest(touch.position) && !StartTimer && started)
                {
					StartTimer = true;
					camera_hide_int = camera_hide_int + 1;
					if(camera_hide_int > 1)	camera_hide_int = 0;
                }
            }
        }			
	}
}
