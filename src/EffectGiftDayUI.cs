/*
 * Shows the reward popup for a collected gift. A caller passes an amount and a type key, and the
 * key is looked up in tables set in the Inspector. The amount and a localized name go into txtVal,
 * and an icon and an optional background are set. showText handles daily gifts through the info
 * table and then getSpritesGift; showTextStepType and showTextStepNormal handle streak rewards
 * through infoTextStep, with and without a colored background. Vietnamese text is used only when
 * the PlayerPrefs key LANGUAGE holds "VIE", and English otherwise. received and recevied2 hand
 * control back to MGC once the popup is dismissed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EffectGiftDayUI : MonoBehaviour
{
    [SerializeField]
    public Image img;
    [SerializeField]
    public Text txtTitle;
    [SerializeField]
    public Text txtVal;
    [SerializeField]
    MonthGiftController MGC;

    [SerializeField]
    Image receivedSprites;

    [SerializeField]
    Image receivedBG;
    [SerializeField]
    Sprite bgWhite;
    [SerializeField]
    Sprite bgGreen;
    [SerializeField]
    Sprite bgBlue;
    [SerializeField]
    Sprite bgPink;
    /// <summary>
    /// These tables are scanned in order, and the first entry whose key equals the requested string
    /// wins, so any later duplicate is never used.
    /// </summary>
    public infoBG[] arrBG;
    public infoImage[] arrSprites;
    public info[] infoText;
    public infoStep[] infoTextStep;

    /// <summary>
    /// If no infoText entry matches _str, txtVal, the icon and the background all stay as they
    /// were, so the popup keeps whatever the previous call showed. For example, _val 5 with an
    /// English name of "Gold" gives "5 Gold".
    /// </summary>
    public void showText(int _val, string _str)
    {
        for (int i = 0; i < infoText.Length; i++)
        {
            if (infoText[i].nameType.Equals(_str))
            {
                if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
                {
                    txtVal.text = _val + " " + infoText[i].nameVIE;
                }
                else
                {
                    txtVal.text = _val + " " + infoText[i].nameEN;
                }
                // The matched entry carries its own icon key and background key, and each is
                // resolved by name against arrSprites and arrBG.
                getSpritesGift(infoText[i].type, infoText[i].bg);
                break;
            }
        }
    }

    /**
	 * return data sprite GIFT
	 **/
    void getSpritesGift(string code, string codeBG)
    {
        for (int i = 0; i < arrSprites.Length; i++)
        {
            if (arrSprites[i].name.Equals(code))
            {
                receivedSprites.sprite = arrSprites[i].sprites;
                break;
            }
        }
        // Each entry checked before a match hides the background. It therefore ends up visible
        // only when codeBG is found and hidden when it is not. With an empty arrBG the background
        // keeps its previous state.
        for (int i = 0; i < arrBG.Length; i++)
        {
            if (arrBG[i].name.Equals(codeBG))
            {
                receivedBG.gameObject.SetActive(true);
                receivedBG.sprite = arrBG[i].sprites;
                break;
            }
            else
            {
                receivedBG.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// _type picks one of four fixed background sprites. Any other value leaves the background
    /// visible with its previous sprite.
    /// </summary>
    public void showTextStepType(int _val, string _str, int _total, string _type)
    {
        for (int i = 0; i < infoTextStep.Length; i++)
        {
            if (infoTextStep[i].nameType.Equals(_str))
            {
                if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
                {
                    txtVal.text = _val + " " + infoTextStep[i].nameVIE;
                    txtTitle.text = "Báo danh liên tiêp " + _total.ToString() + "ngày nhận: ";
                }
                else
                {
                    txtVal.text = _val + " " + infoTextStep[i].nameEN;
                    txtTitle.text = "Serial Contact " + _total.ToString() + "days recived: ";
                }
                receivedBG.gameObject.SetActive(true);
                receivedSprites.sprite = infoTextStep[i].sprites;
                switch (_type)
                {
                    case "WHITE":
                        receivedBG.sprite = bgWhite;
                        break;
                    case "GREEN":
                        receivedBG.sprite = bgGreen;
                        break;
                    case "BLUE":
                        receivedBG.sprite = bgBlue;
                        break;
                    case "PINK":
                        receivedBG.sprite = bgPink;
                        break;
                }
                break;
            }
        }
    }

    /**
	 * show info when recived step normal
	 **/
    public void showTextStepNormal(int _val, string _str, int _total)
    {
        for (int i = 0; i < infoTextStep.Length; i++)
        {
            if (infoTextStep[i].nameType.Equals(_str))
            {
                if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
                {
                    txtVal.text = _val + " " + infoTextStep[i].nameVIE;
                    txtTitle.text = "Báo danh liên tiêp " + _total.ToString() + "ngày nhận: ";
                }
                else
                {
                    txtVal.text = _val + " " + infoTextStep[i].nameEN;
                    txtTitle.text = "Serial Contact " + _total.ToString() + "days recived: ";
                }
                // Unlike showTextStepType, this variant always hides the background and sets only
                // the icon.
                receivedSprites.sprite = infoTextStep[i].sprites;
                receivedBG.gameObject.SetActive(false);
                break;
            }
        }
    }

    public void received()
    {
        MGC.disableEffect();
    }

    public void recevied2()
    {
        // Rewinds both tweens so the next show replays the animation from the start, then tells
        // MGC to disable its receive button and hides the whole parent popup.
        GetComponent<TweenPosition>().ResetToBeginning();
        GetComponent<TweenScale>().ResetToBeginning();
        MGC.disableBtnRecevice();
        transform.parent.gameObject.SetActive(false);
    }

    [System.Serializable]
    public class info
    {
        public string nameType;
        public string nameVIE;
        public string nameEN;
        public string type;
        public string bg;
    }

    [System.Serializable]
    public class infoStep
    {
        public string nameType;
        public string nameVIE;
        public string nameEN;
        public Sprite sprites;
    }

    [System.Serializable]
    public class infoImage
    {
        public string name;
        public Sprite sprites;
    }

    [System.Serializable]
    public class infoBG
    {
        public string name;
        public Sprite sprites;
    }
}
