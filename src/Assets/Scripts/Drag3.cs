/*
 * Drives a six-step knife sequence by mouse dragging, with the current step chosen by the
 * KnifeStep flags on GameManager.Instance. On press, each active step pauses the knife's iTween
 * motion, points a hint arrow at that step's target and plays the sound on "i1". While dragging,
 * each active step tests the knife against its own rectangle. Steps one, two, four and five
 * complete at once, while steps three and six first cross-fade sprites over many drag frames.
 * Completing a step clears its flag, calls the matching KnifeMover method on "s10" and destroys
 * this component. Release puts the knife back and resumes its tween.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag3 : MonoBehaviour {
	Vector3 screenPoint;
	Vector3 offset;
	/// <summary>
	/// Saved in Start; only non-knife objects are returned to it on release, because the knife goes
	/// to a fixed local position instead.
	/// </summary>
	public Vector3 pos;
	public int sortOrder;
	int flag1;
	int flag2;
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	void Start() {
		pos = gameObject.transform.position;
		sortOrder = gameObject.GetComponent<tk2dSprite>().SortingOrder;
	}
	void OnMouseDown() {
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if (ActionDownEvent != null) {
			ActionDownEvent();
		}
		// The flag checks are separate ifs, not else-ifs. If several flags were true, every
		// matching branch would run, and the last arrow call would decide which hint stays shown.
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepOne) 
		{
				iTween.Pause(GameObject.Find("knife"));
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			// Steps one and four aim the "Arrow" hint at (2.32, 0.48), which lies inside their
			// shared drop rectangle.
			downArrow (2.32f, 0.48f);
			GameObject.Find ("i1").GetComponent<AudioSource> ().Play ();
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepTwo) 
		{
			iTween.Pause(GameObject.Find("knife"));
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			downArrow1 (-3.83f, -2.11f);
			GameObject.Find ("i1").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepThree) 
		{
			iTween.Pause(GameObject.Find("knife"));
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			downArrow(-0.73f ,-0.14f);
			GameObject.Find ("i1").GetComponent<AudioSource> ().Play ();
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepFive) 
		{
			iTween.Pause(GameObject.Find("knife"));
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			downArrow1 (-3.83f, -2.11f);
			GameObject.Find ("i1").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepFour)
		{
			iTween.Pause(GameObject.Find("knife"));
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			downArrow(2.32f ,0.48f);
			GameObject.Find ("i1").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepSix) 
		{
			iTween.Pause(GameObject.Find("knife"));
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			downArrow(-0.73f ,0.94f);
			GameObject.Find ("i1").GetComponent<AudioSource> ().Play ();
		}
	}

	void OnMouseDrag() {
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// z is forced to 0 so the knife stays on the sprite plane.
		gameObject.transform.position = new Vector3 (curPosition.x, curPosition.y, 0);

		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}

		// Step one's drop zone is x in (0.76, 4.8), y in (-2.8, 1.35). For example, a knife at
		// (2.32, 0.48) is inside, so the step completes on that drag frame.
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepOne  ) {
			if (gameObject.transform.position.x > 0.76f) {
				if (gameObject.transform.position.y > -2.8f) {
					if (gameObject.transform.position.x < 4.8f) {
						if (gameObject.transform.position.y < 1.35f && GameManager.Instance.KnifeStepOne) 
						{
							
							// The knife is snapped to a fixed spot before KnifeMover takes over,
							// so the next animation starts from a known position.
							GameObject.Find ("knife").transform.localPosition = new Vector3 (3.89f, 0.02f, 0f);
							iTween.Pause(GameObject.Find("knife"));
							// Clearing the flag first means the later flag checks in this same
							// call, and any later press, no longer treat step one as active.
							GameManager.Instance.KnifeStepOne = false;
							GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find ("s10").GetComponent<KnifeMover>().knife1Move ();
							// Both this component and the collider are removed, so the knife stops
							// receiving mouse callbacks until something else restores them.
							Destroy(GameObject.Find("knife").GetComponent<Drag3> ());
							Destroy(GameObject.Find("knife").GetComponent<BoxCollider> ());
						}
					}
				}
			}
		}
		// Step two completes inside x in (-4.58, -2.67), y in (-1.8, 0.45). Unlike steps one and
		// four, it neither snaps nor pauses the knife here.
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepTwo) {
			if (gameObject.transform.position.x > -4.58f) {
				if (gameObject.transform.position.y > -1.8f) {
					if (gameObject.transform.position.x < -2.67f) {
						if (gameObject.transform.position.y < 0.45f && GameManager.Instance.KnifeStepTwo)
					    {
							GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find("o1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1);
							// "o1" is made opaque and parented to the knife at local (-0.05,
							// -0.41), so it travels with the knife from now on.
							GameObject.Find("o1").GetComponent<tk2dSprite>().transform.parent = GameObject.Find("knife").transform;
							GameObject.Find("o1").transform.localPosition =new Vector3(-0.05f,-0.41f,0);
							GameObject.Find ("s10").GetComponent<KnifeMover> ().knife2Move ();
							Destroy (GameObject.Find ("knife").GetComponent<Drag3> ());
							GameManager.Instance.KnifeStepTwo = false;
						}
					}
				}
			}
		}
		// Step three's zone is x in (-2.3, 1), y in (-2.83, 1.12). The step completes only after
		// "y1l" has fully faded in.
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepThree) {
			if (gameObject.transform.position.x > -2.3f) {
				if (gameObject.transform.position.y > -2.83f) {
					if (gameObject.transform.position.x < 1f) {
						if (gameObject.transform.position.y < 1.12f && GameManager.Instance.KnifeStepThree)
						{

							if (GameObject.Find("y1l").GetComponent<tk2dSprite>().color.a < 1f)
							{
								// Each drag frame inside the zone raises "y1l" alpha by 0.002 and
								// lowers "o1" alpha by the same amount. Starting from alpha 0,
								// about 500 frames are needed, roughly eight seconds of holding at
								// 60 frames per second. The fade also pauses whenever the knife
								// leaves the zone.
								GameObject.Find("y1l").GetComponent<tk2dSprite>().color  = new Color (1f, 1f, 1f, GameObject.Find("y1l").GetComponent<tk2dSprite>().color.a + 0.002f);
								GameObject.Find("o1").GetComponent<tk2dSprite>().color  = new Color (1f, 1f, 1f, GameObject.Find("o1").GetComponent<tk2dSprite>().color.a - 0.002f);

							}

							else
							{
								// Reached only on the first frame where "y1l" alpha is at least 1.
								// The knife is snapped to (-2.31, -0.67), the same spot OnMouseUp
								// uses.
								GameObject.Find ("knife").transform.localPosition = new Vector3 (-2.31f, -0.67f, 0f);
								iTween.Pause(GameObject.Find("knife"));
								GameManager.Instance.KnifeStepThree = false;
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
								GameObject.Find ("s10").GetComponent<KnifeMover>().knife3Move ();
								Destroy(GameObject.Find("knife").GetComponent<Drag3> ());
							}
						}
					}
				}
			}
		}

		// Step four reuses step one's rectangle but snaps to a slightly different spot. It also
		// raises "c2" to sorting order 8 before handing off to knife4Move.
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepFour ) {
			if (gameObject.transform.position.x > 0.76f) {
				if (gameObject.transform.position.y > -2.8f) {
					if (gameObject.transform.position.x < 4.8f) {
						if (gameObject.transform.position.y < 1.35f && GameManager.Instance.KnifeStepFour) 
						{

							GameObject.Find ("knife").transform.localPosition = new Vector3 (3.94f, -0.19f, 0f);
							iTween.Pause(GameObject.Find("knife"));
							GameManager.Instance.KnifeStepFour = false;
							GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find("c2").GetComponent<tk2dSprite>().SortingOrder  =8;
							GameObject.Find ("s10").GetComponent<KnifeMover>().knife4Move ();
							Destroy(GameObject.Find("knife").GetComponent<Drag3> ());
							Destroy(GameObject.Find("knife").GetComponent<BoxCollider> ());
						}
					}
				}
			}
		}
		// Step five repeats step two's attach of "o1" with a taller zone (y from -2.6 instead of
		// -1.8). It also snaps and pauses the knife, which step two does not.
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepFive) 
		{
			if (gameObject.transform.position.x > -4.58f) {
				if (gameObject.transform.position.y > -2.6f) {
					if (gameObject.transform.position.x < -2.67f) {
						if (gameObject.transform.position.y < 0.45f && GameManager.Instance.KnifeStepFive)
						{
							GameObject.Find ("knife").transform.localPosition = new Vector3 (-3.58f, -0.25f, 0f);
							iTween.Pause(GameObject.Find("knife"));
							GameManager.Instance.KnifeStepFive = false;
							GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
							GameObject.Find("o1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1);
							GameObject.Find("o1").GetComponent<tk2dSprite>().transform.parent = GameObject.Find("knife").transform;
							GameObject.Find("o1").transform.localPosition =new Vector3(-0.05f,-0.41f,0);
							Destroy(GameObject.Find("knife").GetComponent<Drag3> ());
							GameObject.Find ("s10").GetComponent<KnifeMover>().knife5Move ();
						}
					}
				}
			}
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepSix) 
		{
			if (gameObject.transform.position.x > -2.3f) {
				if (gameObject.transform.position.y > -2.83f) {
					if (gameObject.transform.position.x < 1f) {
						if (gameObject.transform.position.y < 1.12f && GameManager.Instance.KnifeStepSix)
						{

							// Step six mirrors step three, fading in "y2l" while "o1" fades out at
							// 0.002 per drag frame.
							if (GameObject.Find("y2l").GetComponent<tk2dSprite>().color.a < 1f)
							{
								GameObject.Find("y2l").GetComponent<tk2dSprite>().color  = new Color (1f, 1f, 1f, GameObject.Find("y2l").GetComponent<tk2dSprite>().color.a + 0.002f);
								GameObject.Find("o1").GetComponent<tk2dSprite>().color  = new Color (1f, 1f, 1f, GameObject.Find("o1").GetComponent<tk2dSprite>().color.a - 0.002f);

							}

							else
							{
								// Step six returns the knife to step one's snap position before
								// knife6Move runs.
								GameObject.Find ("knife").transform.localPosition = new Vector3 (3.89f, 0.02f, 0f);
								iTween.Pause(GameObject.Find("knife"));
								GameManager.Instance.KnifeStepSix = false;
								GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
								Destroy(GameObject.Find("knife").GetComponent<Drag3> ());
							GameObject.Find ("s10").GetComponent<KnifeMover>().knife6Move ();
							}

						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Release always restores the sorting order. The remaining branches only hide the active
	/// step's arrow and resume the knife's paused tween, so an unfinished step can be retried.
	/// </summary>
	void OnMouseUp() {
		Cursor.visible = true;

		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
		if (gameObject.transform.name != "knife") 
		{
			gameObject.transform.position = pos;
			gameObject.GetComponent<tk2dSprite>().SortingOrder = sortOrder;
		} else 
		{
			// The knife always goes back to local (-2.31, -0.67) rather than to pos, whatever step
			// is active.
			gameObject.transform.localPosition = new Vector3 (-2.31f, -0.67f, 0f);
			gameObject.GetComponent<tk2dSprite>().SortingOrder = sortOrder;
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepOne) 
		{
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			iTween.Resume(GameObject.Find("knife"));
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepTwo) 
		{
			// Steps two and five show "Arrow1" on press, so that is the arrow hidden here. The
			// other steps use "Arrow".
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			iTween.Resume(GameObject.Find("knife"));
			// Overrides the reset above, so a released step-two knife rests at (-2.26, -0.29)
			// instead.
			GameObject.Find ("knife").transform.localPosition = new Vector3 (-2.26f, -0.29f, 0f);
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepThree) 
		{
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			iTween.Resume(GameObject.Find("knife"));
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepFive) 
		{
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			iTween.Resume(GameObject.Find("knife"));
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepFour)
		{
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			iTween.Resume(GameObject.Find("knife"));
		}
		if (gameObject.transform.name == "knife" && GameManager.Instance.KnifeStepSix) 
		{
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 0f);
			iTween.Resume(GameObject.Find("knife"));
		}
	}



	/// <summary>
	/// Clears "Arrow" (hidden, tweens stopped, old effects removed), moves it to (pX, pY) with z 0,
	/// adds a new DownArrowEffect and shows it. Removing the effects first keeps a single effect on
	/// the arrow.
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


	/// <summary>
	/// Same reset-and-show sequence as downArrow, applied to "Arrow1". The knife steps use it for
	/// the two targets near (-3.83, -2.11).
	/// </summary>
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

	/// <summary>
	/// Same reset-and-show sequence applied to "ind". Nothing in this class calls it.
	/// </summary>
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
