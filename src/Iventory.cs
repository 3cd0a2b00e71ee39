/*
 * Implements IhasChanged by walking the children of slots and building a dash-separated list of
 * item names, for example " - A - B - " for two filled slots.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Text;

public class Iventory : MonoBehaviour, IhasChanged {

		[SerializeField] Transform slots;

		void Start()
		{

		}
		public void HasChanged ()
		{
				System.Text.StringBuilder builder = new System.Text.StringBuilder ();
				builder.Append (" - ");
				foreach (Transform slotTransform in slots) {
						// Each child must carry a Slot. Slots with no item are skipped.
						GameObject item = slotTransform.GetComponent<Slot> ().item;
						if (item) {
								builder.Append (item.name);
								builder.Append (" - ");
						}
				}
		}

}
