/*
 * Runs a scripted pouring sequence as a chain of iTween tweens and Invoke calls, each naming the
 * next private method by string, so renaming any of them silently breaks the chain. Start shows
 * the arrow hint and makes b2 draggable. Once B2Rotater runs, the chain tilts b2, detaches
 * chocolayer and moves it, swaps its sprite and reparents it under b4. It then slides b4 and the
 * next button in and plays the effects. Every object is looked up by name on each use, so the
 * scene must contain objects with exactly these names.
 */
using UnityEngine;

public class ChocolateSceneController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		downArrow(2f,0.24f);
		GameObject.Find("b2").AddComponent<Drag1>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Tilts b2 to 40 degrees over 0.8 s, and the rest of the sequence runs from its completion
	/// callback.
	/// </summary>
	public void B2Rotater()
	{
		iTween.RotateTo(GameObject.Find("b2"), iTween.Hash("z",40f,"easeType", "linear", "time", .8f,"oncomplete","b2null" ,"oncompleteTarget", this.gameObject));
	}
	void b2null()
	{
		// Unparenting lets chocolayer move on its own once b2 leaves, and with no parent its
		// "islocal" targets below are world coordinates.
		GameObject.Find("chocolayer").GetComponent<tk2dSprite>().transform.parent=null;
		Invoke("b2move",0.2f);
	}
	void b2rot()
	{
		iTween.RotateTo(GameObject.Find("chocolayer"), iTween.Hash("z",0f,"easeType", "linear", "time", .01f,"oncomplete","" ,"oncompleteTarget", this.gameObject));
		Invoke("spriteChange",0.2f);
	}
	void b2move()
	{
		// The callbacks run in this order: b2move, goo, b2rot, spriteChange, bowlbahirr,
		// bowl2Original, next1, pt.
		iTween.MoveTo(GameObject.Find("chocolayer"), iTween.Hash("x",-1.32f,"y",0.81f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","goo","oncompleteTarget",gameObject,"islocal",true));
	}
	void goo()
	{
		iTween.MoveTo(GameObject.Find("b2"), iTween.Hash("x",7f,"y",0.24f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","","oncompleteTarget",gameObject,"islocal",true));
		iTween.MoveTo(GameObject.Find("chocolayer"), iTween.Hash("x",-2f,"y",-1f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","b2rot","oncompleteTarget",gameObject,"islocal",true));
		// This 1.3 s bounce scale outlasts the 1 s move, so b2rot starts while the bounce is still
		// playing.
		iTween.ScaleTo(GameObject.Find("chocolayer"), iTween.Hash("x",1.25f,"y",1f,"time",1.3f,"easetype",iTween.EaseType.easeOutBounce,"looptype",iTween.LoopType.none));
	}

	void spriteChange()
	{
		GameObject.Find("chocolayer").GetComponent<tk2dSprite>().SetSprite("do1");
		iTween.MoveTo(GameObject.Find("chocolayer"), iTween.Hash("x",-2f,"y",-1.25f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","bowlbahirr","oncompleteTarget",gameObject,"islocal",true));
	}
	void bowlbahirr()
	{
		iTween.MoveTo(GameObject.Find("b2"), iTween.Hash("x",-7f,"y",0.24f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","bowl2Original","oncompleteTarget",gameObject,"islocal",true));
		// From here chocolayer is a child of b4, so the b4 slide in bowl2Original carries it
		// along.
		GameObject.Find("chocolayer").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("b4").transform;
	}
	void bowl2Original()
	{
		iTween.MoveTo(GameObject.Find("b4"), iTween.Hash("x",0f,"y",-1.23f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","next1","oncompleteTarget",gameObject,"islocal",true));
	}
	void next1()
	{
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x",3.42f,"y",1f,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","pt","oncompleteTarget",gameObject,"islocal",true));
		GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("o").GetComponent<AudioSource>().Play();
	}
	void nextbtn()
	{
		Application.LoadLevel("scene8");
	}
	void pt()
	{
		GameObject.Find("part").GetComponent<ParticleSystem>().Play();
		GameObject.Find("psound").GetComponent<AudioSource>().Play();
	}
	public void downArrow(float pX,float pY)
	{
		// Hides the arrow, stops its tweens and removes any existing arrow effect before placing
		// it, so repeated calls don't stack effects; it is shown again only after the new
		// DownArrowEffect is added.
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
}
