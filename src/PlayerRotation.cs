/*
 * Runs a first-person shooter player through Unity's immediate-mode GUI: OnGUI draws the
 * crosshair, scope overlay, weapon buttons, ammo counts, health bar and the pause and game-over
 * panels, and polls touches on the fire area. A touch there starts the CameraJerk coroutine, which
 * plays the selected weapon's fire animation and sound, spends a round, lifts the character
 * slightly and starts checkHit. checkHit casts a ray from the screen centre and reacts to the tag
 * of whatever it hits. An empty magazine leads CameraJerk to ReloadWeapon, and weapon buttons call
 * changeWeapon, which shows only the selected gun model. Start must run first, because it loads
 * the textures and sizes the layout that OnGUI uses, while the static isPause flag gates both
 * Update and the combat controls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]


[RequireComponent(typeof(CharacterController))]


public class PlayerRotation:MonoBehaviour{
	/// <summary>
	/// Impact effects that checkHit spawns at the hit point: fire on Enemy1, metal on Container,
	/// wood on Tower or HouseObject, and terrain on Terrain or Untagged.
	/// </summary>
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	/// <summary>
	/// Template rocket. CameraJerk clones it at the template's own position and rotation, and hides
	/// it between loads and once no rockets are left.
	/// </summary>
	public GameObject rlRocket;
	
	public GameObject prefebRLPartical;

	/// <summary>
	/// The muzzle flash is spawned at this object's transform and destroyed after 0.1 s.
	/// </summary>
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlame;

	/// <summary>
	/// Holds only the latest rocket clone, so checkHit's delayed Destroy always targets the most
	/// recently fired rocket.
	/// </summary>
	private GameObject prefebRL;
	public GameObject prefabExplosion;
	
	public GameObject enemyRegdollPrefab;
	public GameObject enemyFirePos;
	
	/// <summary>
	/// Only element 0 is used: heliHit takes one from it per bullet hit on a Heli and hides the hit
	/// object when it reaches exactly 0, so a value of 3 needs three hits.
	/// </summary>
	public int[] gunheliPower;

	/** Speed at which the character walks */ 
	public float speed = 0.8f;
	
	private Vector2 touchDeltaPosition;
	
	/** Rotation speed (degrees per second) */ 
	[System.NonSerialized]
	public static float rotationSpeed = 130f;
	
	/** Reference to mouse X signal */
	public object y;
	/** Reference to mouse Y signal */
	public object x;
	
	/** Hits an enemy takes before it dies */
	public int enemyPower = 2;
	
	/** Gun burst for machine*/
	public int playerGunBurst = 30;
	
	/** Gun burst for Difinder*/
	public int DplayerGunBurst = 8;
	
	/** Gun burst for RL*/
	public int rlGunBurst = 1;
	
	/** start reload counter*/
	public int timeReload;
	/** start reload counter for deffolt gun*/
	public int DtimeReload;
	/** start fire counter*/
	public int DFireTime;
	/** count of burst*/
	public int countReload = 90;
	/** count of RL burst*/
	public int counterRL = 2;
	[System.NonSerialized]
	public static int randIndex;
	
	/** Variable used to detect the target and raycast hit it */
	public RaycastHit hit;
	/** to check whether enemy is hit or not */
	public bool isLog;
	
	/**to check whether current weapon is sniper or not*/
	[System.NonSerialized]
	public static bool isSnipper;
	
	/** to check whether game is paused or not*/
	[System.NonSerialized]
	public static bool isPause;
	
	/** variable used to check whether current weapon is RL or not */
	public bool isRL;
	/** variable used to check whether machine gun need to be reloaded or not*/
	public bool isReloadSec;
	/** variable used to check whether deffolt-luch gun need to be reloaded or not*/
	public bool isReloadDef;
	/** variable used to check whether RL rocket need to be reloaded or not*/
	public bool isReloadRL;
	/**variable to check whether rocket is fired or not*/
	[System.NonSerialized]
	public static bool isRocketFire;
	/**variable to check whether fire texture is clicked or not */
	public bool istexFire = true;
	/**var to check whether AdsPause is loaded or not */
	public bool isAdsPause = true;
	

	/** Reference to Sniper Texture */
	public Texture snipper;
	
	/** Attach a counter to number of bullets*/
	public GUIText uiText;
	
	/// <summary>
	/// Supplies the GunTT, GunMachine and RL objects and playerHealth; Start calls its
	/// loadPlayerProperties before anything here reads them.
	/// </summary>
	public PlayerProperties SPlayerProperties;
	
	/** Create public variables for sound effects */
	public AudioClip ReloadSound;
	public AudioClip FireSound;              		/** to play machine gun fire sound*/
	public AudioClip TTFireSound;              	/** to play TT gun fire sound*/
	public AudioClip EmptyBurstSound;			/** to play out-off burst sound */
	
	public AudioClip RLFireSound; 				/** to play RL fire sound*/
	
	public AudioClip woodSound;                     	/** Sound effect for shooting on Wood*/
	public AudioClip metalSound;                    	/** Sound effect for shooting on Metal*/
	
	
	/** variables for animetion clips */
	public AnimationClip aniFire;					/** reference to fire animation */
	public AnimationClip aniReload;				/** reference to reload animation*/
	public AnimationClip aniGetHit;				/** reference to death animation*/
	
	/** Create variables for position and dimensions of buttons for scalingGUI*/
	private float SW = Screen.width;
	/// <summary>
	/// SW and SH are read once when the component is created. Most rectangles are scaled by SH
	/// alone, so buttons stay square on any aspect ratio.
	/// </summary>
	private float SH = Screen.height;

	public GUISkin guiSkin;
	
	
	public GUIStyle texPause;
	/*-------------- buttons--------------*/
	/** variable for textures*/
	private Texture texFire;
	private Texture texFire1;
	
	/// <summary>
	/// loadResources replaces the backgrounds of these styles at start, so any backgrounds set in
	/// the inspector are overwritten.
	/// </summary>
	public GUIStyle texSnipper;
	public GUIStyle texRL;
	public GUIStyle texSecGun;				/** 2nd gun for player*/
	public GUIStyle texDifGun;				/** Difinder gun for player*/
	
	public Texture targetPointer;
	private Texture clockBG;
	private Texture clockFG;
	public GUIStyle texResume;
	public GUIStyle texRestart;
	public GUIStyle texMenu;
	
	/*-----------------------*/

	
	/* Gui backGround textures*/
	private Texture texBG;
	public Texture texBGPause;
	public Texture texBGOver;
	
	public AudioClip diesound;					/*Die sound of character */
	
	public float clockFGMaxWidth; 
	public float currentHealth;
	
	private object startTime;
	
	// Health bar where ( x = horizontal, y = vertical ) 
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	
	
	/** camera pos*/
	public GameObject cameraPos;
	public Vector3 cameraVec;
	
	/***weapon enum*/
	public int WEAPON_TT = 1;
	/// <summary>
	/// Codes compared against SelWeapon. Update sets SelWeapon to 0, which matches none of them, so
	/// changeWeapon hides every gun.
	/// </summary>
	public int WEAPON_GUN = 2;
	public int WEAPON_RL = 3;
	public int SelWeapon = 1;
	
	
	/// <summary>
	/// Built in touch coordinates, where y is measured from the bottom. With SH = 1000 it spans y
	/// 100 to 316, while the fire texture, drawn from the top at 700 to 916, sits at roughly 84 to
	/// 300 from the bottom.
	/// </summary>
	private Rect rectFire;
	/// <summary>
	/// Its transform is lifted a little on each shot and pulled back to the starting camera height
	/// by Update.
	/// </summary>
	public CharacterController character;
	public AnimationClip Die;


	/*********************************************************************/
	
	
	/*Function used to get hit Animation*/
	
	public void heliHit()
			{
				// Uses the shared hit field, so it must follow the Raycast in checkHit that filled
				// it.
				gunheliPower[0] = gunheliPower[0]-1;
				if(gunheliPower[0] == 0)
					hit.collider.gameObject.SetActive(false);
			
			}
	/// <summary>
	/// loadResources has to run before clockFG.width is read below, or clockFG would still be
	/// unassigned.
	/// </summary>
	public void Start(){
		SelWeapon = WEAPON_TT;
		rectFire = new Rect(SW-SH*0.237f,SH-SH*0.900f,SH*0.216f,SH*0.216f);
		// Stores the starting height that Update restores after the per-shot lift.
		cameraVec=cameraPos.transform.position;
		
		SPlayerProperties.loadPlayerProperties();
		loadResources();
		
		startTime = 10f;
		
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		
		
		btnHealthWidth = (int)(SH*0.332f);
		btnHealthHeight = (int)(SH*0.043f);
		btnHealthX = (int)(SH*0.02f);
		btnHealthY = (int)(SH*0.02f);
		
		// Font sizes follow screen size. OnGUI reads custom styles 0, 1 and 5 to 7, so the skin
		// needs at least eight of them.
		guiSkin.customStyles[0].fontSize = (int)(SH*0.035f);
		guiSkin.customStyles[1].fontSize = (int)(SH*0.055f);
		guiSkin.customStyles[2].fontSize = (int)(SW*0.05f);
		isPause = false;
	
	}

	/// <summary>
	/// The "1" variants of each image are used for hover and active, so a pressed button shows its
	/// alternate image.
	/// </summary>
	public void loadResources()
	{
		texPause.normal.background = (Texture2D)Resources.Load("texPause");
		texPause.hover.background = (Texture2D)Resources.Load("texPause");
		texPause.active.background = (Texture2D)Resources.Load("texPause");
		
		// Normal and pressed images of the fire area, chosen by istexFire in OnGUI.
		texFire = (Texture)Resources.Load("texFire", typeof(Texture));
		texFire1 = (Texture)Resources.Load("texFire1", typeof(Texture));
		
		
		texSnipper.normal.background = (Texture2D)Resources.Load("texSnipper");
		texSnipper.hover.background = (Texture2D)Resources.Load("texSnipper1");
		texSnipper.active.background = (Texture2D)Resources.Load("texSnipper1");
		
		texRL.normal.background = (Texture2D)Resources.Load("texRL");
		texRL.hover.background = (Texture2D)Resources.Load("texRL1");
		texRL.active.background = (Texture2D)Resources.Load("texRL1");
		
		texSecGun.normal.background = (Texture2D)Resources.Load("texSecGun");
		texSecGun.hover.background = (Texture2D)Resources.Load("texSecGun1");
		texSecGun.active.background = (Texture2D)Resources.Load("texSecGun1");
		
		texDifGun.normal.background = (Texture2D)Resources.Load("texDifGun");
		texDifGun.hover.background = (Texture2D)Resources.Load("texDifGun1");
		texDifGun.active.background = (Texture2D)Resources.Load("texDifGun1");
		
		targetPointer = (Texture)Resources.Load("cursor", typeof(Texture));
		
		clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
		
		texResume.normal.background = (Texture2D)Resources.Load("texResume");
		texResume.hover.background = (Texture2D)Resources.Load("texResume1");
		texResume.active.background = (Texture2D)Resources.Load("texResume1");
		
		texRestart.normal.background = (Texture2D)Resources.Load("texRestart");
		texRestart.hover.background = (Texture2D)Resources.Load("texRestart1");
		texRestart.active.background = (Texture2D)Resources.Load("texRestart1");
		
		texMenu.normal.background = (Texture2D)Resources.Load("texMenu");
		texMenu.hover.background = (Texture2D)Resources.Load("texMenu1");
		texMenu.active.background = (Texture2D)Resources.Load("texMenu1");
		   
		
		
		texBGPause = (Texture)Resources.Load("paused", typeof(Texture));
		texBGOver = (Texture)Resources.Load("over", typeof(Texture));
	}

	public void Update()
	{
		
		// Checked before the pause test, so the death sound still plays while paused. Clearing the
		// flag makes it play once per raised flag.
		if(CharacterEnemyAI.isdie)
				{
					AudioSource.PlayClipAtPoint(diesound,transform.position);
					CharacterEnemyAI.isdie = false;
				}
				
		if(isPause)
		return;
		
		
		// While the machine gun is idle, the character is set back to the starting height. During
		// its Fire or Reload animation the lift from CameraJerk stays in place.
		if(!SPlayerProperties.GunMachine.animation.isPlaying && SelWeapon== WEAPON_GUN)
		{
			Vector3 position = character.transform.position;
			position.y = cameraVec.y;
			character.transform.position = position; 
		}
		
		// Runs every frame while health is at or below zero. SelWeapon 0 hides all guns, and
		// isPause makes later frames return early, while OnGUI shows the game-over panel.
		if(SPlayerProperties.playerHealth <= 0)
		{
			SelWeapon = 0;
			changeWeapon();
			isPause = true;
		}
	}


	/// <summary>
	/// OnGUI runs once per GUI event, often several times a frame. GUI.Button returns true only on
	/// the matching input event, but the touch loop below runs on every pass.
	/// </summary>
	public void OnGUI()
	{
		GUI.skin=guiSkin;
		/*----------target Pointer ------------*/
		if(SPlayerProperties.playerHealth > 0)
		{
			if(!isSnipper)
				GUI.DrawTexture(new Rect(SW /2 - targetPointer.width/3.7f,SH/2 -targetPointer.height/3.4f,targetPointer.width/2,targetPointer.height/2),  targetPointer);
		}
		
		// Restart reloads the current level and Menu loads level 0. Each starts Load first, so the
		// activity indicator appears before loading.
		if(SPlayerProperties.playerHealth <= 0 || gameovr.isgame)
		{
				GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.74f), texBGOver);
				/*---------------restart btn--------------*/
				print("gameover jj");
				if(GUI.Button(new Rect(SW*0.42f,SH*0.25f,Screen.width*0.15f,Screen.height*0.2f), "" ,guiSkin.customStyles[6]))
				{
					StartCoroutine(Load());
					Application.LoadLevel(Application.loadedLevel);
					gameovr.isgame = false;
				}
				
				/*-----------------menu btn----------------*/
				
				if(GUI.Button(new Rect(SW*0.42f,SH*0.57f,Screen.width*0.15f,Screen.height*0.2f), "" ,guiSkin.customStyles[7]))
				{
					StartCoroutine(Load());
					Application.LoadLevel(0);
					gameovr.isgame = false;
				}
			
		}
		
		if(!isPause)
		{
			// Turns the helicopter's audio back on only when it is off and the SoundOn preference
			// is the string "True"; the pause panel below turns it off.
			if(GameObject.Find("Apache(Clone)") && 
			!(GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource)) as AudioSource).enabled &&
				 PlayerPrefs.GetString("SoundOn")=="True")
				{
					(GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource)) as AudioSource).enabled = true;
				}
	
		}
		
		
		
		if(!isPause)
		{
			/*------------------Sniper Button-------------------*/
			
			if(isSnipper)
			{
				// The field of view is set on every pass: 10 under the scope and 40 otherwise.
				camera.fieldOfView = 10;
				GUI.DrawTexture(new Rect(0f, 0f, SW, SH), snipper, ScaleMode.StretchToFill);
			}
			else
			{
				camera.fieldOfView = 40;
			}
			
			// The scope can't be toggled while the machine gun reload timer runs, and toggling it
			// also selects the machine gun.
			if(GUI.Button(new Rect(SW - SH*0.146f,SH*0.401f,SH*0.128f,SH*0.128f), "",texSnipper) && !(Time.time <= timeReload))
						{
							isSnipper = !isSnipper;
							SelWeapon = WEAPON_GUN;
							changeWeapon();
						}
			// Each touch inside rectFire fires the selected weapon. istexFire only decides which
			// fire image is drawn below.
			for (int i=0; i<Input.touchCount; i++)
			{
				if(rectFire.Contains( Input.GetTouch(i).position) && Input.touchCount>0)
				{
						istexFire = false;
						// The pistol fires only with rounds left and no TT animation playing; its
						// own pause between shots is enforced in CameraJerk.
						if(SelWeapon == WEAPON_TT && DtimeReload>=0 && DplayerGunBurst > 0 && !SPlayerProperties.GunTT.animation.isPlaying)
						{
							StartCoroutine(CameraJerk());
						}
						
						if(SelWeapon == WEAPON_GUN)
						{
							// Firing needs the reload timer to be over, rounds in the magazine and
							// the Fire or Reload animation to have ended. Only then are the flash
							// and the shot made.
							if(!(Time.time <= timeReload) && countReload>=0 && playerGunBurst >0 && !SPlayerProperties.GunMachine.animation.isPlaying)
							{
								GameObject fireFlame = (GameObject)Instantiate(gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
								Destroy(fireFlame,0.1f);
								StartCoroutine(CameraJerk());
							}
							// DFireTime rate-limits the empty click and is also the cooldown for
							// the rocket launcher and the pistol. At Time.time 5.6 it becomes 6,
							// so the next click can come 0.4 s later.
							if(playerGunBurst <= 0 && !(Time.time <= DFireTime))
							{
								DFireTime = (int)(Time.time +1);
								AudioSource.PlayClipAtPoint(EmptyBurstSound,transform.position);
							}
						}
						
						if(SelWeapon == WEAPON_RL)
						{
							// With no rockets left, only the empty sound plays, at most about once
							// a second. Otherwise a rocket is fired under the same DFireTime gap.
							if(counterRL <= 0 && !(Time.time <= DFireTime))
							{
								DFireTime = (int)(Time.time +1);
								AudioSource.PlayClipAtPoint(EmptyBurstSound,transform.position);
							}
							else if(!(Time.time <= DFireTime))
							{
								DFireTime = (int)(Time.time +1);
								StartCoroutine(CameraJerk());
							}
							
						}
				}
				else
				{
					istexFire = true;
				}
			}	
			
			
			// The pressed image is drawn larger and shifted 5 pixels. The flag is reset at once,
			// so the normal image returns unless a touch sets it again on a later pass.
			if(!istexFire)
			{
				istexFire = true;
				GUI.DrawTexture(new Rect(SW-SH*0.237f-5,SH*0.700f-5,SH*0.236f,SH*0.236f), texFire1);
			}
			else
				GUI.DrawTexture(new Rect(SW-SH*0.237f,SH*0.700f,SH*0.216f,SH*0.216f), texFire);
			
			
				// The launcher can be selected only while rockets remain. Its label puts the
				// remaining count over a fixed 30.
				if(GUI.Button(new Rect(SH*0.02f,SH*0.133f,SH*0.23f,SH*0.116f),"",texRL) && counterRL > 0)
				{
					SelWeapon = WEAPON_RL;
					changeWeapon();
				}
				GUI.Label(new Rect(SH*0.14f,SH*0.215f,SH*0.25f,SH*0.25f),counterRL+"/30",guiSkin.customStyles[0]);
				if(GUI.Button(new Rect(SH*0.02f,SH*0.302f,SH*0.23f,SH*0.116f),"",texSecGun))
				{
					SelWeapon = WEAPON_GUN;
					changeWeapon();
				}
				// Shows rounds in the magazine over the reserve that ReloadWeapon draws from.
				GUI.Label(new Rect(SH*0.095f,SH*0.385f,SH*0.25f,SH*0.25f),playerGunBurst+"/"+countReload,guiSkin.customStyles[0]);
				
				if(GUI.Button(new Rect(SH*0.02f,SH*0.472f,SH*0.23f,SH*0.116f),"",texDifGun))
				{
					SelWeapon = WEAPON_TT;
					changeWeapon();
				}
				// The pistol shows an infinity sign because ReloadWeapon refills it without using
				// any reserve.
				GUI.Label(new Rect(SH*0.15f,SH*0.555f,SH*0.25f,SH*0.25f),DplayerGunBurst+"/",guiSkin.customStyles[0]);
				GUI.Label(new Rect(SH*0.205f,SH*0.550f,SH*0.25f,SH*0.25f),"∞",guiSkin.customStyles[1]);
		}	
			
			// At exactly 1000 health, the bar uses currentHealth on a 100 scale; otherwise it uses
			// playerHealth out of 1000. With SH = 1000 the width is 332, so 500 health gives
			// 500/1000 × 332 / 1.18 ≈ 141 pixels.
			float btnHealthLength;
			if(SPlayerProperties.playerHealth == 1000)
			{
				btnHealthLength = (currentHealth/100*btnHealthWidth/1.18f);
			}
			else
			{
				currentHealth = SPlayerProperties.playerHealth;
				btnHealthLength = (currentHealth/1000*btnHealthWidth/1.18f);
			}
			
			
			// The fill is drawn first and the frame over it, because later GUI draws appear on
			// top.
			GUI.DrawTexture(new Rect(SH*0.059f,btnHealthY+btnHealthY*1.8f,btnHealthLength, btnHealthHeight - btnHealthHeight*1.60f), clockFG ,ScaleMode.StretchToFill, true, 0);
			GUI.DrawTexture(new Rect(btnHealthX , btnHealthY, btnHealthWidth, btnHealthHeight), clockBG,ScaleMode.StretchToFill, true, 0);
			
			// Pause comes from the button or from Escape, which Unity also reports for the Android
			// back key.
			if(SPlayerProperties.playerHealth > 0 && !isPause)
			if( GUI.Button(new Rect(SW - SH*0.119f, SH*0.020f,SH*0.108f,SH*0.108f), "",texPause) ||Input.GetKeyDown(KeyCode.Escape))
			{
				isPause = true;
				if(isAdsPause)
					isAdsPause = false;
			}
			// The pause panel appears only while the player is alive and
			// CharacterEnemyAI.isCheckPointsClear is false. It also mutes the helicopter.
			if(isPause && SPlayerProperties.playerHealth > 0 && !CharacterEnemyAI.isCheckPointsClear)
			{
				print("is pause");
				if(GameObject.Find("Apache(Clone)"))
				(GameObject.Find("Apache(Clone)").GetComponent(typeof(AudioSource)) as AudioSource).enabled = false;
				
				
				// Sizes the skin's horizontal slider to match the health bar.
				guiSkin.horizontalSlider.fixedWidth = btnHealthWidth ;
				guiSkin.horizontalSlider.fixedHeight = btnHealthHeight ;
				guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth * 0.1f;
				guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight ;
			
				GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.1f,Screen.width*0.6f,Screen.height*0.74f), texBGPause);
				
/*--------------------------- resume*/
				if( GUI.Button(new Rect(SW*0.42f,SH*0.2f,Screen.width*0.15f,Screen.height*0.2f), "",guiSkin.customStyles[5]))
				{
					isPause = false;
					isAdsPause = true;
				}
				
				/*---------------restart btn--------------*/
				if(GUI.Button(new Rect(SW*0.42f,SH*0.4f,Screen.width*0.15f,Screen.height*0.2f), "" ,guiSkin.customStyles[6]))
				{
					// isPause is static and so would outlive the reloaded scene; Start also clears
					// it.
					StartCoroutine(Load());
					isPause = false;
					Application.LoadLevel(Application.loadedLevel);
					isAdsPause = true;
				}
				
				/*-----------------menu btn----------------*/
				if(GUI.Button(new Rect(SW*0.42f,SH*0.6f,Screen.width*0.15f,Screen.height*0.2f), "" ,guiSkin.customStyles[7]))
				{
					StartCoroutine(Load());
					isPause = false;
					Application.LoadLevel(0);
					isAdsPause = true;
				}
			}
	
	}
	
	/*Used to shake camera when player fires*/
	public IEnumerator CameraJerk()
				{
					// With the machine gun, the fire animation and sound play on each call, but a
					// round is spent and checkHit started only while the magazine holds rounds.
					if(SelWeapon == WEAPON_GUN)
					{
						SPlayerProperties.GunMachine.animation.Play("Fire");
						AudioSource.PlayClipAtPoint(FireSound,transform.position);
						if(playerGunBurst > 0)
							{
								playerGunBurst --;	
								StartCoroutine(checkHit());
								Vector3 position = character.transform.position;
								// Lifts the character 0.05 above this object's height. Update
								// undoes this once the gun animation ends.
								position.y = transform.position.y+0.05f;
								character.transform.position = position; 
							}
						// Reloads only when the magazine is empty, the reserve is above zero and
						// no reload timer is running.
						if(!(Time.time <= timeReload) && playerGunBurst<=0 && countReload > 0)
							ReloadWeapon();
							
					}
					
					if(SelWeapon == WEAPON_TT && !(Time.time <= DFireTime))
					{
						// DFireTime is truncated to whole seconds, so the wait depends on when the
						// shot falls: a shot at 3.6 s sets it to 4.
						DFireTime = (int)(Time.time + 0.5f);
						if(DplayerGunBurst > 0)
						{
							SPlayerProperties.GunTT.animation.Play("TTFire");
							AudioSource.PlayClipAtPoint(TTFireSound,transform.position);
							StartCoroutine(checkHit());
							Vector3 position = character.transform.position;
							position.y = transform.position.y+0.5f;
							character.transform.position = position;
							DplayerGunBurst--;
						}
						// The pistol reloads as soon as its eight rounds are gone.
						if(DplayerGunBurst <= 0)
							ReloadWeapon();
					}
					
					if(SelWeapon == WEAPON_RL)
					{
						// A rocket is counted on every call, before rlGunBurst is checked. The
						// clone is pushed with a force of 5000 along this object's forward axis.
						counterRL --;
						prefebRLPartical.gameObject.SetActive(true);
						prefebRL = (GameObject)Instantiate(rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);
						prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(0,0,5000)));
						if(rlGunBurst > 0)
						{
							StartCoroutine(checkHit());
							AudioSource.PlayClipAtPoint(RLFireSound,transform.position);
							Vector3 position = character.transform.position;
							position.y = transform.position.y+0.05f;
							character.transform.position = position;
							rlGunBurst--;
						}
						// rlGunBurst holds one rocket per load, so every shot reloads. The
						// template is hidden for one second and then shown again.
						if(rlGunBurst <= 0)
						{
							rlRocket.gameObject.SetActive(false);
							ReloadWeapon();
							yield return new WaitForSeconds(1);
							rlRocket.gameObject.SetActive(true);
						}
						// This runs after the one-second wait, so the template stays hidden once
						// the last rocket is spent.
						if(counterRL == 0)
							rlRocket.gameObject.SetActive(false);
					}
				}
	/*Used to reload weapon*/
	public void ReloadWeapon()
				{
					if(SelWeapon == WEAPON_GUN)
					{
						AudioSource.PlayClipAtPoint(ReloadSound,transform.position);
						SPlayerProperties.GunMachine.animation.Play("Reload");
						// The lock lasts from 3 to 4 seconds because of truncation: at Time.time
						// 12.7 the value is 16, so the gun is locked for 3.3 s.
						timeReload = (int)(Time.time + 4);  
						isReloadSec = true;
						// Each reload moves 30 rounds from the reserve, taking 90 to 60, 30 and 0.
						// At 0, CameraJerk no longer reloads.
						countReload = countReload - 30;
						playerGunBurst = 30;
					}
					
					if(SelWeapon == WEAPON_TT)
					{
						SPlayerProperties.GunTT.animation.Play("TTReload");
						// The pistol refills to 8 with no reserve, which is why its label shows
						// infinity.
						DplayerGunBurst = 8;
					}
					
					if(SelWeapon == WEAPON_RL)
					{
						// Hides the rocket trail particle and allows one more rocket.
						prefebRLPartical.gameObject.SetActive(false);
						rlGunBurst = 1;
					}
					
				}
	/* Used to check if we are hit or not and Play Playerfire animetion */
	public IEnumerator checkHit()
	{
		// The ray goes through the screen centre (0.5, 0.5) of Camera.main, where the crosshair
		// sits. The result is kept in the hit field, which heliHit reads.
		Ray ray = Camera.main.ViewportPointToRay (new Vector3(0.5f, 0.5f, 0));
		if (Physics.Raycast(ray, out hit)) 
		{
			if(SelWeapon == WEAPON_GUN || SelWeapon == WEAPON_TT)
			{	
				if(hit.collider.tag == "Enemy1")
				{
					GameObject fireEffect = (GameObject)Instantiate(prefebFireEffect, hit.point, transform.rotation);
					Destroy(fireEffect,0.25f);
					// enemyPower is a single counter on the player, not one per enemy, and is set
					// back to 2 after each kill.
					enemyPower--;
					hit.collider.gameObject.animation.Play("StandingGetHit");
					hit.collider.gameObject.animation.CrossFade("Recovery_knocked_backward",1.2f);
					if(enemyPower == 0){
						
						// Random.Range with integer bounds excludes the upper bound, so it returns
						// 0 or 1 and picks between the two death animations.
						int randomAnim = Random.Range (0, 2);
						if(randomAnim == 1)
						{
							hit.collider.gameObject.animation["Dayingonbelt"].speed = 2; 
							// The higher layer lets the death animation take precedence over the
							// hit and recovery animations on lower layers.
							hit.collider.gameObject.animation["Dayingonbelt"].layer = 2;
							hit.collider.gameObject.animation.Play("Dayingonbelt");
							Destroy(hit.collider.gameObject,1.5f);
						}
						else
						{
							hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
							hit.collider.gameObject.animation.Play("Daying_on_back" );
							Destroy(hit.collider.gameObject,1);
						}
						enemyPower=2;
					}
				}
				else if(hit.collider.tag == "Container")
				{
						GameObject metalEffect = (GameObject)Instantiate(prefebMetal, hit.point, transform.rotation);
						AudioSource.PlayClipAtPoint(metalSound,transform.position);
						Destroy(metalEffect,0.25f);
							
				}
				else if(hit.collider.tag == "Health")
				{
					hit.collider.gameObject.SetActive(false);
					// A pickup sets health to 1000, the value the health bar treats as full, and puts
					// the bar's currentHealth back on its 100 scale.
					SPlayerProperties.playerHealth = 1000;
					currentHealth = 100;
				}
				else if(hit.collider.tag == "Tower" || hit.collider.tag == "HouseObject")
				{
					GameObject woodEffect = (GameObject)Instantiate(prefebWood, hit.point, transform.rotation);
					Destroy(woodEffect,0.75f);
				}
				else if(hit.collider.tag == "Heli")
				{
					heliHit();
				}
				else if(hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged")
				{
					GameObject terrainEffect = (GameObject)Instantiate(prefebTerrain, hit.point, transform.rotation);
					Destroy(terrainEffect,0.75f);
				}
			}	
			
			// A rocket reacts to the hit tag after a delay, keeping its own copy of the hit data
			// for the explosion.
			if(SelWeapon == WEAPON_RL)
			{	
				
					GameObject explosion = null;
					// A later shot overwrites hit during the wait, so this shot's hit is kept.
					RaycastHit rocketHit = hit;
					
				if(hit.collider.tag == "Enemy1" || hit.collider.tag== "MiniTank")
				{
					// The explosion waits 0.5 s (1 s for containers) after the ray hit.
					yield return new WaitForSeconds(0.5f);
					explosion = (GameObject)Instantiate(prefabExplosion, rocketHit.point, transform.rotation);
					Destroy(explosion, 2);
					Destroy(prefebRL, 1);
					
					// Removes the enemy or tank that the ray hit.
					Destroy(rocketHit.collider.gameObject);
				}
				else if(hit.collider.tag == "Heli")
				{
					yield return new WaitForSeconds(0.5f);
					explosion = (GameObject)Instantiate(prefabExplosion, rocketHit.point, transform.rotation);
					Destroy(explosion, 2);
					Destroy(prefebRL, 1);
					// Removes the helicopter found by name, not the object behind the hit
					// collider.
					GameObject heli = GameObject.Find("Apache(Clone)");
					Destroy(heli);
				}
				else if(hit.collider.tag == "Container")
				{
					yield return new WaitForSeconds(1);
					// The container explosion is shifted 10 units along world z from the hit
					// point.
					explosion = (GameObject)Instantiate(prefabExplosion, rocketHit.point+new Vector3(0,0,10), transform.rotation);
					Destroy(explosion, 2);
					Destroy(prefebRL, 1);
				}
				else if(hit.collider.tag == "Tower" ||hit.collider.tag == "Untagged" || hit.collider.tag == "Terrain")
				{
					yield return new WaitForSeconds(0.5f);
					explosion = (GameObject)Instantiate(prefabExplosion, rocketHit.point, transform.rotation);
					Destroy(explosion, 2);
					Destroy(prefebRL, 1);
				}
				
			}	
		}
		
	}
	/// <summary>
	/// Hides all three guns, then shows the selected one. The machine gun and pistol appear only
	/// once the machine gun reload timer has ended, and only their choice is saved to the
	/// SelectedGun preference.
	/// </summary>
	public void changeWeapon()
					{
					
						SPlayerProperties.GunTT.SetActive(false);
						SPlayerProperties.GunMachine.SetActive(false);
						SPlayerProperties.RL.SetActive(false);
						isRL=false;
							if(SelWeapon == WEAPON_RL)
								{	
									isRL =true;
									
									SPlayerProperties.RL.SetActive(true);
								}
								
							if(SelWeapon == WEAPON_GUN && !(Time.time <= timeReload))
								{
									
									PlayerPrefs.SetInt("SelectedGun", 2);
									PlayerPrefs.Save();
									
									SPlayerProperties.GunMachine.SetActive(true);
								}
							if(SelWeapon == WEAPON_TT && !(Time.time <= timeReload))
								{
									
									PlayerPrefs.SetInt("SelectedGun", 1);
									PlayerPrefs.Save();
									
									SPlayerProperties.GunTT.SetActive(true);
								}
					}
					public IEnumerator Load() {
			// These lines run within StartCoroutine's first step, before the caller's LoadLevel
			// line. Handheld only shows an indicator on mobile platforms.
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
   			Handheld.StartActivityIndicator();
			yield return new WaitForSeconds(0);
		}
}
