/*
 * Moves this object toward a position derived from the mouse offset while isDrag is set. BeginDrag
 * records the press position so Update can measure from it.
 */
using UnityEngine;

public class DragCamera : MonoBehaviour {
		public float dragSpeed = 2;
		Vector3 dragOrigin;
		[HideInInspector]
		public bool isDrag;
		// Update is called once per frame
		void  Update (){       
				if(isDrag) {
						if (!Input.GetMouseButton (0))
								return;
						
						// The screen offset from the press point is converted to world space and
						// negated, with z fixed at -10. Lerping by deltaTime moves the object
						// gradually toward that point instead of jumping there.
						Vector3 pos =Camera.main.ScreenToWorldPoint(Input.mousePosition - dragOrigin);
						Vector3 move = new Vector3(-pos.x * dragSpeed, -pos.y * dragSpeed,-10);
		
						transform.position = Vector3.Lerp(transform.position,move, Time.deltaTime);
						
				}
		}
		public void BeginDrag()
		{
				if(isDrag) {
						// dragOrigin resets first, so a call on a frame with no fresh press leaves
						// the offset measured from the screen origin.
						dragOrigin = Vector3.zero;
				if (!Input.GetMouseButtonDown (0))
						return;
			
						dragOrigin=Input.mousePosition;
						return;
				}
		}
}
