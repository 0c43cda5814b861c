using System.Collections.Generic;

/// <summary>
/// Per-level gains and names of the five accessories, keyed by accessory code. Accessories reads
/// every table in its constructor, so each code needs an entry in all six.
/// </summary>
public class AccessoriesDefine
{
	// The game's own numbers are not in the project: these gains are chosen values.
	public static Dictionary<string, int> ACCESSORIES_INCREAHP = new Dictionary<string, int>{{DEFINE.HELMET, 10}, {DEFINE.COAT, 12}, {DEFINE.GLOVER, 6}, {DEFINE.ARMOR, 15}, {DEFINE.SHOE, 8}};
	public static Dictionary<string, int> ACCESSORIES_INCREAARMOR = new Dictionary<string, int>{{DEFINE.HELMET, 2}, {DEFINE.COAT, 3}, {DEFINE.GLOVER, 1}, {DEFINE.ARMOR, 5}, {DEFINE.SHOE, 2}};
	public static Dictionary<string, double> ACCESSORIES_INCREACRITAL = new Dictionary<string, double>{{DEFINE.HELMET, 0.1}, {DEFINE.COAT, 0.1}, {DEFINE.GLOVER, 0.3}, {DEFINE.ARMOR, 0.1}, {DEFINE.SHOE, 0.2}};
	public static Dictionary<string, int> ACCESSORIES_INCREAPOWER = new Dictionary<string, int>{{DEFINE.HELMET, 10}, {DEFINE.COAT, 12}, {DEFINE.GLOVER, 14}, {DEFINE.ARMOR, 16}, {DEFINE.SHOE, 12}};

	public static Dictionary<string, string> ACCESSORIES_NAMEEN = new Dictionary<string, string>{{DEFINE.HELMET, "Helmet"}, {DEFINE.COAT, "Coat"}, {DEFINE.GLOVER, "Gloves"}, {DEFINE.ARMOR, "Armor"}, {DEFINE.SHOE, "Shoes"}};
	public static Dictionary<string, string> ACCESSORIES_NAMEVN = new Dictionary<string, string>{{DEFINE.HELMET, "Mũ"}, {DEFINE.COAT, "Áo"}, {DEFINE.GLOVER, "Găng tay"}, {DEFINE.ARMOR, "Giáp"}, {DEFINE.SHOE, "Giày"}};
}
