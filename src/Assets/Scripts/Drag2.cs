/*
 * Lets the player drag this sprite with the mouse and drops it back at its starting position and
 * sorting order on release. Press, drag and release each raise a public event for listeners. For
 * an object named "machine", pressing pauses its iTween motion and shows the "Arrow" hint.
 * Dragging it into a fixed rectangle snaps it into place, removes this component and calls
 * KitchenSceneController.MachinePlaced on "s6". The three helper methods reposition a hint sprite
 * and restart its bobbing effect.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag2 : MonoBehaviour {
	Vector3 screenPoint;
	Vector3 offset;
	/// <summary>
	/// Captured in Start and restored in OnMouseUp, so every release returns the sprite to where it
	/// began, with its original draw order.
	/// </summary>
	public Vector3 pos;
	public int sortOrder;
	int flag1;
	int flag2;
	/// <summary>
	/// Raised at the start of a press, on every drag step and on release. The null checks mean
	/// having no subscribers is harmless.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	void Start() {
		pos = gameObject.transform.position;
		sortOrder = GetComponent<tk2dSprite>().SortingOrder;
	}
	void OnMouseDown() {
		// The gap between the object and the cursor's world point. OnMouseDrag adds it back, so
		// the object keeps the spot where it was grabbed instead of jumping its centre to the
		// cursor.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if (ActionDownEvent != null) {
			ActionDownEvent();
		}
		if (gameObject.transform.name == "machine") {
			iTween.Pause (GameObject.Find ("machine"));
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			// Hides "Arrow1" and shows the "Arrow" hint at (-0.34, 0.34) instead.
			downArrow(-0.34f ,0.34f);
		}
	}

	void OnMouseDrag() {
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is forced to 0 so dragging never changes the sprite's depth.
		gameObject.transform.position = new Vector3 (curPosition.x, curPosition.y, 0);

		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
		if (gameObject.transform.name == "machine") {
			// The drop zone is the open rectangle x in (-3.11, 2.2), y in (-3, 1.26). For example,
			// a drag ending at (0, 0) passes all four tests and snaps the machine to local
			// (-0.111, 0.3352).
			if (gameObject.transform.position.x > -3.11f) {
				if (gameObject.transform.position.y > -3f) {
					if (gameObject.transform.position.x < 2.2f) {
						if (gameObject.transform.position.y < 1.26f) {
							// Removing this component ends dragging for the machine once it has
							// been placed.
							Destroy(GameObject.Find("machine").GetComponent<Drag2> ());
							iTween.Pause (GameObject.Find ("machine"));
							GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("machine").transform.localPosition = new Vector3 (-0.111f, 0.3352f, 0f);
							GameObject.Find ("s6").GetComponent<KitchenSceneController>().MachinePlaced ();
						}
					}
				}
			}
		}
	}

	void OnMouseUp() {
		Cursor.visible = true;


		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
		// Any release outside the drop zone sends the object back to the position saved in Start.
		gameObject.transform.position = pos;
		gameObject.GetComponent<tk2dSprite>().SortingOrder = sortOrder;
		if (gameObject.transform.name == "machine") {
			gameObject.transform.position = pos;
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			iTween.Resume (GameObject.Find ("machine"));
		}
			
	}

	/// <summary>
	/// Hides "Arrow", stops its tweens and strips any Down or Left effect, so only one bounce runs
	/// at a time. It then moves the arrow to (pX, pY) with z 0 and attaches a fresh DownArrowEffect
	/// before making it visible. downArrow1 and ShowIndicator do the same for "Arrow1" and "ind".
	/// </summary>
	public void downArrow(float pX , float pY){
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		iTween.Stop(GameObject.Find("Arrow"));
		if(GameObject.Find("Arrow").GetComponent<DownArrowEffect>() !=null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() !=null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow").transform.position = new Vector3 (pX , pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
	}


	public void downArrow1(float pX , float pY){
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		iTween.Stop(GameObject.Find("Arrow1"));
		if(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>() !=null)
		{
			Destroy(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>() !=null)
		{
			Destroy(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow1").transform.position = new Vector3 (pX , pY);
		GameObject.Find("Arrow1").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
	}

	public void ShowIndicator(float pX , float pY){
		GameObject.Find("ind").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
		iTween.Stop(GameObject.Find("ind"));
		if(GameObject.Find("ind").GetComponent<DownArrowEffect>() !=null)
		{
			Destroy(GameObject.Find("ind").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("ind").GetComponent<LeftArrowEffect>() !=null)
		{
			Destroy(GameObject.Find("ind").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("ind").transform.position = new Vector3 (pX , pY);
		GameObject.Find("ind").AddComponent<DownArrowEffect>();
		GameObject.Find("ind").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
	}



}
