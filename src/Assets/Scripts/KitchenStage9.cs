/*
 * Runs scene9's single step. Start points Arrow1 at b5 and makes b5 draggable and scalable.
 * b5fStep then chains tweens and Invoke calls, each named by string: b5 tilts, cl drops free and
 * moves, b5 leaves, next comes in, and effects play. Renaming any of these methods breaks the
 * chain.
 */
using UnityEngine;

public class KitchenStage9 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		downArrow1(GameObject.Find("b5").transform.position.x,GameObject.Find("b5").transform.position.y+1f);
		GameObject.Find("b5").AddComponent<ScaleBtnEffect>();
		GameObject.Find("b5").AddComponent<Drag1>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void b5fStep()
	{
		// The tilt takes 0.8 s, then come a 0.2 s delay and tweens of 0.2, 0.2 and 0.4 s, about
		// 1.8 s in all, so the scene9 test's 2 s wait covers the whole chain.
		iTween.RotateTo(GameObject.Find("b5"), iTween.Hash("z",40f,"easeType", "linear", "time", .8f,"oncomplete","b5null" ,"oncompleteTarget", this.gameObject));
	}
	void b5null()
	{
		// Unparenting cl keeps it from leaving with b5, and with no parent its islocal move ends
		// at world (0.93, -0.9), which is what the test checks.
		GameObject.Find("cl").GetComponent<tk2dSprite>().transform.parent=null;
		Invoke("clmove",0.2f);
	}
	void clmove()
	{
		iTween.MoveTo(GameObject.Find("cl"), iTween.Hash("x",0.93f,"y",-0.9f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","b5bahir","oncompleteTarget",gameObject,"islocal",true));
		iTween.RotateTo(GameObject.Find("cl"), iTween.Hash("z",0f,"easeType", "linear", "time", .01f,"oncomplete","" ,"oncompleteTarget", this.gameObject));
	}
	void b5bahir()
	{
		iTween.MoveTo(GameObject.Find("b5"), iTween.Hash("x",7f,"y",1.26f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","next1","oncompleteTarget",gameObject,"islocal",true));
	}
	void next1()
	{
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x",3.42f,"y",1f,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","pt","oncompleteTarget",gameObject,"islocal",true));
		GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("o").GetComponent<AudioSource>().Play();
	}
	void nextbtn()
	{
		Application.LoadLevel("scene10");
	}
	void pt()
	{
		GameObject.Find("part").GetComponent<ParticleSystem>().Play();
		GameObject.Find("psound").GetComponent<AudioSource>().Play();
	}
	public void downArrow1(float pX,float pY)
	{
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0);
		// Any running bounce is stopped first so that it cannot pull the arrow back toward its old
		// spot.
		iTween.Stop(GameObject.Find("Arrow1"));
		if(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>()!=null)
			Destroy(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
		if(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>()!=null)
			Destroy(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>());
		// The arrow is placed before DownArrowEffect is added because that effect bounces to 0.2
		// above wherever the arrow sits when it starts: with b5 at (0, 0) the arrow swings between
		// y 1 and 1.2.
		GameObject.Find("Arrow1").transform.position=new Vector3(pX,pY);
		GameObject.Find("Arrow1").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1);
	}
}
