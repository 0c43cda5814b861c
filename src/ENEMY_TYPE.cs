/// <summary>
/// Strength of an enemy: the property controllers scale a SUPER enemy's table values up.
/// </summary>
public enum ENEMY_TYPE
{
	NORMAL,
	SUPER
}
