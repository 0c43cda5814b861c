/// <summary>
/// Holds the accessory codes as an enum; ToString gives the code used as the key of
/// AccessoriesDefine and AccessoriesWrapper.D.
/// </summary>
public class EnumBox
{
	public enum accessoriType
	{
		HELMET,
		COAT,
		GLOVER,
		ARMOR,
		SHOE
	}
}
