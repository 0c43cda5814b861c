/*
 * Runs an enemy sniper along two waypoint paths and has it shoot the player. OnEnable shapes its
 * colliders and head hitbox, sets up animations and finds the player through the main camera's
 * CameraKick. The first Update sends it running along EnterLine; at the last entry point it walks
 * along MoveLine, and while walking it stops and starts a shoot coroutine once deplayShootTime has
 * passed and CanSeeTarget holds. onDamaged may cut this short with a hit reaction that then
 * resumes the walk. status, lastShootTime and the two next-waypoint indexes are the state Update
 * reads to choose each step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class MachineManAI : MonoBehaviour {
    [Serializable]
    public class SniperProperty {
        public int level;
        float damage;
        float hp;
        int crittalPercent;

        /// <summary>
        /// Leaves the stats at zero; init recomputes them from whatever level holds, using the same
        /// formulas as the other constructor.
        /// </summary>
        public SniperProperty () {

        }

        public SniperProperty(int level) {
            this.level = level;
            damage = SniperPropertyDefine.baseDamage + level * SniperPropertyDefine.damageIncreaPerLvl;
            hp = SniperPropertyDefine.baseHP + level * SniperPropertyDefine.hpIncreaPerLvl;
            crittalPercent = SniperPropertyDefine.baseCrittalPercent + level * SniperPropertyDefine.crittalPercentIncreaPerLvl;
        }

        public void init() {
            damage = SniperPropertyDefine.baseDamage + level * SniperPropertyDefine.damageIncreaPerLvl;
            hp = SniperPropertyDefine.baseHP + level * SniperPropertyDefine.hpIncreaPerLvl;
            crittalPercent = SniperPropertyDefine.baseCrittalPercent + level * SniperPropertyDefine.crittalPercentIncreaPerLvl;
        }

        public int CrittalPercent {
            get {
                return this.crittalPercent;
            }
            set {
                this.crittalPercent = value;
            }
        }
        public float Damage {
            get {
                return this.damage;
            }
            set {
                this.damage = value;
            }
        }
        public float Hp {
            get {
                return this.hp;
            }
            set {
                this.hp = value;
            }
        }
    }

    public enum STATUS {
        IDLE, AIM, SITDOWN, WALK, RUN, SHOOT
    };
    [HideInInspector]
    public GameObject playerObj;
    [HideInInspector]
    public GameObject weaponObj;
    private FPSRigidBodyWalker FPSWalker;
    private PlayerWeapons PlayerWeaponsComponent;
    private WeaponBehavior WeaponBehaviorComponent;
    private CharacterController controller;
    private UnityEngine.AI.NavMeshAgent NavMA;
    public Transform objectWithAnims;
    [HideInInspector] public Transform target;
    private float targetDistance;
    private bool pursueTarget = false;
    [HideInInspector]
    private bool heardPlayer = false;
    private Transform myTransform;
    public AutoWayPoint curWayPoint;
    public AutoWayPoint firstWayPoint;
    public Transform targetPosition;
    public Transform[] ListPositionMove;
    public Animation myAni;
    /// <summary>
    /// Starts as IDLE; Update acts only in RUN and WALK, and SHOOT keeps a second shot from
    /// starting.
    /// </summary>
    public STATUS status;
    SphereCollider HeadCollider;
    public LaserController LC; // duong ngam tu thang may qua dau` (section + end)
    float realDamage;
    public AudioClip fireSnd;
    public GameObject fireEffect;
    public Transform endLaser; // diem cuoi cung cua duong ngam

    public SniperProperty myProperty;

    public GameObject sniperWarning;

    public Transform[] EnterLine;
    public Transform[] MoveLine;
    /// <summary>
    /// nextPosIdEnter and nextPosIdWalk index the point being headed for in EnterLine and MoveLine.
    /// </summary>
    int oldPosIdEnter = 0, nextPosIdEnter = 0;
    int oldPosIdWalk = 0, nextPosIdWalk = 0;
    /// <summary>
    /// Time of the last shot or hit reaction; Update waits deplayShootTime past it before the next
    /// shot.
    /// </summary>
    float lastShootTime = 0;
    public GameObject muzzFlash;
    bool started = false;
    /// <summary>
    /// OnEnable destroys the sniper when Random.value exceeds this. Random.value never goes above
    /// 1, so 1 always keeps it and 0.7 removes about 30 percent.
    /// </summary>
    public float randomSpawnChance = 1;
    public float runSpeed = 3;
    public float walkSpeed = 0.83f;
    public float walkAnimSpeed = 1.5f;
    public float runAnimSpeed = 1.2f;
    float speedAmt = 1;
    public float pushPower = 5;
    public float rotationSpeed = 10;
    /// <summary>
    /// Base sight range; CanSeeTarget scales it by stance into attackRangeAmt, and multiplies it by
    /// 6 once the player is heard.
    /// </summary>
    public float attackRange = 180;
    public float listenRange = 100;
    public float shootAnimSpeed = 0.75f;
    [HideInInspector]
    public float attackRangeAmt = 50;
    public float sneakRangeMod = 0.4f;
    public float eyeHeight = 1.6f;
    public bool doPatrol = true;
    private LayerMask searchMask = 1;


    // Nang cap
    public float damageAmt = 10f;
    public int crittalPercent = 10;
    public float xCrittal = 1.5f;
    public float timeSitDown = 10f;


    /// <summary>
    /// Any child named "head" gets a sphere collider (kept from an earlier enable) and the
    /// "HeadShot" tag, sized for the standing pose.
    /// </summary>
    public void OnEnable() {
        foreach (Transform child in this.gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name.Equals("head")) {
                HeadCollider = child.gameObject.GetComponent<SphereCollider>();
                if (HeadCollider == null) HeadCollider = child.gameObject.AddComponent<SphereCollider>();
                child.tag = "HeadShot";
                child.gameObject.layer = 13;

                HeadCollider.radius = 0.2f;
                HeadCollider.center = new Vector3(0f, 1.7f, 0f);
            }
        }
        
        controller = GetComponent<CharacterController>();
        controller.radius = 0.35f;
        controller.height = 1.67f;
        controller.center = new Vector3(0f, 0.8f, 0f);

        // A "TargetPlayer"-tagged object must exist; the sniper turns toward it to shoot and aims
        // its sight line at it.
        targetPosition = GameObject.FindGameObjectWithTag("TargetPlayer").transform;
        
        // Setup local variables
        myTransform = transform;
        NavMA = GetComponent<UnityEngine.AI.NavMeshAgent>();
        NavMA.enabled = true;
        // A huge acceleration lets the agent reach each new speed at once.
        NavMA.acceleration = float.MaxValue;

        // The return skips the setup below for a sniper that is being destroyed.
        if (UnityEngine.Random.value > randomSpawnChance) {
            Destroy(myTransform.gameObject);
            return;
        }
        
        // Attempt to find local object with animations
        if(objectWithAnims == null) {
            objectWithAnims = transform;
        }
        
        // Default anim wrap modes and layers
        if(myAni == null) {
            myAni = GetComponent<Animation>();
        }

        myAni.wrapMode = WrapMode.Loop;
        // shoot, "trungdan" and "boom" play once over the looping default; "Take 001" holds its
        // last frame.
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


        myAni["walk"].speed = 1.4f;
        myAni["shoot"].speed = 1;
        myAni["run"].speed = runAnimSpeed;
        myAni["Take 001"].speed = 1.1f;
        myAni.Stop();

        // Find main character
        playerObj = Camera.main.transform.gameObject.GetComponent<CameraKick>().playerObj;
        PlayerWeaponsComponent = Camera.main.transform.gameObject.GetComponent<CameraKick>().weaponObj.GetComponentInChildren<PlayerWeapons>();

        // Get movement component
        FPSWalker = playerObj.GetComponent<FPSRigidBodyWalker>();
        controller = GetComponent<CharacterController>();
        // With a zero velocity, SimpleMove applies only gravity for this frame.
        controller.SimpleMove(Vector3.zero);
        
        // Set default attack range amount
        attackRangeAmt = attackRange;
        
        // If no target found, find player
        if(target == null && playerObj) {
            target = playerObj.transform;
        }

        myAni.CrossFade("idle");
    }

    private void setStandCollider() {
        controller.radius = 0.35f;
        controller.height = 1.67f;
        controller.center = new Vector3(0f, 0.8f, 0f);

        HeadCollider.radius = 0.2f;
        HeadCollider.center = new Vector3(0f, 1.7f, 0f);
    }

    /// <summary>
    /// Started from the first Update: it waits until the run clip is actually playing before
    /// swapping in the lower, forward-shifted body and head shapes of the running pose.
    /// </summary>
    private IEnumerator setRunCollider() {
        yield return new WaitUntil(() => {
            return myAni.IsPlaying("run");
        });
        controller.radius = 0.35f;
        controller.height = 1.3f;
        controller.center = new Vector3(0f, 0.75f, 0.45f);


        HeadCollider.radius = 0.2f;
        HeadCollider.center = new Vector3(0.1f, 1.32f, 0.75f);
    }

    private void setSitDownCollider() {
        controller.radius = 0.35f;
        controller.height = 1f;
        controller.center = new Vector3(0f, 0.54f, 0f);

        HeadCollider.radius = 0.2f;
        HeadCollider.center = new Vector3(-0.1f, 1f, 0.36f);
    }

    private void runToWard(Vector3 position) {
        myAni.CrossFade("run");
        status = STATUS.RUN;
        move(position, 4);
    }

    /// <summary>
    /// Raises damageAmt, the top of each shot's damage range.
    /// </summary>
    public void buffDamage(float damage) {
        damageAmt += damage;
    }

    private void walkToWard(Vector3 position) {
        myAni.Stop("run");
        myAni.CrossFade("walk");
        status = STATUS.WALK;
        move(position, 1);
    }

    /// <summary>
    /// The agent is re-enabled on every call because shooting, hit reactions and reaching the end
    /// of MoveLine switch it off; updatePosition lets it move the transform again.
    /// </summary>
    private void move(Vector3 position, float speed) {
        NavMA.enabled = true;
        if (NavMA.enabled) {
            NavMA.Resume();
            NavMA.speed = speed;
            NavMA.updatePosition = true;
            NavMA.SetDestination(position);
        }
    }

    private IEnumerator enableMuzzFlash() {
        muzzFlash.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        muzzFlash.SetActive(false);
    }

    /// <summary>
    /// Fires one shot per call. The sniper faces targetPosition, starts the shoot clip and waits
    /// 0.2 s. It then shows the flash, plays fireSnd at the BGVOLUME pref and deals random damage
    /// between 0.75 and 1 times damageAmt, which is 7.5 to 10 at the default of 10. Finally it
    /// waits out the rest of the clip, stamps lastShootTime and walks on to the current MoveLine
    /// point.
    /// </summary>
    private IEnumerator shoot() {
        status = STATUS.SHOOT;
        this.transform.LookAt(targetPosition);
        int timeShoot = 1;
        for(int i = 0; i < timeShoot; i++) {
            myAni.CrossFade("shoot");
            yield return new WaitForSeconds(0.2f);

            float volume = PlayerPrefs.GetFloat("BGVOLUME");

            StartCoroutine(enableMuzzFlash());
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(fireSnd, volume);
            realDamage = UnityEngine.Random.Range(damageAmt * 0.75f, damageAmt);
            // A "Player"-tagged object with FPSPlayer must exist when the shot lands.
            GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().ApplyDamage(realDamage);
            yield return new WaitForSeconds(myAni.GetClip("shoot").length - 0.2f);
        }
        lastShootTime = Time.time;
        walkToWard(MoveLine[nextPosIdWalk].position);
    }

    private void fireOneShoot() {

    }


    /// <summary>
    /// Runs once, since started is set here; the sniper heads for EnterLine[0].
    /// </summary>
    private void startAction() {
        started = true;
        runToWard(EnterLine[nextPosIdEnter].position);
    }

    /// <summary>
    /// A waypoint counts as reached within 2 units.
    /// </summary>
    private float pickNextWaypointDistance = 2;
    private float deplayShootTime = 3f;
    private float lastTimeDamaged = 0f;
    private bool damaging = false;

    private void Update() {
        if (!started) {
            startAction();
            StartCoroutine(setRunCollider());
        }
        if (status.Equals(STATUS.RUN)) {
            // Example with three EnterLine points: reaching points 0 and 1 moves the index on, and
            // reaching point 2 restores the standing shape and starts the walk. lastShootTime is
            // reset so the first shot waits deplayShootTime, 3 s.
            if (Vector3.Distance(this.transform.position, EnterLine[nextPosIdEnter].position) < pickNextWaypointDistance) {
                if (nextPosIdEnter < EnterLine.Length - 1) {
                    nextPosIdEnter++;
                    runToWard(EnterLine[nextPosIdEnter].position);
                } else {
                    setStandCollider();
                    walkToWard(MoveLine[nextPosIdWalk].position);
                    lastShootTime = Time.time;
                }
            }
        }

        if (status.Equals(STATUS.WALK)) {
            if (Vector3.Distance(this.transform.position, MoveLine[nextPosIdWalk].position) < pickNextWaypointDistance) {
                if (nextPosIdWalk < MoveLine.Length - 1) {
                    nextPosIdWalk++;
                    walkToWard(MoveLine[nextPosIdWalk].position);
                } else {
                    // At the last MoveLine point the sniper idles in place; status stays WALK, so
                    // the shot check below keeps running.
                    myAni.CrossFade("idle");
                    NavMA.enabled = false;
                }
            }
            // Once the delay has passed, the agent is stopped every frame, so the sniper holds
            // still until a shot or a hit reaction sends it walking.
            if ((Time.time - lastShootTime) > deplayShootTime) {
                NavMA.enabled = false;
                // shoot sets SHOOT before its first wait, so later frames skip this WALK block
                // until the shot calls walkToWard.
                if (!status.Equals(STATUS.SHOOT) && CanSeeTarget()) {
                    StartCoroutine(shoot());
                }
            }
        }
    }

    public void onDamaged() {
        // Random.Range(1, 101) gives 1 to 100, and 69 of those are below 70, so a qualifying hit
        // reacts 69 percent of the time. Running, a reaction already in progress, or a reaction
        // that ended less than 3 s ago all rule it out.
        if (UnityEngine.Random.Range(1, 101) < 70 && !myAni.IsPlaying("run") && !damaging && (Time.time - lastTimeDamaged) > 3f) {
            damaging = true;
            // Cancels a shot or a collider swap in progress, so status can stay SHOOT until
            // onDamage sets WALK again. A cancelled muzzle flash is hidden here.
            StopAllCoroutines();
            muzzFlash.SetActive(false);
            StartCoroutine(onDamage());
        }
    }

    /// <summary>
    /// Stops the agent for the length of the "trungdan" clip, then resets lastTimeDamaged and
    /// lastShootTime so both the next reaction and the next shot wait 3 s, and resumes the walk.
    /// </summary>
    IEnumerator onDamage() {
        NavMA.enabled = false;
        myAni.Stop("walk");
        myAni.Stop("shoot");
        myAni.Stop("idle");
        myAni.Play("trungdan");
        yield return new WaitForSeconds(myAni.GetClip("trungdan").length);
        lastTimeDamaged = Time.time;
        lastShootTime = Time.time;
        myAni.Play("walk");
        damaging = false;
        walkToWard(MoveLine[nextPosIdWalk].position);
    }

    // Check if can see target
    private bool CanSeeTarget() {
        if(FPSWalker.crouched) {
            this.attackRangeAmt = this.attackRange * this.sneakRangeMod;
        } else if(FPSWalker.prone) {
            this.attackRangeAmt = this.attackRange * (this.sneakRangeMod * 0.75f);
        } else {
            this.attackRangeAmt = this.attackRange;
        }
        
        // Check if can hear player, player is making noise, and within listening range
        targetDistance = Vector3.Distance(myTransform.position, target.position);
        if(!heardPlayer && targetDistance < listenRange) {
            WeaponBehaviorComponent = PlayerWeaponsComponent.CurrentWeaponBehaviorComponent;
            if(WeaponBehaviorComponent) {
                if(WeaponBehaviorComponent.shooting && (!WeaponBehaviorComponent.silentShots)) {
                    // Extend range to listen distance
                    attackRange *= 6;
                    doPatrol = false;
                    heardPlayer = true;
                }
            }
        }

        // If too far away, return false
        if(targetDistance > this.attackRangeAmt) {
            return false;
        }
        
        Debug.DrawLine(myTransform.position + myTransform.up * (1 + eyeHeight), targetPosition.position);
        // Check linecast to player
        RaycastHit hit;
        // Sight starts 1 plus eyeHeight above the pivot, 2.6 units by default. While the player
        // leans, the lean object is tested first. searchMask holds the Default layer (1), where
        // the level's walls are, so a wall between the eyes and the target blocks sight.
        if (Mathf.Abs(FPSWalker.leanAmt) > 0.1f && !Physics.Linecast(myTransform.position + myTransform.up * (1 + eyeHeight), FPSWalker.leanObj.transform.position, out hit, (int)searchMask)) {
            pursueTarget = true;
            searchMask = 1;
            return true;
        }
        else if(!Physics.Linecast(myTransform.position + myTransform.up * (1 + eyeHeight), targetPosition.position, out hit, (int)searchMask)) {
            pursueTarget = false;
            this.searchMask = 1;
            return true;
        }
        return false;
    }
}
