/*
 * Draws a laser from startLaser to a point that wanders near the scene object named EndLaser, then
 * blinks it in place once the target is locked. OnEnable resets the beam and calls changePos every
 * 0.3 s. While lockedTarget is false, Update eases the beam end and lightEnd toward the latest
 * target. onLockedTarget starts blinkLight, which pins the end to EndLaser and toggles the beam
 * and the light.
 */
using UnityEngine;

public class LaserController : MonoBehaviour
{

    public Transform startLaser;
    public SniperAI sAI;
    private Transform endLaser;
    public LineRenderer line;
    Vector3 targetPos;
    Vector3 movePos;
    public GameObject lightEnd;
    public bool lockedTarget;
    private float deltaPos = 0.05f;

    void OnEnable()
    {
        // Stops any blink left from an earlier lock, which may have left the line or the light
        // switched off; both are turned back on below.
        CancelInvoke("blinkLight");
        line.enabled = true;
        lightEnd.SetActive(true);
        lightEnd.GetComponent<Light>().range = 0.007f;
        lightEnd.GetComponentsInChildren<Light>()[1].range = 0.007f;

        line = gameObject.GetComponent<LineRenderer>();
        line.SetPosition(0, startLaser.position);
        endLaser = GameObject.Find("EndLaser").transform;
        movePos = endLaser.position;
        line.SetPosition(1, endLaser.position);
        // Each axis gets an offset of 0.025 to 0.05, so the target lies at most about 0.087 from
        // EndLaser, and Update's 0.1 step reaches it in one frame.
        targetPos = endLaser.position + new Vector3(Random.Range(deltaPos / 2, deltaPos), Random.Range(deltaPos / 2, deltaPos), Random.Range(deltaPos / 2, deltaPos));
        InvokeRepeating("changePos", 0.3f, 0.3f);
        lockedTarget = false;
    }

    void changePos()
    {
        targetPos = endLaser.position + new Vector3(Random.Range(deltaPos / 2, deltaPos), Random.Range(deltaPos / 2, deltaPos), Random.Range(deltaPos / 2, deltaPos));
    }

    void Update()
    {
        if (!lockedTarget)
        {
            movePos = Vector3.MoveTowards(movePos, targetPos, 0.1f);
            lightEnd.transform.position = movePos;
            line.SetPosition(1, movePos);
        }
    }

    public void onLockedTarget()
    {
        InvokeRepeating("blinkLight", 0, 0.3f);
    }

    void blinkLight()
    {
        lightEnd.transform.position = endLaser.position;
        line.SetPosition(1, endLaser.position);
        line.enabled = !line.enabled;
        lightEnd.SetActive(!lightEnd.activeSelf);
    }
}
