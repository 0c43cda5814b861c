using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The five accessories keyed by code, each loaded from PlayerPrefs ("Accessories" + code) when
/// the wrapper is built, with the totals of their bonuses.
/// </summary>
public class AccessoriesWrapper
{
	public Dictionary<string, Accessories> D = new Dictionary<string, Accessories>();

	public AccessoriesWrapper()
	{
		reset();
	}

	/// <summary>
	/// Reloads every accessory from PlayerPrefs.
	/// </summary>
	public void reset()
	{
		D.Clear();
		D.Add(DEFINE.HELMET, new Accessories(DEFINE.HELMET));
		D.Add(DEFINE.COAT, new Accessories(DEFINE.COAT));
		D.Add(DEFINE.GLOVER, new Accessories(DEFINE.GLOVER));
		D.Add(DEFINE.ARMOR, new Accessories(DEFINE.ARMOR));
		D.Add(DEFINE.SHOE, new Accessories(DEFINE.SHOE));
	}

	public int getTotalPower()
	{
		return D.Values.Sum(acc => acc.getPower());
	}

	public int getTotalHPBonus()
	{
		return D.Values.Sum(acc => acc.getHpBonus());
	}

	public int getTotalArmorBonus()
	{
		return D.Values.Sum(acc => acc.getArmorBonus());
	}

	public double getTotalCritalBonus()
	{
		return D.Values.Sum(acc => acc.getCritalBonus());
	}

	/// <summary>
	/// Adds amount parts of the given rarity to the accessory with this code and saves it.
	/// </summary>
	public void addPart(string code, int amount, AccessoriPartType type)
	{
		D[code].addPart(type, amount);
	}
}
