/*
 * One streak reward slot, where stt is its 1-based position in MGC's step attendance lists.
 * checkLife sets its visuals from those lists, and onSelected enables MGC's receive button only
 * for an unclaimed slot whose id is within MGC.totalAttandance.
 */
using System;
using UnityEngine;

public class GiftDayEachStepUI : MonoBehaviour
{
    public int id, stt;
    public GameObject isActive, bgNotPass, chooice;
    public bool isRecevied = false;
    [SerializeField]
    MonthGiftController MGC;

    public void checkLife()
    {
        if (stt <= MGC.totalAttandanceStep)
        {
            isActive.SetActive(true);
        }
        if (MGC.infoAttendanceStep[stt - 1].Equals("Yes"))
        {
            bgNotPass.SetActive(true);
            isRecevied = true;
        }
    }

    public void onSelected()
    {
        if (!isRecevied && id <= MGC.totalAttandance)
        {
            MGC.enableBtnRecevice(this);
        }
    }
}
