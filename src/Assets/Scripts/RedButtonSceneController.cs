/*
 * Runs a two-press oven step, with the tray b4a offered for dragging both at the start and after
 * the bake. The first redbtn call starts baking: it swaps the door sprites, starts csound and
 * tweens dp over 8 s while Update watches dp's x. When dp passes local x -0.13, Update ends the
 * bake, changes the tray sprite, plays bsound, re-enables the red button and increments counter. A
 * second redbtn call then restores the door and moves the bar away, and inh offers b4a again.
 * GameManager's TrayStepOne and TrayStepTwo are set when each drag is offered.
 */
using UnityEngine;

public class RedButtonSceneController : MonoBehaviour {

	/// <summary>
	/// Counts finished bakes; redbtn acts only when it is 0 or 1.
	/// </summary>
	int counter;
	bool baking;
	void Start () {
		counter=0;
		baking=false;

		GameObject.Find("b4a").AddComponent<ScaleBtnEffect>();
		GameObject.Find("b4a").AddComponent<Drag1>();

		GameManager.Instance.TrayStepOne = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(baking)
		{
			// dp's tween heads for x -0.03, so crossing -0.13 ends baking before that tween
			// finishes; hy stops csound when it does.
			if(GameObject.Find("dp").transform.localPosition.x >-0.13f)
			{
				baking=false;
				downArrow1(2.98f,-2.18f);
				GameObject.Find("red").GetComponent<tk2dButton>().enabled=true;
				Invoke("gy",0.08f);
				GameObject.Find("bsound").GetComponent<AudioSource>().Play();
				// Incrementing here makes the next redbtn call take the second branch.
				counter++;
				print(counter);
			}
		}
	
	}

	void hy()
	{
		GameObject.Find("csound").GetComponent<AudioSource> ().Stop ();
	}
	void redbtn()
	{
		// The two ifs are separate but cannot both run in one call, because counter only changes
		// in Update.
		if(counter==0)
		{
			GameObject.Find("red").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("red").GetComponent<tk2dSprite>().SetSprite("Green");
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
			iTween.MoveTo(GameObject.Find("dp"), iTween.Hash("x",-0.03f,"y",0.0054f,"time",8f,"easetype",iTween.EaseType.linear ,"oncomplete","hy","oncompleteTarget",gameObject,"islocal",true));
			GameObject.Find("csound").GetComponent<AudioSource>().Play();
			// While baking, door is hidden and doora is shown, and the second press swaps them
			// back.
			GameObject.Find("door").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
			GameObject.Find("doora").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
			baking=true;
		}
		if(counter==1)
		{

			GameObject.Find("red").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("red").GetComponent<tk2dSprite>().SetSprite("REd");
			GameObject.Find("door").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
			GameObject.Find("doora").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
			// Moves the bar away, and inh then offers b4a for its second drag.
			iTween.MoveTo(GameObject.Find("bar"), iTween.Hash("x",-8f,"y",0.80f,"time",0.1f,"easetype",iTween.EaseType.linear ,"oncomplete","inh","oncompleteTarget",gameObject,"islocal",true));
			GameObject.Find("bsound").GetComponent<AudioSource>().Stop();
		}
	}
	void gy()
	{
		GameObject.Find("b4a").GetComponent<tk2dSprite>().SetSprite("small");
	}
	public void indication()
	{
		indi();
		GameObject.Find("door").GetComponent<tk2dSprite>().SortingOrder=242;
		GameObject.Find("csound").GetComponent<AudioSource>().Stop();
	}
	void inh()
	{
		downArrow1(1.84f,-2.36f);
		GameObject.Find("b4a").AddComponent<ScaleBtnEffect>();
		GameObject.Find("b4a").AddComponent<Drag1>();
		GameManager.Instance.TrayStepTwo = true;
	}
	void indi()
	{
		downArrow1(2.98f,-2.18f);
		GameObject.Find("red").GetComponent<tk2dButton>().enabled=true;
		iTween.MoveTo(GameObject.Find("bar"), iTween.Hash("x",1.82f,"y",0.80f,"time",0.2f,"easetype",iTween.EaseType.linear ,"oncomplete","","oncompleteTarget",gameObject,"islocal",true));
	}
	public void lastStep()
	{
		// Springs the next button in, and pt plays the second particle and sound when it lands.
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x",3.42f,"y",1f,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","pt","oncompleteTarget",gameObject,"islocal",true));
		GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("o").GetComponent<AudioSource>().Play();
	}
	void nextbtn()
	{
		Application.LoadLevel("scene9");
	}
	void pt()
	{
		GameObject.Find("part").GetComponent<ParticleSystem>().Play();
		GameObject.Find("psound").GetComponent<AudioSource>().Play();
	}
	public void downArrow1(float pX,float pY)
	{
		// Hides Arrow1, stops its tweens, replaces any arrow effect with a fresh DownArrowEffect
		// at the given world position and shows it again; downArrow does the same for Arrow.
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
}
