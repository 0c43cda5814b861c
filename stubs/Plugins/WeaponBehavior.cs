// Stand-in for the first-person kit's WeaponBehavior: the held gun's state that FPSPlayer and the enemies read, and its shot down the main camera's line of sight.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
	public float damage = 100.0f;
	private float range = 1000.0f;
	public bool canZoom = true;
	public float zoomFOV = 15.0f;
	public bool showAimingCrosshair = true;
	public bool silentShots;
	public bool unarmed;
	public float meleeSwingDelay;
	public bool addsToTotalWeaps = true;
	public bool haveWeapon = true;
	public bool dropWillDupe;
	public int bulletsPerClip = 30;
	[HideInInspector]public int bulletsToReload = 30;
	[HideInInspector]public bool lastReload;
	[HideInInspector]public float reloadLastStartTime;
	[HideInInspector]public float reloadLastTime;
	/// <summary>
	/// True from a shot until this weapon's next update, so the enemies can hear it.
	/// </summary>
	[HideInInspector]public bool shooting;
	/// <summary>
	/// Set by PlayerWeapons for the loadout's machine gun; a shot with it ends the sniper-only
	/// goal, a shot with the sniper the machine-gun-only one.
	/// </summary>
	[HideInInspector]public bool isMachineGun;

	private InputControl InputComponent;
	private bool fireHeld;
	/// <summary>
	/// Kills since the last shot that hit no enemy.
	/// </summary>
	private int streak;

	void Start()
	{
		InputComponent = GameObject.FindGameObjectWithTag("Player").GetComponent<InputControl>();
	}

	/// <summary>
	/// One shot per press of the fire button.
	/// </summary>
	void Update()
	{
		shooting = false;
		if (InputComponent.fireHold && !fireHeld)
		{
			Fire();
		}
		fireHeld = InputComponent.fireHold;
	}

	/// <summary>
	/// The player's save, where kills and headshots are added for player info.
	/// </summary>
	private static Player SavedPlayer()
	{
		Player player = new Player();
		player.init();
		return player;
	}

	/// <summary>
	/// The first collider on the camera's forward line within range is hit; the CharacterDamage on
	/// its object or a parent takes the damage. A collider tagged "HeadShot" also counts
	/// a headshot for the level's goals and the player's save, and shows the headshot banner. A
	/// kill is saved for the player and adds to the streak of kills in a row, kept for the level's
	/// goals, and shows the multi-kill banner, or the one-shot banner for an enemy killed from full
	/// hit points; a shot that hits no enemy ends the streak.
	/// </summary>
	private void Fire()
	{
		shooting = true;
		if (isMachineGun)
		{
			Task.getInstance().ONLY_SNIPER_GUN = false;
		}
		else
		{
			Task.getInstance().ONLY_MACHINE_GUN = false;
		}
		Transform cam = Camera.main.transform;
		RaycastHit hit;
		CharacterDamage target = null;
		if (Physics.Raycast(cam.position, cam.forward, out hit, range, -1))
		{
			if (hit.collider.tag == "HeadShot")
			{
				Task.getInstance().NUMBER_HEADSHOT++;
				SavedPlayer().addHeadShoot(1);
				UIGameController.ins.onHeadShot(false);
			}
			target = hit.collider.GetComponentInParent<CharacterDamage>();
		}
		if (target == null)
		{
			streak = 0;
			return;
		}
		bool full = target.hitPoints >= target.hitPointStart;
		target.ApplyDamage(damage);
		if (target.isDie)
		{
			streak++;
			SavedPlayer().addKill(1);
			Task.getInstance().NUMBER_STREAK = Mathf.Max(Task.getInstance().NUMBER_STREAK, streak);
			if (streak > 1)
			{
				UIGameController.ins.onMultiKill(streak);
			}
			else if (full)
			{
				UIGameController.ins.onOneShot();
			}
		}
	}
}
