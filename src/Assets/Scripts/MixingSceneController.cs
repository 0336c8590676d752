/*
 * Drives a step-by-step mixing scene. A spoon ("chamag") bounces in and becomes draggable, then
 * carries "yu" to the bowl; after that the bowl and a machine slide in and the machine becomes
 * draggable. Once the machine is placed, the static flags barVal and barVal2 steer Update, which
 * tweens the "dp" marker toward x = 0 while blending and back toward -3 otherwise. When dp reaches
 * 0, the machine and bar leave and the next button comes in. Most steps chain through iTween
 * oncomplete names or Invoke strings, so renaming a private method breaks its link without a
 * compile error.
 */
using UnityEngine;
using System.Collections;

public class MixingSceneController : MonoBehaviour {

	private int cn;
	/// <summary>
	/// Counts up once per frame spent in the retreat branch of Update; Start resets it to 0.
	/// </summary>
	private int fr;
	/// <summary>
	/// Latches true on the first frame dp reaches x &gt;= 0, so the completion block in Update runs
	/// once; pt sets it again.
	/// </summary>
	private bool blendDone;
	/// <summary>
	/// Set when the fade coroutine starts and never cleared in this class, so changeOpacity is
	/// started at most once.
	/// </summary>
	private bool fading;
	/// <summary>
	/// Public static, so it is shared by all instances and reachable without a reference;
	/// machinedown sets it to make Update advance dp.
	/// </summary>
	public static bool barVal;
	/// <summary>
	/// Static counterpart of barVal; machineup sets it to make Update push dp back toward x = -3.
	/// </summary>
	public static bool barVal2;

	// Use this for initialization

	void Start () {
	// Shows the guide arrow at the first-step position before any input.
	downArrow(-2.19f,-0.24f);
		fr=0;
		blendDone=false;


	}
	
	/// <summary>
	/// Disables the ylayer button so it can't fire again, swaps its sprite and position, and hides
	/// the guide arrow. It then starts the spoon animation 0.2 s later.
	/// </summary>
	private void dahibtn()
	{
		GameObject.Find("ylayer").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("ylayer").GetComponent<tk2dSprite>().SetSprite("Layer 70");
		GameObject.Find("ylayer").transform.localPosition=new Vector3(0.2553f,0.7849f);
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		
		Invoke("spnMove",0.2f);
		GameObject.Find("o1").GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	 // The completion check runs before the move branches. Clearing both flags here keeps the
	 // branches below from firing on this or later frames unless something sets a flag again.
	 if(GameObject.Find("dp").transform.localPosition.x>=0 &&  blendDone==false)
	{
		barVal=false;
		barVal2=false;
		blendDone=true;
		
		GameObject.Find("ind").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("layer1").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("bled").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("msound").GetComponent<AudioSource> ().Stop ();
		
		// The machine and bar leave (to x = 7 and x = -12) in 0.2 s. Only the next button's tween
		// has a callback, pt, which fires after its 1 s elastic entrance.
		iTween.MoveTo(GameObject.Find ("machine"), iTween.Hash ("x", 7f, "y", -0.68f ,"time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete","" , "oncompleteTarget", gameObject, "islocal", true));
		iTween.MoveTo(GameObject.Find ("bar"), iTween.Hash ("x", -12f, "y", 1.82f ,"time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete","" , "oncompleteTarget", gameObject, "islocal", true));

		iTween.MoveTo(GameObject.Find ("next"), iTween.Hash ("x", 3.42f, "y", 1f ,"time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete","pt" , "oncompleteTarget", gameObject, "islocal", true));
	}
	
	       // While barVal holds and dp is short of 0, this re-issues a 4 s linear tween to x = 0
	       // every frame. It starts msound and the fade only when they aren't already running.
	       if(barVal==true && GameObject.Find("dp").transform.localPosition.x<0)
		{
				print(barVal);
			  	iTween.MoveTo(GameObject.Find ("dp"), iTween.Hash ("x", 0f, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "" , "oncompleteTarget", gameObject, "islocal", true));
			  	GameObject.Find("layer1").GetComponent<tk2dSpriteAnimator>().Play();
			  	GameObject.Find("bled").GetComponent<tk2dSpriteAnimator>().Play();
			  	if(GameObject.Find("msound").GetComponent<AudioSource> ().isPlaying==false)
			  	{
				GameObject.Find("msound").GetComponent<AudioSource> ().Play();
			  	}
			  	if(fading==false)
			  	{
			  		fading=true;
			  		StartCoroutine(changeOpacity());
			  	}
		}
		else if(GameObject.Find("dp").transform.localPosition.x>-3.1f && barVal2==true)
		{
		iTween.MoveTo(GameObject.Find ("dp"), iTween.Hash ("x", -3f, "time", 6f, "easetype", iTween.EaseType.linear, "oncomplete", "" , "oncompleteTarget", gameObject, "islocal", true));
		GameObject.Find("layer1").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("bled").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("msound").GetComponent<AudioSource> ().Stop ();
		fr++;
		}
		
	}
	
	/// <summary>
	/// Bounces the spoon into (-1.18, -2.57) over 1 s; SpnDrag runs only when it lands, so dragging
	/// can't begin mid-bounce.
	/// </summary>
	private void spnMove()
	{
		iTween.MoveTo(GameObject.Find ("chamag"), iTween.Hash ("x", -1.18f, "y", -2.57f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "SpnDrag", "oncompleteTarget", gameObject, "islocal", true));
	}
	
	/// <summary>
	/// Sets GameManager's first spoon flag and makes the spoon draggable. SpnDrag2 later re-enables
	/// the ScaleBtnEffect added here rather than adding another.
	/// </summary>
	private void SpnDrag()
	{
		GameManager.Instance.SpoonStepOne=true;
		GameObject.Find("chamag").AddComponent<ScaleBtnEffect>();
		GameObject.Find("chamag").AddComponent<Drag1>();	
	}
	
	/// <summary>
	/// Makes yu opaque, draws it on top (sorting order 212) and parents it to the spoon so later
	/// spoon moves carry it. After 0.2 s, chamag3 moves the spoon back.
	/// </summary>
	public void SPn2Move()
	{
		GameObject.Find("yu").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("yu").GetComponent<tk2dSprite>().SortingOrder=212;
		GameObject.Find("yu").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("chamag").transform;
		Invoke("chamag3",0.2f);
		
	}
	
	/// <summary>
	/// Returns the spoon to the same spot spnMove used, in 0.1 s, then hands control to SpnDrag2.
	/// </summary>
	private void chamag3()
	{
		iTween.MoveTo(GameObject.Find ("chamag"), iTween.Hash ("x", -1.18f, "y", -2.57f, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "SpnDrag2", "oncompleteTarget", gameObject, "islocal", true));
	}
	
	/// <summary>
	/// Moves the guide arrow to the second target, sets the second spoon flag and adds another
	/// Drag1 so the spoon can be dragged again.
	/// </summary>
	private void SpnDrag2()
	{
		downArrow(1.41f,0.13f);	
		
		iTween.Resume(GameObject.Find("chamag"));
		
		GameManager.Instance.SpoonStepTwo=true;
		GameObject.Find("chamag").GetComponent<ScaleBtnEffect>().enabled=true;
	
		GameObject.Find("chamag").AddComponent<Drag1>();		
	}
	
	/// <summary>
	/// Detaches yu from the spoon so it stays behind; 0.2 s later yougrt1 moves it to (1.83,
	/// -0.63).
	/// </summary>
	public void SponSceneBahir()
	{
		GameObject.Find("yu").GetComponent<tk2dSprite>().transform.parent=null;
		Invoke("yougrt1",0.2f);
	}
	
	private void yougrt1()
	{
		iTween.MoveTo(GameObject.Find ("yu"), iTween.Hash ("x", 1.83f, "y", -0.63f, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "bahir2", "oncompleteTarget", gameObject, "islocal", true));
	}
	
	/// <summary>
	/// Parents yu to the bowl so the bowl's later move carries it. The spoon and yout both leave to
	/// x = -8, and the longer 0.7 s yout tween triggers the next step.
	/// </summary>
	private void bahir2()
	{
	
	GameObject.Find("yu").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("bowl").transform;
		
	
	iTween.MoveTo(GameObject.Find ("chamag"), iTween.Hash ("x", -8, "y", 0, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "" , "oncompleteTarget", gameObject, "islocal", true));
	iTween.MoveTo(GameObject.Find ("yout"), iTween.Hash ("x", -8, "y", 0, "time", 0.7f, "easetype", iTween.EaseType.linear, "oncomplete", "machineander" , "oncompleteTarget", gameObject, "islocal", true));

		
	}
	
	/// <summary>
	/// Moves the bowl into place; its completion starts machMove.
	/// </summary>
	private void machineander()
	{
		iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",-0.37f, "y", -1.15f, "time", 0.8f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "machMove", "oncompleteTarget", gameObject, "islocal", true));
	}
	
	
	/// <summary>
	/// Brings the machine in while playing the pp particles and the o sound; MachineDrag runs after
	/// the 0.8 s move.
	/// </summary>
	private void machMove()
	{
		iTween.MoveTo(GameObject.Find("machine"),iTween.Hash("x",2.89f,"y",-0.68f,"time",0.8f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","MachineDrag","oncompleteTarget",gameObject,"islocal",true));
	    GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("o").GetComponent<AudioSource> ().Play();
	}
	
	private void MachineDrag()
	{	
		GameObject.Find("machine").AddComponent<ScaleBtnEffect>();
		GameObject.Find("machine").AddComponent<Drag1>();
  	}
	
	/// <summary>
	/// Cross-fades by stepping alpha every 0.03 s. Each step adds 0.001 to layer1, takes 0.0044
	/// from gg and takes 0.001 from yu, gg1, e1 and e2. Starting from layer1 alpha 0, that is 1000
	/// steps, at least 30 s; gg goes from 1 to 0 in about 228 steps. The loop checks only layer1's
	/// alpha, so it keeps running while blending is paused. Each new Color also forces RGB to
	/// white.
	/// </summary>
	private IEnumerator changeOpacity()
	{
		while(GameObject.Find("layer1").GetComponent<tk2dSprite>().color.a<1)
		{
			GameObject.Find("gg").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("gg").GetComponent<tk2dSprite>().color.a-0.0044f);
			GameObject.Find("yu").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("yu").GetComponent<tk2dSprite>().color.a-0.001f);
			GameObject.Find("gg1").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("gg1").GetComponent<tk2dSprite>().color.a-0.001f);
			GameObject.Find("e1").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("e1").GetComponent<tk2dSprite>().color.a-0.001f);
			GameObject.Find("e2").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("e2").GetComponent<tk2dSprite>().color.a-0.001f);
			GameObject.Find("layer1").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("layer1").GetComponent<tk2dSprite>().color.a+0.001f);
			yield return new WaitForSeconds(0.03f);
		}
	}
	
	/// <summary>
	/// Hides the arrow, stops its tweens and removes any existing arrow effect so only one
	/// DownArrowEffect drives it. It then places the arrow at world (pX, pY, 0) and shows it again.
	/// </summary>
	public void downArrow(float pX,float pY)
	{
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		
		iTween.Stop(GameObject.Find("Arrow"));
		
		if(GameObject.Find("Arrow").GetComponent<DownArrowEffect>()!=null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
		}
		
		if(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>()!=null)
		{
			Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		
		GameObject.Find("Arrow").transform.position=new Vector3(pX,pY);
     	GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		
	}
	
	/// <summary>
	/// Snaps the bar to (-3.12, 1.82) almost at once and re-enables the machine's button.
	/// </summary>
	private void barmove()
	{
		iTween.MoveTo(GameObject.Find ("bar"), iTween.Hash ("x", -3.12f, "y", 1.82f ,"time", 0.01f, "easetype", iTween.EaseType.linear, "oncomplete","" , "oncompleteTarget", gameObject, "islocal", true));
	    GameObject.Find ("machine").GetComponent<tk2dButton>().enabled=true;	
	}
	
	/// <summary>
	/// Shows the indicator at the world origin and brings up the bar.
	/// </summary>
	public void MachinePlaced()
	{
		ShowIndicator(0,0);	
		barmove();	
	}
	
	/// <summary>
	/// Starts blending: Update advances dp while barVal is true.
	/// </summary>
	private void machinedown()
	{
		barVal=true;
		barVal2=false;
	}
	
	/// <summary>
	/// Stops blending: Update sends dp back toward -3 while barVal2 is true.
	/// </summary>
	private void machineup()
	{
		barVal=false;
		barVal2=true;
		print("up");
	}
	
	/// <summary>
	/// Runs after the next button lands; plays part only if it isn't already playing, while psound
	/// plays on every call.
	/// </summary>
	private void pt()
	{
		blendDone=true;
		if(GameObject.Find("part").GetComponent<ParticleSystem>().isPlaying==false)
		{
		GameObject.Find("part").GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find("psound").GetComponent<AudioSource> ().Play ();
	}
	
	/// <summary>
	/// Loads scene5 by name, so that scene must be in the build settings.
	/// </summary>
	private void nextbtn()
	{
		Application.LoadLevel("scene5");	
	}
	
	/// <summary>
	/// Applies the same reset as downArrow to the ind sprite.
	/// </summary>
	public void ShowIndicator(float pX,float pY)
	{
		GameObject.Find("ind").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		
		iTween.Stop(GameObject.Find("ind"));
		
		if(GameObject.Find("ind").GetComponent<DownArrowEffect>()!=null)
		{
		Destroy(GameObject.Find("ind").GetComponent<DownArrowEffect>());
		}
		
		if(GameObject.Find("ind").GetComponent<LeftArrowEffect>()!=null)
		{
			Destroy(GameObject.Find("ind").GetComponent<LeftArrowEffect>());
		}
		
		GameObject.Find("ind").transform.position=new Vector3(pX,pY);
     	GameObject.Find("ind").AddComponent<DownArrowEffect>();
		
		GameObject.Find("ind").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		
	}
		
		
	
}
