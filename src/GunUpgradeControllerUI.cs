/*
 * Drives the gun upgrade screen for one gun at a time. init loads the equipped guns and selects
 * one. selectGUN shows that gun's preview and list entry, builds and initialises a GunUpgrade for
 * it, fills the labels and starts setBars repeating to animate the stat bars. upgrade spends GOLD
 * from PlayerPrefs to level the gun, and LenDoi moves it past level 45. After each, checkRank
 * switches between the star layout (level 45 and below), the moon layout and the max-level layout.
 * Star and moon images are matched by their GameObject names, which must parse as integers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;
using System;

public class GunUpgradeControllerUI : MonoBehaviour {

		[SerializeField] private Sprite activeTab;
		[SerializeField] private Sprite disableTab;
		[SerializeField] private Sprite activeStar;
		[SerializeField] private Sprite disableStar;
		
		[SerializeField] private Sprite actibeMoon;
		[SerializeField] private Sprite disableMoon;
		
		[SerializeField] private Image tabInfoDefault;
		[SerializeField] private Image tabInfoDetails;
		
		[SerializeField] private List<GameObject> listTab;
		[SerializeField] private List<GameObject> lst_GunSelected;
		[SerializeField] private Text txtNameGUN;
		[SerializeField] private Text txtTypeGUN;
		[SerializeField] private Text txtLevel;
		[SerializeField] private Text txtDameCur;
		[SerializeField] private Text txtDameNext;
		[SerializeField] private Text txtForceCur;
		[SerializeField] private Text txtFRCur;
		[SerializeField] private Text txtRangeCur;
		[SerializeField] private Text txtDialog;
		[SerializeField] private Image[] CurStar;
		[SerializeField] private Image[] NextStar;
		
		[SerializeField] private Image[] CurMoon;
		[SerializeField] private Image[] NextMoon;
		
		[SerializeField] private GameObject TabDefault;
		[SerializeField] private GameObject TabDetails;
		[SerializeField] private GameObject bgDefault;
		[SerializeField] private GameObject bgDetails;
		[SerializeField] private GameObject btnUpgrade;
		[SerializeField] private GameObject btnLenDoi;
		[SerializeField] private GameObject limidStar;
		[SerializeField] private GameObject objNextStar;
		[SerializeField] private GameObject objNextMoon;

		[SerializeField] private GameObject objStar;
		[SerializeField] private GameObject objMoon;
		[SerializeField] private GameObject objDame;
		[SerializeField] private GameObject btnBackInfo;
		[SerializeField] private GameObject notEnoughtMoney;
		[SerializeField] private GameObject objPrice;
		[SerializeField] private Transform gunPreview;
		[SerializeField] private Image fillDame;
		[SerializeField] private Image fillForce;
		[SerializeField] private Image fillFR;
		[SerializeField] private Image fillRange;
		[SerializeField] private Text txtGoldUpgrade;
		[SerializeField] private GameObject effectUp;
		[SerializeField] private GameObject objStartToMoon;
		[SerializeField] private GameObject objMaxLevel;
		[SerializeField] private GameObject[] disableGO;
		
		
		
		/// <summary>
		/// Cached transforms of the two info tabs. init or onChange must set them before
		/// onInfoDefault or onInfoDetails runs.
		/// </summary>
		private Transform _tfDefault;
		private Transform _tfDetails;
		private int price;
		/// <summary>
		/// Number of bars that reached their target in the current setBars tick; four means all are
		/// done.
		/// </summary>
		private int doneBar = 0;
		/// <summary>
		/// Counter for setBarsDame; one finished step cancels that repeating call.
		/// </summary>
		private int doneBarDame = 0;
		
		public string curGunName;
		private ParticleSystem parEffect;
		
		public GunOnShopController gunShop;
		
		
		
		/// <summary>
		/// The gun on screen; each selectGUN replaces it with a new instance.
		/// </summary>
		private GunUpgrade gun;
		
		
		void Awake(){
				

				
		}
		
		public void init(){
				btnBackInfo.SetActive (true);
				
				
				// On a first run the equipped machine gun is an empty string, which names no
				// gun, so the equipped sniper is shown instead.
				EquipGun equipGun = new EquipGun();
				equipGun.init ();
				_tfDefault = TabDefault.transform;
				_tfDetails = TabDetails.transform;
				
				onInfoDefault ();
				selectGUN(equipGun.machineGun.Equals(string.Empty) ? equipGun.sniperGun : equipGun.machineGun);
				
				
		}
		
		public void onChange (GameObject nameLabel){
				// The passed GameObject's Text content is taken as the gun name. It must match the
				// name used for PlayerPrefs keys and preview children exactly.
				string nameGun = nameLabel.GetComponent<Text> ().text;
				selectGUN (nameGun);
				_tfDefault = TabDefault.transform;
				_tfDetails = TabDetails.transform;
				onInfoDefault ();
		}
		
		public void onInfoDefault(){
				tabInfoDefault.sprite = activeTab;
				tabInfoDetails.sprite = disableTab;
				// Tabs are hidden by scaling them to zero rather than deactivating them.
				_tfDefault.localScale = new Vector3(1f,1f,1f);
				_tfDetails.localScale = Vector3.zero;
				bgDefault.SetActive(true);
				bgDetails.SetActive(false);
		}

		
		public void onInfoDetails(){
				tabInfoDefault.sprite = disableTab;
				tabInfoDetails.sprite = activeTab;
				_tfDefault.localScale = Vector3.zero;
				_tfDetails.localScale = new Vector3(1f,1f,1f);
				
				bgDefault.SetActive(false);
				bgDetails.SetActive(true);
				
		}
		
		public void selectGUN(string code){
				//Init data for Display
				ClearInfo();

				// Only the preview child whose name equals code stays active; with no match, every
				// child is hidden.
				foreach(Transform child in gunPreview){
						if(child.gameObject.name.Equals(code)){
								child.gameObject.SetActive(true);
						}else{
								child.gameObject.SetActive(false);
						}
						
				}
				
				for (int i = 0; i < lst_GunSelected.Count; i++) {
						if(lst_GunSelected[i].name.Equals(code)){
								lst_GunSelected[i].SetActive(true);
						}else{
								lst_GunSelected[i].SetActive(false);
						}
				}
				
				
				//Create new Object
				gun = new GunUpgrade ();
				gun.name = code.ToString ();
				//Init gun upgrade
				gun.init ();
				//Init all info for this Gun
				refreshInfo ();
				
				// Repeats at an interval equal to this frame's time, roughly once per frame, until
				// setBars counts all four bars as done.
				InvokeRepeating ("setBars", 0f, Time.deltaTime);

				
				
		}
		
		public void refreshInfo(){
				
				
				
				txtNameGUN.text = gun.name.ToString ();
				txtTypeGUN.text = gun.type.ToString ();
				
				
				
				txtLevel.text = gun.getCurLevel ().ToString () + "/" + gun.getMaxLevel ().ToString ();
				
				
				// This first shows the damage loaded from PlayerPrefs; a few lines below it is
				// replaced by the table value for the current level.
				txtDameCur.text = gun.damage.ToString ();
				txtForceCur.text = gun.force.ToString ();
				txtFRCur.text = gun.fireRate.ToString ();
				txtRangeCur.text = gun.range.ToString ();
				txtDialog.text = string.Empty;
				txtGoldUpgrade.text = gun.getGoldToUpgrade ().ToString ();
				
				
				txtDameCur.text = gun.getCurentDame ().ToString ();
				// getNextDame leaves gun.damage at the next level's value. Later code that needs
				// the current value calls getCurentDame again, as setBars does.
				txtDameNext.text = gun.getNextDame ().ToString ();

				checkRank ();
				
				
				
		}
		
		private void ClearInfo(){
				
				txtNameGUN.text = string.Empty;
				txtTypeGUN.text = string.Empty;
				txtLevel.text = string.Empty;
				txtDameCur.text = string.Empty;
				txtDameNext.text = string.Empty;
				txtForceCur.text = string.Empty;
				txtFRCur.text = string.Empty;
				txtRangeCur.text = string.Empty;
				// Puts the panel back into the star layout with rank 1 lit before any gun data is
				// shown; checkRank adjusts it afterwards.
				objStar.SetActive (true);
				objMoon.SetActive (false);
				btnUpgrade.SetActive (true);
				btnLenDoi.SetActive (false);
				limidStar.SetActive (false);
				objNextStar.SetActive (true);
				objStartToMoon.SetActive (false);
				objMaxLevel.SetActive (false);
				clearImageMoon_Limid ();
				for (int i = 0; i < disableGO.Length; ++i) {
						disableGO [i].SetActive (true);
				}
				objMoon.GetComponent<RectTransform> ().localPosition = Vector3.zero;
				
				resetImage (CurStar, NextStar, disableStar);
				
				resetImage (CurMoon, NextMoon, disableMoon);
				getImage (CurStar, NextStar, 1, activeStar);
				
				
		}
		
		
		
		public void upgrade(){
				// Gold is an int under GOLD. When it is below the cost, nothing is spent and a
				// warning is shown instead.
				int gold = PlayerPrefs.GetInt ("GOLD");
				
				if (gold >= gun.getGoldToUpgrade()) {
						showEffect ();
						gold -= gun.getGoldToUpgrade ();
						PlayerPrefs.SetInt ("GOLD", gold);
						TopController.ins.setGoldLabel ();
						gun.upgrade ();
						// The cost label is refreshed after the upgrade because the price rises
						// with the level.
						txtGoldUpgrade.text = gun.getGoldToUpgrade ().ToString ();
						gun.getRank();
						
						txtDameCur.text = gun.getCurentDame ().ToString ();
						txtDameNext.text = gun.getNextDame ().ToString ();
						
						txtLevel.text = gun.getCurLevel ().ToString () + "/" + gun.getMaxLevel ().ToString ();
						fillDame.fillAmount = gun.getValuesFill ();
						
						// Runs only when the new level equals a LEVELGUN threshold. It shows a
						// success message unless the gun is at max level. It also animates the
						// icon numbered rank minus one: stars below rank 5, moons from rank 5 on.
						if (GUNDEFINE.LEVELGUN.ContainsValue (gun.getCurLevel ())) {

								
								//Show text succcess
								if(gun.getCurLevel() < gun.getMaxLevel()){
								showTextUpgradeSuccess();
								}
								//playAnim
								if (gun.getRank () < 5) {
														playAnimUpgrade (CurStar, gun.getRank () - 1);
								} else {
														playAnimUpgrade (CurMoon, gun.getRank () - 1);
								}

						}

				
				checkRank ();
				
			
				
				}else{
						
						showTextNotEnought();
				}
				
		}
		
		private void showEffect(){
				// The effect is parented to the preview at a fixed local offset and destroyed
				// after one second.
				GameObject obj = Instantiate (effectUp, gunPreview.position, Quaternion.identity) as GameObject;
				obj.transform.SetParent (gunPreview.transform);
				obj.transform.localPosition = new Vector3 (12f, 0f, -425f);
				Destroy (obj, 1.0f);
		}
		
		private void checkRank(){
				
				// The blocks run in order, and later ones override earlier ones. At level 45 the
				// upgrade button gives way to the LenDoi button, and at maxLevel the max layout
				// wins. Example: level 30 with a maxLevel of 50 takes only this first block.
				if (gun.getCurLevel() <= 45) {
						objPrice.SetActive (true);
						btnUpgrade.SetActive (true);
						objMoon.SetActive (false);
						objStar.SetActive (true);
						getImage (CurStar, NextStar, gun.getRank (), activeStar);
						
				}else if(gun.getCurLevel() < gun.getMaxLevel()){

						objPrice.SetActive (true);
						btnUpgrade.SetActive (true);
						objMoon.SetActive (true);
						objStar.SetActive (false);

						getImage (CurMoon, NextMoon, gun.getRank (), actibeMoon);
				}
				
				
				if (gun.getCurLevel () == 45) {
						
						objStartToMoon.SetActive (true);
						showTextLenDoi ();
						limidStar.SetActive (true);
						objNextStar.SetActive (false);
						btnUpgrade.SetActive (false);
						btnLenDoi.SetActive (true);
				}

				if (gun.getCurLevel () == gun.getMaxLevel ()) {
						objMaxLevel.SetActive(true);
						objPrice.SetActive (false);
						showTextMaxLevel();
						objDame.GetComponent<RectTransform>().localPosition = new Vector3(43.5f,16.0f,0.0f);
						objStar.SetActive (false);
						objMoon.SetActive (true);
						btnUpgrade.SetActive (false);
						getImageMoon_Limid();
						for (int i = 0; i < disableGO.Length; ++i) {
								disableGO [i].SetActive (false);
						}
						objMoon.GetComponent<RectTransform> ().localPosition = new Vector3 (80f, -5f, 0f);
				}
				
		}
		
		public void LenDoi(){
				
				// Raises the level past 45 with no gold taken and switches to the moon layout. It
				// restores the upgrade button before checkRank redraws.
				gun.StarToMoon();
				
				txtLevel.text = gun.getCurLevel ().ToString () + "/" + gun.getMaxLevel ().ToString ();
				txtGoldUpgrade.text = gun.getGoldToUpgrade ().ToString ();
				txtDameCur.text = gun.getCurentDame ().ToString ();
				txtDameNext.text = gun.getNextDame (). ToString ();
				objStar.SetActive(false);
				objMoon.SetActive(true);
				
				if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE")){
						txtDialog.text = "Chúc mừng bạn đã lên đời thành công ! ";
				}else{
						txtDialog.text = "Congratulations on your success !";
				}
				
				Invoke("clearText",1.5f);
				
				btnUpgrade.SetActive(true);
				btnLenDoi.SetActive(false);
				checkRank();
				
		}
		
		private void getImageMoon_Limid(){
				
				for (int i = 0; i < CurMoon.Length; i++) {
						// Lights every moon image whose numeric name is 10 or less; int.Parse
						// throws on a non-numeric name.
						if(int.Parse(CurMoon[i].name) <=10){
								CurMoon[i].sprite = actibeMoon;
						}
				}
				
				
		}
		
		private void clearImageMoon_Limid(){
				
				for (int i = 0; i < CurMoon.Length; i++) {
						if(int.Parse(CurMoon[i].name) <=10){
								CurMoon[i].sprite = disableMoon;
						}
				}
				
		}
		
		private void resetImage(Image[] img , Image[] img2, Sprite sprite){
				
				for (int i = 0; i < img.Length; i++) {
						img[i].sprite = sprite;
				}
				
				for (int i = 0; i < img2.Length; i++) {
						img2[i].sprite = sprite;
				}
		}
		
		private void getImage(Image[] imgCur, Image[] imgNext, int index, Sprite sprite){
				
				for (int i = 0; i < imgCur.Length; i++) {
						// Lights current images named up to index-1 and next images named up to
						// index, so the next row shows one more. Example: index 3 lights current 0
						// to 2 and next 0 to 3.
						if(int.Parse(imgCur[i].name) <=index -1){
								imgCur[i].sprite = sprite;
						}
				}
				
				for (int i = 0; i < imgNext.Length; i++) {
						if(int.Parse(imgNext[i].name) <=index){
								imgNext[i].sprite = sprite;
						}
				}
				
		}
		
		
		
		private void playAnimUpgrade (Image[] img,int index){
				
				for (int i = 0; i<img.Length; i++) {
						// Plays Scale_2 on the image whose name equals index, which needs an
						// Animator component.
						if(int.Parse(img[i].name) == index){
								img[i].GetComponent<Animator>().Play("Scale_2");
						}
				}
				
		}
		
		private void clearText(){
				txtDialog.text = string.Empty;
		}
		
		private void showTextLenDoi(){
				// Any LANGUAGE value other than VIE, including a missing key, gives English.
				if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE")){
						txtDialog.text = "Sau khi lên đời vũ khí sẽ có thể nâng cấp đến 5 trăng ";
				}else{
						txtDialog.text = "After upgrading will be able to upgrade to 5 full moon ";
				}
		}
		
		private void showTextMaxLevel(){
				
				if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE")){
						txtDialog.text = "Chúc mừng bạn đã nâng cấp tối đa cấp độ !";
				}else{
						txtDialog.text = "Congratulations on upgrading to max level !";
				}
				
				
		}
		
		private void showTextUpgradeSuccess(){
				
				if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE")){
						txtDialog.text = "Chúc mừng bạn đã nâng cấp thành công ! ";
				}else{
						txtDialog.text = "Congratulations upgrade your success !";
				}
				
				Invoke("clearText",1.5f);
		}
		
		private void showTextNotEnought(){
				notEnoughtMoney.SetActive(true);
				if (PlayerPrefs.GetString ("LANGUAGE").Equals ("VIE")) {
						txtDialog.text = "Bạn không đủ tiền để nâng cấp ! ";
				} else {
						txtDialog.text = "You can not enought money to upgrade !";
				}
				Invoke ( "clearText", 1.5f);
				
		}
		
		public void setBars(){
				// Reset on each tick so that only bars finished in this tick are counted.
				doneBar = 0;
				
				
				if(gun != null){
						// The fill targets are damage/maxDame, force/750, fireRate/1.0 and
						// range/700. old is 0, so a positive value moves its bar, and a zero value
						// counts as done at once.
						setABar(0, gun.getCurentDame (),gun.maxDame, fillDame);	
						setABar(0, (float)gun.force,750, fillForce);
						setABar(0, (float)gun.fireRate,1.0f, fillFR);
						setABar(0, (float)gun.range,700, fillRange);
						
				}
				
				if(doneBar == 4) {
						CancelInvoke("setBars");
				}
		}
		
		/// <summary>
		/// Moves the fill one 0.08 step toward news/d on each call. Example: a target of 0.5 from 0
		/// reaches 0.48 after six calls. The seventh call gives 0.56, which is clamped to 0.5 and
		/// counted as done. A fill already above the target snaps down to it in one call, because
		/// only the direction from old to news is checked.
		/// </summary>
		private void setABar(float old, float news, float d,Image sl){
				float cur = sl.fillAmount;
				float dist = (news/d);
				float step = 0.08f; 
				
				if(old < news){//Tang
						if(cur < dist){
								cur += step;
						}
						if(cur >= dist){
								cur = dist;
								doneBar ++;
						}
						
						sl.fillAmount = cur;
				}
				if(old > news){//Giam
						if(cur > dist){
								cur -= step;
						}
						if(cur <= dist){
								cur = dist;
								doneBar ++;
						}
						sl.fillAmount = cur;
				}
				if(old == news){
						doneBar++;
				}
				
		}

		
		private void setBarsDame(){
				
				
				
				if(gun != null){
						// Animates the damage bar toward the next level's fraction; the
						// getNextDame call also sets gun.damage to that value.
						setABarDame(gun.getCurentDame (), gun.getNextDame (),gun.maxDame, fillDame);					
				}
				
				if(doneBarDame == 1) {
						CancelInvoke("setBarsDame");
				}
		}
		
		/// <summary>
		/// Works like setABar but with strict comparisons, so the bar counts as done only when the
		/// fill ends beyond the target.
		/// </summary>
		private void setABarDame(float old, float news, float d,Image sl){
				float cur = sl.fillAmount;
				float dist = (news/d);
				float step = 0.08f; 
				
				if(old < news){//Tang
						if(cur < dist){
								cur += step;
						}
						if(cur > dist){
								cur = dist;
								doneBarDame ++;
						}
						
						sl.fillAmount = cur;
				}
				if(old > news){//Giam
						if(cur > dist){
								cur -= step;
						}
						if(cur < dist){
								cur = dist;
								doneBarDame ++;
						}
						sl.fillAmount = cur;
				}
				if(old == news){
						doneBarDame++;
				}
				
		}
}
