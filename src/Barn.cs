/*
 * Each frame, this shows the barn upgrade panel for whichever cote GameObject is active, and
 * Upgrade spends gems to raise that cote's barn level. Every cote has its own level counter in
 * GameController.gamecl, and that counter indexes the shared gembarn cost array. When a level
 * reaches gembarn.Length, Update hides the upgrade button and shows "Max level" instead. Update
 * also copies the active cote's level into the shared barncote field. Start must run first,
 * because Update relies on the children, positions and label text that Start caches.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public class Barn : MonoBehaviour {

	private Text currentbarn,numbersheep,gemupgrade;

	private Button upgrade;

	private Vector3 visible1,visible2;

	private string label;

	private int lvbarn;

	// Use this for initialization
	void Start () {
		currentbarn=transform.GetChild(1).GetComponent<Text>();
		numbersheep=transform.GetChild(2).GetComponent<Text>();

		gemupgrade=transform.GetChild(4).transform.GetChild(0).GetComponent<Text>();

		upgrade=transform.GetChild(4).GetComponent<Button>();
		// Saving these positions once lets Update move both elements for the max-level state and
		// later put them back exactly.
		visible1=transform.GetChild(4).transform.position;

		visible2=transform.GetChild(3).transform.position;

		// The label's starting text is kept so it can be restored after being replaced by "Max
		// level".
		label=transform.GetChild(3).GetComponent<Text>().text;
	}
	
	// Update is called once per frame
	void Update () {

		// Re-enabling at the start of every frame means the button stays disabled only while the
		// gem shortfall below still holds.
		upgrade.interactable=true;

		// Because this is an else-if chain, only the first active cote in the order 1 to 6 is
		// shown; if none is active, nothing is updated this frame.
		if(GameController.gamecl.cote1.activeSelf)
		{
			// A level equal to or past the array length has no next cost. For example, with
			// gembarn {10,20,30}, level 3 is max.
			if(GameController.gamecl.barncote1>=GameController.gamecl.gembarn.Length)
			{
				// Moves the button 10 world units below its saved position rather than
				// deactivating it.
				transform.GetChild(4).transform.position=visible1+Vector3.down*10f;
				
				// Nudges the label half a unit right of its saved position while it reads "Max
				// level".
				transform.GetChild(3).transform.position=visible2+Vector3.right*0.5f;
				
				transform.GetChild(3).GetComponent<Text>().text="Max level";
			}
			else
			{
				// Restores the saved positions and the label's text, undoing the max-level changes.
				transform.GetChild(4).transform.position=visible1;

				transform.GetChild(3).transform.position=visible2;
				transform.GetChild(3).GetComponent<Text>().text=label;

				// For example, with gembarn {10,20,30}, level 2 and gem 25, the cost is 30, so the
				// button is disabled.
				if(GameController.gamecl.gem<GameController.gamecl.gembarn[GameController.gamecl.barncote1])
				{
					upgrade.interactable=false;
				}

				gemupgrade.text=GameController.gamecl.gembarn[GameController.gamecl.barncote1].ToString();
			}

			currentbarn.text="Barn 1";

			// Shows the cote's sheep count over the capacity for its level, for example 4 sheep
			// and numbarn[level] of 8 gives "4/8".
			numbersheep.text=GameController.gamecl.listcote1.Count.ToString()+"/"+GameController.gamecl.numbarn[GameController.gamecl.barncote1].ToString();

			// Publishes the displayed cote's level in the shared barncote field; it is written
			// every frame a cote is active.
			GameController.gamecl.barncote=GameController.gamecl.barncote1;
		}
		else if(GameController.gamecl.cote2.activeSelf)
		{
			if(GameController.gamecl.barncote2>=GameController.gamecl.gembarn.Length)
			{
				transform.GetChild(4).transform.position=visible1+Vector3.down*10f;

				transform.GetChild(3).transform.position=visible2+Vector3.right*0.5f;

				transform.GetChild(3).GetComponent<Text>().text="Max level";
				
			}
			else
			{
				transform.GetChild(4).transform.position=visible1;

				transform.GetChild(3).transform.position=visible2;
				transform.GetChild(3).GetComponent<Text>().text=label;

				if(GameController.gamecl.gem<GameController.gamecl.gembarn[GameController.gamecl.barncote2])
				{
					upgrade.interactable=false;
				}

				gemupgrade.text=GameController.gamecl.gembarn[GameController.gamecl.barncote2].ToString();
			}
			
			currentbarn.text="Barn 2";
			
			numbersheep.text=GameController.gamecl.listcote2.Count.ToString()+"/"+GameController.gamecl.numbarn[GameController.gamecl.barncote2].ToString();

			GameController.gamecl.barncote=GameController.gamecl.barncote2;
		}
		else if(GameController.gamecl.cote3.activeSelf)
		{
			if(GameController.gamecl.barncote3>=GameController.gamecl.gembarn.Length)
			{
				transform.GetChild(4).transform.position=visible1+Vector3.down*10f;

				transform.GetChild(3).transform.position=visible2+Vector3.right*0.5f;

				transform.GetChild(3).GetComponent<Text>().text="Max level";
			}
			else
			{
				transform.GetChild(4).transform.position=visible1;

				transform.GetChild(3).transform.position=visible2;
				transform.GetChild(3).GetComponent<Text>().text=label;

				if(GameController.gamecl.gem<GameController.gamecl.gembarn[GameController.gamecl.barncote3])
				{
					upgrade.interactable=false;
				}

				gemupgrade.text=GameController.gamecl.gembarn[GameController.gamecl.barncote3].ToString();
			}
			
			currentbarn.text="Barn 3";
			
			numbersheep.text=GameController.gamecl.listcote3.Count.ToString()+"/"+GameController.gamecl.numbarn[GameController.gamecl.barncote3].ToString();
			
			GameController.gamecl.barncote=GameController.gamecl.barncote3;
		}
		else if(GameController.gamecl.cote4.activeSelf)
		{
			if(GameController.gamecl.barncote4>=GameController.gamecl.gembarn.Length)
			{
				transform.GetChild(4).transform.position=visible1+Vector3.down*10f;

				transform.GetChild(3).transform.position=visible2+Vector3.right*0.5f;

				transform.GetChild(3).GetComponent<Text>().text="Max level";
			}
			else
			{
				transform.GetChild(4).transform.position=visible1;

				transform.GetChild(3).transform.position=visible2;
				transform.GetChild(3).GetComponent<Text>().text=label;

				if(GameController.gamecl.gem<GameController.gamecl.gembarn[GameController.gamecl.barncote4])
				{
					upgrade.interactable=false;
				}

				gemupgrade.text=GameController.gamecl.gembarn[GameController.gamecl.barncote4].ToString();
			}
			
			currentbarn.text="Barn 4";
			
			numbersheep.text=GameController.gamecl.listcote4.Count.ToString()+"/"+GameController.gamecl.numbarn[GameController.gamecl.barncote4].ToString();
			
			GameController.gamecl.barncote=GameController.gamecl.barncote4;
		}
		else if(GameController.gamecl.cote5.activeSelf)
		{
			if(GameController.gamecl.barncote5>=GameController.gamecl.gembarn.Length)
			{
				transform.GetChild(4).transform.position=visible1+Vector3.down*10f;

				transform.GetChild(3).transform.position=visible2+Vector3.right*0.5f;

				transform.GetChild(3).GetComponent<Text>().text="Max level";
			}
			else
			{
				transform.GetChild(4).transform.position=visible1;

				transform.GetChild(3).transform.position=visible2;
				transform.GetChild(3).GetComponent<Text>().text=label;

				if(GameController.gamecl.gem<GameController.gamecl.gembarn[GameController.gamecl.barncote5])
				{
					upgrade.interactable=false;
				}
				
				gemupgrade.text=GameController.gamecl.gembarn[GameController.gamecl.barncote5].ToString();
			}
			
			currentbarn.text="Barn 5";
			
			numbersheep.text=GameController.gamecl.listcote5.Count.ToString()+"/"+GameController.gamecl.numbarn[GameController.gamecl.barncote5].ToString();
			
			GameController.gamecl.barncote=GameController.gamecl.barncote5;

		}
		else if(GameController.gamecl.cote6.activeSelf)
		{
			if(GameController.gamecl.barncote6>=GameController.gamecl.gembarn.Length)
			{
				transform.GetChild(4).transform.position=visible1+Vector3.down*10f;

				transform.GetChild(3).transform.position=visible2+Vector3.right*0.5f;

				transform.GetChild(3).GetComponent<Text>().text="Max level";
			}
			else
			{
				transform.GetChild(4).transform.position=visible1;

				transform.GetChild(3).transform.position=visible2;
				transform.GetChild(3).GetComponent<Text>().text=label;

				if(GameController.gamecl.gem<GameController.gamecl.gembarn[GameController.gamecl.barncote6])
				{
					upgrade.interactable=false;
				}
				
				gemupgrade.text=GameController.gamecl.gembarn[GameController.gamecl.barncote6].ToString();
			}
			
			currentbarn.text="Barn 6";
			
			numbersheep.text=GameController.gamecl.listcote6.Count.ToString()+"/"+GameController.gamecl.numbarn[GameController.gamecl.barncote6].ToString();
			
			GameController.gamecl.barncote=GameController.gamecl.barncote6;
		}

	}

	/// <summary>
	/// Charges the current level's gem cost and raises the active cote's level by one. It makes no
	/// check of gem balance or max level itself, so an unaffordable or maxed upgrade is prevented
	/// only by the button state set in Update.
	/// </summary>
	public void Upgrade()
	{
		// The click sound plays before the cote check, even when no cote is active.
		GameController.gamecl.callclick_sound();
		if(GameController.gamecl.cote1.activeSelf)
		{
			// Subtracting before the increment charges the cost of the level being left. For
			// example, level 0 with gembarn[0] of 10 costs 10 gems and moves to level 1.
			GameController.gamecl.gem-=GameController.gamecl.gembarn[GameController.gamecl.barncote1];
			GameController.gamecl.barncote1++;
		}
		else if(GameController.gamecl.cote2.activeSelf)
		{
			GameController.gamecl.gem-=GameController.gamecl.gembarn[GameController.gamecl.barncote2];

			GameController.gamecl.barncote2++;
		}
		else if(GameController.gamecl.cote3.activeSelf)
		{
			GameController.gamecl.gem-=GameController.gamecl.gembarn[GameController.gamecl.barncote3];

			GameController.gamecl.barncote3++;
		}
		else if(GameController.gamecl.cote4.activeSelf)
		{
			GameController.gamecl.gem-=GameController.gamecl.gembarn[GameController.gamecl.barncote4];

			GameController.gamecl.barncote4++;
		}
		else if(GameController.gamecl.cote5.activeSelf)
		{
			GameController.gamecl.gem-=GameController.gamecl.gembarn[GameController.gamecl.barncote5];

			GameController.gamecl.barncote5++;
		}
		else if(GameController.gamecl.cote6.activeSelf)
		{
			GameController.gamecl.gem-=GameController.gamecl.gembarn[GameController.gamecl.barncote6];

			GameController.gamecl.barncote6++;
		}

	}

}
