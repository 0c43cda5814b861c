/*
 * Stores ten constant drop tables for a third map and indexes them by zero-based level in the
 * static dictionary D. Each table is a JSON-like string with single-quoted keys holding an 'L'
 * list of three entries, each with code, type, percent and amountDrop. The static constructor
 * builds D once, before it is first read. Nothing here parses or validates the text.
 */
using System.Collections.Generic;
using UnityEngine;
public class ITEMDROP_DEFINE_MAPTWO
{
    /// <summary>
    /// Key 0 maps to ITEMDROPLEVEL1 and so on up to key 9 for ITEMDROPLEVEL10. Any other key makes
    /// the indexer throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, string> D;
    /// <summary>
    /// Levels 1 to 5 use only type 1 entries with percent 100. The first entry has amountDrop 5 and
    /// the other two have 2, except level 3, where all three have 2.
    /// </summary>
    public const string ITEMDROPLEVEL1 = "{\r\n\t    'L':[\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 5\r\n\t      },\r\n\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      },\r\n\t\t  {\r\n\t        'code': 'COAT',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL2 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 5\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      },\r\n\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL3 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      },\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL4 = "{\r\n\t   'L': [\r\n\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 5\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL5 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 5\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      },\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 2\r\n\t      }\r\n\t    ]\r\n\t}";
    /// <summary>
    /// Levels 6 to 10 share one shape: a type 0 entry with amountDrop 10, then a type 2 entry with
    /// amountDrop 1, then a type 1 entry with amountDrop 3. Percent stays 100.
    /// </summary>
    public const string ITEMDROPLEVEL6 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 0,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 10\r\n\t      },\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    /// <summary>
    /// A code may repeat within a level: here GLOVER appears as type 0 and again as type 1, and
    /// level 9 lists SHOE twice. Code alone therefore does not identify an entry within a table.
    /// </summary>
    public const string ITEMDROPLEVEL7 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 0,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 10\r\n\t      },\r\n\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL8 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 0,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 10\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL9 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 0,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 10\r\n\t      },\r\n\t      {\r\n\t        'code': 'SHOE',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\r\n\t      {\r\n\t        'code': 'HELMET',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    public const string ITEMDROPLEVEL10 = "{\r\n\t   'L': [\r\n\t      {\r\n\t        'code': 'COAT',\r\n\t        'type': 0,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 10\r\n\t      },\r\n\t      {\r\n\t        'code': 'GLOVER',\r\n\t        'type': 2,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 1\r\n\t      },\t      \r\n\t      {\r\n\t        'code': 'ARMOR',\r\n\t        'type': 1,\r\n\t        'percent': 100,\r\n\t        'amountDrop': 3\r\n\t      }\r\n\t    ]\r\n\t}";
    /// <summary>
    /// Runs once, before D is first accessed. The ITEMDROPLEVEL constants are compile-time values
    /// and can be read without running this constructor.
    /// </summary>
    static ITEMDROP_DEFINE_MAPTWO()
    {
        // All ten entries go into a local before D is assigned, so D is only set once it is fully
        // populated. Add throws on a repeated key, which keeps the indexes 0 to 9 unique.
        Dictionary<int, string> dictionary = new Dictionary<int, string>();
        dictionary.Add(0, ITEMDROPLEVEL1);
        dictionary.Add(1, ITEMDROPLEVEL2);
        dictionary.Add(2, ITEMDROPLEVEL3);
        dictionary.Add(3, ITEMDROPLEVEL4);
        dictionary.Add(4, ITEMDROPLEVEL5);
        // Example: D[5] returns ITEMDROPLEVEL6, which starts with HELMET of type 0 and amountDrop
        // 10, then COAT of type 2 and SHOE of type 1.
        dictionary.Add(5, ITEMDROPLEVEL6);
        dictionary.Add(6, ITEMDROPLEVEL7);
        dictionary.Add(7, ITEMDROPLEVEL8);
        dictionary.Add(8, ITEMDROPLEVEL9);
        dictionary.Add(9, ITEMDROPLEVEL10);
        D = dictionary;
    }
}
