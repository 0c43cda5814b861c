/*
 * Runs a sniper enemy through a loop of coroutines. Once the player is seen and has either been
 * heard firing or actackPlayerOnActive is set, aimTarget faces the target and shows the laser,
 * lockTarget makes the laser blink, shoot and fire damage the Player-tagged FPSPlayer, and sitDown
 * crouches for a random time before resetAim starts aiming again. Update stops all coroutines and
 * returns to IDLE whenever CanSeeTarget fails. resetAimWhenPain breaks into the loop with a hit
 * reaction. Each stance sets its own controller and head-collider shape.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class SniperAI : MonoBehaviour {
    /// <summary>
    /// Update reads this value to decide whether losing sight needs a reset and whether a new
    /// sighting should start aiming.
    /// </summary>
    public STATUS status;
    [HideInInspector]
    public GameObject playerObj, weaponObj;
    private FPSRigidBodyWalker FPSWalker;
    private PlayerWeapons PlayerWeaponsComponent;
    private WeaponBehavior WeaponBehaviorComponent;
    private CharacterController controller;
    private NavMeshAgent NavMA;
    public Transform objectWithAnims;
    [HideInInspector]
    public Transform target;
    private float targetDistance;
    private bool pursueTarget;
    [HideInInspector]
    private bool heardPlayer;
    /// <summary>
    /// OnEnable destroys the sniper when Random.value is above this value. Random.value never
    /// exceeds 1, so at 1 the sniper is always kept, and at 0.5 it is kept about half the time.
    /// </summary>
    public float randomSpawnChance = 1f;
    public float runSpeed = 3f, walkSpeed = 0.83f, walkAnimSpeed = 0.8f, runAnimSpeed = 1.2f;
    private float speedAmt = 1f;
    public float pushPower = 5f;
    public float rotationSpeed = 10f;
    private Transform myTransform;
    /// <summary>
    /// The base sight distance. CanSeeTarget multiplies it by 6 the first time the player is heard,
    /// so 180 becomes 1080 from then on.
    /// </summary>
    public float attackRange = 180f;
    public float listenRange = 100f;
    [HideInInspector]
    public float attackRangeAmt = 50f;
    public float sneakRangeMod = 0.4f;
    public float eyeHeight = 1.6f;
    public bool doPatrol = true;
    private LayerMask searchMask = 1;
    public AutoWayPoint curWayPoint, firstWayPoint;
    public Transform targetPosition;
    public Transform[] ListPositionMove;
    public Animation myAni;
    public float shootAnimSpeed = 0.75f;
    private SphereCollider HeadCollider;
    public LaserController LC;
    public float damageAmt = 10;
    private float realDamage;
    public AudioClip fireSnd;
    public GameObject fireEffect;
    public Transform endLaser;
    public int crittalPercent = 10;
    public float xCrittal = 1.5f;
    public float timeSitDown = 10;
    public bool actackPlayerOnActive;
    public enum STATUS
    {
        IDLE,
        AIM,
        SITDOWN
    }

    /// <summary>
    /// isPaining makes resetAimWhenPain ignore hits while a hit reaction is already playing.
    /// </summary>
    private bool isPaining, doLoop;
    public void OnEnable()
    {
        // Every child named "head" gets a SphereCollider (kept from an earlier enable), the
        // HeadShot tag and layer 13. HeadCollider keeps the last head's.
        foreach (Transform tc in gameObject.GetComponentsInChildren<Transform>())
        {
            if (tc.name.Equals("head"))
            {
                HeadCollider = tc.gameObject.GetComponent<SphereCollider>();
                if (HeadCollider == null) HeadCollider = tc.gameObject.AddComponent<SphereCollider>();
                tc.tag = "HeadShot";
                tc.gameObject.layer = 13;
                HeadCollider.radius = 0.2f;
                HeadCollider.center = new Vector3(0, 1.7f, 0);
            }
        }
        // The standing shape is applied before the spawn roll, so it is set even on an object that
        // is about to be destroyed.
        controller = gameObject.GetComponent<CharacterController>();
        controller.radius = 0.35f;
        controller.height = 1.67f;
        controller.center = new Vector3(0, 0.8f, 0);
        targetPosition = GameObject.FindGameObjectWithTag("TargetPlayer").transform;
        myTransform = transform;
        Mathf.Clamp01(randomSpawnChance);
        NavMA = GetComponent<NavMeshAgent>();
        NavMA.enabled = true;
        NavMA.acceleration = float.MaxValue;
        if (Random.value > randomSpawnChance) Destroy(myTransform.gameObject);//destroy the object based on randomness chance
        else
        {
            if (objectWithAnims == null) objectWithAnims = transform;
            if (myAni == null) myAni = GetComponent<Animation>();
            myAni.wrapMode = WrapMode.Loop;
            // shoot, trungdan and boom play once, and Take 001 holds its last frame. The clips
            // given layer -1 below sit under the default layer 0, where shoot, boom and Take 001
            // stay.
            myAni["shoot"].wrapMode = WrapMode.Once;
            myAni["trungdan"].wrapMode = WrapMode.Once;
            myAni["sitdown"].wrapMode = WrapMode.Loop;
            myAni["boom"].wrapMode = WrapMode.Once;
            myAni["Take 001"].wrapMode = WrapMode.ClampForever;
            myAni["idle"].layer = -1;
            myAni["walk"].layer = -1;
            myAni["run"].layer = -1;
            myAni["trungdan"].layer = -1;
            myAni["sitdown"].layer = -1;
            myAni["walk"].speed = walkAnimSpeed;
            myAni["shoot"].speed = shootAnimSpeed;
            myAni["run"].speed = runAnimSpeed;
            myAni["Take 001"].speed = 1.1f;
            myAni.Stop();
            // The player object and its weapons are found through the CameraKick on Camera.main,
            // so a main camera with that component must exist when the sniper is enabled.
            playerObj = Camera.main.transform.GetComponent<CameraKick>().playerObj;
            PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponentInChildren<PlayerWeapons>();
            FPSWalker = playerObj.GetComponent<FPSRigidBodyWalker>();

            controller = GetComponent<CharacterController>();
            controller.SimpleMove(Vector3.zero);

            attackRangeAmt = attackRange;
            // target is used for distance checks, while the line of sight is traced to
            // targetPosition, which is found by the TargetPlayer tag.
            if (target == null && playerObj) target = playerObj.transform;
            myAni.CrossFade("idle");
            endLaser = GameObject.Find("EndLaser").transform;
        }

    }

    private void setStandCollider()
    {
        controller.radius = 0.35f;
        controller.height = 1.67f;
        controller.center = new Vector3(0, 0.8f, 0);
        HeadCollider.radius = 0.2f;
        HeadCollider.center = new Vector3(0, 1.7f, 0);
    }

    /// <summary>
    /// Waits until the run clip is actually playing before changing shape, so the collider only
    /// switches once the pose has changed.
    /// </summary>
    IEnumerator setRunCollider()
    {
        yield return new WaitUntil(() => myAni.IsPlaying("run") == true);
        controller.radius = 0.35f;
        controller.height = 1.3f;
        controller.center = new Vector3(0, 0.75f, 0.45f);
        HeadCollider.radius = 0.2f;
        HeadCollider.center = new Vector3(0.1f, 1.32f, 0.75f);
    }

    private void setSitDownCollider()
    {
        controller.radius = 0.35f;
        controller.height = 1.00f;
        controller.center = new Vector3(0, 0.54f, 0.00f);
        HeadCollider.radius = 0.2f;
        HeadCollider.center = new Vector3(-0.1f, 1f, 0.36f);
    }

    public void standWatch()
    {
        myAni.CrossFade("idle");
        setStandCollider();
        status = STATUS.IDLE;
    }

    public void buffDamage(float damage)
    {
        damageAmt += damage;
    }

    /// <summary>
    /// Cancels the current step of the loop and hides the muzzle effect, then onPain plays the hit
    /// clip and restarts aiming. The animation is re-enabled first because aimTarget may have
    /// frozen it.
    /// </summary>
    public void resetAimWhenPain()
    {
        if (!isPaining)
        {
            myAni.enabled = true;
            StopAllCoroutines();
            fireEffect.SetActive(false);
            StartCoroutine(onPain());
        }
    }

    /// <summary>
    /// Re-enables the animation that aimTarget froze, then starts a fresh aim cycle.
    /// </summary>
    private void resetAim()
    {
        myAni.enabled = true;
        StopAllCoroutines();
        StartCoroutine(aimTarget());
    }

    IEnumerator onPain()
    {
        isPaining = true;
        LC.gameObject.SetActive(false);
        Debug.Log("trung dan");
        myAni.CrossFade("trungdan");
        // Waits for the full length of the hit clip, so aiming resumes only after the reaction has
        // finished.
        yield return new WaitForSeconds(myAni.GetClip("trungdan").length);
        isPaining = false;
        StartCoroutine(aimTarget());
    }

    IEnumerator aimTarget()
    {
        // LookAt turns the whole body, pitch included, toward targetPosition.
        transform.LookAt(targetPosition);
        status = STATUS.AIM;
        LC.gameObject.SetActive(true);
        // Clearing the lock lets the laser wander again; enabling its object also runs
        // LaserController.OnEnable, which restarts the wandering.
        LC.GetComponent<LaserController>().lockedTarget = false;
        myAni.CrossFade("shoot");
        setStandCollider();
        yield return new WaitForSeconds(0.5f);
        // Disabling the Animation holds the aiming pose for the 4 s wait. A full cycle with
        // timeSitDown at 10 runs 0.5 + 4 + 2 + 1 s, plus 5 to 10 s sitting.
        myAni.enabled = false;
        yield return new WaitForSeconds(4f);
        yield return StartCoroutine(lockTarget());
    }

    IEnumerator lockTarget()
    {
        // lockedTarget is set before blinking starts, so LaserController.Update stops moving the
        // beam end before blinkLight pins it to EndLaser.
        LC.GetComponent<LaserController>().lockedTarget = true;
        LC.onLockedTarget();
        yield return new WaitForSeconds(2f);
        // This coroutine is started without being yielded, so lockTarget finishes here; a
        // StopAllCoroutines call still stops shoot.
        StartCoroutine(shoot());
    }

    IEnumerator shoot()
    {
        myAni.enabled = true;
        myAni.Play("shoot");
        yield return StartCoroutine(fire());
    }

    IEnumerator fire()
    {
        // Random.Range on ints returns 1 to 100, so with crittalPercent 10 the rolls 1 to 9 apply
        // the multiplier to this shot, 9 in 100.
        float damage = damageAmt;
        if (Random.Range(1, 101) < crittalPercent)
        {
            damage = damageAmt * xCrittal;
        }
        float volume = PlayerPrefs.GetFloat("BGVOLUME");
        gameObject.GetComponent<AudioSource>().PlayOneShot(fireSnd, volume);
        // Damage lands between 75% and 100% of the shot's damage: 10 gives 7.5 to 10.
        realDamage = Random.Range(damage * 0.75f, damage);
        GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().ApplyDamage(realDamage);
        StartCoroutine(enableFireEffect());
        // The laser is hidden right after the shot; aimTarget shows it again in the next cycle.
        LC.gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        yield return StartCoroutine(sitDown());
    }

    IEnumerator sitDown()
    {
        myAni.CrossFade("sitdown");
        setSitDownCollider();
        status = STATUS.SITDOWN;
        // Random.Range on floats includes both ends, so with timeSitDown at 10 the sniper sits for
        // 5 to 10 s.
        yield return new WaitForSeconds(Random.Range(timeSitDown * 0.5f, timeSitDown));
        resetAim();
    }

    IEnumerator enableFireEffect()
    {
        fireEffect.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        fireEffect.SetActive(false);
    }

    /// <summary>
    /// Losing sight ends the cycle and drops the sniper to IDLE; aiming starts again once the
    /// player is seen.
    /// </summary>
    void Update()
    {
        if (!CanSeeTarget())
        {
            if (status != STATUS.IDLE)
            {
                myAni.enabled = true;
                StopAllCoroutines();
                fireEffect.SetActive(false);
                LC.gameObject.SetActive(false);
                isPaining = doLoop = false;
                standWatch();
            }
        }
        else
        {
            if (heardPlayer || actackPlayerOnActive)
            {
                // doLoop is cleared only when sight is lost, so Update starts aiming once per
                // sighting. After that, sitDown's resetAim keeps the cycle going.
                if (!doLoop)
                {
                    doLoop = true;
                    if (status != STATUS.AIM)
                    {
                        StartCoroutine(aimTarget());
                    }
                }
            }
        }
    }


    /// <summary>
    /// Returns whether the sniper can see the player. Stance shrinks the range: with attackRange at
    /// 180, crouching gives 180 × 0.4 = 72 and lying prone gives 180 × 0.3 = 54. Within
    /// listenRange, a non-silent weapon that is currently firing sets heardPlayer and widens
    /// attackRange. Sight then needs the player within range and a clear line either to the leaning
    /// point or to targetPosition.
    /// </summary>
    private bool CanSeeTarget()
    {
        if (FPSWalker.crouched)
        {
            attackRangeAmt = attackRange * sneakRangeMod;
        }
        else if (FPSWalker.prone)
        {
            attackRangeAmt = attackRange * (sneakRangeMod * 0.75f);
        }
        else
        {
            attackRangeAmt = attackRange;
        }

        targetDistance = Vector3.Distance(myTransform.position, target.position);

        // Because heardPlayer is checked here and is never cleared in this class, the ×6 widening
        // of attackRange happens only once.
        if (!heardPlayer && targetDistance < listenRange)
        {
            WeaponBehaviorComponent = PlayerWeaponsComponent.CurrentWeaponBehaviorComponent;
            if (WeaponBehaviorComponent && WeaponBehaviorComponent.shooting && !WeaponBehaviorComponent.silentShots)
            {
                attackRange = attackRange * 6.0f;
                doPatrol = false;
                heardPlayer = true;
            }
        }

        // The distance test runs before any raycast, so a player out of range costs no linecast.
        if (targetDistance > attackRangeAmt) return false;

        RaycastHit hit;

        // Draws the eye-to-target line in the Scene view only; it has no effect on the game.
        Debug.DrawLine(myTransform.position + myTransform.up * (1 + eyeHeight), targetPosition.position);

        // While the player leans by more than 0.1, a clear line to the lean point counts as sight
        // even when the body line would be blocked.
        if (Mathf.Abs(FPSWalker.leanAmt) > 0.1f &&
            !Physics.Linecast(myTransform.position + myTransform.up * (1 + eyeHeight), FPSWalker.leanObj.transform.position, out hit, searchMask))
        {
            pursueTarget = true;
            searchMask = 1;
            return true;
        }

        // searchMask holds the Default layer (1), where the level's walls are, so a wall between
        // the eyes and the target blocks sight.
        if (!Physics.Linecast(myTransform.position + myTransform.up * (1 + eyeHeight), targetPosition.position, out hit, searchMask))
        {
            pursueTarget = false;
            searchMask = 1;
            return true;
        }
        return false;

    }
}
