/*
 * Defines the per-level drop tables for another map: ten constant strings in a JSON-like format
 * with single-quoted keys, gathered into the static dictionary D under keys 0 to 9. Each string
 * holds an 'L' array of three entries with code, type, percent and amountDrop fields. The static
 * constructor fills D once, and after that D is only read. No code here parses the strings or
 * checks their contents.
 */
using System.Collections.Generic;
using UnityEngine;

public class ITEMDROP_DEFINE_MAPTHREE
{
    /// <summary>
    /// Key n holds the table for level n + 1, so D[0] is ITEMDROPLEVEL1. An index outside 0 to 9
    /// makes the indexer throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, string> D;
    /// <summary>
    /// Levels 1 to 5 each list two type 2 entries with amountDrop 1, then one type 1 entry with
    /// amountDrop 3. Percent is 100 throughout this map.
    /// </summary>
    public const string ITEMDROPLEVEL1 = "{\r\n\t    'L':[\r\n\t\t  {\r\n\t        'code': 'HELMET',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    /// <summary>
    /// No level repeats a code: each table names three different codes out of HELMET, GLOVER, COAT,
    /// ARMOR and SHOE.
    /// </summary>
    public const string ITEMDROPLEVEL2 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL3 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL4 = "{\r\n\t   'L': [\r\n\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL5 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    /// <summary>
    /// From level 6 on, the third entry becomes type 3 with amountDrop 1. Levels 6 to 10 therefore
    /// drop three single items: two of type 2 and one of type 3.
    /// </summary>
    public const string ITEMDROPLEVEL6 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL7 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL8 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL9 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL10 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    /// <summary>
    /// Runs once, before D is first read. The const strings are inlined where they are used, so
    /// reading them alone does not run this constructor.
    /// </summary>
    static ITEMDROP_DEFINE_MAPTHREE()
    {
        // D is assigned only after all ten Add calls, so it never holds a partial table. A
        // duplicate key passed to Add would throw and stop type initialization.
        Dictionary<int, string> dictionary = new Dictionary<int, string>();
        dictionary.Add(0, ITEMDROPLEVEL1);
        dictionary.Add(1, ITEMDROPLEVEL2);
        dictionary.Add(2, ITEMDROPLEVEL3);
        dictionary.Add(3, ITEMDROPLEVEL4);
        dictionary.Add(4, ITEMDROPLEVEL5);
        // Example: D[5] is ITEMDROPLEVEL6, whose third entry is SHOE of type 3 with amountDrop 1.
        dictionary.Add(5, ITEMDROPLEVEL6);
        dictionary.Add(6, ITEMDROPLEVEL7);
        dictionary.Add(7, ITEMDROPLEVEL8);
        dictionary.Add(8, ITEMDROPLEVEL9);
        dictionary.Add(9, ITEMDROPLEVEL10);
        D = dictionary;
    }
}
