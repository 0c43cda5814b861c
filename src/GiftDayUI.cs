/*
 * One day cell in the monthly attendance grid, where id is the 1-based day. GetInfo fills its
 * amount, icon and background, and checkLife marks it checked when MGC.infoAttendance[id - 1] is
 * "Yes".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GiftDayUI : MonoBehaviour
{
    public int id;
    public bool isActive = false;
    public GameObject imgActive;
    [SerializeField]
    Image bg;
    [SerializeField]
    Text amount;
    [SerializeField]
    Image images;
    [SerializeField]
    public GameObject selected;
    [SerializeField]
    MonthGiftController MGC;

    public void GetInfo(Sprite _sp, int _amount, Sprite _img)
    {
        amount.text = _amount.ToString();
        images.sprite = _img;
        // A null background sprite hides the background image instead of clearing it.
        if (_sp != null)
            bg.sprite = _sp;
        else
            bg.gameObject.SetActive(false);
    }

    public void checkLife()
    {
        // Days past MGC.dayInMonth_SV are hidden, so in a 30-day month the cell with id 31
        // disappears.
        if (id <= MGC.dayInMonth_SV)
        {
            if (MGC.infoAttendance[id - 1].Equals("Yes"))
            {
                isActive = true;
                imgActive.SetActive(true);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void checkedin()
    {
        isActive = true;
        imgActive.SetActive(true);
        selected.SetActive(false);
    }

    public void onSelected()
    {

        MGC.disableBtnRecevice();

    }
}
