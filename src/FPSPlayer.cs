using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// Health below 1 counts as dead: ApplyDamage and HealPlayer both return at once from that state,
/// so the lost screen is shown only on the killing hit.
/// </summary>
public class FPSPlayer : MonoBehaviour
{
	//A class that is the core component of the FPS controller. This script should
	//be attached to the root object of the player character, and will provide many
	//public variables that other scripts and objects will require in order to function.
	
	public AimController AC;
	//Component Cache Properties - These are set in Awake to allow other scripts to get to the 
	//most commonly required object components quickly. The ammo script needs to access both the 
	//IronSight script and the FPSWalker, and this is the easiest way to do this.
	//For the Awake function to have time to collect the components, ALL other scripts must use 
	//the Start function rather than the Awake function. This also allows you to overwrite the default 
	//cached component defined by Awake in the inspector.
	[HideInInspector]public Ironsights IronsightsComponent; //Cached reference to attached Ironsights component
	[HideInInspector]public InputControl InputComponent; //Cached reference to attached Input component
	[HideInInspector]public FPSRigidBodyWalker FPSWalkerComponent; //Cached reference to attached FPSWalker component
	[HideInInspector]public PlayerWeapons PlayerWeaponsComponent; //Cached reference to attached PlayerWeapons component
	[HideInInspector]public WorldRecenter WorldRecenterComponent; //Cached reference to attached WorldRecenter component
	[HideInInspector]public WeaponBehavior WeaponBehaviorComponent; //Cached reference to attached WeaponBehavior component
	[HideInInspector]public SmoothMouseLook MouseLookComponent; //Cached reference to FPS Camera's SmoothMouseLook component
	[HideInInspector]public WeaponEffects WeaponEffectsComponent; //Cached reference to FPS Weapon's effects component
	[HideInInspector]public GameObject[] children; //The child game objects of the FPS controller
	
	[HideInInspector]public GameObject weaponCameraObj; //The weapon camera game object - This has to be the second Object under the main Camera object
	[HideInInspector]public GameObject weaponObj; //The weapon game object - This has to be the first game object under the main Camera object
	[HideInInspector]public GameObject painFadeObj; //The blood screen prefab
	[HideInInspector]public GameObject levelLoadFadeObj; //The level load screen fade prefab
	[HideInInspector]public GameObject PickUpGuiObj; //The pickup icon prefab
	[HideInInspector]public GameObject PickUpGuiObjGuiObjInstance; //The instantiated pickup icon reference
	[HideInInspector]public GameObject CrosshairGuiObj; //The crosshair prefab
	[HideInInspector]public GameObject CrosshairGuiObjInstance; //The instantiated crosshair reference
	
	[HideInInspector]private AudioSource[]	aSources;
	
	private Transform mainCamTransform; //A cached reference to the Player Camera's Transform for moving objects to player's postion etc
	//Health and Energy Properties - Increase health and energy total values to make the player more durable
	public float hitPoints = 100.0f; //Current hit points
	public float maximumHitPoints = 100.0f; //Global maximum hit points
	public float Armor = 0.0f;
	private float maxArmor = 0.0f;
	//Pain Screen Default Values
	private float gotHitTimer = -1.0f; //Used to prevent too many pain sounds at once
	public Texture2D painTexture; //The pain texture
	private Color painFadeColor; //The pain color
	private Color PainColor = new Color(0.221f, 0.0f, 0.0f, 0.44f); //The Default pain color
	public float painScreenKickAmt = 0.016f; //The Default pain screen kick strength - modifies damage
		
	//Bullet Time Properties
	private float pausedTime = 0.0f; //The amount of time the player has been in bullet time - not supported in preview
	[HideInInspector]public bool bulletTimeActive = false; //Is bullettime currently active?
	public float bulletTimeSpeed = 0.35f; //Bullet time speed percentage
	public bool allowBulletTime = true; //Can this player enter bullettime?
	
	//Zoom Properties
	private float zoomStopTime = 0f;
	[HideInInspector]public bool zoomed = false; //Has the player zoomed in?
	private bool zoomStartState = false; //When zoom button is pressed should be true - otherwise should be false
	private float zoomStart = -2.0f; //Zoom time help variable
	private float zoomEnd = 0.0f; //Zoom time help variable
	private bool zoomEndState = false; //Used to start and stop zoom time help variable
	private bool zoomBtnState = true; //Can the zoom option be used?
	private float zoomDelay = 0.4f; //Based off of the selected zoom mode, either 0 for hold mode or 999 for toggle mode
	public Texture2D zoomTexture; //The zoom texture for use with rifle scopes etc
	
	//Pre v1.2 Variables
	public bool crosshairEnabled = true; //Should we show the crosshair reticle?
	private bool crosshairVisibleState = true; //Should we really show the crosshair reticle?
	public Texture2D aimingReticle; //The default aiming crosshair
	private bool crosshairTextureState = false; //True = pickup reticle shown, False = aiming reticle shown
	public bool useSwapReticle = true; //Should we show the swap weapons icon (2 cross arrows)?
	public LayerMask rayMask; //Used to determine which objects the pickups raycast can reach
	public Texture2D pickupReticle; //The default green reticle for pickup objects
	public Texture2D swapReticle; //The default reticle for swapping weapons
	public Texture2D noPickupReticle; //The default red reticle for unusable items
	private Color pickupReticleColor = Color.white; //The alpha setting for the icon - default is full transparency
	private Color reticleColor = Color.white; //The alpha setting for the icon - default is full transparency
	private Texture2D pickupTex; //The default pickup texture
	private bool pickUpBtnState = true; //Is the icon even needed?
	[HideInInspector]public bool restarting = false; //Used to filter out errors in the console when the level restarts
	
	//Sound Effects - Assign sound effects to the scripts in the inspector
	public AudioClip painLittle; //Pain sound for taking little to no damage
	public AudioClip painBig; //Pain sound for taking extreme lots of damage
	public AudioClip painDrown; //Pain sound for drowning while holding breath
	public AudioClip gasp; //Gasping sound played when coming up for air
	public AudioClip catchBreath; //The short inhale after breath running out
	public AudioClip die; //Say what? Played when player is killed
	public AudioClip dieDrown; //Played when killed while holding breath
	public AudioClip jumpfx;
	public AudioClip enterBulletTimeFx; //The sound played when entering bullet time
	public AudioClip exitBulletTimeFx; //The sound played when exiting bullet time
	
	public Text HitPointLabel;
	public Image HitPointSlider;
	
	public Text ArmorLabel;
	public Image ArmorSlider;

	public Transform TARGET;
	
	private GamePlay GAME;
	public GUIInGame GUIGame;

	[SerializeField]private GameObject healEff;
	/// <summary>
	/// OnEnable runs before Start, so GamePlay already knows this walker and target, and the player
	/// stands at PlayerStart before Start runs.
	/// </summary>
	void OnEnable ()
	{
		GUIGame.CreatGame ();
		GAME = GameObject.FindGameObjectWithTag ("GamePlay").GetComponent<GamePlay>();
		FPSWalkerComponent = GetComponent<FPSRigidBodyWalker>();
		GAME.ControlWalkerPlayer = FPSWalkerComponent;
		GAME.TargetPlayer = TARGET;
		
		transform.position = GAME.PlayerStart.position;
		
		Camera.main.transform.rotation = GAME.PlayerStart.rotation;
	}

	void Start () 
	{
		Player p = new Player ();
		p.init ();

		AccessoriesWrapper acc = new AccessoriesWrapper ();

		hitPoints = p.HP + acc.getTotalHPBonus ();
		float bonusPerCenSkill = DataHelper.ins.LEFF.getTotalBonusHp ();
		// Max health is base HP plus accessory HP, raised by the skill bonus percent. For example
		// 100 + 20 with a 10 percent bonus gives 120 + 10/100*120 = 132. Health starts full.
		maximumHitPoints = hitPoints = hitPoints + bonusPerCenSkill/100*hitPoints;
		hitPoints = maximumHitPoints;

		Armor = DataHelper.ins.getArmor ();

		Armor += p.getAllArmor ();
		// maxArmor is fixed at the spawn value and armor here only falls, so the armor bar
		// fraction starts at 1 and only drops.
		maxArmor = Armor;
		mainCamTransform = Camera.main.transform;
		IronsightsComponent = GetComponent<Ironsights>();
		InputComponent = GetComponent<InputControl>();
		FPSWalkerComponent = GetComponent<FPSRigidBodyWalker>();
		PlayerWeaponsComponent = weaponObj.GetComponent<PlayerWeapons>();
		WorldRecenterComponent = GetComponent<WorldRecenter>();
		MouseLookComponent = mainCamTransform.parent.transform.GetComponent<SmoothMouseLook>();
		WeaponEffectsComponent = weaponObj.GetComponent<WeaponEffects>();
		
		GameObject.FindGameObjectWithTag ("GamePlay").GetComponent<GamePlay> ().ControlWalkerPlayer = FPSWalkerComponent;
		GameObject.FindGameObjectWithTag ("GamePlay").GetComponent<GamePlay> ().TargetPlayer = TARGET;

		// Start always puts time back to normal speed, whatever scale was left set before.
		Time.timeScale = 1.0f;
		// ignore collisions between secondary floor collider and walker	
		Physics.IgnoreLayerCollision(11, 12);
		Physics.IgnoreLayerCollision(12, 12);
		Physics.IgnoreLayerCollision(11, 9);
		Physics.IgnoreLayerCollision(9, 13);
		Physics.IgnoreLayerCollision(8, 2);
		Physics.IgnoreLayerCollision(8, 13);
		Physics.IgnoreLayerCollision(8, 12);
		Physics.IgnoreLayerCollision(8, 11);
		Physics.IgnoreLayerCollision(8, 10);
		Physics.IgnoreLayerCollision(8, 9);

		GameObject FadeOut = Instantiate (levelLoadFadeObj) as GameObject;	
		FadeOut.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2.0f, true);

		// GUITexture positions are in viewport space, so (0.5, 0.5) centres the crosshair.
		CrosshairGuiObjInstance = Instantiate(CrosshairGuiObj, new Vector3(0.5f, 0.5f, 0), transform.rotation) as GameObject;
		CrosshairGuiObjInstance.GetComponent<GUITexture>().enabled = false;
		CrosshairGuiObjInstance.GetComponent<GUITexture>().texture = aimingReticle;
		// Square inset 2/9 of the screen height, centred on the object. Integer division applies,
		// so at height 1080 it is 240 px wide with a -120 px offset.
		CrosshairGuiObjInstance.GetComponent<GUITexture>().pixelInset = new Rect(-Screen.height/9, -Screen.height/9, Screen.height*2/9, Screen.height*2/9);
		pickupReticleColor.a = 0.5f;

		if(crosshairEnabled)
		{			
			reticleColor.a = 0.5f;
			AC.target.SetActive(true);
		}

		else
		{
			reticleColor.a = 0;
			AC.target.SetActive(false);
			CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
		}

		if (hitPoints > 0) {
			HitPointLabel.text = Mathf.Round (hitPoints).ToString () + "/" + Mathf.Round (maximumHitPoints).ToString ();
			HitPointSlider.fillAmount = hitPoints / maximumHitPoints;
		} else {
			HitPointLabel.text = Mathf.Round (hitPoints).ToString () + "/" + Mathf.Round (maximumHitPoints).ToString ();
			HitPointSlider.fillAmount = 0f;
		}

		ArmorLabel.text = Mathf.Round (Armor).ToString () + "/" + Mathf.Round (maxArmor).ToString ();
		ArmorSlider.fillAmount = Armor/maxArmor;
	}
	
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.L)) {
			GameObject gun = GameObject.FindGameObjectWithTag ("gun");

			GameObject heal = (GameObject)Instantiate (healEff, gun.transform.position, transform.rotation);
			heal.transform.parent = gun.transform;
		}

		//Set Zoom Mode
		switch(IronsightsComponent.zoomMode)
		{
		case Ironsights.zoomType.both: //Both
			zoomDelay = 0.4f;
			break;
			
		case Ironsights.zoomType.hold: //Hold
			zoomDelay = 0.0f;
			break;
			
		case Ironsights.zoomType.toggle: //Toggle
			zoomDelay = 999.0f;
			break;
		}
		//Script cache: Cached to prevent performance hit from having 7 or so past weapon classes with the same name butu the current weapon's values
		WeaponBehavior weaponBehaviorComponent = PlayerWeaponsComponent.CurrentWeaponBehaviorComponent;
		//Restart the level
		if(InputComponent.restartHold)
		{
			Time.timeScale = 1.0f;
			GameObject FadeOut = Instantiate (levelLoadFadeObj) as GameObject;	
			FadeOut.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2.0f, false);
			restarting = true;
			
			//Disable this and all child components in the event that some might be forgotten
			foreach (GameObject thing in children)
			{
				Component[] TheseScripts = thing.GetComponentsInChildren<MonoBehaviour>();
				foreach (Component script in TheseScripts)
				{
					MonoBehaviour script2bPaused; // The script you would like to manually switch off.
					script2bPaused = script as MonoBehaviour;
					
					if (script2bPaused)
					{
						script2bPaused.enabled = false;
					}
				}
			}
			
		}
		//If player holds zoom button, begin zoom
		if ((InputComponent.zoomHold)&&(weaponBehaviorComponent.canZoom)&&(!IronsightsComponent.reloading)&&(!FPSWalkerComponent.proneMove)&&(!FPSWalkerComponent.hideWeapon))
		{
			if (!zoomStartState)
			{
				zoomStart = Time.time;
				zoomStartState = true;
				zoomEndState = false;
				// zoomStart was just set to now and zoomEnd is an earlier release time, so this
				// difference is never positive and every new press flips the zoom state.
				if ((zoomEnd - zoomStart) < zoomDelay * Time.timeScale) //Zoom held down less than the specified delay, zoom toggled
				{
					if (zoomed == false)
					{
						zoomed = true;
					}
					else
					{
						zoomed = false;
					}
				}
			}			
		}
		else //If zoom no longer held, zoom time stops
		{
			if (!zoomEndState)
			{
				zoomEnd = Time.time;
				zoomEndState = true;
				zoomStartState = false;
				
				// A release ends the zoom only if the press lasted longer than the delay. In
				// "both" mode a 0.6 s hold unzooms on release, while a 0.2 s tap stays zoomed
				// until the next press. Hold mode (0) always unzooms and toggle mode (999) never
				// does. The delay is scaled by timeScale because Time.time is scaled: at 0.35
				// speed, 0.4 becomes 0.14 game seconds, which is still 0.4 real seconds.
				if ((zoomEnd - zoomStart) > zoomDelay * Time.timeScale)
				{
					zoomed = false;
				}
			}
		}
		
		// Going prone drops the zoom and marks the button as released, so the next press starts a
		// fresh toggle.
		if(FPSWalkerComponent.proneMove)
		{
			zoomEndState = true;
			zoomStartState = false;
			zoomed = false;
		}
		
		//Enable weapon mesh and disable arms when zoomed
		if (zoomed == true)
		{
			zoomBtnState = false;
		}
		else if (zoomBtnState == false)
		{
			// The moment the zoom ends is kept so the crosshair reappears only 0.2 s later (see
			// the check below).
			zoomStopTime = Time.time;
			zoomBtnState = true;
		}

		if(IronsightsComponent.reloading || zoomed)
		{	
			if (weaponBehaviorComponent.meleeSwingDelay == 0.0f && !weaponBehaviorComponent.unarmed)
			{
				if (crosshairVisibleState == true)
				{
					CrosshairGuiObjInstance.GetComponent<GUITexture>().enabled = false;
					AC.target.SetActive(false);
					crosshairVisibleState = false;
				}
				if (zoomed)
				{
					// A zoom FOV of 15 or less counts as a scope. The overlay is 16:9 at full
					// screen height and centred: at height 1080 the rect is (-960, -540, 1920,
					// 1080).
					if(weaponBehaviorComponent.zoomFOV <= 15)
					{
						CrosshairGuiObjInstance.GetComponent<GUITexture>().pixelInset = new Rect(-Screen.height*16f/18f, -Screen.height/2f, Screen.height*16f/9f, Screen.height);
						CrosshairGuiObjInstance.GetComponent<GUITexture>().texture = zoomTexture;	
						AC.target.SetActive(false);
						AC.target.GetComponent<Image>().enabled = false;
						CrosshairGuiObjInstance.GetComponent<GUITexture>().enabled = true;
					}
					crosshairVisibleState = false;
				}
				else if (!zoomed)
				{
					CrosshairGuiObjInstance.GetComponent<GUITexture>().enabled = false;
					AC.target.SetActive(false);
					crosshairVisibleState = false;
				}
			}
		}
		else if (!IronsightsComponent.reloading)
		{
			// The crosshair returns only when the clip is full, or when the last reload's start
			// plus its duration has passed.
			if (((weaponBehaviorComponent.bulletsPerClip != weaponBehaviorComponent.bulletsToReload) 
			     && ((weaponBehaviorComponent.reloadLastStartTime + weaponBehaviorComponent.reloadLastTime) < Time.time)) 
			    || (weaponBehaviorComponent.bulletsPerClip == weaponBehaviorComponent.bulletsToReload))
			{
				if (!crosshairVisibleState && (zoomStopTime + 0.2f) < Time.time)
				{
					CrosshairGuiObjInstance.GetComponent<GUITexture>().texture = aimingReticle;	
					AC.target.GetComponent<Image>().enabled = true;
					CrosshairGuiObjInstance.GetComponent<GUITexture>().pixelInset = new Rect(-Screen.height/9, -Screen.height/9, Screen.height*2/9, Screen.height*2/9);

					CrosshairGuiObjInstance.GetComponent<GUITexture>().enabled = false;
					AC.target.SetActive(true);
					crosshairVisibleState = true;
				}
			}		
		}
		if (crosshairEnabled)
		{
			if (weaponBehaviorComponent.showAimingCrosshair)
			{
				// Zoomable weapons with a zoom FOV of 40 or less get a fully opaque reticle; all
				// others get half alpha.
				if (weaponBehaviorComponent.canZoom && (weaponBehaviorComponent.zoomFOV <= 40))
				{
					reticleColor.a = 1f;
					AC.target.SetActive(true);
				}
				else
				{
					reticleColor.a = 0.5f;
					AC.target.SetActive(true);
				}
				CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
			}
			else if (!weaponBehaviorComponent.showAimingCrosshair)
			{
				if (weaponBehaviorComponent.canZoom)
				{
					if (!crosshairVisibleState)
					{
						reticleColor.a = 1f;
						AC.target.SetActive(true);
					}
					else if (crosshairVisibleState)
					{
						reticleColor.a = 0f;
						AC.target.SetActive(false);
					}
				}
				else
				{
					reticleColor.a = 0f;
					AC.target.SetActive(false);
				}
				CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
			}
		}
		else
		{
			reticleColor.a = 0f;
			AC.target.SetActive(false);
			CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
		}
		if (!IronsightsComponent.reloading && !weaponBehaviorComponent.lastReload && !PlayerWeaponsComponent.switching && !FPSWalkerComponent.holdingObject)
		{
			// Pickups are only probed when not sprinting forward and at least 0.4 s after
			// sprinting stopped.
			if (!FPSWalkerComponent.canRun || (FPSWalkerComponent.inputY == 0))
			{
				if (FPSWalkerComponent.sprintStopTime + 0.4f < Time.time)
				{
					RaycastHit objectHit;
					// After normalising, the direction is just the camera's forward vector. The
					// reach is 2.1 plus the height modifier, and only rayMask layers are hit.
					if (Physics.Raycast (mainCamTransform.position, (((mainCamTransform.position + (mainCamTransform.forward * (5.0f + (FPSWalkerComponent.playerHeightMod * 0.25f)))) - mainCamTransform.position)).normalized, out objectHit, (2.1f + FPSWalkerComponent.playerHeightMod), rayMask))
					{
						Transform theTransform;			
						theTransform = objectHit.collider.transform;
						if (theTransform.gameObject.tag == "Usable")
						{
							// pickUpBtnState is false on any frame after one where use was held
							// (see the end of Update). So a pickup fires only on the first frame
							// of a press, not on every frame while held.
							if (pickUpBtnState && InputComponent.useHold)
							{
								theTransform.SendMessageUpwards("PickUpItem", SendMessageOptions.DontRequireReceiver);
								theTransform.SendMessageUpwards("ActivateObject", SendMessageOptions.DontRequireReceiver);
								pickUpBtnState = false; //Ignore this pickup in the future?
								FPSWalkerComponent.cancelSprint = true; //Cancel sprint if picking up an item
								
							}
							if (pickUpBtnState) //Is this pickup touchable?
							{
								if (theTransform.gameObject.GetComponent<WeaponPickup>()) //This is if the pickup is a weapon
								{
									// weaponNumber is used as an index into weaponOrder, so it
									// must lie within that array.
									WeaponBehavior WB = PlayerWeaponsComponent.weaponOrder[theTransform.gameObject.GetComponent<WeaponPickup>().weaponNumber].GetComponent<WeaponBehavior> (); //Stores the picked up weapon's weapon behavior class for when we need more info
									WeaponPickup WeaponPickupClass = theTransform.gameObject.GetComponent<WeaponPickup>(); //Stores the current pickup component in an easy to reference class
									
									//Weapon maximum was reached and touched weapon is not already owned
									if (((PlayerWeaponsComponent.totalWeapons == PlayerWeaponsComponent.maxWeapons) && WB.addsToTotalWeaps))
									{
										if ((!WB.haveWeapon) && (!WB.dropWillDupe))
										{
											if (!useSwapReticle)
											{
												if (WeaponPickupClass.weaponPickupReticle)
												{
													pickupTex = WeaponPickupClass.weaponPickupReticle;
												}
												else
												{
													pickupTex = pickupReticle;
												}
											}
											else
											{
												pickupTex = swapReticle;
											}
										}
										else
										{
											if (!WeaponPickupClass.removeOnUse)
											{
												pickupTex = noPickupReticle;
											}
											else
											{
												if (WeaponPickupClass.weaponPickupReticle)
												{
													pickupTex = WeaponPickupClass.weaponPickupReticle;
												}
												else
												{
													pickupTex = pickupReticle;
												}
											}
										}
									}
									//Weapon maximum was not reached or touched weapon is already owned
									else
									{
										// Slots are free or the weapon adds no slot. An owned or
										// duplicating weapon that stays in the world shows the red
										// reticle.
										if (((WB.haveWeapon) || (WB.dropWillDupe)) && (!WeaponPickupClass.removeOnUse))
										{
											pickupTex = noPickupReticle;
										}
										else
										{
											if (WeaponPickupClass.weaponPickupReticle)
											{
												pickupTex = WeaponPickupClass.weaponPickupReticle;
											}
											else
											{
												pickupTex = pickupReticle;
											}
										}
									}
								}
								else if (theTransform.gameObject.GetComponent<HealthPickup>())
								{
									HealthPickup HealthPickupClass = theTransform.gameObject.GetComponent<HealthPickup>();
									if (HealthPickupClass.healthPickupReticle)
									{
										pickupTex = HealthPickupClass.healthPickupReticle;
									}
									else
									{
										pickupTex = pickupReticle;
									}
								}
								else if (theTransform.gameObject.GetComponent<AmmoPickup>())
								{
									AmmoPickup AmmoPickupClass = theTransform.gameObject.GetComponent<AmmoPickup>();
									if (AmmoPickupClass.ammoPickupReticle)
									{
										pickupTex = AmmoPickupClass.ammoPickupReticle;
									}
									else
									{
										pickupTex = pickupReticle;
									}
								}
								else
								{
									pickupTex = pickupReticle;
								}
							}	
							// The pickup reticle is reapplied every frame while a usable object is
							// in reach. The branches below only switch back when the pickup
							// reticle is currently shown.
							UpdateReticle(false);
								
						}
						else if (crosshairTextureState)
						{
							UpdateReticle(true);
						}
					}
					else if (crosshairTextureState)
					{
						UpdateReticle(true);
					}
				}
				else if (crosshairTextureState)
				{
					UpdateReticle(true);
				}
			}
			else if (crosshairTextureState)
			{
				UpdateReticle(true);
			}
		}
		else if (crosshairTextureState)
		{
			UpdateReticle(true);
		}
		
		if (InputComponent.useHold)
		{
			pickUpBtnState = false;
		}
		else
		{
			pickUpBtnState = true;
		}
		
	}
	//Update texture for pickup reticle
	void UpdateReticle (bool reticleType)
	{
		if (!reticleType) //If using pickup type icon
		{
			CrosshairGuiObjInstance.GetComponent<GUITexture>().texture = pickupTex;
			CrosshairGuiObjInstance.GetComponent<GUITexture>().color = pickupReticleColor;
			crosshairTextureState = true;
		}
		else
		{
			CrosshairGuiObjInstance.GetComponent<GUITexture>().texture = aimingReticle;
			CrosshairGuiObjInstance.GetComponent<GUITexture>().color = reticleColor;
			crosshairTextureState = false;
		}
	}
	
	//Add in health to the health value, check for max health and apply any damage to hud.
	public void HealPlayer (float healAmt)
	{
		// A dead player cannot be healed back to life; healing is capped at maximumHitPoints.
		if(hitPoints < 1.0f) return;
		
		if (hitPoints + healAmt > maximumHitPoints)
			hitPoints = maximumHitPoints;
		else 
			hitPoints += healAmt;
		
		if (hitPoints > 0) {
			HitPointLabel.text = Mathf.Round (hitPoints).ToString () + "/" + maximumHitPoints.ToString ();
			HitPointSlider.fillAmount = hitPoints / maximumHitPoints;
		} else {
			HitPointLabel.text = (0).ToString () + "/" + Mathf.Round (maximumHitPoints).ToString ();
			HitPointSlider.fillAmount = 0f;
		}
	}
	
	//Applies damage to the player, creates a pain screen, adds a screen kick weighted by the damage amount,
	//plays an appropriate pain sound, and shows the lost screen if the health drops below 1.
	public void ApplyDamage(float damage)
	{
		// Damage to a dead player is ignored, so the lost screen is not requested again.
		if(hitPoints < 1.0f) return;
		
		int numXPain;
		int numYPain;
		float shakeKickPercentage;
		Quaternion newCamPosition;
		
		// While any armor remains, each hit has a 3 in 5 chance (integer Range gives 0 to 4, and
		// 0, 1, 2 pass) to land on armor at 1.3x. Otherwise health takes the full damage. With no
		// armor, health takes only 0.6x. For example, 20 damage costs 26 armor or 20 health with
		// armor, and 12 health without. Armor damage never spills over into health.
		if (Armor > 0)
		{
			if (UnityEngine.Random.Range(0, 5) < 3)
			{
				Armor -= damage*1.3f;
				if (Armor < 0)
					Armor = 0;
				// Remaining armor is written to the "Armor" pref and saved on every armor hit, as
				// a truncated int.
				PlayerPrefs.SetInt("Armor", (int)Armor);
				PlayerPrefs.Save ();
			}
			else
			{
				hitPoints -= damage;
			}
		}
		else
			hitPoints -= damage*0.6f;
		
		if (hitPoints > 0) {
			HitPointLabel.text = Mathf.Round (hitPoints).ToString () + "/" + Mathf.Round(maximumHitPoints).ToString ();
			HitPointSlider.fillAmount = hitPoints / maximumHitPoints;
		} else {
			HitPointLabel.text = (0).ToString () + "/" + Mathf.Round (maximumHitPoints).ToString ();
			HitPointSlider.fillAmount = 0f;
		}

		ArmorLabel.text = Mathf.Round (Armor).ToString () + "/" + maxArmor.ToString ();
		ArmorSlider.fillAmount = Armor/maxArmor;

		GameObject painFad = Instantiate(painFadeObj) as GameObject;
		
		painFadeColor = PainColor;
		// Overlay alpha grows with damage: 2.5 damage gives 0.5, and 5 or more gives 1 or above.
		painFadeColor.a = damage/5;
		painFad.GetComponent<PainFade>().FadeIn(painFadeColor, painTexture, 0.75f);
		
		if (!FPSWalkerComponent.holdingBreath)
		{
			if ((Time.time > gotHitTimer) && painBig && painLittle) 
			{
				// The big pain sound plays when health is under 40 after the hit or the hit itself
				// exceeds 30. Pain sounds are then held back for 0.5 to 0.75 s.
				if ((hitPoints < 40) || (damage > 30))
				{
					AudioSource.PlayClipAtPoint(painBig, mainCamTransform.position);
					gotHitTimer = Time.time + UnityEngine.Random.Range(0.5f, 0.75f);
				}
				else
				{
					AudioSource.PlayClipAtPoint(painLittle, mainCamTransform.position);
					gotHitTimer = Time.time + UnityEngine.Random.Range(0.5f, 0.75f);
				}
			}
		}
		
		else if ((Time.time > gotHitTimer) && (painDrown)) 
		{
			AudioSource.PlayClipAtPoint(painDrown, mainCamTransform.position);
			gotHitTimer = Time.time + UnityEngine.Random.Range(0.5f, 0.75f);
		}
		
		numXPain = UnityEngine.Random.Range (100, -100);
		// Any nonzero kick angle is pushed to at least 50 in size, so 12 becomes 50 and -7 becomes
		// -50. 0 stays 0.
		if ((numXPain < 50) && (numXPain > 0))
		{
			numXPain = 50;
		}
		if ((numXPain < 0) && (numXPain > -50))
		{
			numXPain = -50;
		}
		
		numYPain = UnityEngine.Random.Range (100, -100);
		if ((numYPain < 50) && (numYPain > 0))
		{
			numYPain = 50;
		}
		if ((numYPain < 0) && (numYPain > -50))
		{
			numYPain = -50;
		}
		newCamPosition = Quaternion.Euler (mainCamTransform.localRotation.eulerAngles - new Vector3 (numXPain, numYPain, 0));
		if (zoomed == false)
		{
			// Kick fraction = damage / (painScreenKickAmt*10). With the default 0.016 the divisor
			// is 0.16, so 20 damage gives 125, and any hit above 0.024 reaches the 0.15 cap.
			// Zoomed, this divides by 3 and the cap is reached above 0.072.
			shakeKickPercentage = (damage/(painScreenKickAmt*10));
		}
		else
		{
			shakeKickPercentage = (((damage/(painScreenKickAmt*10))/3.0f));
		}
		shakeKickPercentage = Mathf.Clamp(shakeKickPercentage, 0f, 0.15f);
		// The camera turns at most 15 percent of the way toward the offset rotation.
		mainCamTransform.localRotation = Quaternion.Slerp(mainCamTransform.localRotation, newCamPosition, shakeKickPercentage);
		if (hitPoints < 1) {

			GUIGame.ShowLOST ();
		}
	}
	
	//Disable input options and play a suitable sound clip when player dies
	private void Die()
	{
		bulletTimeActive = false;
		if (!FPSWalkerComponent.drowning)
		{
			AudioSource.PlayClipAtPoint(die, mainCamTransform.position);
		}				
		else
		{
			AudioSource.PlayClipAtPoint(dieDrown, mainCamTransform.position);
		}
		
		FPSWalkerComponent.inputX = 0f;
		FPSWalkerComponent.inputY = 0f;
		FPSWalkerComponent.cancelSprint = true;
		GameObject FadeOut = Instantiate (levelLoadFadeObj) as GameObject;	
		FadeOut.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 2.0f, false);
	}

	/// <summary>
	/// Sets the task flag and counts the use even when no HP item is owned. Healing happens only if at least one item
	/// remains, and that item is used up.
	/// </summary>
	public void Health (Text LabelHealth)
	{
		Task.getInstance ().PLUS_HP = true;
		Task.getInstance ().NUMBER_PLUS_HP++;
		Item it = DataHelper.ins.getItem ("HP");
		if (it != null) {
			if(it.NUMBERHAVE > 0){
				
				GameObject gun = GameObject.FindGameObjectWithTag ("gun");

				GameObject heal = (GameObject)Instantiate (healEff, gun.transform.position, transform.rotation);
				heal.transform.parent = gun.transform;
				it.useItem ();
			
				// Heals 30 percent of max health, truncated to an int, capped at the maximum. For
				// example a max of 132 gives 39.6, so 39 points.
				int healhBonusPoints = (int)(maximumHitPoints * 0.3f);

				if (hitPoints + healhBonusPoints < maximumHitPoints) {
					hitPoints += healhBonusPoints;
					HitPointLabel.text = Mathf.Round (hitPoints).ToString () + "/" + Mathf.Round (maximumHitPoints).ToString ();
					HitPointSlider.fillAmount = hitPoints / maximumHitPoints;
				} else {
					hitPoints = maximumHitPoints;
					HitPointLabel.text = Mathf.Round (maximumHitPoints).ToString () + "/" + Mathf.Round (maximumHitPoints).ToString ();
					HitPointSlider.fillAmount = 1f;
				}
				// Shows the item count after this use.
				LabelHealth.text = it.NUMBERHAVE.ToString ();
			}
		}
	}
	IEnumerator disableHealEff(){
		yield return new WaitForSeconds (1f);
		healEff.SetActive (false);
	}
}
