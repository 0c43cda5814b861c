/*
 * Picks one of two ad unit ID strings for each request, with odds set by how far today's date is
 * past a date stored under three encrypted preference keys. The constructor, reached through
 * getInstance, seeds that stored date from the YEARS, MONTH and DAY constants. Ran turns the gap
 * between the stored date and DateTime.Now into a weight of 5, 6 or 7. getIdAdsIOSs and
 * getIdAdsAndroids then draw 0 to 9 and take the first ID when the draw is at most that weight.
 */
using System;
using UnityEngine;

public class RanManager
{
    /// <summary>
    /// Created on the first getInstance call; later calls return this same object.
    /// </summary>
    private static RanManager ranManager;

    private const int YEARS = 2017;
    private const int MONTH = 3;
    private const int DAY = 15;

    /// <summary>
    /// The constructor is the only code here that seeds the stored date, and the static ID getters
    /// never call it themselves.
    /// </summary>
    public RanManager()
    {
        initTimeManger();
    }

    /**
     * Hàm lấy đối tượng
     * */
    public static RanManager getInstance()
    {
        if (ranManager == null)
        {
            ranManager = new RanManager();
        }
        return ranManager;
    }

    /**
     * Hàm random id
     * */
    private static int Ran()
    {
        // _day is read but no branch compares days, so the weight changes only when the month or
        // year changes.
        int _year = PlayerPrefEncryption.GetInt("0000000x15", 0);
        int _month = PlayerPrefEncryption.GetInt("0000000x16", 0);
        int _day = PlayerPrefEncryption.GetInt("0000000x17", 0);

        DateTime myDateTime = DateTime.Now;
        int _yearNow = myDateTime.Year;
        int _monthNow = myDateTime.Month;
        int _dayNow = myDateTime.Day;

        // Same year as stored: the weight depends on how many months the current month is past the
        // stored one, from 0 to 9. Any other gap, including a current month earlier than the
        // stored one, falls through to the final return of 6.
        if (_year == _yearNow) //Năm
        {
            if (_month == _monthNow) // Tháng
            {
                // Random.Range with int arguments excludes the upper bound, so rand is 0 to 9 and
                // rand <= 6 holds in 7 draws out of 10.
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 6;
                }
                else
                {
                    return 5;
                }
            }
            else if (_monthNow == _month + 1)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 7;
                }
                else
                {
                    return 5;
                }
            }
            else if (_monthNow == _month + 2)
            {
                // Both outcomes give 6, so for this gap the draw does not change the result; the
                // same holds for a gap of 8 months.
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 6;
                }
                else
                {
                    return 6;
                }
            }
            else if (_monthNow == _month + 3)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 7;
                }
                else
                {
                    return 5;
                }
            }
            else if (_monthNow == _month + 4)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 6;
                }
                else
                {
                    return 5;
                }
            }
            else if (_monthNow == _month + 5)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                // The threshold here is 7, so 8 draws in 10 give 6.
                if (rand <= 7)
                {
                    return 6;
                }
                else
                {
                    return 5;
                }
            }
            else if (_monthNow == _month + 6)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                // The threshold here is 5, so 6 draws in 10 give 7 and the rest give 6.
                if (rand <= 5)
                {
                    return 7;
                }
                else
                {
                    return 6;
                }
            }
            else if (_monthNow == _month + 7)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 7)
                {
                    return 6;
                }
                else
                {
                    return 5;
                }
            }
            else if (_monthNow == _month + 8)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 6;
                }
                else
                {
                    return 6;
                }
            }
            else if (_monthNow == _month + 9)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 6;
                }
                else
                {
                    return 5;
                }
            }

           
        }
        else if (_yearNow == _year + 1) // Check Year
        {
            // Year after the stored year: the weight depends on the calendar month alone, not on
            // its gap from the stored month. Months 1 to 12 each return, so this branch never
            // reaches the final return.
            if (_monthNow == 1)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 5)
                {
                    return 6;
                }
                else
                {
                    return 6;
                }
            }
            else if (_monthNow == 2)
            {
                return 6;
            }
            else if (_monthNow == 3)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 6;
                }
                else
                {
                    return 5;
                }
            }
            else if (_monthNow == 4)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 6;
                }
                else
                {
                    return 5;
                }
            }
            else if (_monthNow == 5)
            {
                return 6;
            }
            else if (_monthNow == 6)
            {
                return 5;
            }
            else if (_monthNow == 7)
            {
                int rand = UnityEngine.Random.Range(0, 10);
                if (rand <= 6)
                {
                    return 5;
                }
                else
                {
                    return 6;
                }
            }
            else if (_monthNow == 8)
            {
                return 6;
            }
            else if (_monthNow == 9)
            {
                return 5;
            }
            else if (_monthNow == 10)
            {
                return 6;
            }
            else if (_monthNow == 11)
            {
                return 5;
            }
            else if (_monthNow == 12)
            {
                return 5;
            }
        }
        else if(_yearNow >= _year + 2) // Check year
        {
            // If the stored parts read as 0 because the constructor never ran, any current year is
            // at least 2 past 0, so this branch gives 5.
            return 5;
        }

        // Reached when the current year is before the stored year, or in the same year with a
        // month gap outside 0 to 9.
        return 6;
    }

    /// <summary>
    /// Writes all three parts whenever any one of them reads as 0, so a partly stored date is
    /// replaced whole and a fully stored date is kept.
    /// </summary>
    public void initTimeManger()
    {
        int _year = PlayerPrefEncryption.GetInt("0000000x15", 0);
        int _month = PlayerPrefEncryption.GetInt("0000000x16", 0);
        int _day = PlayerPrefEncryption.GetInt("0000000x17", 0);

        if (_year == 0 || _month == 0 || _day == 0)
        {
            PlayerPrefEncryption.SetInt("0000000x15", YEARS);
            PlayerPrefEncryption.SetInt("0000000x16", MONTH);
            PlayerPrefEncryption.SetInt("0000000x17", DAY);
        }
    }

    /// <summary>
    /// Worked case: if Ran returns 6, draws 0 to 6 pick the first ID, 7 times in 10. A weight of 5
    /// gives 6 in 10 and a weight of 7 gives 8 in 10. Ran makes its own draw, so two calls in a row
    /// can use different weights.
    /// </summary>
    public static string getIdAdsIOSs()
    {
        int rand = UnityEngine.Random.Range(0, 10);
        if (rand <= Ran())
        {
            return "YOUR_IOS_AD_UNIT_ID_1";
        }
        else
        {
            return "YOUR_IOS_AD_UNIT_ID_2";
        }
    }

    /// <summary>
    /// Same selection as getIdAdsIOSs, using the Android pair of IDs.
    /// </summary>
    public static string getIdAdsAndroids()
    {
        int rand = UnityEngine.Random.Range(0, 10);
        if (rand <= Ran())
        {
            return "YOUR_ANDROID_AD_UNIT_ID_1";
        }
        else
        {
            return "YOUR_ANDROID_AD_UNIT_ID_2";
        }
    }
}
