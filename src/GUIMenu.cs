/*
 * Drives the 3D main menu: while idle the camera drifts between random points near a fixed area,
 * and a click on a tagged button sets the camera flying toward that section's view point. Once the
 * camera is close, a fade tween plays, and ShowWindown later opens the matching panel through
 * FakeLoading, with ad calls along the way. The hit from the menu click is kept in a field, so the
 * Update flight, FakeLoading and the close methods all depend on which button was last clicked.
 * Start seeds default saved values on first run, and StartGame loads the gameplay scene chosen
 * from the level number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class GUIMenu : MonoBehaviour {
	[HideInInspector]
	public int NumberResume=3;
	public Transform mainCamTransform;
	public Transform PosView;
	Vector3 PosNew;
	float speed;
	public Transform MissionBtn;public Transform ShopBtn;
	public Transform EquipBtn;public Transform CasinoBtn;
	public Transform MissionBtnView;public Transform ShopBtnView;
	public Transform EquipBtnView;public Transform CasinoBtnView;
	public float SpeedView;
	public TweenAlpha TweenSwitch;
	bool CheckTween=false;
	public GameObject ShopGUI,EquipGUI,MissionGUI,CasinoGUI,BackGround3d,Logo;
	public UISprite MapMission;
	public TweenScale TweenMap;
	/// <summary>
	/// Menu mode: Idle drifts the camera and accepts clicks, ViewTable flies toward the chosen
	/// section, and Null does nothing.
	/// </summary>
	enum StaticGUI
	{
		Idle,
		ViewTable,
		Null
	};
	StaticGUI SttGUI;
	/// <summary>
	/// Kept from the click that entered ViewTable; Update and FakeLoading switch on its transform
	/// name long after the raycast.
	/// </summary>
	RaycastHit hit;
	public GameObject[] ButtonMission;
	public GameObject Loading;
	public UISprite LoadingSprite;
	public Transform Light;
	public GameObject MAP2;
	public AudioClip BtnAudio;
	void OnEnable(){
		// Forces a 16:9 aspect on the main camera whatever the screen shape.
		Camera.main.aspect=1.77777779f;
		Instantiate(MAP2);
	}
	// Use this for initialization
	void Start () {
		// The first drift target lies in the box x 47–51, y 24–26, z -29 to -28, the same box
		// Update draws new targets from.
		PosNew=new Vector3(Random.Range(47.0f,51.0f),Random.Range(24.0f,26.0f),Random.Range(-29.0f,-28.0f));
		speed=Random.Range(0.5f,1.0f);

		// Runs only when the FirstSetting key is missing, so these defaults are written once and
		// later runs keep saved progress.
		if(!PlayerPrefs.HasKey("FirstSetting")){
			PlayerPrefs.SetInt("Help",0);
			PlayerPrefs.SetInt("Gold",2000);
			PlayerPrefs.SetInt("Cash",0);
			PlayerPrefs.SetInt("Armor",0);
			PlayerPrefs.SetInt("Casino",1);
			PlayerPrefs.SetInt("Health",0);
			PlayerPrefs.SetInt("Bullet",0);
			PlayerPrefs.SetInt("Silencer",0);
			PlayerPrefs.SetInt("Health_equip",0);
			PlayerPrefs.SetInt("Bullet_equip",0);
			PlayerPrefs.SetInt("Silencer_equip",0);
			PlayerPrefs.SetInt("FirstSetting",0);
			PlayerPrefs.SetString("NameGun1","XM8");
			PlayerPrefs.SetInt("NameGun1W",89);
			PlayerPrefs.SetInt("NameGun1H",36);
			PlayerPrefs.SetString("NameGun2","AWP");
			PlayerPrefs.SetInt("NameGun2W",89);
			PlayerPrefs.SetInt("NameGun2H",21);
			PlayerPrefs.SetInt("GameLevel", 0);
			PlayerPrefs.SetInt("Mis",0);
			PlayerPrefs.SetFloat("VolumeGame",1);
			PlayerPrefs.SetInt("AWP_unlock",1);
			PlayerPrefs.SetInt("LastDay",System.DateTime.Now.Day);
			PlayerPrefs.SetInt("ANACONDA_unlock",1);
			PlayerPrefs.SetInt("XM8_unlock",1);
			PlayerPrefs.Save();
		}
		// Applies the saved volume to whichever single AudioSource the search returns.
		if(FindObjectOfType<AudioSource>()){
			FindObjectOfType<AudioSource>().volume=PlayerPrefs.GetFloat("VolumeGame");
		}
		// Compares only the day of the month. When it differs, Casino gains one, up to 5: a stored
		// 3 becomes 4, while a stored 5 stays 5.
		if(PlayerPrefs.GetInt("LastDay")!=System.DateTime.Now.Day){
			PlayerPrefs.SetInt("LastDay",System.DateTime.Now.Day);
			if(PlayerPrefs.GetInt("Casino")<5){
				PlayerPrefs.SetInt("Casino",PlayerPrefs.GetInt("Casino")+1);
			}
		}
		
	}
	int LastDay;
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.R)){
		}
		if(Input.GetKeyDown(KeyCode.G)){
			PlayerPrefs.SetInt("Gold",10000);
			PlayerPrefs.Save();
		}
		switch(SttGUI){
		case StaticGUI.Idle:
			// A new random target and speed are picked as soon as any one axis comes within 0.1 of
			// the current target. Until then the camera moves toward it at speed units per second
			// and keeps facing PosView.
			if(Mathf.Abs(mainCamTransform.position.x-PosNew.x)<=0.1f||Mathf.Abs(mainCamTransform.position.y-PosNew.y)<=0.1f||Mathf.Abs(mainCamTransform.position.z-PosNew.z)<=0.1f){
				PosNew=new Vector3(Random.Range(47.0f,51.0f),Random.Range(24.0f,26.0f),Random.Range(-29.0f,-28.0f));
				speed=Random.Range(0.3f,1.0f);
			}else{
				mainCamTransform.position=Vector3.MoveTowards(mainCamTransform.position,PosNew,speed*Time.deltaTime);
				mainCamTransform.LookAt(PosView);
			}
			if(Input.GetMouseButtonDown(0)){
				Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
				// Only hits on objects tagged Button react. MoreGame opens an external page and
				// stays Idle, and every other button name enters ViewTable.
				if(Physics.Raycast(ray,out hit)){
					if(hit.transform.CompareTag("Button")){
						NGUITools.PlaySound(BtnAudio);
						if(hit.transform.name=="MoreGame"){
							Application.OpenURL("https://apps.example/developer/sample-studio/id000000000");
						}else{
							SttGUI=StaticGUI.ViewTable;
						}
						
					}
				}
			}
			break;
		case StaticGUI.ViewTable:
			// A clicked Button whose name matches no case leaves the menu in ViewTable with
			// nothing moving.
			switch(hit.transform.name){
				case "Mission":
					// The camera moves only while its x distance to the view point exceeds 3, so
					// it stops about 3 units short on x. The rotation slerps toward the view
					// direction at a rate of 3 per second.
					if(Mathf.Abs(mainCamTransform.position.x-MissionBtnView.position.x)>3.0f){
						mainCamTransform.position=Vector3.MoveTowards(mainCamTransform.position,MissionBtnView.position,50*Time.deltaTime);
						mainCamTransform.rotation=Quaternion.Slerp(mainCamTransform.rotation,Quaternion.LookRotation((MissionBtnView.position-mainCamTransform.position).normalized),Time.deltaTime*3.0f);
					} 
					// CheckTween makes the fade start only once per visit: it begins when x is
					// within 12 and stays started until a close method clears it.
					if(Mathf.Abs(mainCamTransform.position.x-MissionBtnView.position.x)<12.0f&&!CheckTween){
						CheckTween=true;
						TweenSwitch.enabled=true;
						TweenSwitch.PlayForward();
					}
				break;
				case "Shop":
					if(Mathf.Abs(mainCamTransform.position.x-ShopBtnView.position.x)>3.0f){
						mainCamTransform.position=Vector3.MoveTowards(mainCamTransform.position,ShopBtnView.position,60*Time.deltaTime);
						mainCamTransform.rotation=Quaternion.Slerp(mainCamTransform.rotation,Quaternion.LookRotation((ShopBtnView.position-mainCamTransform.position).normalized),Time.deltaTime*3.0f);
					} 
					if(Mathf.Abs(mainCamTransform.position.x-ShopBtnView.position.x)<12.0f&&!CheckTween){
						CheckTween=true;
						TweenSwitch.enabled=true;
						TweenSwitch.PlayForward();
					}
				break;
				case "Equip":
					if(Mathf.Abs(mainCamTransform.position.x-EquipBtnView.position.x)>3.0f){
						// Equip flies faster (75 units per second) and turns faster (5) than
						// Mission (50) and Shop (60).
						mainCamTransform.position=Vector3.MoveTowards(mainCamTransform.position,EquipBtnView.position,75*Time.deltaTime);
						mainCamTransform.rotation=Quaternion.Slerp(mainCamTransform.rotation,Quaternion.LookRotation((EquipBtnView.position-mainCamTransform.position).normalized),Time.deltaTime*5.0f);
					} 
					if(Mathf.Abs(mainCamTransform.position.x-EquipBtnView.position.x)<12.0f&&!CheckTween){
						CheckTween=true;
						TweenSwitch.enabled=true;
						TweenSwitch.PlayForward();
					}
				break;
			case "Casino":
				if(Mathf.Abs(mainCamTransform.position.x-CasinoBtnView.position.x)>3.0f){
					mainCamTransform.position=Vector3.MoveTowards(mainCamTransform.position,CasinoBtnView.position,75*Time.deltaTime);
					mainCamTransform.rotation=Quaternion.Slerp(mainCamTransform.rotation,Quaternion.LookRotation((CasinoBtnView.position-mainCamTransform.position).normalized),Time.deltaTime*3.0f);
				} 
				if(Mathf.Abs(mainCamTransform.position.x-CasinoBtnView.position.x)<12.0f&&!CheckTween){
					CheckTween=true;
					TweenSwitch.enabled=true;
					TweenSwitch.PlayForward();
				}
				break;
				default:
					break;
			}
			break;
		case StaticGUI.Null:
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Switches from the equip panel straight to the mission map, re-enabling the five mission
	/// buttons that Mission hides.
	/// </summary>
	public void MissionInEquip(){
		AdmobManager.Admob.ShowBanner();
		EquipGUI.SetActive(false);
		MissionGUI.SetActive(true);
		MapMission.pivot=UIWidget.Pivot.Center;
		ButtonMission[0].SetActive(true);
		ButtonMission[1].SetActive(true);
		ButtonMission[2].SetActive(true);
		ButtonMission[3].SetActive(true);
		ButtonMission[4].SetActive(true);
	}
	public void ShopInEquip(){
		AdmobManager.Admob.ShowBanner();
		EquipGUI.SetActive(false);
		ShopGUI.SetActive(true);
	}
	public UISprite FakeLoadingSprite;
	/// <summary>
	/// Ignored until the ViewTable fade has started, so no panel opens before a section has been
	/// reached.
	/// </summary>
	public void ShowWindown(){
		if(CheckTween){
			StartCoroutine("FakeLoading");
		}
	
	}
	/// <summary>
	/// Hides the 3D menu and opens the panel named by the last clicked button. Mission opens at
	/// once, while Shop, Equip and Casino show the loading sprite for 0.5 s, request an
	/// interstitial, then wait 0.25 s more. Equip shows no banner here.
	/// </summary>
	IEnumerator FakeLoading(){
		Logo.SetActive(false);
		BackGround3d.SetActive(false);
		switch(hit.transform.name){
		case "Mission":
			MissionGUI.SetActive(true);
			MapMission.pivot=UIWidget.Pivot.Center;
			AdmobManager.Admob.ShowBanner();
			ButtonMission[0].SetActive(true);
			ButtonMission[1].SetActive(true);
			ButtonMission[2].SetActive(true);
			ButtonMission[3].SetActive(true);
			ButtonMission[4].SetActive(true);
		break;
		
		case "Shop":
			FakeLoadingSprite.enabled=true;
			yield return new WaitForSeconds(0.5f);
			AdmobManager.Admob.ShowInterstitial();
			yield return new WaitForSeconds(0.25f);
			FakeLoadingSprite.enabled=false;
			AdmobManager.Admob.ShowBanner();
			ShopGUI.SetActive(true);
			break;
		case "Equip":
			FakeLoadingSprite.enabled=true;
			yield return new WaitForSeconds(0.5f);
			AdmobManager.Admob.ShowInterstitial();
			yield return new WaitForSeconds(0.25f);
			FakeLoadingSprite.enabled=false;
			EquipGUI.SetActive(true);
			break;
		case "Casino":
			FakeLoadingSprite.enabled=true;
			yield return new WaitForSeconds(0.5f);
			AdmobManager.Admob.ShowInterstitial();
			yield return new WaitForSeconds(0.25f);
			FakeLoadingSprite.enabled=false;
			AdmobManager.Admob.ShowBanner();
			CasinoGUI.SetActive(true);
			break;
		}
	}
	public void CloseShop(){
		StartCoroutine("_CloseShop");
	}
	/// <summary>
	/// Waits 0.3 s, then restores the idle scene: light angle, camera at the current drift target
	/// facing PosView, logo and background. Reversing the fade and returning to Idle lets the next
	/// click work again.
	/// </summary>
	IEnumerator _CloseShop(){
		yield return new WaitForSeconds(0.3f);
		Light.rotation=Quaternion.Euler(49.0f,156.0f,40.0f);
		
		CheckTween=false;
		mainCamTransform.position=PosNew;
		mainCamTransform.LookAt(PosView);
		AdmobManager.Admob.HideBanner();
		ShopGUI.SetActive(false);
		Logo.SetActive(true);
		BackGround3d.SetActive(true);
		TweenSwitch.PlayReverse();
		SttGUI=StaticGUI.Idle;
	}
	public void CloseEquip(){
		Light.rotation=Quaternion.Euler(49.0f,156.0f,40.0f);
		
		CheckTween=false;
		mainCamTransform.position=PosNew;
		mainCamTransform.LookAt(PosView);
		EquipGUI.SetActive(false);
		Logo.SetActive(true);
		BackGround3d.SetActive(true);
		TweenSwitch.PlayReverse();
		SttGUI=StaticGUI.Idle;
	}
	public void CloseMission(){
		AdmobManager.Admob.HideBanner();
		Light.rotation=Quaternion.Euler(49.0f,156.0f,40.0f);
		
		CheckTween=false;
		mainCamTransform.position=PosNew;
		mainCamTransform.LookAt(PosView);
		MissionGUI.SetActive(false);
		Logo.SetActive(true);
		BackGround3d.SetActive(true);
		TweenSwitch.PlayReverse();
		SttGUI=StaticGUI.Idle;
		// Rewinds the map zoom that Mission played, so the map opens unzoomed next time.
		TweenMap.ResetToBeginning();
	}
	/// <summary>
	/// Unlike the other close methods, this one leaves the light rotation as it is.
	/// </summary>
	public void CloseCasino(){
		AdmobManager.Admob.HideBanner();
		CheckTween=false;
		mainCamTransform.position=PosNew;
		mainCamTransform.LookAt(PosView);
		CasinoGUI.SetActive(false);
		Logo.SetActive(true);
		BackGround3d.SetActive(true);
		TweenSwitch.PlayReverse();
		SttGUI=StaticGUI.Idle;
	}
	/// <summary>
	/// Hides the mission buttons and replays the map zoom from the start. StartGame receives the
	/// LevelChoose of the checkMission component on the clicked transform.
	/// </summary>
	public void Mission(Transform transformM){
		AdmobManager.Admob.HideBanner();
		ButtonMission[0].SetActive(false);
		ButtonMission[1].SetActive(false);
		ButtonMission[2].SetActive(false);
		ButtonMission[3].SetActive(false);
		ButtonMission[4].SetActive(false);
		Vector3 a=transformM.localPosition;
		Vector3 LastPosition=new Vector3((-MapMission.width/2-22),(-MapMission.height/2-1));
		TweenMap.enabled=true;
		TweenMap.ResetToBeginning();
		TweenMap.PlayForward();
		StartCoroutine(StartGame(transformM.GetComponent<checkMission>().LevelChoose));
	}
	IEnumerator StartGame(int Level){
		// Random.Range with int bounds excludes the upper bound, so one of the three loading
		// images is picked.
		switch(Random.Range(0,3)){
			case 0:
				LoadingSprite.spriteName="Load 31";
				break;
			case 1:
				LoadingSprite.spriteName="Load 21";
				break;
			case 2:
				LoadingSprite.spriteName="Load 11";
				break;
		}
		// Lets the map zoom finish before swapping to the loading screen.
		yield return new WaitForSeconds(TweenMap.duration);
		MissionGUI.SetActive(false);
		Loading.SetActive(true);
		AdmobManager.Admob.ShowInterstitial();
		AsyncOperation async;
		// Levels cycle through four scenes by their remainder mod 4 up to 27: 1, 5, … go to build
		// index 2, then 3 and 4. Any other level, including 4, 8 and anything above 27, goes to 5.
		// For example, level 14 loads scene 3 and saves GameLevel 13.
		if(Level==1||Level==5||Level==9||Level==13||Level==17||Level==21||Level==25){
		async = SceneManager.LoadSceneAsync (2);
		}else if(Level==2||Level==6||Level==10||Level==14||Level==18||Level==22||Level==26){
			async = SceneManager.LoadSceneAsync (3);
		}else if(Level==3||Level==7||Level==11||Level==15||Level==19||Level==23||Level==27){
			async = SceneManager.LoadSceneAsync (4);
		}else{
			async = SceneManager.LoadSceneAsync (5);
		}
		// Saved zero-based, one less than the chosen level, before the scene load is awaited.
		PlayerPrefs.SetInt("GameLevel", Level-1);
		PlayerPrefs.Save();
		yield return async;

		Debug.Log("Loading complete");
	}
	public void QuitBtn(){
		Application.Quit();
	}
	public GameObject VolumeSlide;
	public UISlider VolumeSlider;
	public void VolumeButtonShow(){
		StartCoroutine("_VolumeButtonShow");
	}
	/// <summary>
	/// Toggles the volume slider. Hiding reverses the thumb first and the bar 0.25 s later, then
	/// deactivates after 1 s so both tweens can finish. Showing activates it at once, with the
	/// thumb tween delayed 0.7 s behind the bar.
	/// </summary>
	IEnumerator _VolumeButtonShow(){
		if(VolumeSlide.activeInHierarchy){
			VolumeThumb.delay=0;
			VolumeThumb.PlayReverse();
			VolumeSlideForeground.delay=0.25f;
			VolumeSlideForeground.PlayReverse();
			yield return new WaitForSeconds(1);
			VolumeSlide.SetActive(false);
		}else{
			VolumeThumb.delay=0.7f;
			VolumeSlideForeground.delay=0;
			VolumeThumb.PlayForward();
			VolumeSlideForeground.PlayForward();
			VolumeSlide.SetActive(true);
		}
	}
	public TweenScale VolumeSlideForeground;
	public TweenScale VolumeThumb;
	/// <summary>
	/// Saves the slider value as the game volume and pushes it to the found AudioSource, the same
	/// way Start applies it on load.
	/// </summary>
	public void VolumeButton(){
		PlayerPrefs.SetFloat("VolumeGame",VolumeSlider.value);
		PlayerPrefs.Save();
		if(FindObjectOfType<AudioSource>()){
			FindObjectOfType<AudioSource>().volume=PlayerPrefs.GetFloat("VolumeGame");
		}
	}
}
