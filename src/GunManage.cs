/*
 * Keeps the player's gun inventory and equipped guns in PlayerPrefs as LitJson text, and defines
 * the gun data and list row used by selection screens. BagGun stores owned gun names under BAGGUN
 * and turns each name into a GunUpgrade through JsonHelper.getGun. EquipGun stores one gun name
 * per slot under GUNEQ. Both need init called before use: it seeds defaults on a first run and
 * otherwise loads the saved copy. GunOnSelectUI shows one GunUpgrade as an icon and label row and
 * reports clicks to GunsOnSelectController.ins.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;

public class BagGun
{
	
	public BagGun ()
	{
		LISTOWNEDGUN = new List<GunUpgrade> ();
		OWNEDGUN = new List<string> ();
	}

	/// <summary>
	/// Only this name list is read back by loadFromPref; LISTOWNEDGUN is rebuilt from it in init.
	/// </summary>
	public List<string> OWNEDGUN{ get; set; }

	private List<GunUpgrade> LISTOWNEDGUN { get; set; }

	public void init ()
	{
		
				// On a first run the bag holds the AWP alone and is written at once, so later runs
				// take the load branch.
				if (!PlayerPrefs.HasKey ("BAGGUN")) {
						OWNEDGUN.Add ("AWP");
						saveToPref ();
				} else {	
						loadFromPref ();
				}
			
		
				// Appends to LISTOWNEDGUN without clearing it first.
				foreach (string str in OWNEDGUN) {
						LISTOWNEDGUN.Add (JsonHelper.getGun (str));
				}
		

	
	}

	public List<GunUpgrade> getAllGun ()
	{
		return LISTOWNEDGUN;
	}

	/// <summary>
	/// Returns a new list of owned guns whose type matches exactly and case-sensitively, such as
	/// "SNIPER". An unknown type gives an empty list. The GunUpgrade objects are the same ones held
	/// in the bag.
	/// </summary>
	public List<GunUpgrade> getSpecialGuns (string type)
	{
				List<GunUpgrade> temp = new List<GunUpgrade> ();

				for (int i = 0; i < LISTOWNEDGUN.Count; ++i) {
						if (LISTOWNEDGUN [i].type.Equals (type)) {
								temp.Add (LISTOWNEDGUN [i]);
						}
				}

				return temp;
	}

	public void addANewGun (string name)
	{
		
				// The name list and the object list change together and are saved at once; a name
				// already owned is added again.
				OWNEDGUN.Add (name);
				LISTOWNEDGUN.Add (JsonHelper.getGun (name));
				saveToPref ();
		
	}

	public void removeGun (string name)
	{
		
				OWNEDGUN.Remove (name);
				LISTOWNEDGUN.Remove (JsonHelper.getGun (name));
				saveToPref ();

		
	}

	public void saveToPref ()
	{
				PlayerPrefs.SetString ("BAGGUN", JsonMapper.ToJson (this));
	}

	public void loadFromPref ()
	{
				if (PlayerPrefs.HasKey ("BAGGUN")) {
						// Deserializes a whole BagGun but keeps only its name list.
						OWNEDGUN = JsonMapper.ToObject<BagGun> (PlayerPrefs.GetString ("BAGGUN")).OWNEDGUN;
				}
	}
	
}

public class EquipGun
{
	public EquipGun ()
	{
	}

	public string miniGun { get; set; }

	public string machineGun { get; set; }

	public string sniperGun { get; set; }

	public void init ()
	{
				// First-run defaults: ANACODA in the mini slot, an empty string for the machine
				// slot, and the AWP as sniper.
				if (PlayerPrefs.HasKey ("GUNEQ")) {
						loadFromPref ();
				} else {
						miniGun = "ANACODA";
						machineGun = string.Empty;
						sniperGun = "AWP";
						saveToPref ();
				}
	}



	public void eqAGun (GunUpgrade obj)
	{
				// Only MACHINE and SNIPER types change a slot. Any other type, and the mini slot,
				// are left as they are, yet the settings are still saved.
				if (obj.type.Equals ("MACHINE")) {
						machineGun = obj.name;
				} else if (obj.type.Equals ("SNIPER")) {
						sniperGun = obj.name;
				}
				saveToPref ();
	}

	public void saveToPref ()
	{
		
				PlayerPrefs.SetString ("GUNEQ", JsonMapper.ToJson (this));

		
	}

	public void loadFromPref ()
	{
				// Copies the three slots out of a freshly deserialized EquipGun rather than
				// replacing this instance.
				EquipGun temp = JsonMapper.ToObject<EquipGun> (PlayerPrefs.GetString ("GUNEQ"));
				miniGun = temp.miniGun;
				machineGun = temp.machineGun;
				sniperGun = temp.sniperGun;
	}
}




public class GunModel
{

	public GunModel(string n,int p,string t,int c, int d,int r,double fR,int f){
						name = n;
						price = p;
						type = t;
						clip = c;
						damage = d;
						range = r;
						fireRate = fR;
						force = f;

		}

	public GunModel(){}

	public string name{ get; set;}

	public int price{ get; set;}

	public string type{ get; set;}

	public int clip{ get; set;}

	public int damage{ get; set;}

	public int range{ get; set; }

	public double fireRate{ get; set;}

	public int force{ get; set;}

	


	public bool isMachine ()
	{
				return type.Equals ("MACHINE");
	}

	public bool isSniper ()
	{
				return type.Equals ("SNIPER");
	}

	
}


public class GunOnSelectUI : MonoBehaviour {

		public GunUpgrade myGun;
		public int id;
		[SerializeField]
		private GunsOnSelectController GSC;
		[SerializeField]
		private Image gunsIcon;
		[SerializeField]
		private Text gunsLabel;
		[SerializeField]
		private GameObject selected;
		public bool isSelected;
		
		/// <summary>
		/// Brings the highlight object in line with isSelected each time the row is enabled.
		/// </summary>
		void OnEnable(){
				
				selected.SetActive(isSelected);
		}
		
		/// <summary>
		/// Fills the icon through GSC, the label and the highlight from myGun, and renames this
		/// GameObject to the gun name.
		/// </summary>
		public void refresh(){
				gunsIcon.sprite = GSC.getGunSprite(myGun.name);
				gunsLabel.text = myGun.name;
				if(isSelected){
						selected.SetActive(true);
				}
				else{
						selected.SetActive(false);
				}
				this.name = myGun.name;
				
		}
		public void Selected(){
				isSelected=true;
				selected.SetActive(true);
		}
		
		public void RemoveSelected(){
				isSelected=false;
				selected.SetActive(false);
		}
		
		/// <summary>
		/// Highlights this row and passes the gun and its id to the controller; nothing here clears
		/// other rows' highlights.
		/// </summary>
		public void onSelect(){
				Selected();
				GunsOnSelectController.ins.onChangeGun(myGun,id);
		}
		
}
