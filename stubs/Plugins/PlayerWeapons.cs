// Stand-in for the first-person kit's PlayerWeapons: the weapon holder under the camera, armed with the player's loadout, with the weapon state FPSPlayer and the enemies read.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	/// <summary>
	/// The sniper's weapon first, then the machine gun's.
	/// </summary>
	public GameObject[] weaponOrder = new GameObject[0];
	public int totalWeapons = 1;
	public int maxWeapons = 2;
	[HideInInspector]public bool switching;
	[HideInInspector]public int currentWeapon;

	private InputControl InputComponent;

	/// <summary>
	/// The one weapon held: the first active WeaponBehavior on this object or below it.
	/// </summary>
	public WeaponBehavior CurrentWeaponBehaviorComponent
	{
		get { return GetComponentInChildren<WeaponBehavior>(); }
	}

	/// <summary>
	/// Arms the equipped sniper (GUNEQ) and, when one is equipped, the machine gun; the sniper is
	/// held first.
	/// </summary>
	void Start()
	{
		InputComponent = GameObject.FindGameObjectWithTag("Player").GetComponent<InputControl>();
		EquipGun equipped = new EquipGun();
		equipped.init();
		Arm(weaponOrder[0], equipped.sniperGun);
		totalWeapons = 1;
		if (!equipped.machineGun.Equals(string.Empty))
		{
			Arm(weaponOrder[1], equipped.machineGun);
			totalWeapons = 2;
		}
		for (int i = 0; i < weaponOrder.Length; i++)
		{
			weaponOrder[i].SetActive(i == 0);
		}
	}

	/// <summary>
	/// The gun's damage at its saved level, as the upgrade screen shows it, raised by the lucky
	/// bottle's damage percent the way FPSPlayer raises its hit points.
	/// </summary>
	private void Arm(GameObject weapon, string gunName)
	{
		GunUpgrade gun = new GunUpgrade();
		gun.name = gunName;
		gun.init();
		WeaponBehavior behavior = weapon.GetComponent<WeaponBehavior>();
		float damage = gun.getCurentDame();
		behavior.damage = damage + DataHelper.ins.LEFF.getTotalBonusDamage() / 100 * damage;
		behavior.isMachineGun = gun.isMachine();
	}

	/// <summary>
	/// The switch button puts the held weapon away and takes out the next one.
	/// </summary>
	void Update()
	{
		if (InputComponent.selectNextPress && totalWeapons > 1)
		{
			weaponOrder[currentWeapon].SetActive(false);
			currentWeapon = (currentWeapon + 1) % totalWeapons;
			weaponOrder[currentWeapon].SetActive(true);
		}
	}
}
