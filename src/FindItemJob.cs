/*
 * Pickup trigger that, on the player's first entry, sets the grenade or molotov count and
 * completes the parent quest as a success.
 */
using UnityEngine;

public class FindItemJob : MonoBehaviour 
{
	public enum TYPE_ITEM
	{
		NONE = 0,
		MOLOTOV = 1,
		GRENADES = 2
	}

	public TYPE_ITEM typeItem = TYPE_ITEM.NONE;

	public int itemCount = 10;
	private bool isCompleted = false;

	void OnTriggerEnter(Collider c)
	{
		if(isCompleted)
		{
			return;
		}

		// Matches any collider whose root object carries MainPlayer.
		if(c.transform.root.GetComponent<MainPlayer>())
		{
			if(typeItem == TYPE_ITEM.GRENADES)
			{
				// The count is assigned, not added, so the inventory becomes exactly itemCount.
				MainPlayer.instance.InventarGrenades = itemCount;
			}
			else if(typeItem == TYPE_ITEM.MOLOTOV)
			{
				MainPlayer.instance.InventarMolotov = itemCount;
			}
			// isCompleted blocks a second completion on later entries.
			isCompleted = true;
			GetComponentInParent<BaseQuest>().Completed(true);
		}
	}
}
