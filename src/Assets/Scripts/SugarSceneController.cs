/*
 * Runs a pouring sequence for three containers in turn: sugar, then bsugar, then p5. Each pour
 * tilts the container, plays a particle stream and slides a fill layer in. The container then tips
 * back and moves off to the left, and that move's completion makes the next container draggable.
 * The public SugarRotate, BrownSugarRotate and P5Rotate start the pours; the last step brings in
 * the next button, whose landing plays effects through pt.
 */
using UnityEngine;
using System.Collections;

public class SugarSceneController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Only sugar is draggable at first; bsugar and p5 get Drag1 when the previous pour ends.
	    GameObject.Find("sugar").AddComponent<ScaleBtnEffect>();
		GameObject.Find("sugar").AddComponent<Drag1>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Disables the sugar button, adds a ScaleBtnEffect and moves se to (-4, 6.8) in 0.02 s.
	/// </summary>
	private void gt()
	{
		
	GameObject.Find("sugar").GetComponent<tk2dButton>().enabled=false;
	GameObject.Find("sugar").AddComponent<ScaleBtnEffect>();
	
	iTween.MoveTo(GameObject.Find ("se"), iTween.Hash ("x", -4f, "y", 6.8f, "time", 0.02f, "easetype", iTween.EaseType.linear, "oncomplete", "" , "oncompleteTarget", gameObject, "islocal", true));
	}
	
	/// <summary>
	/// The 0.8 s tilt ends and runs flourPrt. ssugar starts after a 1.7 s delay and finishes 2 s
	/// later, at 3.7 s, which is when the Invoke tips the bottle back.
	/// </summary>
	public void SugarRotate()
	{
	iTween.RotateTo(GameObject.Find ("sugar"), iTween.Hash ("z", 60f, "easeType", "linear", "time", 0.8f, "oncomplete", "flourPrt" , "oncompleteTarget", gameObject));
	iTween.MoveTo(GameObject.Find ("ssugar"), iTween.Hash ("x", -0.156f, "y", -0.84f, "time", 2f, "delay", 1.7f, "easetype", iTween.EaseType.linear, "oncomplete", "" , "oncompleteTarget", gameObject, "islocal", true));
	Invoke("FlourBottleBahir",3.7f);
	}
	
	/// <summary>
	/// The particles run for 2.5 s from the end of the tilt, so they stop at about 3.3 s, before
	/// the bottle turns back at 3.7 s.
	/// </summary>
	private IEnumerator flourPrt()
	{
		GameObject.Find("flourpart").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("flourpart").GetComponent<ParticleSystem>().Stop();
	}
	
	private void FlourBottleBahir()
	{
		iTween.RotateTo(GameObject.Find ("sugar"), iTween.Hash ("z", 0, "easeType", "easeOutElastic", "time", 1f, "oncomplete", "flourbahir1" , "oncompleteTarget", gameObject));
	}
	
	/// <summary>
	/// Moves the bottle off to x = -6; once it is gone, brownDrag hands control to bsugar.
	/// </summary>
	private void flourbahir1()
	{
	iTween.MoveTo(GameObject.Find ("sugar"), iTween.Hash ("x", -6f, "y", 0.52f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "brownDrag" , "oncompleteTarget", gameObject, "islocal", true));	
	}
	
	private void brownDrag()
	{
	GameObject.Find("bsugar").AddComponent<ScaleBtnEffect>();
	GameObject.Find("bsugar").AddComponent<Drag1>();
	}
	
	/// <summary>
	/// Uses the same timing as SugarRotate, with a steeper 127-degree tilt, blayer as the fill and
	/// sodaPrt as the stream.
	/// </summary>
	public void BrownSugarRotate()
	{
	iTween.RotateTo(GameObject.Find ("bsugar"), iTween.Hash ("z", 127f, "easeType", "linear", "time", 0.8f, "oncomplete", "sodaPrt" , "oncompleteTarget", gameObject));
	iTween.MoveTo(GameObject.Find ("blayer"), iTween.Hash ("x", 0.35f, "y", -0.78f, "time", 2f, "delay", 1.7f, "easetype", iTween.EaseType.linear, "oncomplete", "" , "oncompleteTarget", gameObject, "islocal", true));
	Invoke("sodabottleBahir",3.7f);
	}
	
	private IEnumerator sodaPrt()
	{
		GameObject.Find("sodapart").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("sodapart").GetComponent<ParticleSystem>().Stop();
	}
	
	private void sodabottleBahir()
	{
		iTween.RotateTo(GameObject.Find ("bsugar"), iTween.Hash ("z", 0, "easeType", "easeOutElastic", "time", 1f, "oncomplete", "sodabahir1" , "oncompleteTarget", gameObject));
	}
	
	private void sodabahir1()
	{
	iTween.MoveTo(GameObject.Find ("bsugar"), iTween.Hash ("x", -6f, "y", 0.52f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "p5Drag" , "oncompleteTarget", gameObject, "islocal", true));	
	}
	
	/// <summary>
	/// Makes p5 draggable and marks the step with the pp particles and the o sound.
	/// </summary>
	private void p5Drag()
	{
	GameObject.Find("p5").AddComponent<ScaleBtnEffect>();
	GameObject.Find("p5").AddComponent<Drag1>();
	
	GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
	GameObject.Find("o").GetComponent<AudioSource> ().Play ();
	}
	
	/// <summary>
	/// Invokes p44 at 0.35 s, just before the 0.38 s tilt ends.
	/// </summary>
	public void P5Rotate()
	{
	iTween.RotateTo(GameObject.Find ("p5"), iTween.Hash ("z", 50f, "easeType", "linear", "time", 0.38f, "oncomplete", "" , "oncompleteTarget", gameObject));	
	Invoke("p44",0.35f);
	}
	
	/// <summary>
	/// Drops coco to (0.24, -0.76) and detaches it from its parent so it no longer follows that
	/// parent.
	/// </summary>
	private void p44()
	{
		iTween.MoveTo(GameObject.Find ("coco"), iTween.Hash ("x", 0.24f, "y", -0.76, "time", 0.08f, "easetype", iTween.EaseType.linear, "oncomplete", "plateBahir" , "oncompleteTarget", gameObject, "islocal", true));	
	    GameObject.Find("coco").GetComponent<tk2dSprite>().transform.parent=null;
	}
	
	private void plateBahir()
	{
		iTween.MoveTo(GameObject.Find ("p5"), iTween.Hash ("x", -8f, "y", 0.62, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "next1" , "oncompleteTarget", gameObject, "islocal", true));	
	}
	
	/// <summary>
	/// Brings the next button in; pt runs when it lands.
	/// </summary>
	private void next1()
	{
		iTween.MoveTo(GameObject.Find ("next"), iTween.Hash ("x", 3.42f, "y", 1f ,"time", 0.4f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete","pt" , "oncompleteTarget", gameObject, "islocal", true));
GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("o").GetComponent<AudioSource> ().Play ();
	}
	
	/// <summary>
	/// Loads scene6 by name, so that scene must be in the build settings.
	/// </summary>
	private void nextbtn()
	{
		Application.LoadLevel("scene6");	
	}
	
	private void pt()
	{
		GameObject.Find("part").GetComponent<ParticleSystem>().Play();
		GameObject.Find("psound").GetComponent<AudioSource> ().Play ();
	}
}
