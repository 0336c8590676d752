/*
 * Drives scene10's knife through six strokes and then hands out three cake pieces. Each stroke is
 * a public knifeNMove, called from outside this class, whose tween ends in a method named by
 * string; that method sets the next KnifeStep flag on GameManager and re-arms the knife's drag.
 * After stroke six the knife flies off and k1, k2 and k3 are armed one at a time as each Placed
 * callback arrives, and the third callback brings in the next button.
 */
using UnityEngine;

public class KnifeMover : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Step one is set before the first drag is armed, while each later step is set only when
		// the previous stroke's tweens have finished.
		GameManager.Instance.KnifeStepOne=true;
		knifeDrag();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Puts Arrow1 1 unit above the knife and adds a Drag3. This runs again after every stroke.
	/// </summary>
	void knifeDrag()
	{
		downArrow1(GameObject.Find("knife").transform.position.x,GameObject.Find("knife").transform.position.y+1f);
		GameObject.Find("knife").AddComponent<Drag3>();
	}
	public void knife1Move()
	{
		// The knife dips to local y -0.6 in 0.5 s, then knifeBack returns it to rest at (-2.31,
		// -0.67) in another 0.5 s, so step two is set about 1 s after the drop.
		iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("y",-0.6f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","knifeBack","oncompleteTarget",gameObject,"islocal",true));
	}
	void knifeBack()
	{
		iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("x",-2.31f,"y",-0.67f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","knifeStep2","oncompleteTarget",gameObject,"islocal",true));
	}
	void knifeStep2()
	{
		GameManager.Instance.KnifeStepTwo=true;
		knifeDrag();
	}
	public void knife2Move()
	{
		// This move only tweens back to rest, and it still takes the full 0.5 s even when the
		// knife is already there.
		iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("x",-2.31f,"y",-0.67f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","knifeStep3","oncompleteTarget",gameObject,"islocal",true));
	}
	void knifeStep3()
	{
		GameManager.Instance.KnifeStepThree=true;
		knifeDrag();
	}
	public void knife3Move()
	{
		// o1 is unparented before it fades to alpha 0, so it no longer follows its former parent;
		// stroke six does the same.
		GameObject.Find("o1").GetComponent<tk2dSprite>().transform.parent=null;
		GameObject.Find("o1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("x",-2.31f,"y",-0.67f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","knifeStep4","oncompleteTarget",gameObject,"islocal",true));
	}
	void knifeStep4()
	{
		GameManager.Instance.KnifeStepFour=true;
		knifeDrag();
	}
	public void knife4Move()
	{
		// c2 bounces down to (-0.65, -0.5) over 0.8 s, and only then does the knife return, so
		// step five is set about 1.3 s after the drop.
		iTween.MoveTo(GameObject.Find("c2"), iTween.Hash("x",-0.65f,"y",-0.5f,"time",0.8f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","c2Back","oncompleteTarget",gameObject,"islocal",true));
	}
	void c2Back()
	{
		iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("x",-2.31f,"y",-0.67f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","knifeStep5","oncompleteTarget",gameObject,"islocal",true));
	}
	void knifeStep5()
	{
		GameManager.Instance.KnifeStepFive=true;
		knifeDrag();
	}
	public void knife5Move()
	{
		iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("x",-2.31f,"y",-0.67f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","knifeStep6","oncompleteTarget",gameObject,"islocal",true));
	}
	void knifeStep6()
	{
		GameManager.Instance.KnifeStepSix=true;
		knifeDrag();
	}
	public void knife6Move()
	{
		GameObject.Find("o1").GetComponent<tk2dSprite>().transform.parent=null;
		GameObject.Find("o1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		// Arrow1 is hidden for good because the pieces are pointed at with Arrow instead. The
		// knife's flight to x 8 ends by arming k1.
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("x",8f,"y",0.02f,"time",0.3f,"easetype",iTween.EaseType.linear,"oncomplete","k1Drag","oncompleteTarget",gameObject,"islocal",true));
	}
	void k1Drag()
	{
		pieceDrag("k1");
	}
	void k2Drag()
	{
		pieceDrag("k2");
	}
	void k3Drag()
	{
		pieceDrag("k3");
	}
	/// <summary>
	/// Points Arrow at the piece and adds distance_formula3. K1Placed and K2Placed each wait 0.3 s
	/// through Invoke before arming the next piece.
	/// </summary>
	void pieceDrag(string piece)
	{
		downArrow(GameObject.Find(piece).transform.position.x,GameObject.Find(piece).transform.position.y+1f);
		GameObject.Find(piece).AddComponent<distance_formula3>();
	}
	public void K1Placed()
	{
		Invoke("k2Drag",0.3f);
	}
	public void K2Placed()
	{
		Invoke("k3Drag",0.3f);
	}
	public void K3Placed()
	{
		next1();
	}
	void next1()
	{
		// next lands at (3.42, 1) after 0.4 s, and its completion plays the part particles.
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x",3.42f,"y",1f,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","pt","oncompleteTarget",gameObject,"islocal",true));
		GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("o").GetComponent<AudioSource>().Play();
	}
	void nextbtn()
	{
		Application.LoadLevel("scene11");
	}
	void pt()
	{
		GameObject.Find("part").GetComponent<ParticleSystem>().Play();
		GameObject.Find("psound").GetComponent<AudioSource>().Play();
	}
	public void downArrow(float pX,float pY)
	{
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0);
		iTween.Stop(GameObject.Find("Arrow"));
		if(GameObject.Find("Arrow").GetComponent<DownArrowEffect>()!=null)
			Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
		if(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>()!=null)
			Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		GameObject.Find("Arrow").transform.position=new Vector3(pX,pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1);
	}
	public void downArrow1(float pX,float pY)
	{
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0);
		iTween.Stop(GameObject.Find("Arrow1"));
		if(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>()!=null)
			Destroy(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
		if(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>()!=null)
			Destroy(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>());
		GameObject.Find("Arrow1").transform.position=new Vector3(pX,pY);
		GameObject.Find("Arrow1").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1);
	}
}
