/*
 * Builds a 4x4 grid of card copies, one for each unlocked color, and opens an info panel when a
 * card is tapped. Each OnEnable fetches the GameManager and the panels held by BUTTONCLICK, then
 * calls createMap. createMap fills only empty slots, so enabling again adds only newly unlocked
 * cards. OnTap copies the tapped card's material and child sprite onto the shared selected-card
 * object and moves the camera. It then finds the card's name and description by looking for the
 * cardSet entry that shares that material.
 */
using UnityEngine;

public class clanScript : MonoBehaviour {

	float startingX, startingY, offsetX, offsetY;
	/// <summary>
	/// Indexed [column i, row j]. A null slot means no card has been placed there yet, and Awake
	/// clears every slot through instantiateMap.
	/// </summary>
	GameObject[,] myClan = new GameObject[4,4];
	GameManager myGameManager;
	BUTTONCLICK clickScript;
	public GameObject bgBoard;
	GameObject claninfoPanel, clanPanel, currentCard;
	int prevHighest;
	int previ,prevj;
	/// <summary>
	/// nameArray and descriptionArray are parallel, and both are indexed by position in the
	/// GameManager's cardSet, as OnTap's lookup uses them.
	/// </summary>
	string[] nameArray = {"Stupid Yellow", "Orangutan Orange", "Hotrod Red", "Peter River", "Uncle Emerald", "Captain Turquoise", "Funny Green", "Deep Blue", "Lovely Lilac", "Silly Pink",
		"Periwinkle Purple", "Wet Asphalt", "Sandy Brown", "Charlie Brown", "Midnight Black"};

	string[] descriptionArray = {"They say 'Yellow yellow dirty fellow'. But our yellow isn't really dirty, he's just stupid!",
		"It's common knowledge that all Hues evolved from Apes. Orange has a little evolving left to do...",
		"Red loves eating chillies so much that he is practically on fire. He also loves teddy bears and cars.",
		"Talk to him about your parents, and he'll get really grumpy! Don't tell anyone but Peter's an orphan!",
		"The head of the Clan - Uncle Emerald is the wisest and oldest member! He uses all his time maintaining his stache! ",
		"Conqueror of the seven seas, nothing stands in the way of Captain Turquoise. He has an irrational fear of water though.",
		"Like his brother Yellow, Green was born a bit on the dull side. He's grown his first tooth recently! ",
		"Blue hasn't said a word since she joined the clan. How she got the name 'Deep' is still a mystery. Maybe it's her beautiful eyes.",
		"Lovely Lilac is the Star of the Clan. She aims high and hopes to make it to Hollywood one day!",
		"Silly Pink's job is to make sure everyone fills their daily quota of laughter. With the lamest of jokes, that is.", 
		"Purple used to be an spy for the Government, but after all these years, he just wants to sit back and play Hues with Moko.",
		"Asphalt once fell into the water and never dried off. That's why everyone calls him that. He's \"Wet as fault\" of his own.",
		"Sandy Brown used to be a Green, but he always envied 'BrownBags'. That's why he changed his name and is now a sidekick vigilante.",
		"Charlie Brown is a secret vigilante who goes by the name of 'BrownBags' in order to keep his clan safe from evil",
		"Born at witches hour, Black is one hell of a daring Hue, only appearing to the truly talented. And occasionally the cute. Which are you?"};

	// Awake, so the grid is set before the first OnEnable lays it
	void Awake () {

		// Grid origin and per-slot spacing in world units; offsetY is negative, so rows run
		// downward. For example, slot (2,1) sits at x = -1.715 + 2*1.133 = 0.551 and y = -37.593 -
		// 1.49765 = -39.09065.
		startingX = -1.715f;
		startingY = -37.593f;
		offsetX = 1.133f;
		offsetY = -1.49765f;

		instantiateMap();
	}
	
	public void instantiateMap()
	{
		int i,j;
		for(j = 0; j < 4; j++)
		{
			for(i = 0; i < 4; i++)
			{
				myClan[i,j] = null;
			}
		}	
	}
	
	/// <summary>
	/// GameObject.Find only returns active objects, so the objects named "GameManager" and
	/// "clanCardSelected" must be active whenever this panel is enabled.
	/// </summary>
	void OnEnable()
	{
		myGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		currentCard = GameObject.Find("clanCardSelected");
		clickScript = myGameManager.GetComponent<BUTTONCLICK>();
		claninfoPanel = clickScript.claninfoPanel;
		clanPanel = clickScript.clanPanel;
		createMap();
	}
	
	public void createMap()
	{
		int i,j,k;
		k = 0;
		
		for(j = 0; j < 4; j++)
		{
			for(i = 0; i < 4; i++)
			{
				// k equals j*4 + i, so cards fill row by row. With the default highestColor of 2,
				// k runs 0..2 and the first three slots of the top row get cards 0, 1 and 2. The
				// null check stops a second enable from duplicating existing cards.
				if(k <= PlayerPrefs.GetInt("highestColor", 2) && myClan[i,j] == null)
				{
					myClan[i,j] = Instantiate(myGameManager.cardSet[k],
					                          new Vector3(startingX + i * (offsetX),
					            startingY + j * (offsetY),0),
					                          Quaternion.identity) as GameObject;
					// Parenting under bgBoard makes the cards move and hide together with the
					// board.
					myClan[i,j].transform.parent = bgBoard.transform;
					previ = i;
					prevj = j;
				}
				k++;
			}
		}
		
		prevHighest = PlayerPrefs.GetInt("highestColor", 2);
	}

	void OnTap(TapGesture gesture)
	{
		if(gesture.Selection.tag == "Cards")
		{
			claninfoPanel.SetActive(true);
			clanPanel.SetActive(false);
			clickScript.clanArea.SetActive(false);
			// The material reference copied here is what the loop below compares against each
			// cardSet entry.
			currentCard.GetComponent<SpriteRenderer>().sharedMaterial = gesture.Selection.GetComponent<SpriteRenderer>().sharedMaterial;
			// Every child that has a SpriteRenderer overwrites the selected card's first child
			// sprite, so the last such child wins.
			foreach(Transform o in gesture.Selection.transform)
			{
				if(o.GetComponent<SpriteRenderer>())
				{
					currentCard.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = o.GetComponent<SpriteRenderer>().sprite;
				}
				
			}
			
			iTween.MoveTo(Camera.main.gameObject, 
			              iTween.Hash ("x", 0,
			             "y", -60,
			             "time", 1.0f,
			            "easetype", "spring"));
			
			// Matching is by material reference, and the first matching index wins. If nothing
			// matches, Card_Name and Card_Info keep whatever text they had before.
			for(int i = 0; i < myGameManager.cardSet.Length; i++)
			{
				if(currentCard.GetComponent<SpriteRenderer>().sharedMaterial == myGameManager.cardSet[i].GetComponent<SpriteRenderer>().sharedMaterial)
				{
					GameObject.Find("Card_Name").GetComponent<UILabel>().text = nameArray[i];
					GameObject.Find("Card_Info").GetComponent<UILabel>().text = descriptionArray[i];
					break;
				}

			}
		}
		
	}
}
