/*
 * Drives one level button on the map screen: refresh renders its map-level label, filled stars and
 * locked tint from myLevel, and selecting it reports the id to MapController.
 */
using UnityEngine;
using UnityEngine.UI; 

public class LevelUI : MonoBehaviour {

	public LevelOfMap myLevel; 

	[SerializeField]
	private int id; 

	[SerializeField]
	private Text levelName; 

	[SerializeField]
	private GameObject[] stars;

	[SerializeField]
	private GameObject selected; 

	[SerializeField]
	private GameObject locked; 
	
	// Use this for initialization
	void Start () {

	}

	public void refresh()
	{
        // Both indices are shown 1-based, so map 0 and id 2 read as "1-3 " followed by the level
        // name.
        levelName.text = (MapController.ins.curMap + 1) +"-"+(id+1)+ " " + myLevel.getName(); 
		int star = myLevel.getStar(); 
		stars[0].SetActive(false); 
		stars[1].SetActive(false); 
		stars[2].SetActive(false); 

		if(star > 0 )
		{
			for(int i = 0 ; i < star; i ++ )
			{
				stars[i].SetActive(true); 
			}
		}
		locked.SetActive(myLevel.locked); 
		
		// Locked levels are dimmed to 40% grey; unlocked ones get full white.
		if(myLevel.locked)
		{
            GetComponent<Image>().color = new Color(0.4f,0.4f,0.4f,1); 
		}
		else
		{
            GetComponent<Image>().color = new Color(1, 1, 1, 1); 
        }

	}

	public void onSelected()
	{
		selected.SetActive(true); 
		MapController.ins.onChangeLevel(id); 
	}

	public void disableSelected()
	{
		selected.SetActive(false); 
	}

	public void enableSelected()
	{
		selected.SetActive(true); 
	}
}
