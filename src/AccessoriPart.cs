/// <summary>
/// Counts owned parts of one colour type for the accessory named by code. The parameterless
/// constructor and settable properties let JsonMapper rebuild it inside a saved Accessories.
/// </summary>
public class AccessoriPart
{
	public AccessoriPart() { }
	public AccessoriPart(string code, int numberHave, AccessoriPartType type)
	{
		this.code = code;
		this.numberHave = numberHave;
		this.type = type;
	}
	public string code { get; set; }
	public int numberHave { get; set; }
	public AccessoriPartType type { get; set; }

	public string getNumberHaveText()
	{
		if (UnityEngine.PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
			return "Có: " + numberHave.ToString();
		return "Have: " + numberHave.ToString();
	}
}
