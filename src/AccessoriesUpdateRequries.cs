using System.Collections.Generic;

/// <summary>
/// Upgrade costs indexed by the accessory's current level. An accessory may reach the player's
/// level, so init fills one entry per player level in DEFINE.EXP_LEVEL.
/// </summary>
public class AccessoriesUpdateRequries
{
	public List<AccessoriesUpdateRequrie> L = new List<AccessoriesUpdateRequrie>();

	public void init()
	{
		L.Clear();
		// The game's own numbers are not in the project: these rising costs are chosen values.
		// Level 0 needs 200 gold and 5 white parts; green, blue and pink parts are first needed at
		// levels 5, 10 and 20.
		for (int i = 0; i < DEFINE.EXP_LEVEL.Count; i++)
		{
			L.Add(new AccessoriesUpdateRequrie(200 + 100 * i, 5 + i, i / 5, i / 10, i / 20));
		}
	}
}
