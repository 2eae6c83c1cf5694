/*
 * Runs a racing game's main menu and its overlay dialogs through Unity's immediate-mode GUI, which
 * is redrawn on every OnGUI call. The menu loads the chosen track's results file into three
 * parallel arrays. It lets the player pick a track, a car and a UFO opponent, and it shows a
 * message chosen by GameStatus. It relies on Start having filled avaliableCars and bound cCtr. New
 * Game sets GameStatus to 5; OnGUI then counts loadingTime up, hides the menu and activates only
 * the chosen car. Escape, caught in Update, opens a quit dialog whose Quit button calls SaveTrek
 * when GameStatus is 9, writing car, UFO, camera and track state one value per line.
 */
using System;
using System.IO;
using UnityEngine;

	/// <summary>
	/// OnGUI both draws the GUI and handles its input, and it shares this class's fields with
	/// SaveTrek and Update. Unity serializes the public fields, so values set in the Inspector
	/// replace the initializers shown here.
	/// </summary>
	public class mManager : MonoBehaviour {
	
		public Texture car1;
		public Texture car2;
		public Texture car3;
		public Texture car4;

	
		public Texture Bicon;
	    public Texture Bicon2;
	    public Texture Bicon3;
	    public Texture Bicon4;
	
		public Texture UFO1;
		public Texture UFO2;
		public Texture UFO3;
		public Texture UFO4;

		public Texture antig;
		public Texture termoj;
		public Texture teleport;
		public Texture ultraf;
		public Texture klimat;
		public Texture antihit;
		public Texture infof;
		public Texture ahunter;

	 
		public Texture loading_p;
		
	        public int RestoreRun;

	     

		public GUIStyle SimpleText;
		public GUIStyle IntText;
		public GUIStyle IntText2;
		public GUIStyle IntText3;
		public GUIStyle NudeText;
		public GUIStyle NText;
		public GUIStyle LBText;
	    public GUIStyle BigLett;
		public GUIStyle SaveFon;
		 

	   	public bool end=false;
		/// <summary>
		/// Update sets this while Escape is held, and the dialog's buttons clear it. While it is
		/// true, OnGUI draws the quit dialog on top of whatever else is showing.
		/// </summary>
		public bool confirmDialog;
		public bool confirmDialog2;
		/// <summary>
		/// While true, OnGUI draws the full-screen, two-page help text over the menu.
		/// </summary>
		public bool creditsScreen;
	 	/// <summary>
	 	/// Goes up by one each time the loading sequence starts a race; Resume leaves it unchanged.
	 	/// </summary>
	 	public int puskNum = 0;
	 
		public float walkSpeed;
		/// <summary>
		/// Grows by 0.05 on each OnGUI call while GameStatus is 5 or 6 and the menu is up. Once it
		/// passes 1, the race starts and the value goes back to 0.
		/// </summary>
		private float loadingTime=0f;
		/// <summary>
		/// The menu shows text for 0 (welcome), 1 (win), 2 (loss), 3 (finished behind the UFO) and
		/// 12 (demo notice). New Game sets 5; Resume acts only on 9 and then sets 6, and 9 is also
		/// the only value that saves on quit.
		/// </summary>
		public int GameStatus;
 

		public float hide_offset=0.0f;
	    private Texture colorSwatch;
	    private Color moColor;

	    /// <summary>
	    /// Holds the controller that the menu reads and SaveTrek writes out. Start binds it to the
	    /// object named Gablota, and each car button rebinds it to that car.
	    /// </summary>
	    private CarController cCtr;
	    /// <summary>
	    /// Looked up on every OnGUI call while the menu is shown. SaveTrek and the sound toggle use
	    /// it, so at least one menu OnGUI call must come first.
	    /// </summary>
	    private CarCamera cCmr;

	    /// <summary>
	    /// Filled in Start from the objects tagged FocusedCar. choosenCar indexes it from 1.
	    /// </summary>
	    public GameObject[] avaliableCars;
	 

		/// <summary>
		/// GUI scale factor. It is 1 unless the screen is narrower than 800 or shorter than 500,
		/// and then it is min(width/800, height/540).
		/// </summary>
		public float kf_comp;
		/// <summary>
		/// Shown as "time" and "skills" in the status text; both are reset to 0 when a race starts
		/// or resumes.
		/// </summary>
		public float TimeMonitor;
		public float QualNumb;
	 
	    public int groupWidth = 750;
	    /// <summary>
	    /// OnGUI draws the menu only while this is true. Starting or resuming a race sets it to
	    /// false.
	    /// </summary>
	    public bool mainMenu = true;
	    public float CarCondition = 100f;
		
		/// <summary>
		/// This placeholder is cleared when the name field gets focus while it still holds exactly
		/// this text.
		/// </summary>
		public string NameToEdit = "Player Name";
		
		public string BigLet = "CANYON RACES";
		
		public string introText="Welcome to the competition! Aliens challenge is accepted. Forvard! Vicory is waiting fot us!.";
		public string WinnerText="Congratulation! You are the WINNER!";
		public string LooserText="Sorry! Mission is failed!";
		public string AnswerText="You've finished. But UFO won the race. Try to drive faster! ";
		public string infoText="Interactive objects- cursor changes color on \nmouse over, click to activate\nInventory- i key or pick on icon at lower left to \naccess\nGeneralobjects can be combined in scene or \nin inventory";
		public string navText="Navigation:\nUP/Down, W/S to move forward/Backward\n A/D to strafe left and right\nLeft and Right arrow keys to turn/look around, \nor <shift> or right mouse button \nand move mouse to turn and look around";
		
		/// <summary>
		/// Record k of the loaded results file goes to index k of all three arrays, and the table
		/// shows indices 0 to 9.
		/// </summary>
		public int[] rPoints = new int[100] ;
		public float[] rTimes = new float[100] ;
		public string[] rNames = new string[100] ;
	    private Color[] cursorColors = new Color[8];
		
		/// <summary>
		/// Track index from 0 to 7, as set by the eight track buttons. The results file is numbered
		/// one higher, so 5 reads results6.tr.
		/// </summary>
		public int colorElement=5;
		private int curPage = 1;
		/// <summary>
		/// 1-based car number, so avaliableCars[choosenCar-1] is the chosen car.
		/// </summary>
		public int choosenCar=3;
		/// <summary>
		/// Holds choosenUFO from the start of the current OnGUI call, so a button click in that
		/// call can be detected as a change.
		/// </summary>
		private int previousUFO=1;
		/// <summary>
		/// 1-based UFO number, used as cCtr.T_G[choosenUFO-1].
		/// </summary>
		public int choosenUFO=1;
		/// <summary>
		/// The winner message adds the prize only when this equals 1.
		/// </summary>
		public int looserUFO=4;
		/// <summary>
		/// Choosing a track hides the prize, and starting or resuming a race shows it again.
		/// </summary>
		private bool isPrizeVisible = true;

		/// <summary>
		/// Only index 0 is written here; it receives colorElement as a string when a race starts.
		/// </summary>
		public string[] playerSettings = new string[18];
		public float[] UFOCoord=new float[8];
		public float[] CarRotation=new float[4];
		public float[] CamRotation=new float[4];
	
		/// <summary>
		/// Rebuilds rNames, rTimes and rPoints from the current track's results file. The file
		/// holds repeating groups of three lines: a name, a time, then points.
		/// </summary>
		private void rsl_table() {
			
			//
			// Reads table of results
			//
			
			string final_file = "results"+(colorElement+1).ToString()+".tr";
	    	
	    	// The file name is relative, so it resolves against the process's working directory.
	    	StreamReader streamReader = new StreamReader(final_file);
	       	if (streamReader != null) {
	       		// The arrays are cleared first so that a shorter file does not leave entries from
	       		// the previously loaded track.
	       		Array.Clear(rNames, 0, rNames.Length);
	       		Array.Clear(rTimes, 0, rTimes.Length);
	       		Array.Clear(rPoints, 0, rPoints.Length);
	       		int j=0;
	       		// The three ifs are not else-linked, so a single pass can read a name, a time and
	       		// points in turn. j goes up by one per line read, and j/3 picks the record. For
	       		// example, at j=4, 4%3 is 1, so the line is read as a time into rTimes[1].
	       		while (!streamReader.EndOfStream)  {
					if (j % 3 == 0) {
						rNames[j++ / 3]  = streamReader.ReadLine();
					};
					if (j % 3 == 1) {
						string tStr=streamReader.ReadLine();
						// Only the first six characters of the time are parsed: "83.2451927"
						// becomes "83.245", which gives 83.245f.
						int lnMax=tStr.Length>6?6:tStr.Length;
						rTimes[j++ / 3]  = Convert.ToSingle(tStr.Substring(0,lnMax));
					};
					if (j % 3 == 2) {
						// Points are parsed as a 16-bit integer and then widened into the int
						// array.
						rPoints[j++ / 3] = Convert.ToInt16(streamReader.ReadLine());
					}
				}
				streamReader.Close();
			}
		}


		/// <summary>
		/// Collects the cars, loads the results for the default track, and binds cCtr. OnGUI reads
		/// all three.
		/// </summary>
		void Start () {
			
			avaliableCars = GameObject.FindGameObjectsWithTag("FocusedCar");
			rsl_table();
			cCtr = GameObject.Find("Gablota").GetComponent<CarController>();
	    }


		/// <summary>
		/// Writes the current race state to savedData.bak, one value per line. The line order is
		/// the file format, so anything that reads it must take the values in exactly this order.
		/// </summary>
		void SaveTrek() {
			
			string path = "savedData.bak";
			using (StreamWriter strmWriter = new StreamWriter(path)) {
				strmWriter.WriteLine(choosenCar);
				strmWriter.WriteLine(cCtr.diveInto);
				strmWriter.WriteLine(cCtr.lastCrossed);
				strmWriter.WriteLine(cCtr.lastWritten);
				strmWriter.WriteLine(cCtr.lastUFOspot);
				strmWriter.WriteLine(cCtr.prStatus);
				strmWriter.WriteLine(cCtr.brake);
				strmWriter.WriteLine(cCtr.throttle);
				strmWriter.WriteLine(cCtr.throttleInput);
				strmWriter.WriteLine(cCtr.steering);
				strmWriter.WriteLine(cCtr.lastShiftTime);
				strmWriter.WriteLine(cCtr.handbrake);
				strmWriter.WriteLine(cCtr.slower);
				strmWriter.WriteLine(cCtr.step_);
				strmWriter.WriteLine(cCtr.Ufo_Finished);
				strmWriter.WriteLine(cCtr.kadr);
				strmWriter.WriteLine(cCtr.inmm);
				strmWriter.WriteLine(cCtr.trassaLength);
	
				strmWriter.WriteLine(cCtr.PreviousX);
				strmWriter.WriteLine(cCtr.PreviousZ);
				strmWriter.WriteLine(cCtr.current_point);
				strmWriter.WriteLine(cCtr.nearest_);
				strmWriter.WriteLine(colorElement);
				strmWriter.WriteLine(cCtr.Director);
				strmWriter.WriteLine(CarCondition);
				strmWriter.WriteLine(cCtr.lastPlayerSpot);
				strmWriter.WriteLine(cCtr.SpecialPartsSign);
				strmWriter.WriteLine(cCtr.TimeAnchor);
			    strmWriter.WriteLine(cCtr.FinishNear);
	 
			    strmWriter.WriteLine(cCtr.ScoreRace);
				
				strmWriter.WriteLine(cCtr.kadr_);
			    // Elapsed race time measured from the anchor; for example, Time.time 95.5 with
			    // TimeAnchor 20 writes 75.5.
			    strmWriter.WriteLine(Time.time-cCtr.TimeAnchor);
			 	
				// Only the car whose 1-based number equals choosenCar is written: first its
				// position, then its Euler angles.
				for (int i = 0; i < avaliableCars.Length; i++) {
					if (choosenCar==i+1) {
					strmWriter.WriteLine(avaliableCars[i].transform.position.x);
					strmWriter.WriteLine(avaliableCars[i].transform.position.y);
					strmWriter.WriteLine(avaliableCars[i].transform.position.z);
					strmWriter.WriteLine(avaliableCars[i].transform.rotation.eulerAngles.x);
					strmWriter.WriteLine(avaliableCars[i].transform.rotation.eulerAngles.y);
					strmWriter.WriteLine(avaliableCars[i].transform.rotation.eulerAngles.z);
					};
				};
				
				// The UFO number comes first, followed by the transform of cCtr.T_G[choosenUFO-1].
				strmWriter.WriteLine(choosenUFO);
				strmWriter.WriteLine(cCtr.T_G[choosenUFO-1].transform.position.x);
				strmWriter.WriteLine(cCtr.T_G[choosenUFO-1].transform.position.y);
				strmWriter.WriteLine(cCtr.T_G[choosenUFO-1].transform.position.z);
				strmWriter.WriteLine(cCtr.T_G[choosenUFO-1].transform.rotation.eulerAngles.x);
				strmWriter.WriteLine(cCtr.T_G[choosenUFO-1].transform.rotation.eulerAngles.y);
				strmWriter.WriteLine(cCtr.T_G[choosenUFO-1].transform.rotation.eulerAngles.z);
				
				 for (int i=0; i < avaliableCars.Length; i++) {
				 	if (choosenCar==i+1) {
				 		// The same car's rotation is written again as raw quaternion components x,
				 		// y, z and w, in addition to the Euler angles above.
				 		strmWriter.WriteLine( avaliableCars[i].transform.rotation.x);
				 		strmWriter.WriteLine( avaliableCars[i].transform.rotation.y);
				 		strmWriter.WriteLine( avaliableCars[i].transform.rotation.z);
				 		strmWriter.WriteLine( avaliableCars[i].transform.rotation.w);
				 	};	
				 };
	
				// Camera position and yaw are written next, then the camera's current track index,
				// which comes before the points that follow.
				strmWriter.WriteLine(cCmr.camera.transform.position.x);
				strmWriter.WriteLine(cCmr.camera.transform.position.y);
				strmWriter.WriteLine(cCmr.camera.transform.position.z);
				strmWriter.WriteLine(cCmr.camera.transform.rotation.eulerAngles.y);
				strmWriter.WriteLine(cCmr.current_point); 
	
				// Writes up to 40 track points backwards from current_point down to current_point - 39,
				// stopping at point 0. This needs current_point to be inside trassa_points.
				for (int i=cCmr.current_point;i>cCmr.current_point-40 && i>=0;i--) { 
					strmWriter.WriteLine(cCmr.trassa_points[i]); 
				};			
				
	 
			
			strmWriter.Flush();
			strmWriter.Close();
			}
	    }


	  
		/// <summary>
		/// Holding Escape sets the flag on every frame, so the quit dialog reopens until the key is
		/// released.
		/// </summary>
		void Update() {
			
			if (Input.GetKey(KeyCode.Escape)) {
			
				confirmDialog=true;
			};	
		}	
			
		/// <summary>
		/// Draws the menu while mainMenu is true, then draws any open quit, saved or help overlays
		/// after it. OnGUI runs once for each GUI event, so the per-call counters here advance per
		/// event, not per frame.
		/// </summary>
		void OnGUI() {
	
			if (mainMenu) {
			
	    	// Resolved again on every call while the menu is shown; this is what makes cCmr
	    	// available to SaveTrek and to the sound toggle.
	    	cCmr = GameObject.Find("Main Camera").GetComponent<CarCamera>();
				int sWidth=Screen.width;
				int sHeight=Screen.height;
				kf_comp=1f;
				LBText.fontSize=16;
				// Example: a 640x480 screen gives 640/800=0.8 and 480/540≈0.889, so kf_comp is
				// 0.8. Since 0.8 is not greater than 0.8, the 0.7 branch applies, giving fonts of
				// 10 and 12.
				if (sWidth < 800 || sHeight < 500) {
					kf_comp=sWidth/800f;
					if (sHeight/540f < kf_comp) { kf_comp=sHeight/540f;};
					if (kf_comp>0.8f) {
						IntText.fontSize=11;
						NudeText.fontSize=11;
						NText.fontSize=11;
						SimpleText.fontSize=14;
						} else if (kf_comp>0.7f) { 
						IntText.fontSize=10;
						NudeText.fontSize=10;
						NText.fontSize=10;
						SimpleText.fontSize=12;
						} else if (kf_comp>0.6f) {
						IntText.fontSize=9;
						NudeText.fontSize=9;
						NText.fontSize=9;
						SimpleText.fontSize=11; 
						} else {
						IntText.fontSize=8;
						NudeText.fontSize=8;
						NText.fontSize=8;
						SimpleText.fontSize=10;
						LBText.fontSize=12;
						BigLett.fontSize=18;
						};
					};
				// Integer arithmetic: 1920x1080 gives (1120+580)/200 = 8, then 8*2+12 = 28.
				// 800x500 gives 12, and 640x480 gives -180/200 = 0, which is also 12.
				int storyFontSize=(sWidth-800+(sHeight-500))/200*2+12;
				IntText3.fontSize=storyFontSize ;
				// A 750x500 design area, scaled by kf_comp and centred on the screen. All
				// coordinates inside are relative to it.
				GUI.BeginGroup(new Rect( sWidth/2-375*kf_comp,  sHeight/2-250*kf_comp, 750*kf_comp, 500*kf_comp)); 
				int prizeLabelWidth=450;
				GUI.Box(new Rect( 0f, 4f, 750*kf_comp, 80*kf_comp),string.Empty);
	
				GUI.Label(new Rect( 6f*kf_comp, 10f*kf_comp, (750)*kf_comp, 30*kf_comp),BigLet,BigLett); 
				if(GUI.Button(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 35*kf_comp),"Buy now!" )) {
					Application.OpenURL("https://secure.avangate.com/order/checkout.php?CURRENCY=USD&PRODS=YOUR_PRODUCT_ID&QTY=1"); 
				};
	
				// Picks the status line shown under the title. Any status not listed, such as 5, 6
				// or 9, shows no message.
				switch (GameStatus) {
				case 0: {
					GUI.Label(new Rect( 30*kf_comp, 35*kf_comp, (720-30)*kf_comp, 40*kf_comp),"Welcome to the competition! Aliens challenge is accepted. Forvard! Victory is waiting fot us!.",NudeText);
				break;
				}	
				case 1: {
				// The prize wording replaces the time and skills figures only for a win against
				// UFO 1 while the prize is visible.
				if (looserUFO==1 && isPrizeVisible) {
					GUI.Label(new Rect( 30*kf_comp, 40*kf_comp, (720-30)*kf_comp, 30*kf_comp),"Congratulation! You are the WINNER! Here is your prize.",NudeText);
					} else {
					GUI.Label(new Rect( 30*kf_comp, 40*kf_comp, (720-30)*kf_comp, 30*kf_comp),"Congratulation! You are the WINNER!    time: "+TimeMonitor+"  skills:  "+QualNumb,NudeText);
					};
				// Reloads the results file on every call while this status holds, so the table
				// always shows what the file contains now.
				rsl_table();
						if (looserUFO==1 && isPrizeVisible) {
					 	
					   
					// Each of the eight tracks, colorElement 0..7, awards a different technology.
					// prizeLabelWidth fits the label to its text.
					switch (colorElement) {
					case 0: {
						prizeLabelWidth=350;
						GUI.Label(new Rect( 3*kf_comp, 63*kf_comp, prizeLabelWidth*kf_comp, 16*kf_comp),"Antigravity engine ",NudeText);
						GUI.Box(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 58*kf_comp),antig);
					break;
					}
					case 1: {
						prizeLabelWidth=350;
						GUI.Label(new Rect( 3*kf_comp, 63*kf_comp, prizeLabelWidth*kf_comp, 16*kf_comp),"Fusion reactor" ,NudeText);
						GUI.Box(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 58*kf_comp),termoj);
					break;
					}
					case 2: {
						prizeLabelWidth=400;
						GUI.Label(new Rect( 3*kf_comp, 63*kf_comp, prizeLabelWidth*kf_comp, 16*kf_comp),"Planet climate controller" ,NudeText);
						GUI.Box(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 58*kf_comp),klimat);
					break;
					}
					case 3: {
						prizeLabelWidth=690;
						GUI.Label(new Rect( 3*kf_comp, 63*kf_comp, prizeLabelWidth*kf_comp, 16*kf_comp),"Protective coating against UV radiation (a significant increase in life expectancy)",NudeText);
						GUI.Box(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 58*kf_comp),ultraf);
					break;
					}
					case 4: {
						prizeLabelWidth=748;
						GUI.Label(new Rect( 3*kf_comp, 63*kf_comp, prizeLabelWidth*kf_comp, 16*kf_comp),"'Anti-Hitler': finds people with the extremely dangerous to society destructive potential. Corrects their identity",NudeText);
						GUI.Box(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 58*kf_comp),antihit);
					break;
					}
					case 5: {
						prizeLabelWidth=400;
						
						GUI.Label(new Rect( 3*kf_comp, 63*kf_comp, prizeLabelWidth*kf_comp, 16*kf_comp),"Quantum teleportation module",NudeText);
						GUI.Box(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 58*kf_comp),teleport);
						
					break;
					}
					case 6:	{
						prizeLabelWidth=480;
						GUI.Label(new Rect( 3*kf_comp, 63*kf_comp, prizeLabelWidth*kf_comp, 16*kf_comp),"Reader of the information field of the earth",NudeText);
						GUI.Box(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 58*kf_comp),infof);
					break;
					}
					// This track's label uses a wider row starting at x 30 instead of
					// prizeLabelWidth.
					case 7:	{
					GUI.Label(new Rect( 30*kf_comp, 60*kf_comp, (720-30)*kf_comp, 18*kf_comp),"Hunter to find and destroy asteroids",NudeText);
					GUI.Box(new Rect(4f*kf_comp, 4*kf_comp, 108*kf_comp, 58*kf_comp),ahunter);
					break;
					}};
				}
				break;
				}
				case 2: {
					GUI.Label(new Rect( 30*kf_comp, 35*kf_comp, (720-30)*kf_comp, 40*kf_comp),LooserText,NudeText);
				break;
				}
				case 12: {
					GUI.Label(new Rect( 30*kf_comp, 45*kf_comp, (720-30)*kf_comp, 40*kf_comp),"You cannot finish the level because it's demo version. Please buy full version and play without limitations.",NudeText);
				break;
				}
				case 3: {
					GUI.Label(new Rect( 30*kf_comp, 35*kf_comp, (720-30)*kf_comp, 40*kf_comp),AnswerText+"  time: "+TimeMonitor+"  skills:  "+QualNumb,NudeText);
				rsl_table();
				break;
				}};
				// Left panel, holding the name field, the top-ten table and the sound toggle.
				GUI.BeginGroup(new Rect(0f, 90*kf_comp, 300*kf_comp, 340*kf_comp));

				GUI.Box(new Rect(0, 25*kf_comp,  300*kf_comp, 340*kf_comp),"BEST RESULTS");               
				IntText.normal.textColor = Color.blue;
				GUI.SetNextControlName("chatField");    
				// The name field accepts at most 30 characters.
				NameToEdit=GUI.TextField(new Rect(10f, 0f, 200*kf_comp, 20*kf_comp), NameToEdit,30, IntText);
				// Pressing Return drops the last character of the name and moves focus to the HELP
				// button, which takes it out of the text field.
				if (Event.current.isKey && Event.current.keyCode == KeyCode.Return) { 
					if (NameToEdit.Length > 0) {
						NameToEdit=NameToEdit.Substring(0,NameToEdit.Length-1);
					};
				    GUI.FocusControl("HLP_");
				};
		
				// Clears the placeholder as soon as the field has focus, so typing does not append
				// to "Player Name".
				if(GUI.GetNameOfFocusedControl()=="chatField"&&NameToEdit=="Player Name") {
					NameToEdit=string.Empty;
				};
				
				//results
				int rowLeft=(int) (15*kf_comp);
				int rowTop=(int) (68*kf_comp);
				// Ten rows, 24*kf_comp apart. At kf_comp 1 they start at 68, 92, 116 and so on
				// down to 284.
				for (int i = 0; i < 10; i++) {						
					GUI.Box(new Rect(rowLeft, rowTop, 140*kf_comp, 20*kf_comp),rNames[i],IntText);
					GUI.Box(new Rect(rowLeft+145*kf_comp, rowTop, 65*kf_comp, 20*kf_comp),rTimes[i].ToString() ,IntText);  
					GUI.Box(new Rect(rowLeft+215*kf_comp, rowTop, 45*kf_comp, 20*kf_comp),rPoints[i].ToString(),IntText);
					rowTop+=(int) (24*kf_comp);
				};				
	
				GUI.color = new Color(1f, 0.8f, 0.6f, 1f);
							
				// The current state is read from cCtr. The new state is written to the camera and
				// to every car's controller, so they stay in step.
				if(cCtr.sound_on == true) {
					if(GUI.Button(new Rect( 16*kf_comp, 306*kf_comp, 150*kf_comp, 32*kf_comp),"Turn off sound",IntText )) {
						cCmr.sound_on = false;
						for (int i = 0; i < avaliableCars.Length; i++) {
							avaliableCars[i].GetComponent<CarController>().sound_on=false;
						}
					};				
				} else {
				if(GUI.Button(new Rect(  16*kf_comp, 306*kf_comp, 150*kf_comp, 32*kf_comp),"Turn on sound",IntText )) {
					cCmr.sound_on = true;
						for (int i = 0; i < avaliableCars.Length; i++) {
							avaliableCars[i].GetComponent<CarController>().sound_on=true;
						};
					};					
	 			};
	
				
				GUI.EndGroup();
				// Right panel, holding the track, car and UFO choices.
				GUI.BeginGroup(new Rect(320*kf_comp, 90*kf_comp, 430*kf_comp, 340*kf_comp));
				
								IntText.normal.textColor = new Color(0.9f, 1, 1, 1);
									GUI.Box(new Rect(0, 0,  430*kf_comp, 340*kf_comp),"SETTINGS");
				
				int settingsTop=(int)(30*kf_comp);
				GUI.Label(new Rect( 10*kf_comp, settingsTop-2, 164*kf_comp, 30*kf_comp),"Currently choosen track",NudeText); 
				IntText.normal.textColor = Color.blue;
				int shownTrack=0;
				// Display number for the track: colorElement 4 and 5 show 1 and 2; 0 and 1 show 5
				// and 6; 2, 3, 6 and 7 show 3, 4, 7 and 8.
				if (colorElement==4 || colorElement==5) {
					shownTrack=colorElement-3;
				} else {
					if (colorElement < 2) {
						shownTrack=colorElement+5;} else {
						shownTrack=colorElement+1;
						};
					};
				GUI.Box(new Rect( 190*kf_comp, settingsTop+2, 18*kf_comp, 18*kf_comp),shownTrack.ToString(),IntText);
				settingsTop+=(int) (25*kf_comp);
				GUI.Label(new Rect( 10*kf_comp, settingsTop+3, 120*kf_comp, 30*kf_comp),"Range of tracks",NudeText);
				settingsTop+=(int) (20*kf_comp);
				int trackButtonLeft=(int) (135*kf_comp);
				GUI.color = new Color(1f, 1f, 1f, 1f);
	 
				for (int i = 0; i < 8; i++) { 
				
				// Tint shifts from green toward grey as i rises: i=0 gives (0.03, 1, 0.03) and i=7
				// gives about (0.249, 0.611, 0.249).
				GUI.color = new Color(0.03f+i/32f, 1f-i/18f,  0.03f+i/32f, 1f);
				// Below 0.6, buttons shrink an extra 10 percent.
				float size_kf=kf_comp>0.6f?kf_comp:kf_comp*0.9f;
				int trackIndex;
				// Button i stores colorElement trackIndex: i 0, 1 give 4, 5; i 4, 5 give 0, 1; the rest
				// stay unchanged. Button label i + 1 therefore matches the number shown above for
				// that track.
				if (i==4 || i==5) {
					trackIndex=i-4;
				} else {
					if (i < 2) {
						trackIndex=i+4;} else { 
						trackIndex=i;}
				};
				// Above a scale of 0.6, the default button style is drawn first; the
				// IntText-styled button at the same place is tried whenever that one does not
				// report a click.
				if ((kf_comp>0.6f && GUI.Button(new Rect (trackButtonLeft, settingsTop-15*kf_comp, 32*size_kf, 32*size_kf),(i+1).ToString()))
					|| GUI.Button(new Rect (trackButtonLeft, settingsTop-15*kf_comp, 32*size_kf, 32*size_kf),(i+1).ToString(),IntText)) {
						isPrizeVisible = false;
					    colorElement=trackIndex;
						rsl_table();
				};
				// Each button moves right by 36 scaled units, leaving a 4-unit gap after each
				// 32-unit button.
				trackButtonLeft+=(int) (36f*size_kf);
				} ; 
				
				GUI.color = new Color(1f, 1f, 1f, 1f);
					
				
	 			
				GUI.Label(new Rect( 5*kf_comp, 110*kf_comp, 75*kf_comp, 18*kf_comp),"Choose \na car",NudeText);
				// Each car button also rebinds cCtr to that car's controller, so SaveTrek and the
				// sound toggle act on the chosen car, even while a race left it inactive.
				if(GUI.Button(new Rect( 90*kf_comp, 100*kf_comp, 70*kf_comp, 45*kf_comp), Bicon2 )) {
					choosenCar=3;
					cCtr = avaliableCars[choosenCar-1].GetComponent<CarController>();
				};
	 			
				if(GUI.Button(new Rect( 170*kf_comp, 100*kf_comp, 70*kf_comp, 45*kf_comp), Bicon4 )) {
					choosenCar=1;
					cCtr = avaliableCars[choosenCar-1].GetComponent<CarController>();
				};
	 	 
				if(GUI.Button(new Rect( 250*kf_comp, 100*kf_comp, 70*kf_comp, 45*kf_comp),Bicon3 )) {
					choosenCar=2;
					cCtr = avaliableCars[choosenCar-1].GetComponent<CarController>();
				};
	
				if(GUI.Button(new Rect( 330*kf_comp, 100*kf_comp, 70*kf_comp, 45*kf_comp),Bicon )) {
					choosenCar=4;
					cCtr = avaliableCars[choosenCar-1].GetComponent<CarController>();
				};
	 			
				GUI.color = new Color(1f, 1f, 1f, 1f);
				// Shows the chosen car's icon, name and description; exactly one block matches
				// while choosenCar is between 1 and 4.
				if (choosenCar==1) {
				GUI.Box(new Rect( 4f, 170*kf_comp, 190*kf_comp, 100*kf_comp),Bicon4);
				GUI.Label(new Rect( 30*kf_comp, 150*kf_comp, 150*kf_comp, 18*kf_comp),"Choosen car Porshe Cayenne",NudeText); 
				GUI.Box(new Rect( 196*kf_comp, 170*kf_comp,  220*kf_comp, 100*kf_comp)," Top track speed: 142 mph"+"\n"+"0-60 mph: 7.3 sec. Horsepower: 300"+"\n"+"Torque: 295 lb./ft.   @rpm: 6300"+"\n"+"Overall length (in): 191 "+"\n"+"Front Engine / All wheel drive",NudeText);
				};
				if (choosenCar==2) {
				GUI.Box(new Rect( 4f, 170*kf_comp, 190*kf_comp, 100*kf_comp),Bicon3);
				GUI.Label(new Rect( 30*kf_comp, 150*kf_comp, 150*kf_comp, 18*kf_comp),"Choosen car Volkswagen",NudeText); 
				GUI.Box(new Rect( 196*kf_comp, 170*kf_comp,  220*kf_comp, 100*kf_comp),"The car is very stable."+"\n"+"Aerodynamic resistance "+"\n"+"and speed aren't best."+"\n"+"Strong anti-roll tuning."+"\n"+"Overall length (cm): 419",NudeText);
				};
		
				if (choosenCar==3) {
				GUI.Label(new Rect( 30*kf_comp, 150*kf_comp, 150*kf_comp, 18*kf_comp),"Choosen car McLaren MP4",NudeText); 
				GUI.Box(new Rect( 4f, 170*kf_comp, 190*kf_comp, 100*kf_comp),Bicon2); 						
				GUI.Box(new Rect( 196*kf_comp, 170*kf_comp,  220*kf_comp, 100*kf_comp),"The car has a turbocharging."+"\n"+"The fastest of all cars."+"\n"+"Overturning defence is best."+"\n"+"Anti-roll defence is week."+"\n"+"Overall length (cm): 530",NudeText);
				};
				if (choosenCar==4) {
				GUI.Label(new Rect( 30*kf_comp, 150*kf_comp, 150*kf_comp, 18*kf_comp),"Choosen car Audi AV01",NudeText); 
				GUI.Box(new Rect( 4f, 170*kf_comp, 190*kf_comp, 100*kf_comp),Bicon);
				GUI.Box(new Rect( 196*kf_comp, 170*kf_comp,  220*kf_comp, 100*kf_comp),"Best aerodinamic resistance."+"\n"+"Car can easily overturn"+"\n"+"after collision. Very rapid, "+"\n"+"but anti-roll tuning isn't."+"\n"+"succesful enough.",NudeText);
				};
				
				GUI.Label(new Rect( 5*kf_comp, 285*kf_comp, 75*kf_comp, 18*kf_comp),"Choose \nan UFO",NudeText);
				
				// Records the choice before this call's buttons can change it.
				previousUFO=choosenUFO;
				if(GUI.Button(new Rect( 90*kf_comp, 275*kf_comp, 70*kf_comp, 45*kf_comp), UFO4 )) {
					choosenUFO=1;
				};
				if(GUI.Button(new Rect( 170*kf_comp, 275*kf_comp, 70*kf_comp, 45*kf_comp), UFO3 )) {
					choosenUFO=2;
				};
				if(GUI.Button(new Rect( 250*kf_comp, 275*kf_comp, 70*kf_comp, 45*kf_comp), UFO1 )) {
					choosenUFO=3;
				};
				
				if(GUI.Button(new Rect( 330*kf_comp, 275*kf_comp, 70*kf_comp, 45*kf_comp), UFO2 )) {
					choosenUFO=4;
				};		
	 
				// When the opponent changes, the previously chosen UFO is moved to a fixed parking
				// position. The length check skips this when T_G is empty.
				if (cCtr.T_G.Length>0) {
					if (previousUFO!=choosenUFO) {
					cCtr.T_G[previousUFO-1].transform.position=new Vector3(0f, 18.25f, 21.2f);
					};
				};
	 			
				// The chosen UFO's name is drawn in IntText and the others in NudeText.
				GUI.Label(new Rect( 90*kf_comp, 320*kf_comp, 70*kf_comp, 18*kf_comp),"Ace",((choosenUFO==1)?IntText:NudeText));
				GUI.Label(new Rect( 170*kf_comp, 320*kf_comp, 70*kf_comp, 18*kf_comp),"Proc",((choosenUFO==2)?IntText:NudeText));
				GUI.Label(new Rect( 250*kf_comp, 320*kf_comp, 70*kf_comp, 18*kf_comp),"Pupil",((choosenUFO==3)?IntText:NudeText));
				GUI.Label(new Rect( 330*kf_comp, 320*kf_comp, 70*kf_comp, 18*kf_comp),"Dogface",((choosenUFO==4)?IntText:NudeText));
				
				
				
				GUI.EndGroup();
				// Names the HELP button HLP_ so that the Return handler can move focus onto it.
				GUI.SetNextControlName("HLP_");
				if(GUI.Button(new Rect( 0*kf_comp, 432*kf_comp, 300*kf_comp, 36*kf_comp),"HELP",LBText )) {
					creditsScreen = true;
		 		};
				// Starts the loading sequence below; the race itself starts only after loadingTime
				// passes 1.
				if(GUI.Button(new Rect( 300*kf_comp, 432*kf_comp, 150*kf_comp, 36*kf_comp),"New Game",LBText )) {
					loadingTime=0f;
					GameStatus=5;
				}; 
				
				
				if(GUI.Button(new Rect( 450*kf_comp, 432*kf_comp, 150*kf_comp, 36*kf_comp),"Resume",LBText )) {
					// Resume works only from status 9. It starts the race immediately, skipping
					// the loading count and the puskNum increment.
					if (GameStatus==9) {
						isPrizeVisible = true;
						GameStatus=6;
					hide_offset = 0.0f;
					mainMenu = false;
					playerSettings[0]=colorElement.ToString();
					
				    for (int i = 0; i < avaliableCars.Length; i++) {
						if (choosenCar!=i+1) {
					
							avaliableCars[i].active=false;
						
						} else {
							avaliableCars[i].active=true;
						};
					};
					
					TimeMonitor=0;
					QualNumb=0f;
				}
					};
				
				
				if(GUI.Button(new Rect( 600*kf_comp, 432*kf_comp, 150*kf_comp, 36*kf_comp),"Quit",LBText )) {
					Application.Quit();
				}; 
			
				
				// The else branch runs only while the menu is up, GameStatus is 5 or 6, and
				// loadingTime is 1 or less. That branch keeps counting until loadingTime passes 1,
				// and the first branch then starts the race.
				if (GameStatus != 5 && GameStatus != 6 || (loadingTime > 1 || !mainMenu)) { 
					if (loadingTime > 1) {
						// Covers the menu with the loading image during the call that starts the
						// race.
						GUI.Box(new Rect(0f, 5*kf_comp, 800*kf_comp, 495*kf_comp),loading_p);
					};
					if (loadingTime > 1) {						
						loadingTime=0f;
						isPrizeVisible = true;
						puskNum=puskNum+1;
					    hide_offset = 0.0f;
					    mainMenu = false;
					    playerSettings[0]=colorElement.ToString();
					    // Activates only the chosen car and deactivates every other car.
					    for (int i = 0; i < avaliableCars.Length; i++) {
						
							if (choosenCar!=i+1) {
					
							avaliableCars[i].active=false;
						    } else {
							avaliableCars[i].active=true;
							};
				        };
				
					    TimeMonitor=0;
					    QualNumb=0f;
					};
					GUI.Box(new Rect(0f, 500*kf_comp, 400*kf_comp, 400*kf_comp),loading_p);
				} else { 
					// Each call adds 0.05. Because OnGUI runs for each GUI event, the loading
					// screen lasts a number of events rather than a fixed time.
					loadingTime+=0.05f;
	 
					if (loadingTime!=0f) {
					GUI.Box(new Rect(0f, 5*kf_comp, 800*kf_comp, 495*kf_comp),loading_p);
					};
				};
				
				GUI.EndGroup();
				};
	 
	    	if (confirmDialog) {
				// The quit dialog is not scaled: its top-left corner is 100 px left of and 75 px
				// above the screen centre.
				GUI.BeginGroup(new Rect ((Screen.width/2) -100,(Screen.height /2) - 75, 388, 249));
				GUI.Box(new Rect(0, 0,  304, 225),string.Empty,SaveFon);
				GUI.Label(new Rect( 25f, 20f, 250f, 26f),"Do you really want to quit?",SimpleText); 
				if (GUI.Button(new Rect( 45f, 120f, 210f, 36f),"Resume game",LBText)) {
		 			confirmDialog=false; 
				}
				if (GUI.Button(new Rect( 45f, 160f, 210f, 36f),"Quit",LBText)) {
		 			confirmDialog=false;
		 			// The race state is saved only when quitting from status 9; Application.Quit
		 			// follows in either case.
		 			if (GameStatus==9) {
				    	SaveTrek(); //  Saving
			 		};
		 			Application.Quit(); 
				}
				GUI.EndGroup();  	
    		};
			
			if (confirmDialog2) {
				// Uses the kf_comp from the most recent menu pass, because kf_comp is only
				// recomputed while the menu is drawn.
				GUI.BeginGroup(new Rect ((Screen.width/2) -100,(Screen.height /2) - 75, 398*kf_comp, 250*kf_comp));
				GUI.Box(new Rect(0f, 0f,  400*kf_comp, 225*kf_comp),string.Empty,SaveFon);
				GUI.Label(new Rect( 14f*kf_comp, 28f*kf_comp, 360f*kf_comp, 52f*kf_comp),"Current game scene content is saved.",SimpleText);
				if (GUI.Button(new Rect( 95f*kf_comp, 170f*kf_comp, 210f*kf_comp, 36f*kf_comp),"Resume",LBText)) {
		 			confirmDialog2=false; 
				}
				GUI.EndGroup();  	
    		};
			
	    	// Full-screen help with two pages chosen by curPage, and a Return button that closes
	    	// it.
	    	if (creditsScreen) {
				GUI.BeginGroup(new Rect (0,0, Screen.width, Screen.height));
				GUI.Box(new Rect(0, 0, Screen.width-2, Screen.height-2),string.Empty,IntText2);
				if (curPage==1) {
				GUI.Label(new Rect( 45f*kf_comp, 10f*kf_comp, Screen.width-90f*kf_comp, Screen.height-60f*kf_comp),"STORY\n\n"+
						  "The inhabitants of our planet were trying to establish contact "+
						  "with other civilizations for a long time. Finally, their efforts were "+
						  "crowned with success. The expedition of scientists has discovered a "+
						  "UFO base in the foothills of the Andes on the border with the Amazon "+
						  "forest. After the first emotions erupted, scientists decided to "+
						  "negotiate and discuss relations with the aliens. Earthlings have been "+
						  "disappointed with the results. Attempts to obtain advanced technologies "+
						  "failed. Arrogant refusal was like a cold shower. The aliens stated that "+
						  "they were not satisfied with the level of generosity and good sense in our "+
						  "world. When pessimism began to take the upper hand, one man offered to "+
						  "radically change the tactics of negotiations. He brought a box of Cola. "+
						  "First the aliens reacted  dismissively. They argued that only wild creatures "+
						  "still use liquid and plants for pleasure. Why do it if there is cosmic energy? "+
						  "A clever move was needed at the key points of the dispute. One of our men "+
						  "found the right phrase. He said that to communicate with another "+
						  "civilization we should exchange gifts and have a friendly dinner. First, the "+
						  "reaction to the offering of Cola was met with scepticism. But in the end, the "+
						  "aliens said that Cola was the most wonderful thing of all that they found on "+
						  "Earth. They promised to put a bottle of Cola in the central square of their "+
						  "capital as a sign of friendship and mutual understanding with our planet. "+
						  "Curiosity got the upper hand, they wanted to get something that others "+
						  "enjoyed. After the first glass, the negotiations took a turn for the better. "+
						  "When the last bottle was empty, the parties find a constructive solution. The "+
						  "aliens agreed to convey to us the secrets of a fusion reactor, teleportation, "+
						  "climate control, and much more. But in order to get all this, we have to beat "+
						  "them in competition. They suggested a competition in their favorite sport. "+
						  "It turned out to be racing in the canyon. There are many canyons on their "+
						  "planet. There they have races in UFOs. The place they have chosen in the "+
						  "foothills of the Andes are suitable for this. With the arrangement of the "+
						  "canyons, the aliens were able to have fun as they used to in their own "+
						  "planet.",IntText3);
					};
				if (curPage==2) {
				GUI.Label(new Rect( 45f*kf_comp, 10f*kf_comp, Screen.width-90f*kf_comp, Screen.height-60f*kf_comp),
				"TACTICS\n\n"+
				"Now our riders are challenged. To become owners of the amazing "+
				"technologies and bring our civilization to a higher level, they "+
				"have to beat the best alien drivers in races unfamiliar to "+
				"earthlings. But luckily, before the battle with aces we have the "+
				"opportunity to train and acquire skills in races with weaker "+
				"UFO pilots. In the start screen you can choose a suitable "+
				"opponent for you, as well as cars and tracks. For the victory "+
				"in each of the tracks on an alien ace we get some of the wonders "+
				"of the alien technology. The degree of your readiness to fight "+
				"with an ace can be judged by the results table. Points are "+
				"awarded for the speed of passage and the techniques of the "+
				"passage. To get more points you should try to avoid "+
				"collisions, sudden loss of speed, and turns towards the start. "+
				"There are also a number of difficult areas. Points are added for "+
				"accurate and rapid passage. After a slow and sloppy passage the "+
				"pilot is penalized. Bear in mind the following: try to find a "+
				"solution not only for the next difficult section of the road, but "+
				"also keep in view the following obstacles to avoid a hopeless "+
				"situation after the maneuver which at first seemed successful. "+
				"You can use the walls of the canyon, but not everywhere. "+
				"Watch out for folds and ridges on them. They are dangerous. "+
				"Negligence can lead to an accident. When you have to go around "+
				"trees, shrubs, and stones on the walls of the canyon, try to choose "+
				"the right angle and speed of approach, otherwise the car may roll "+
				"or fall on the rocks. When you acquire enough skill, try to avoid "+
				"obstacles on the path, but remain as close as possible to them (as in "+
				"the ski slalom). This prevents the reduction in speed and improves "+
				"results. The canyon walls are sometimes similar to ski halfpipe. In "+
				"this case, you can use them for better cornering and changing "+
				"direction. However to acquire the skills needed for these tricks, "+
				"you need patience in training. You can control your car by using the "+
				"arrow keys to accelerate, slow down, rotate, change direction.",IntText3);
					};
			 	if(GUI.Button(new Rect(  15*kf_comp, Screen.height-54*kf_comp, 210*kf_comp, 36*kf_comp),"Return",LBText )) {
					creditsScreen = false;
			 	 }	
				// The page button in the same place switches between the two pages of help text.
				if (curPage==1) { if(GUI.Button(new Rect(  245*kf_comp,  Screen.height-54*kf_comp, 210*kf_comp, 36*kf_comp),"Page 2",LBText )) { curPage=2;}}
				if (curPage==2) { if(GUI.Button(new Rect(  245*kf_comp, Screen.height-54*kf_comp, 210*kf_comp, 36*kf_comp),"Page 1",LBText )) { curPage=1;}	}
				GUI.EndGroup();	
	    	};	
	}
 }
