/*
 * Controls a wheel-collider vehicle and the level flow around it. Update brakes on the space key
 * and feeds static throttle, brake and steering values to the wheels. It also shifts gears from
 * wheel speed, checks whether the cab sits on the parking area and keeps touch trackers per
 * finger. OnGUI draws the HUD and the success, crash, time-over or pause dialogs. The two sides
 * share state through fields: Update and OnCollisionEnter set levelCompleted, isCrashed and
 * isPaused, and showgui reads them each GUI call to freeze time, choose dialogs and show at most
 * one ad per scene load, gated by adBool. Start must run before the first OnGUI, because it loads
 * the textures and builds the scaled rectangles the GUI code draws with.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;

[System.Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public WheelCollider BackRightWheel;
	public Texture Starttexture;	
	public Texture buttontexture;
	public GUIStyle labels;
	/// <summary>
	/// Read only by playstate, to pick which accelerator texture and rectangle to draw; no code in
	/// this class assigns it.
	/// </summary>
	public static bool ForwardButtonPressed = false;
	public static bool BackwardButtonPressed = false;
	public Texture ForwardButtonNormalText;
	public Texture ForwardButtonActiveText;
	public Texture2D TitleTexture;
	public Texture2D warningtexture;
	public Texture2D levelfailedtxture;
	public Texture2D LevelPausedTexture;
	public Texture ParkingToggleBtn;
	public Texture ReverseToggleBtn;
	public static bool CameraViewChanged = false;
	public GUIStyle CameraButtonStyle;
	public GUIStyle RestartButtonStyle;
	public GUIStyle LevelsButtonStyle;
	public GUIStyle NextButtonStyle;
	public GUIStyle PausedButtonStyle;
	public GUIStyle ResumeButtonStyle;
	public static bool BrakeButtonPressed = false;
	public Texture BrakeButtonNormalText;
	public Texture BrakeButtonActiveText;
    
	public bool levelCompleted=false;
	/// <summary>
	/// Static, so it keeps its value across level loads; the crash dialog buttons clear it when
	/// they load a scene.
	/// </summary>
	public  static bool isCrashed = false;
	public  bool timeOver =false;
	
	/// <summary>
	/// Static button rectangles, rebuilt in Start from an 800 by 480 reference layout scaled to the
	/// current screen.
	/// </summary>
	public  static Rect btnForwardRect;
	public  static Rect btnForwardRect1;
	public  static Rect btnBackwardRect;
	public  static Rect tglbtnParkingRect;
	public  static Rect btnBrakeRect;
	public  static Rect btnBrakeRect1;

	private Rect GroupRect  ;
	private Rect CameraRect ;
	private Rect pauseRect;
	private Rect DialogBoxRect ;
	
	public bool heyads = false;
    /// <summary>
    /// Indexed by CurrentGear in every Update, so it needs at least one entry.
    /// </summary>
    public float[] GearRatio;
	public int CurrentGear = 0;
	/// <summary>
	/// Set on success to the seconds left on the clock and saved under the scene name.
	/// </summary>
	public  int score=0;
	public static bool TrailerParked = false;
	public static bool cemracollision = false;
	public  bool isDeathAds =true ;
	public  bool ischartboostAds = true;
    public static bool isParkingGear = true;
	public static bool crashed = true;
	public static bool cemratuch = true;
	/// <summary>
	/// Live touch trackers; trackerLookup maps each fingerId to its tracker in this list, and the
	/// two are updated together in BeginTracking and EndTracking.
	/// </summary>
	public ArrayList trackers = new ArrayList();
	public Hashtable trackerLookup = new Hashtable();
	public bool Isresume = false;
	public float EngineTorque = 50.0f	;
	public float MaxEngineRPM= 300;
	public float MinEngineRPM = 100;
	/// <summary>
	/// throttleValue, brakeValue and xAxis are not assigned in this class; Update reads them every
	/// frame.
	/// </summary>
	public static float throttleValue ;
	public static float brakeValue  ;
	/// <summary>
	/// Average of the two front wheel rpm values times the current gear ratio, recomputed every
	/// Update.
	/// </summary>
	float EngineRPM = 0.0f;
	public GUISkin mainskin;		
		bool doWindow0 = false;
	public GUIStyle style;
	eCameraAngles cameraCurrentView = eCameraAngles.steeringview;
	egamestate gmstate = egamestate.play;

	public static float xAxis;	
	public AudioSource aud;
	public AudioClip diconnectbodysounds;
	
	public	AudioClip enginstartsound ;
	public AudioClip Idlesound;
	public bool isPaused = false;
	public bool isAdCalled = false;
	public bool issleepede = false;
	public int w;
	public int h; 
	/// <summary>
	/// Set in Awake, then overwritten in each play-state GUI call with whole seconds since level
	/// load plus one, so it counts elapsed time and freezes once any end or pause state holds.
	/// </summary>
	public  int startTime;
	/// <summary>
	/// Seconds left, timeDuration minus startTime, used for the on-screen timer.
	/// </summary>
	public int Etimer;
	/// <summary>
	/// Snapshot of startTime taken on pause, used on resume to measure how long the game stayed
	/// paused.
	/// </summary>
	public int timer ;
    public static int crashDialogTime;
	public bool timenoted;
	/// <summary>
	/// Deadline in the same whole-second units as startTime; it grows by the length of each pause.
	/// </summary>
	public double timeDuration = 160;
	public ConfigurableJoint myJoint;
	/// <summary>
	/// One-shot ad gate: set in Start and cleared by whichever of the pause, success, crash or
	/// time-over paths shows an ad first.
	/// </summary>
	public bool adBool;
	
	public virtual void Awake()
	{
		startTime = (int)Time.time;
	}
	
	public virtual void Start()
	{
			adBool =true;
			// End states set timeScale to 0 before loading a scene, and timeScale carries over
			// between scenes, so it is reset here.
			Time.timeScale = 1f;
			w = Screen.width;
			h = Screen.height;
			TrailerParked = false;
			// Lowering the center of mass below the body's origin makes the vehicle less likely to
			// tip.
			rigidbody.centerOfMass = new Vector3(0, -0.5f, 0);
			
			ForwardButtonNormalText = (Texture)Resources.Load("accelerator");
			ForwardButtonActiveText = (Texture)Resources.Load("accelerator");
			ParkingToggleBtn = (Texture)Resources.Load("parking");
			ReverseToggleBtn = (Texture)Resources.Load("reverse");
			BrakeButtonNormalText = (Texture)Resources.Load("brake");
			BrakeButtonActiveText = (Texture)Resources.Load("brake");
			TitleTexture = (Texture2D)Resources.Load("level-cmplted-frame");
			warningtexture = (Texture2D)Resources.Load("warning");
			levelfailedtxture = (Texture2D)Resources.Load("failed-frame");
			buttontexture = (Texture)Resources.Load("button");
			CameraButtonStyle.normal.background = (Texture2D)Resources.Load("camera");
			CameraButtonStyle.hover.background = (Texture2D)Resources.Load("camera");
			CameraButtonStyle.active.background = (Texture2D)Resources.Load("camera");
			
			
			diconnectbodysounds = (AudioClip)Resources.Load ("Glass_Break-sound_artist-958181291");
			enginstartsound = (AudioClip)Resources.Load ("startsound");
			Idlesound = (AudioClip)Resources.Load ("EngineIdle");
			
			
			LevelPausedTexture = (Texture2D)Resources.Load("pause-menu-frame");
			

			
			RestartButtonStyle.normal.background = (Texture2D)Resources.Load("restart-btn-off");
			RestartButtonStyle.hover.background = (Texture2D)Resources.Load("restart-btn-on");
			RestartButtonStyle.active.background = (Texture2D)Resources.Load("restart-btn-on");
			
			LevelsButtonStyle.normal.background = (Texture2D)Resources.Load("main-menu-btn-off");
			LevelsButtonStyle.hover.background = (Texture2D)Resources.Load("main-menu-btn-on");
			LevelsButtonStyle.active.background = (Texture2D)Resources.Load("main-menu-btn-on");
			
						
			NextButtonStyle.normal.background = (Texture2D)Resources.Load("next-btn-off");
			NextButtonStyle.hover.background = (Texture2D)Resources.Load("next-btn-on");
			NextButtonStyle.active.background = (Texture2D)Resources.Load("next-btn-on");
				
			PausedButtonStyle.normal.background = (Texture2D)Resources.Load("pause");
			PausedButtonStyle.hover.background = (Texture2D)Resources.Load("pause");
			PausedButtonStyle.active.background = (Texture2D)Resources.Load("pause");
			
				
			ResumeButtonStyle.normal.background = (Texture2D)Resources.Load("resume-btn-off");
			ResumeButtonStyle.hover.background = (Texture2D)Resources.Load("resume-btn-on");
			ResumeButtonStyle.active.background = (Texture2D)Resources.Load("resume-btn-on");
			
			// Positions and sizes come from an 800 by 480 layout; on a 1600 by 960 screen
			// GetWidth(720) gives 1440 and GetHeight(335) gives 670.
			btnForwardRect = new Rect(GetWidth(720), GetHeight(335), GetWidth(60), GetHeight(139));
			btnForwardRect1 = new Rect(GetWidth(720), GetHeight(350), GetWidth(60), GetHeight(125));
			btnBackwardRect = new Rect(GetWidth(180), GetHeight(40), GetWidth(150), GetHeight(69));
			tglbtnParkingRect = new Rect(GetWidth(660), GetHeight(180), GetWidth(130), GetHeight(130));
			btnBrakeRect = new Rect(GetWidth(550), GetHeight(405), GetWidth(150), GetHeight(69));
			btnBrakeRect1 = new Rect(GetWidth(550), GetHeight(415), GetWidth(150), GetHeight(59));
			
			GroupRect = new Rect(0, 0, GetWidth(800), GetHeight(480));
			DialogBoxRect = new Rect(Screen.width / 2 - 380, Screen.height / 2 - 250, 300, 300);
			CameraRect = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(59));
			pauseRect = new Rect(GetWidth(10), GetHeight(10), GetWidth(60), GetHeight(59));
			
			
			CameraViewChanged = false;
			cameraCurrentView = eCameraAngles.Normal ;
			labels.normal.textColor = Color.yellow;
			// Scales the label font with screen width, giving 36 on an 800-pixel-wide screen and
			// 72 on a 1600-pixel one.
			labels.fontSize = GetWidth(36);
			labels.font = (Font)Resources.Load("28 Days Later_0");
			
			myJoint = (ConfigurableJoint)GetComponent("ConfigurableJoint");
			// The start clip plays once, and the idle clip becomes the source clip, starting two
			// seconds later.
			audio.PlayOneShot(enginstartsound);
			audio.clip = Idlesound;
			audio.PlayDelayed(2);
	}
	
	public virtual void Update()
	{
		// Both objects are found by name every frame and must exist, or the position checks below
		// throw a NullReferenceException.
		GameObject parkArea = GameObject.Find("parkingarea");
		GameObject cabcheck = GameObject.Find("sattelzugmaschine_02");
		
		
		// Assigns brake torque 10 to all four wheels while space is held; the later assignment
		// from brakeValue overwrites the front wheels each frame, so this keyboard brake remains
		// only on the rear wheels.
		if (Input.GetKey("space")){
	    int brakeTorque = 10;	    FrontLeftWheel.brakeTorque = brakeTorque;	    FrontRightWheel.brakeTorque = brakeTorque;	    BackLeftWheel.brakeTorque = brakeTorque;	    BackRightWheel.brakeTorque = brakeTorque;	  }
	  else{	    FrontLeftWheel.brakeTorque = 0;	    FrontRightWheel.brakeTorque = 0;	    BackLeftWheel.brakeTorque = 0;	    BackRightWheel.brakeTorque = 0;	  }			
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// Pausing copies startTime into timer and sleeps the rigidbody; showgui then sees
				// isPaused and shows the pause dialog.
				if (gmstate == egamestate.play)
				{	
					isPaused = true;
					audio.Pause();
					timer = startTime;
					transform.rigidbody.Sleep();
				}
				else
				{
					isPaused = false;
					gmstate = egamestate.play;
					// Resuming adds the time spent paused to the deadline, counted like timer in whole
					// seconds since level load plus one. For example, pausing with timer at 40 and
					// resuming at 54.5 seconds after level load adds 15 seconds to timeDuration.
					timeDuration +=( (int)(Time.timeSinceLevelLoad + 1) - timer);
					
				}
			}
			
			
			// Drag grows with speed, for example 0.2 at 50 units per second.
			rigidbody.drag = rigidbody.velocity.magnitude / 250;
			// With front wheel rpm of 100 and 120 and a gear ratio of 2, EngineRPM is 110 times 2,
			// which is 220.
			EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
			
			ShiftGears();
			
			// Pitch runs from 1 at zero rpm upward, for example 1.5 at 150 rpm when MaxEngineRPM
			// is 300, and is capped at 2.
			audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
			
			if (audio.pitch > 2)	
			{
					audio.pitch = 2.0f;			
			}
			
			// Completion needs the cab within 0.8 units of the parking area on both x and z, a
			// 1.6-unit square that ignores height; nothing here clears levelCompleted once it is
			// set.
			if ((cabcheck.transform.position.x <= (parkArea.transform.position.x + .8f))&&(cabcheck.transform.position.x >= (parkArea.transform.position.x - .8f)))
			{
				if((cabcheck.transform.position.z <= (parkArea.transform.position.z + .8f))&&(cabcheck.transform.position.z >= (parkArea.transform.position.z - .8f)))
				{
					print ("level completed");
					levelCompleted = true;
				}
			}
			
			
		((tuchsteering)gameObject.GetComponent(typeof(tuchsteering))).enabled = true;
		// Drive torque is divided by the gear ratio, so a higher ratio gives less torque.
		// throttleValue scales it and can be negative for reverse.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * throttleValue;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * throttleValue ;		
		// Only the front wheels steer, with xAxis of 1 giving 10 degrees.
		FrontLeftWheel.steerAngle = 10 * xAxis;		
		FrontRightWheel.steerAngle = 10 * xAxis;		
		FrontLeftWheel.brakeTorque = brakeValue  ;		
		FrontRightWheel.brakeTorque = brakeValue  ;
		
		
		int fingerCount = Input.touchCount;
		
		// Trackers are cleaned first; after this frame's touches are fed in, any tracker whose
		// isDirty flag is false is ended below.
		foreach (TouchTracker t in trackers)
		{
			t.Clean();
		}
		
		// A Hashtable indexer returns null for a missing key, so a new fingerId or an ended finger
		// starts a fresh tracker.
		foreach (Touch touch in Input.touches)
		{
			TouchTracker tracker = (TouchTracker)trackerLookup[touch.fingerId];
			
			if (tracker != null)
			{
				tracker.Update(touch);
			}
			else
			{
				tracker = BeginTracking(touch);
			}
		}
		
		// Ended trackers are gathered first because removing items from an ArrayList while
		// enumerating it throws InvalidOperationException.
		ArrayList ended = new ArrayList();
		
		foreach (TouchTracker tracker in trackers)
		{
			if (!tracker.isDirty)
			{
				ended.Add(tracker);
			}
		}
		
		foreach (TouchTracker tracker in ended)
		{
			EndTracking(tracker);
		}
	}

	/// <summary>
	/// Each contact whose collider is tagged "trafic" sets the crash flags and plays the glass
	/// clip, so a collision with several such contacts plays it several times.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts) 
		{
			if ((contact.otherCollider.tag).Equals("trafic"))
			{
				
				print("headhitt");
				isCrashed =true;
                cemracollision = true;
				audio.PlayOneShot(diconnectbodysounds);
			}
		}
	}
	
	/// <summary>
	/// Registers the tracker in both the list and the lookup, which Update relies on staying in
	/// step.
	/// </summary>
	public virtual TouchTracker BeginTracking(Touch touch)
	{
		TouchTracker tracker = new TouchTracker(touch);
		trackers.Add(tracker);
		
		trackerLookup[touch.fingerId] = tracker;
		
		return tracker;
	}
	
	/// <summary>
	/// The lookup entry is set to null rather than removed, which reads the same as a missing key
	/// on the next lookup.
	/// </summary>
	public virtual void EndTracking(TouchTracker tracker)
	{
		tracker.End();
		trackers.Remove(tracker);
		
		trackerLookup[tracker.fingerId] = null;
	}

	
	/// <summary>
	/// Etimer is computed after showgui, so the timer label drawn there uses the value from the
	/// previous GUI call.
	/// </summary>
	public virtual void OnGUI()
	{
		showgui();
		Etimer = (int)(timeDuration - startTime);	
		GUI.Box(new Rect(0.02f*w,0.15f*h,200,40) , "level : "+Application.loadedLevel, labels);	
	}
	
	/// <summary>
	/// Runs on every GUI call, so each branch below repeats its work for as long as its condition
	/// holds; the dialogs must be redrawn on every call to stay on screen.
	/// </summary>
	public virtual void showgui()
	{	
		if (gmstate == egamestate.play)
		{
		playstate();
		Time.timeScale = 1.0f;
		((tuchsteering)gameObject.GetComponent(typeof(tuchsteering))).enabled = true;
			
		}	
		if ((levelCompleted) && (!isCrashed) && (!isPaused))
		{
			PlayerPrefs.SetInt(Application.loadedLevelName , score );
			// Unlocks the next build index, so finishing level 3 writes the key LockedLevel4 with
			// value 4.
			PlayerPrefs.SetInt("LockedLevel"+(Application.loadedLevel+1),(Application.loadedLevel+1));

			PlayerPrefs.Save();

			if(adBool==true)
			{
				print("addsssss");
				// Success tries the Advertisement ad first and Heyzap second, while crash and
				// time-over try Heyzap first; StartApp is the last resort in each path.
				if (Advertisement.IsReady())
					Advertisement.Show();
				else
				{
					if((HZInterstitialAd.IsAvailable()))
					{
						HZInterstitialAd.show("");
					}
					else
					{
						StartAppWrapper.showAd ();
						StartAppWrapper.loadAd ();
					}
				}
				adBool = false;
			}
			
			Time.timeScale = 0f;
			transform.rigidbody.Sleep();
			
			// startTime stopped updating when levelCompleted was set, so with a deadline of 160
			// and startTime frozen at 100 the score is 60.
			score = (int)(timeDuration - startTime);
			((tuchsteering)gameObject.GetComponent(typeof(tuchsteering))).enabled = false;
			ShowDialog(eDialogs.Success);
			gmstate = egamestate.nonplay;
			audio.Pause();
			
		}
		else if ((isCrashed)&&(!isPaused)&&(!levelCompleted))
		{
				
				// Setting Normal first makes setCameraView take its first branch, moving the
				// camera 30 units behind and 15 above the vehicle; because cemracollision is not
				// cleared here, this repeats on every GUI call after the crash.
				if (cemracollision)
				{
					cameraCurrentView = eCameraAngles.Normal;
					setCameraView();
				}
		
				if(adBool==true)
				{
					print("addsssss");
					if((HZInterstitialAd.IsAvailable()))
					{
						HZInterstitialAd.show("");
					}
					else if (Advertisement.IsReady())
						Advertisement.Show();
					else
					{
						StartAppWrapper.showAd ();
						StartAppWrapper.loadAd ();
					}
					adBool = false;
				}
				gmstate = egamestate.nonplay;
				((tuchsteering)gameObject.GetComponent(typeof(tuchsteering))).enabled = false;
				// The crash dialog is delayed. crashDialogTime is captured once, about 1.5 seconds
				// after the crash, and rounded down to a whole second.
				if (timenoted ==false)
				{
				crashDialogTime = (int)(Time.time + 1.5f);
				timenoted = true;
				}
				int now = (int)Time.time;
				
				// The dialog draws only while the whole-second clock equals crashDialogTime. Because
				// the crash branch sets Time.timeScale to 0 when the dialog first shows, Time.time
				// stops and the dialog then stays up.
				if (now == crashDialogTime)
				{
					 ShowDialog(eDialogs.Crashed);
				}
				audio.Pause();
			}
			
			// Only while play continues; at 12.3 seconds after level load this gives 13.
			if( !isCrashed && !isPaused && !levelCompleted )
			{
				startTime = (int)(Time.timeSinceLevelLoad + 1);
			}
			
			
			// With timeDuration 160 the timer shows until startTime reaches 160, after which
			// timeOver is set.
			if ( startTime < timeDuration)
			{
				labels.fontSize = TimerFormat.getFontSize(20);
				GUI.Box(new Rect(0.8f*w , 0.15f*h , 200 , 40) , "Time : "+TimerFormat.FormatTime(Etimer) , labels );
			}
			else
			{
				timeOver =true;
			}
			
			if ((timeOver)&&(!isCrashed) )
			
			{
				if(adBool==true)
				{
					print("addsssss");
					if((HZInterstitialAd.IsAvailable()))
					{
						HZInterstitialAd.show("");
					}
					else if (Advertisement.IsReady())
						Advertisement.Show();
					else
					{
						StartAppWrapper.showAd ();
						StartAppWrapper.loadAd ();
					}
					adBool = false;
				}
				print("timeover");
				transform.rigidbody.Sleep();
				Time.timeScale = 0.0f;
				gmstate = egamestate.nonplay;
				((tuchsteering)gameObject.GetComponent(typeof(tuchsteering))).enabled = false;
				ShowDialog(eDialogs.TimeOver);
				audio.Pause();
			}
			
			
			
			
			
			// A pause that coincides with a crash or time-over shows only that end dialog.
			if(isPaused && !timeOver && !isCrashed)
			{
				transform.rigidbody.Sleep();
				Time.timeScale = 0.0f;
				gmstate = egamestate.nonplay;
				((tuchsteering)gameObject.GetComponent(typeof(tuchsteering))).enabled = false;
				
				ShowDialog(eDialogs.Paused);
				
				audio.Pause();
				
			}
		
	}
	
	/// <summary>
	/// Restarts audio that the end and pause states paused. The accelerator, gear and brake
	/// graphics are only drawn here and take no input.
	/// </summary>
	public virtual void playstate()
	{
		 
        if (!audio.isPlaying)
		{
      		audio.Play();
		}			
			
		if (ForwardButtonPressed)
		{
			GUI.DrawTexture(btnForwardRect1, ForwardButtonActiveText);
		}
		else
		{
			GUI.DrawTexture(btnForwardRect, ForwardButtonNormalText);
		}
		
		if (isParkingGear)
		{
			GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
		}
		else
		{
			GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);
		}
		
		
		
		
		
		if (BrakeButtonPressed)
		{
			GUI.DrawTexture(btnBrakeRect1, BrakeButtonActiveText);
		}
		else
		{
			GUI.DrawTexture(btnBrakeRect, BrakeButtonNormalText);
		}
		
		if (GUI.Button(CameraRect, "", CameraButtonStyle))
		{				
			setCameraView();
		}
		
		// Same pause steps as the Escape key, plus the one-shot ad.
		if (GUI.Button(pauseRect , "" , PausedButtonStyle))
		{
			print("pausedddd");
				isPaused =true;		
				audio.Pause();
				timer = startTime;
				transform.rigidbody.Sleep();
				if(adBool==true)
				{
					print("addsssss");
					if (Advertisement.IsReady())
						Advertisement.Show();
					else if((HZInterstitialAd.IsAvailable()))
					{
						HZInterstitialAd.show("");
					}
					else
					{
						StartAppWrapper.showAd ();
						StartAppWrapper.loadAd ();
					}
					adBool = false;
				}
			}
		
		
		
		
        
		GUI.skin = mainskin;
	
	}
	
	
	/// <summary>
	/// Immediate-mode dialogs drawn inside GroupRect, so button rectangles are relative to the
	/// scaled 800 by 480 layout; a button returns true only on the GUI call that registers the
	/// click.
	/// </summary>
	public virtual void ShowDialog(  eDialogs dialog)
	{
		if (dialog == eDialogs.Success)
		{
			GUI.BeginGroup(GroupRect);
			GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(400), GetHeight(440)), TitleTexture);
		
			if (GUI.Button(new Rect(GetWidth(260), GetHeight(340), GetWidth(215), GetHeight(60)), "", LevelsButtonStyle))
			{
				Application.LoadLevel("Loading");
			}
			
			if (GUI.Button(new Rect(GetWidth(275), GetHeight(250), GetWidth(215), GetHeight(60)), "", RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if (GUI.Button(new Rect(GetWidth(290), GetHeight(155), GetWidth(215), GetHeight(60)), "", NextButtonStyle))
			{
				// The Next button loads the LevelsMenu scene.
				Application.LoadLevel("LevelsMenu");
			}
						
			GUI.EndGroup();
		}
		else if (dialog == eDialogs.Crashed)
		{
			Time.timeScale = 0f;
			GUI.BeginGroup(GroupRect);
			GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(50), GetWidth(400), GetHeight(420)), levelfailedtxture);
			if (GUI.Button(new Rect(GetWidth(290), GetHeight(180), GetWidth(215), GetHeight(60)), "", RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
				// Application.LoadLevel completes after the current frame, so this assignment
				// still runs.
				isCrashed =false;
			}
			if (GUI.Button(new Rect(GetWidth(270), GetHeight(290), GetWidth(215), GetHeight(60)), "", LevelsButtonStyle))
			{
				isCrashed =false;
				Application.LoadLevel("Loading");
			}
			
	
			
			
			GUI.EndGroup();
		}
		else if (dialog == eDialogs.TimeOver)
		{
			GUI.BeginGroup(GroupRect);
			
			GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(50), GetWidth(400), GetHeight(420)), levelfailedtxture);
			
			
			
			if (GUI.Button(new Rect(GetWidth(290), GetHeight(180), GetWidth(215), GetHeight(60)), "", RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if (GUI.Button(new Rect(GetWidth(270), GetHeight(290), GetWidth(215), GetHeight(60)), "", LevelsButtonStyle ))
			{
				Application.LoadLevel("Loading");
			}
				
			
			GUI.EndGroup();
		}
		else if (dialog == eDialogs.Paused)
		{
			GUI.BeginGroup(GroupRect);
			GUI.DrawTexture(new Rect(GetWidth(180), GetHeight(40), GetWidth(400), GetHeight(440)), LevelPausedTexture);
			// Resuming extends the deadline the same way as the Escape path; Time.timeScale
			// returns to 1 on the next showgui call, once gmstate is play again.
			if (GUI.Button(new Rect(GetWidth(290), GetHeight(145), GetWidth(215), GetHeight(60)), "", ResumeButtonStyle))
			{
				isPaused = false;
        		gmstate = egamestate.play;
				timeDuration +=( (int)(Time.timeSinceLevelLoad + 1) - timer);
			}
			
			if (GUI.Button(new Rect(GetWidth(275), GetHeight(240), GetWidth(215), GetHeight(60)), "", RestartButtonStyle))
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
			if (GUI.Button(new Rect(GetWidth(260), GetHeight(330), GetWidth(215), GetHeight(60)), "", LevelsButtonStyle ))
			{
				Application.LoadLevel("Loading");
			}
			GUI.EndGroup();
		}
		
		
	}
	
		/// <summary>
		/// Toggles a child named "Camera", which must exist, between two placements. From Normal it
		/// moves 30 units behind and 15 above the vehicle and sets CameraViewChanged; from
		/// steeringview it sits 2.9 ahead, 5.3 up and 0.59 to the left. Each branch first copies
		/// the vehicle's position and rotation, so the fixed offsets and Rotate angles apply
		/// relative to the vehicle rather than adding up over toggles.
		/// </summary>
		public virtual void setCameraView()
	{
		
		if (cameraCurrentView == eCameraAngles.Normal)
		{			
			CameraViewChanged = true;
			cemratuch = true;			
			(transform.FindChild("Camera")).transform.position = transform.position;
			(transform.FindChild("Camera")).transform.rotation = Quaternion.identity;
			(transform.FindChild("Camera")).transform.rotation = transform.rotation;
			(transform.FindChild("Camera")).transform.Rotate(new Vector3(26.1409f,369.7499f,2.52682f));
			
			
			(transform.FindChild("Camera")).transform.position = (transform.FindChild("Camera")).transform.position + transform.forward * (-30) + transform.up * 15;
			
			
			cameraCurrentView = eCameraAngles.steeringview ;			
		}
		else if (cameraCurrentView == eCameraAngles.steeringview)
		{						
			
			cemratuch = false;
			(transform.FindChild("Camera")).transform.position = transform.position;
			(transform.FindChild("Camera")).transform.rotation = Quaternion.identity;
			(transform.FindChild("Camera")).transform.rotation = transform.rotation;
			(transform.FindChild("Camera")).transform.Rotate(new Vector3 (23.1409f, 365.7499f, 2.52682f));
			(transform.FindChild("Camera")).transform.position = (transform.FindChild("Camera")).transform.position + transform.forward*2.9f + transform.up*5.3f + transform.right*-0.59f;
			
			
		CameraViewChanged = false;
			
			cameraCurrentView = eCameraAngles.Normal;
		}
		
	}
	
	
	/// <summary>
	/// Runs after EngineRPM is computed and before the drive torque is set, so a new gear takes
	/// effect in the same frame. Both scans use only the front-left wheel's rpm.
	/// </summary>
	public virtual void ShiftGears()
	{
		int AppropriateGear;
		
		// With MaxEngineRPM 300, ratios {4, 3, 2} and wheel rpm 100, index 0 gives 400 and index 1
		// gives 300, neither below 300, so gear 2 is chosen; if no gear qualifies, CurrentGear
		// stays unchanged.
		if (EngineRPM >= MaxEngineRPM) 
		{
			AppropriateGear = CurrentGear;
			
			for (int i = 0 ; i < GearRatio.Length ; i ++)
			{
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM) 
				{
					AppropriateGear = i;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
		
		if (EngineRPM <= MinEngineRPM)
		{
			AppropriateGear = CurrentGear;
			
			// Scans from the last index down and takes the first gear whose wheel rpm times ratio
			// exceeds MinEngineRPM, again keeping the current gear if none does.
			for (int j = GearRatio.Length-1 ; j >= 0 ; j --)
			{
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM) 
				{
					AppropriateGear = j;
					break;
				}
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
	/// <summary>
	/// Maps a coordinate on the 480-pixel reference height to the screen and truncates it, so 240
	/// on a 1080-pixel screen gives 540.
	/// </summary>
	public virtual int GetHeight(float value)
	{
		float tempVal = (value * 100) / 480;
		return (int)(Screen.height * tempVal / 100);
	}
	
	/// <summary>
	/// Maps a coordinate on the 800-pixel reference width to the screen and truncates it, so 720 on
	/// a 1280-pixel screen gives 1152.
	/// </summary>
	public virtual int GetWidth(float value)
	{
		float tempVal = (value * 100) / 800;
		return (int)(Screen.width * tempVal / 100);
	}

}
