/*
 * Maps four monthly gift codes to display labels, filled once by the static constructor. Reading
 * an unlisted code through the indexer throws KeyNotFoundException.
 */
using System.Collections.Generic;

public class MonthlyGiftDefine
{
    public static Dictionary<string, string> MONTHLY_GIFT;

    static MonthlyGiftDefine()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("GOLD", "vang");
        dictionary.Add("EXP", "exp");
        dictionary.Add("DINAMON", "kim cuong");
        dictionary.Add("PHUKIEN_MU_TRANG", "Phu kien mu trang");
        MONTHLY_GIFT = dictionary;
    }
}
