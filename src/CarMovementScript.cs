/*
 * Drives a four-wheeled car from keyboard and touch input, turns the wheel meshes to match the
 * physics wheels, and counts down a level timer. Update turns touches and the space key into
 * motorTorque and brakevalue, which persist between frames and are written to the wheel colliders.
 * FixedUpdate adds an anti-roll force across the rear axle. OnGUI draws the timer and buttons and
 * switches gear. Collisions and the timer end the run by setting flags on the Graphics component
 * on this object, which draws the result menus, and by clearing displayGui so touch driving stops.
 */
using UnityEngine;

public class CarMovementScript : MonoBehaviour {

	public float MotorForce;
	//MOTOR FORCE


	public WheelCollider WheelColFL;
	public WheelCollider WheelColFR;
	public WheelCollider WheelColRR; public WheelCollider WheelColRL;

	public Transform WheelTransFL; 
	public Transform WheelTransFR; public Transform WheelTransRL; public Transform WheelTransRR;

	/// <summary>
	/// Set while a touch is on the forward area; torque is only applied while it is true, and it is
	/// cleared once touches are released.
	/// </summary>
	bool race;
	/// <summary>
	/// The two gear flags start opposite and OnGUI always swaps them together, choosing +80 or -80
	/// torque.
	/// </summary>
	bool toggleRevGear;
	bool toggleFwdGear;
	
	/// <summary>
	/// Force per unit of difference in rear suspension travel, used in FixedUpdate.
	/// </summary>
	public float AntiRoll ;
	float brakevalue;
	float motorTorque;
	private string textTime; 

	public GUIStyle titleStyletime;
	
	public GUISkin NewGUI;
	public float EngineRPM;
	public AudioClip EngineSound;

	private Graphics graphics;

	
	/// <summary>
	/// Seconds left; Update subtracts scaled frame time, so the count stops while Graphics holds
	/// timeScale at 0.
	/// </summary>
	float levelTime = 55;
	/// <summary>
	/// Divides the averaged wheel rpm when the audio pitch is set in Update.
	/// </summary>
	public float MaxEngineRPM = 300.0f;
	public float MinEngineRPM = 100.0f;
	/// <summary>
	/// Touch areas in GUI coordinates (origin top-left), sized from the screen when the component
	/// is created; touch positions are flipped before Contains is tested.
	/// </summary>
	private Rect btnForwardRect = new Rect(Screen.width * 0.84f, Screen.height * 0.8f, Screen.width * 0.11f, Screen.height * 0.16f);
	private Rect brakeBtnRect = new Rect(Screen.width * 0.7f, Screen.height * 0.8f, Screen.width * 0.11f, Screen.height * 0.16f);
	bool displayGui;
	bool  toggleFwd ;
	bool  toggleRev ;
	
	private void Start () {

			graphics = GetComponent<Graphics>();

		// Time.timeScale persists across scene loads and the Graphics menus set it to 0, so a
		// reloaded level must restore it here.
		Time.timeScale = 1;

		race = false;
		toggleRevGear = false;
		toggleFwd = true;
		toggleRev = false;
		toggleFwdGear=true;
	  
		displayGui = true;
	
	// Lowering the centre of mass to -1 in local y makes the body harder to tip over.
	Vector3 centerOfMass = rigidbody.centerOfMass;
		centerOfMass.y = -1.0f;
		rigidbody.centerOfMass = centerOfMass;
		
		//text style is define here
		titleStyletime = new GUIStyle();
		// Font scales with screen width: 1280 pixels wide gives size 40.
		titleStyletime.fontSize = Screen.width / 32;
		titleStyletime.normal.textColor = Color.green;
		titleStyletime.alignment = TextAnchor.MiddleCenter;
		titleStyletime.fixedWidth = Screen.width;
	}
    
	private void Update () {
			levelTime -= Time.deltaTime;
	
		// rpm / 60 is revolutions per second, times 360 gives degrees per second, times frame time
		// gives this frame's turn: 120 rpm at 0.02 s gives 14.4 degrees.
		WheelTransFL.Rotate( WheelColFL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
		WheelTransFR.Rotate( WheelColFR.rpm / 60 * 360 * Time.deltaTime,0,0);
		WheelTransRL.Rotate( WheelColRL.rpm / 60 * 360 * Time.deltaTime,0,0);
		WheelTransRR.Rotate( WheelColRR.rpm / 60 * 360 * Time.deltaTime,0,0);
		
		// Only the front meshes steer: yaw becomes the collider's steer angle less the current z
		// angle, keeping x from the spin above.
		WheelTransFL.localEulerAngles = new Vector3(WheelTransFL.localEulerAngles.x,WheelColFL.steerAngle - WheelTransFL.localEulerAngles.z,WheelTransFL.localEulerAngles.z);
		WheelTransFR.localEulerAngles  = new Vector3(WheelTransFR.localEulerAngles.x,WheelColFR.steerAngle - WheelTransFR.localEulerAngles.z,WheelTransFR.localEulerAngles.z);		
		// as the wheel collider  of white tyre is present  noe heare  so it code will roate the tyre 
		
		WheelColRR.motorTorque = motorTorque; WheelColRL.motorTorque = motorTorque;


	
		// Holding space brakes at 40 and releasing it drops to 0. A touch on the brake area sets
		// 100, but that happens after the brake step below, so it reaches the wheels next frame.
		if (Input.GetKey("space")){brakevalue = 40.0f; }
		else if(Input.GetKeyUp("space")){brakevalue = 0.0f; } 
		if(brakevalue > 0.0f){
		WheelColRL.brakeTorque = brakevalue; WheelColRR.brakeTorque = brakevalue;
		WheelColFL.brakeTorque = brakevalue; WheelColFR.brakeTorque = brakevalue;
		}
		else {
			WheelColRL.brakeTorque = 0.0f; WheelColRR.brakeTorque = 0.0f;
			WheelColFL.brakeTorque = 0.0f; WheelColFR.brakeTorque = 0.0f;
		}
		// Drag grows with speed: 10 m/s gives 0.5.
		rigidbody.drag = rigidbody.velocity.magnitude/20;
		
		// Engine rpm is the mean of the two front wheels.
		EngineRPM = (WheelColFL.rpm + WheelColFR.rpm)/2;
		
		// rpm 150 with MaxEngineRPM 300 gives pitch 1.5; Abs keeps reverse rpm from pulling pitch
		// below 1.
		audio.pitch =  Mathf.Abs(EngineRPM/MaxEngineRPM)+1.0f;


		if (displayGui)
				{
						if(Input.touchCount > 0)
						{
								for(int i=0;i<Input.touchCount;i++)
								{
										Touch t= Input.GetTouch(i);	
										Vector2 pos=t.position;
										// Touch positions count y from the bottom, GUI rectangles
										// from the top.
										pos.y=Screen.height-pos.y;
										if(btnForwardRect.Contains(pos))
										{
												race=true;
									
										}				
				
				
										if(brakeBtnRect.Contains(pos))
										{
											brakevalue=100;
										}
								}
						}
						// && binds tighter than ||: driving needs race plus one touch when
						// wheelHeld is 0, or two touches when it is 1. The torque set here is kept
						// until the reset below.
						if(race && Input.touchCount==1&&PlayerPrefs.GetInt("wheelHeld")==0||race && Input.touchCount==2&&PlayerPrefs.GetInt("wheelHeld")==1)
						{

								if(toggleFwdGear){motorTorque=80.0f;}
								if(toggleRevGear){motorTorque = -80.0f;}
								
										
						}
						// With no touches, or one touch while wheelHeld is 1, throttle, brake and
						// race are all cleared.
						if (Input.touchCount==1&&PlayerPrefs.GetInt("wheelHeld")==1||Input.touchCount==0){
								motorTorque = 0; 
								brakevalue=0;
								race=false;
						}
				}
	}

	/// <summary>
	/// Colliders tagged Finished or Failed end the run: each sets the adds preference, brakes,
	/// raises the matching Graphics menu and stops touch driving.
	/// </summary>
	void OnCollisionEnter(Collision col) {
		if (col.collider.tag.Equals("Finished")){
			PlayerPrefs.SetInt("adds",1);
			// With displayGui false the touch block no longer runs, so its reset cannot clear this
			// brake.
			brakevalue = 40.0f;
			graphics.completemenu = true;
			displayGui = false;
		}
		if(col.collider.tag.Equals("Failed")){
			
				PlayerPrefs.SetInt("adds", 1);
				graphics.failedmenu = true;
				displayGui = false;
				brakevalue = 40.0f;

		}
	}
		
		void OnGUI () {
				GUI.skin = NewGUI;

				GUILayout.Button(  " Time: " + (int)levelTime,titleStyletime);
				// The cast truncates toward zero, so the timer reads 0 from 0.99 down to -0.99;
				// once the failed menu freezes time, levelTime stays in that range.
				if((int)levelTime==0){
				graphics.failedmenu = true;
						displayGui = false;
				}

		if(displayGui)
				{
						// These two buttons only print; driving comes from the touch rectangles in
						// Update.
						if(GUI.Button (new Rect(Screen.width * 0.86f,Screen.height * 0.74f,Screen.width * 0.14f, Screen.height * 0.25f),string.Empty,NewGUI.customStyles[0])){
								print("race :(");

						}

								if(GUI.Button (new Rect(Screen.width * 0.74f,Screen.height * 0.84f,Screen.width * 0.12f, Screen.height * 0.12f),string.Empty,NewGUI.customStyles[1])){
				print("Break :(");
								
						}
				
				// Short-circuit && means only the current gear's button is drawn, both at the same
				// spot; a click swaps both flags.
				if(toggleFwdGear&&GUI.Button (new Rect(Screen.width*0.87f,Screen.height*0.38f,Screen.width*0.11f,Screen.height * 0.28f),string.Empty,NewGUI.customStyles[4])){
						print("Tooglegear :(");
						toggleFwdGear=false;
						toggleRevGear = true;
				}
				if(toggleRevGear&&GUI.Button(new Rect(Screen.width*0.87f,Screen.height*0.38f,Screen.width*0.11f, Screen.height * 0.28f),string.Empty,NewGUI.customStyles[2])){
						
							toggleFwdGear=true;
						toggleRevGear = false;
						print("GEARR:(");
				}
				
				// Graphics stops time and shows its pause menu; audio is muted here and restored
				// by that menu's resume button.
				if(GUI.Button (new Rect(Screen.width*0.9f,Screen.height*0.02f,Screen.width*0.08f,Screen.height*0.08f),string.Empty,NewGUI.customStyles[3])){		

							graphics.pausemenu    =true;
						PlayerPrefs.SetInt("adds",1);
						this.audio.volume =0;
						
				}
						
				}
	}
	  
	public void FixedUpdate() {
		
			WheelHit hit;
			// Travel runs from 0 at full compression to 1 at full extension; a wheel off the
			// ground counts as fully extended.
			float travelL = 1.0f;
			float travelR = 1.0f;
			
			bool groundedL = this.WheelColRL.GetGroundHit(out hit);
			// The hit point's depth below the wheel, minus the radius, over the suspension length:
			// hit 0.6 below with radius 0.4 and distance 0.4 gives 0.5.
			if (groundedL) 
					travelL = (-this.WheelColRL.transform.InverseTransformPoint(hit.point).y - this.WheelColRL.radius) / this.WheelColRL.suspensionDistance;
			
			bool groundedR = this.WheelColRR.GetGroundHit(out hit);
			if (groundedR) 
					travelR = (-this.WheelColRR.transform.InverseTransformPoint(hit.point).y - this.WheelColRR.radius) / this.WheelColRR.suspensionDistance;
			
			// travelL 0.3 and travelR 0.7 with AntiRoll 5000 give -2000: the more compressed left
			// side is pushed up by 2000 and the right pushed down by 2000, resisting body roll.
			float antiRollForce = (travelL - travelR) * this.AntiRoll;		
			
			// A force is applied only on a grounded side, at that wheel's position on the body.
			if (groundedL)
					this.rigidbody.AddForceAtPosition(this.WheelColRL.transform.up * -antiRollForce,
							this.WheelColRL.transform.position);
			
			if (groundedR)
					this.rigidbody.AddForceAtPosition(this.WheelColRR.transform.up * antiRollForce,
							this.WheelColRR.transform.position);
		
	
}
}
