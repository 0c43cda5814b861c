/*
 * Shows kill feedback on the in-game HUD: a one-shot or multi-kill banner and a headshot banner,
 * with only one of them visible at a time. ins is assigned in Start, so it is set only once this
 * component has started.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameController : MonoBehaviour
{
    public static UIGameController ins;
    public InputControl IC;
    public Text log;

    public void setLog(string text)
    {
        log.text = text;
    }


    void Start()
    {
        ins = this;
    }

    public Sprite[]
                    gunIconSprite;
    public Sprite 
                    hs,
                    hsGold,
                    oneShot;
    public Sprite[] multiBigSprites;
    public Sprite[] multiSmallSprites;

    public GameObject multi, hsObj;
    public Image
				hsImg,
                bigMultiImg,
                smallMultiImg;

    public void onOneShot()
    {
        bigMultiImg.sprite = oneShot;
        smallMultiImg.enabled = false;
        // SetActive(true) on an object that is already active does not restart its animation, so
        // the clip is replayed from time 0 by hand.
        if (multi.activeSelf)
        {
            multi.GetComponent<Animator>().PlayInFixedTime("MultiKill", 0, 0);
        }
        multi.SetActive(true);
        hsObj.SetActive(false);
    }

    public void onMultiKill(int streak)
    {
        smallMultiImg.enabled = true;
        // streak is used directly as an index and must be valid for both sprite arrays.
        bigMultiImg.sprite = multiBigSprites[streak];
        smallMultiImg.sprite = multiSmallSprites[streak];
        if (multi.activeSelf)
        {
            multi.GetComponent<Animator>().PlayInFixedTime("MultiKill", 0, 0);
        }
        multi.SetActive(true);
        hsObj.SetActive(false);
    }

	public void onHeadShot(bool isGold){
		if (isGold) {
			hsImg.sprite = hsGold;
		} else {
            hsImg.sprite = hs;
		}
		if (hsObj.activeSelf) {
			// Turning the multi-kill banner off here keeps the two banners from showing together.
			hsObj.GetComponentInChildren<Animator> ().PlayInFixedTime ("HSAni", 0, 0);
		}
		multi.SetActive (false);
		hsObj.SetActive (true);
	}
}
