using UnityEngine;

public class TimeHelper  {
    public const string LASTDAY = "LASTDAY";
    /// <summary>
    /// Returns true when no date is stored, or when the stored value equals today's year, month and
    /// day joined without separators.
    /// </summary>
    public static bool isNewDayLocal() {
        string a = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString();

        if(!PlayerPrefs.HasKey(LASTDAY) || PlayerPrefs.GetString(LASTDAY).Equals("")) {
            return true;
        }

        return PlayerPrefs.GetString(LASTDAY).Equals(a);
    }
}
