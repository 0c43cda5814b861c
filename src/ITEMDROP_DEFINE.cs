/*
 * Defines the item drop table for each of ten levels as a JSON-style text constant, plus a
 * dictionary that finds those texts by a zero-based index. Each text has one array "L" of three
 * entries. Each entry names an equipment category code also defined in DEFINE, a type of 0 or 1, a
 * percent and an amountDrop. The strings are only stored here; reading them is left to callers.
 */
using UnityEngine;
using System.Collections.Generic;

public class ITEMDROP_DEFINE
{
	/// <summary>
	/// Verbatim string, so the line breaks and tabs are part of the value, which JSON allows as
	/// whitespace. Keys and strings are quoted with single quotes, which strict JSON does not
	/// allow, so new entries should keep the same quoting as the rest. Every entry in all ten
	/// levels has percent 100.
	/// </summary>
	public const string ITEMDROPLEVEL1=@"{
	    'L':[
	      {
	        'code': 'HELMET',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 10
	      },
	      {
	        'code': 'COAT',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      },
	      {
	        'code': 'ARMOR',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      }
	    ]
	}";

	/// <summary>
	/// Same three-entry layout as level 1. Only the codes and amounts change: here ARMOR drops 10
	/// and GLOVER and SHOE drop 3 each.
	/// </summary>
	public const string ITEMDROPLEVEL2=@"{
	   'L': [
	      {
	        'code': 'ARMOR',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 10
	      },
	      {
	        'code': 'GLOVER',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      },
	      {
	        'code': 'SHOE',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      }
	    ]
	}";
	public const string ITEMDROPLEVEL3=@"{
	   'L': [
	      {
	        'code': 'COAT',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 10
	      },
	      {
	        'code': 'SHOE',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 1
	      },
	      {
	        'code': 'HELMET',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 1
	      }
	    ]
	}";
	public const string ITEMDROPLEVEL4=@"{
	   'L': [
	      {
	        'code': 'ARMOR',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 10
	      },
	      {
	        'code': 'GLOVER',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      },
	      {
	        'code': 'HELMET',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 1
	      }
	    ]
	}";
	public const string ITEMDROPLEVEL5=@"{
	   'L': [
	      {
	        'code': 'SHOE',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 10
	      },
	      {
	        'code': 'HELMET',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      },
	      {
	        'code': 'GLOVER',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      }
	    ]
	}";
	/// <summary>
	/// From this level on, the second entry of each table has type 1. In levels 1 to 5 every entry
	/// has type 0, and in levels 6 to 10 the first and third entries do.
	/// </summary>
	public const string ITEMDROPLEVEL6=@"{
	   'L': [
	      {
	        'code': 'HELMET',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'GLOVER',
	        'type': 1,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'COAT',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      }
	    ]
	}";
	public const string ITEMDROPLEVEL7=@"{
	   'L': [
	      {
	        'code': 'ARMOR',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'SHOE',
	        'type': 1,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'GLOVER',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      }
	    ]
	}";
	public const string ITEMDROPLEVEL8=@"{
	   'L': [
	      {
	        'code': 'SHOE',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'ARMOR',
	        'type': 1,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'COAT',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      }
	    ]
	}";
	public const string ITEMDROPLEVEL9=@"{
	   'L': [
	      {
	        'code': 'GLOVER',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'SHOE',
	        'type': 1,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'ARMOR',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      }
	    ]
	}";
	/// <summary>
	/// Last table, again with type 1 only on its second entry. A new level needs its own constant
	/// and a matching entry in D below.
	/// </summary>
	public const string ITEMDROPLEVEL10=@"{
	   'L': [
	      {
	        'code': 'GLOVER',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'COAT',
	        'type': 1,
	        'percent': 100,
	        'amountDrop': 5
	      },
	      {
	        'code': 'ARMOR',
	        'type': 0,
	        'percent': 100,
	        'amountDrop': 3
	      }
	    ]
	}";
	/// <summary>
	/// Keys start at 0, so D[0] is ITEMDROPLEVEL1 and D[9] is ITEMDROPLEVEL10. A level number n
	/// must be looked up as D[n - 1], and an index of 10 or more throws.
	/// </summary>
	public static Dictionary<int, string> D = new Dictionary<int, string>{
	  {0,ITEMDROPLEVEL1},
	  {1,ITEMDROPLEVEL2},
	  {2,ITEMDROPLEVEL3},
	  {3,ITEMDROPLEVEL4},
	  {4,ITEMDROPLEVEL5},
	  {5,ITEMDROPLEVEL6},
	  {6,ITEMDROPLEVEL7},
	  {7,ITEMDROPLEVEL8},
	  {8,ITEMDROPLEVEL9},
	  {9,ITEMDROPLEVEL10}
	};

	
    
 
}
