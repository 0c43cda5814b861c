/// <summary>
/// Rarity of an accessory part. The drop tables store it as a number, so the order is fixed:
/// 0 white, 1 green, 2 blue, 3 pink.
/// </summary>
public enum AccessoriPartType
{
	WHITE,
	GREEN,
	BLUE,
	PINK
}
