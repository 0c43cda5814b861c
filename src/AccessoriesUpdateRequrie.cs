/// <summary>
/// Gold and parts of each rarity needed to raise an accessory by one level.
/// </summary>
public class AccessoriesUpdateRequrie
{
	public AccessoriesUpdateRequrie(int price, int whitePart, int greenPart, int bluePart, int pinkPart)
	{
		this.price = price;
		this.whitePart = whitePart;
		this.greenPart = greenPart;
		this.bluePart = bluePart;
		this.pinkPart = pinkPart;
	}
	public int price { get; set; }
	public int whitePart { get; set; }
	public int greenPart { get; set; }
	public int bluePart { get; set; }
	public int pinkPart { get; set; }
}
