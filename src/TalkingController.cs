/*
 * Shows one of four dialogues, chosen in Start by the saved TALKSTEP value, which also sets map3's
 * sprite. setStep displays LIST[curStep] through TalkingStep and highlights the border on the
 * speaker's side. nextOnlcik moves to the next step. After the last step it either opens the
 * tutorial (TALKSTEP 0) or marks that dialogue done and sets TALKSTEP to -1; it then hides this
 * object and may move the saved selection to the next map. callDoMap plays a timed map animation
 * driven by Animators and TweenScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TalkingController : MonoBehaviour
{

    [SerializeField] private TalkingStep[] LIST_TALK;
    [SerializeField] private TalkingStep[] LIST_TALK1;
    [SerializeField] private TalkingStep[] LIST_TALK2;
    [SerializeField] private TalkingStep[] LIST_TALK3;
    [SerializeField] private TalkingStep[] LIST;
    [SerializeField] private Text talkLeft, talkRight;
    [SerializeField] private Image personLeft, personRight;
    [SerializeField] private GameObject borderLeft, borderRight, borderMap;
    [SerializeField] private Sprite commander, girl;
    [SerializeField] private GameObject map1, map2, map3, bigTarget, smallTarget, nextBtn;
    [SerializeField] private GameObject tutorial;
    [SerializeField] private Sprite mapSprite1, mapSprite2, mapSprite3, mapSprite4;
    public int curStep;

    void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key is missing, so a first run uses LIST_TALK.
        // Values outside 0 to 3, such as -1, leave LIST as serialized.
        switch (PlayerPrefs.GetInt("TALKSTEP"))
        {
            case 0:
                LIST = LIST_TALK;
                map3.GetComponent<Image>().sprite = mapSprite1;
                break;
            case 1:
                LIST = LIST_TALK1;
                map3.GetComponent<Image>().sprite = mapSprite2;
                break;
            case 2:
                LIST = LIST_TALK2;
                map3.GetComponent<Image>().sprite = mapSprite3;
                break;
            case 3:
                LIST = LIST_TALK3;
                map3.GetComponent<Image>().sprite = mapSprite4;
                break;

        }
        setStep();
    }

    public void setStep()
    {
        // curStep is public and Start does not reset it, so it must already be a valid index into
        // LIST.
        TalkingStep ts = LIST[curStep];
        ts.init();
        ts.doStep(talkLeft, personLeft, talkRight, personRight, girl, commander);
        // Only the border on the speaker's side stays active, so exactly one of the two is shown.
        if (ts.leftPerson)
        {
            borderLeft.SetActive(true);
            borderRight.SetActive(false);
        }
        else
        {
            borderLeft.SetActive(false);
            borderRight.SetActive(true);
        }
    }

    public void nextOnlcik()
    {
        // With five steps, clicks move curStep from 0 up to 4, and a click at 4 ends the dialogue.
        if (curStep < LIST.Length - 1)
        {
            curStep++;
            setStep();
        }
        else
        {
            int key = PlayerPrefs.GetInt("TALKSTEP");
            // For the first dialogue, TALKSTEP stays 0 and the tutorial object is shown instead of
            // marking the dialogue done.
            if (key == 0)
            {
                tutorial.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("TALKSTEP", -1);
                PlayerPrefs.SetInt("TALKSTEPDONE" + key.ToString(), 1);
            }
            gameObject.SetActive(false);
            int select = PlayerPrefs.GetInt("SELECTLEVEL");
            int mapselect = PlayerPrefs.GetInt("SELECTMAP");
            // When the saved level is 9 on a map below 3, the selection moves to level 0 of the
            // next map: map 1 at level 9 becomes map 2 at level 0. Map 3 and beyond are left
            // unchanged.
            if (mapselect<3&&select == 9)
            {
                PlayerPrefs.SetInt("SELECTLEVEL", 0);
                PlayerPrefs.SetInt("SELECTMAP", mapselect + 1);
            }
        }
    }

    public void callDoMap()
    {
        StartCoroutine(doMap());
    }

    /// <summary>
    /// The sequence takes about 4.3 s in total (1 + 0.5 + 0.1 + 2 + 0.5 + 0.1 + 0.1 s). The next
    /// button stays hidden until the end, and the state names passed to each Animator must exist in
    /// its controller.
    /// </summary>
    IEnumerator doMap()
    {
        nextBtn.SetActive(false);
        map1.SetActive(true);
        borderMap.SetActive(true);
        yield return new WaitForSeconds(1f);
        bigTarget.SetActive(true);
        smallTarget.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        map1.GetComponent<Animator>().Play("MapFaded");
        yield return new WaitForSeconds(0.1f);
        map2.SetActive(true);
        yield return new WaitForSeconds(2f);
        // Rewinding the tween first makes it replay from its start even if it has already run.
        bigTarget.GetComponent<TweenScale>().ResetToBeginning();
        bigTarget.GetComponent<TweenScale>().Play();
        yield return new WaitForSeconds(0.5f);
        map2.GetComponent<Animator>().Play("Faded");
        yield return new WaitForSeconds(0.1f);
        map3.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        // The target markers are moved only after map3 is shown, so they take their final spots
        // over the last map.
        bigTarget.GetComponent<RectTransform>().localPosition=new Vector3(-229f,115f,0f);
        smallTarget.GetComponent<RectTransform>().localPosition=new Vector3(-97f,160f,0f);
        nextBtn.SetActive(true);
    }
}
