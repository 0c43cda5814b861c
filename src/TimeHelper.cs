using UnityEngine;

public class TimeHelper  {
    public const string LASTDAY = "LASTDAY";
    /// <summary>
    /// Returns true when no date is stored, or when the stored value differs from today's year, month
    /// and day, zero-padded and joined without separators.
    /// </summary>
    public static bool isNewDayLocal() {
        string today = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00");

        if(!PlayerPrefs.HasKey(LASTDAY) || PlayerPrefs.GetString(LASTDAY).Equals("")) {
            return true;
        }

        return !PlayerPrefs.GetString(LASTDAY).Equals(today);
    }
}
