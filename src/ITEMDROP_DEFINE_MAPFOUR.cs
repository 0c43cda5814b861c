/*
 * Holds ten fixed drop tables for one map, one per level, each written as a JSON-like string with
 * single-quoted keys, and collects them in the static dictionary D under keys 0 to 9. Every table
 * lists three entries under 'L', each giving an item code, a numeric type, a percent and an
 * amountDrop. The static constructor fills D before its first read, after which D is only read.
 * The constants can also be used directly, and nothing here parses or checks the strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class ITEMDROP_DEFINE_MAPFOUR
{
    /// <summary>
    /// Maps a zero-based level index to its drop table string: key 0 holds ITEMDROPLEVEL1, so the
    /// key is always the level number minus one. Reading a key outside 0 to 9 throws
    /// KeyNotFoundException, as the Dictionary indexer does for absent keys.
    /// </summary>
    public static Dictionary<int, string> D;
    /// <summary>
    /// In this map every entry has percent 100 and amountDrop 1. Levels 1 to 9 pair one type 2
    /// entry, listed first, with two type 3 entries, and no level repeats a code. Entries are
    /// comma-separated, so adding one needs a comma after the previous closing brace.
    /// </summary>
    public const string ITEMDROPLEVEL1 = "{\r\n\t    'L':[\r\n\t\t  {\r\n\t        'code': 'HELMET',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL2 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL3 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL4 = "{\r\n\t   'L': [\r\n\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL5 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL6 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL7 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL8 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL9 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    /// <summary>
    /// Level 10 breaks the pattern: all three entries are type 3 and none is type 2.
    /// </summary>
    public const string ITEMDROPLEVEL10 = "{\r\n\t   'L': [\t      \r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 3,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      }\r\n\t    ]\r\n\t}";
    /// <summary>
    /// Runs once, before the first read of D. Because the ITEMDROPLEVEL strings are const, they are
    /// inlined where they are used, so reading them does not run this constructor.
    /// </summary>
    static ITEMDROP_DEFINE_MAPFOUR()
    {
        // The table is built in a local and published to D only after all ten adds, so D is never
        // seen half-filled. Add throws on a repeated key, which keeps each index unique.
        Dictionary<int, string> dictionary = new Dictionary<int, string>();
        // Example: D[4] returns ITEMDROPLEVEL5, whose first entry is SHOE with type 2.
        dictionary.Add(0, ITEMDROPLEVEL1);
        dictionary.Add(1, ITEMDROPLEVEL2);
        dictionary.Add(2, ITEMDROPLEVEL3);
        dictionary.Add(3, ITEMDROPLEVEL4);
        dictionary.Add(4, ITEMDROPLEVEL5);
        dictionary.Add(5, ITEMDROPLEVEL6);
        dictionary.Add(6, ITEMDROPLEVEL7);
        dictionary.Add(7, ITEMDROPLEVEL8);
        dictionary.Add(8, ITEMDROPLEVEL9);
        dictionary.Add(9, ITEMDROPLEVEL10);
        D = dictionary;
    }
}
