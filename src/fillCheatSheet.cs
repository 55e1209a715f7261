/*
 * Rebuilds a cheat sheet grid on DisplayCS_Panel each time it is enabled and destroys its contents
 * on disable. Row m holds card m twice, then an equals sign, then card m+1 in the fourth column.
 * Row counts come from the GameManager's currentHighestColor and are capped by cardSet.Length - 1.
 */
using UnityEngine;

public class fillCheatSheet : MonoBehaviour {

	GameManager myGameManager;
	float startingX, startingY, offsetX, offsetY;
	public GameObject equals;
	public GameObject DisplayCS_Panel;
	public GameObject[] cardSet;
	// Awake, so the grid is set before the first OnEnable lays it
	void Awake () {
		myGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		startingX = 18.4514f;
		startingY = 2.03f;
		offsetX = 1.03f;
		offsetY = -1.3615f;
	}
	
	void OnEnable()
	{
		myGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		fillMap();
	}
	
	void fillMap()
	{
		int i,j,m,k;
		k = 0;
		
		// Columns 0 to 2 are filled one column at a time. k resets for each column and rises in
		// step with j, so row j always shows card j. For example, with currentHighestColor 3, rows
		// 0..3 are filled and the loop breaks at row 4.
		for(i = 0; i < 3; i++)
		{
			k = 0;
			for(j = 0; j < myGameManager.cardSet.Length - 1; j++)
			{
				if(k <= myGameManager.currentHighestColor)
				{
					if(i < 2)
					{
						GameObject temp = Instantiate(myGameManager.cardSet[k],
						                              new Vector3(startingX + i * (offsetX),
						               startingY + j * (offsetY),0),
						                              Quaternion.identity) as GameObject;
						k++;
						
						temp.transform.parent = DisplayCS_Panel.transform;
						// Only the first three columns get UIDragPanelContents by this
						// string-based AddComponent; the fourth column's cards do not.
						temp.AddComponent("UIDragPanelContents");
					}
					else
					{
						GameObject temp = Instantiate(equals,
						                              new Vector3(startingX + i * (offsetX),
						               startingY + j * (offsetY),0),
						                              Quaternion.identity) as GameObject;
						k++;
						
						temp.transform.parent = DisplayCS_Panel.transform;
						temp.AddComponent("UIDragPanelContents");
					}

				}
				else
				{
					break;
				}
				
				
			}
		}
		// Starting at 1 shifts the fourth column up by one card, so row m shows card m+1. It stops
		// once k passes currentHighestColor, which gives it one row fewer: with 3, rows 0..2 show
		// cards 1..3.
		k = 1; // starts from higher consecutives
		for(m = 0; m < myGameManager.cardSet.Length - 1; m++)
		{
			if(k <= myGameManager.currentHighestColor)
			{
				GameObject temp = Instantiate(myGameManager.cardSet[k],
				                              new Vector3(startingX + 3 * (offsetX),
				               startingY + m * (offsetY),0),
				                              Quaternion.identity) as GameObject;
				
				temp.transform.parent = DisplayCS_Panel.transform;
				k++;
				
			}
			else
			{
				break;
			}
			
			
		}
		
	}
	
	/// <summary>
	/// Clearing the children lets the next OnEnable rebuild from the current highest color instead
	/// of stacking a second copy.
	/// </summary>
	void OnDisable()
	{
		foreach(Transform o in DisplayCS_Panel.transform)
		{
			Destroy(o.gameObject);
		}
	}
}
