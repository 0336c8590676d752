/*
 * Runs a kitchen sequence in which pan, bowl3, salt and a blending machine are brought in, dragged
 * and tipped one after another. Each step is started by an iTween "oncomplete" callback or an
 * Invoke that names the next method by string. Update then drives the blend: while barVal is set,
 * dp advances toward local x 0 with the animations and sound playing, and while barVal2 is set dp
 * drifts back toward -3. When dp reaches x 0 the blend finishes once: the machine and bar slide
 * away, the next button springs in and an ad is shown.
 */
using UnityEngine;
using System.Collections;

public class KitchenSceneController : MonoBehaviour {

	int cn;
	/// <summary>
	/// Latches the completion block in Update so it runs only once.
	/// </summary>
	bool blendDone;
	/// <summary>
	/// Ensures changeOpacity is started only on the first held frame.
	/// </summary>
	bool fading;
	/// <summary>
	/// machinedown and machineup set these two as opposites, and Update clears both on completion;
	/// being static, they are shared by every instance and keep their values across scene loads.
	/// </summary>
	public static bool barVal;
	public static bool barVal2;
	int counter1,counter2;
	void Start () {
		cn=0;
		blendDone=false;
		counter1=0;
		downArrow(2.55f,-0.28f);
		GameObject.Find("pan").AddComponent<Drag1>();
	}
	void nextbtn()
	{
		Application.LoadLevel("scene7");
	}
	// Update is called once per frame
	void Update () {
		// Completion check: once dp is at or past local x 0 the blend ends, and clearing both
		// flags stops the two branches below from running again.
		if(GameObject.Find("dp").transform.localPosition.x >=0 && blendDone==false)
		{
			barVal=false;
			barVal2=false;
			blendDone=true;
			GameObject.Find("ind").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
			GameObject.Find("cho").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("bled").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("msound").GetComponent<AudioSource>().Stop();
			iTween.MoveTo(GameObject.Find("machine"), iTween.Hash("x",7f,"y",-0.68f,"time",0.2f,"easetype",iTween.EaseType.linear ,"oncomplete","","oncompleteTarget",gameObject,"islocal",true));
			iTween.MoveTo(GameObject.Find("bar"), iTween.Hash("x",-12f,"y",1.82f,"time",0.2f,"easetype",iTween.EaseType.linear ,"oncomplete","","oncompleteTarget",gameObject,"islocal",true));
			iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x",3.42f,"y",1f,"time",1f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","pt","oncompleteTarget",gameObject,"islocal",true));
			TsAdsManager.ShowUnityAd();
		}
		
		// Holding wins over releasing because of the else. While held, this branch issues the 4 s
		// tween toward x 0 again on every frame.
		if(barVal==true && GameObject.Find("dp").transform.localPosition.x <0)
		{
			print(barVal);
			iTween.MoveTo(GameObject.Find("dp"), iTween.Hash("x",0f,"time",4f,"easetype",iTween.EaseType.linear ,"oncomplete","","oncompleteTarget",gameObject,"islocal",true));
			GameObject.Find("cho").GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find("bled").GetComponent<tk2dSpriteAnimator>().Play();
			if(GameObject.Find("msound").GetComponent<AudioSource>().isPlaying==false)
			{
				GameObject.Find("msound").GetComponent<AudioSource>().Play();
			}
			if(fading==false)
			{
				fading=true;
				StartCoroutine(changeOpacity());
			}
		}
		else if(GameObject.Find("dp").transform.localPosition.x >-3.1f && barVal2==true)
		{
			
			// On release, dp eases back toward -3 over 6 s and the blend animations and sound
			// stop. The -3.1 bound includes dp's resting point of -3.
			iTween.MoveTo(GameObject.Find("dp"), iTween.Hash("x",-3f,"time",6f,"easetype",iTween.EaseType.linear ,"oncomplete","","oncompleteTarget",gameObject,"islocal",true));
			GameObject.Find("cho").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("bled").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("msound").GetComponent<AudioSource>().Stop();
		}
		
	}

	IEnumerator changeOpacity()
	{
		// Fades layer1 and sug together by 0.001 alpha every 0.03 s until layer1 is transparent.
		// From full alpha that is 1000 steps, at least 30 s, and once started the fade continues
		// whether or not the machine is still held.
		while(GameObject.Find("layer1").GetComponent<tk2dSprite>().color.a >0)
		{
			GameObject.Find("layer1").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("layer1").GetComponent<tk2dSprite>().color.a-0.001f);
			GameObject.Find("sug").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("sug").GetComponent<tk2dSprite>().color.a-0.001f);
			yield return new WaitForSeconds(0.03f);
		}
	}
	public void PanRotater()
	{
		// Tilts the pan, and the callback chain continues with panlayer1, cho1, panbahir1 and
		// bowl3Drag.
		iTween.RotateTo(GameObject.Find("pan"), iTween.Hash("z",40f,"easeType", "linear", "time", .8f,"oncomplete","panlayer1" ,"oncompleteTarget", this.gameObject));
	}
	void panlayer1()
	{
		// Detaching cho leaves it in place in the world when the pan is moved off screen.
		GameObject.Find("cho").GetComponent<tk2dSprite>().transform.parent=null;
		Invoke("cho1",0.2f);
	}
	void cho1()
	{
		iTween.MoveTo(GameObject.Find("cho"), iTween.Hash("x",-0.48f,"y",-0.8f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","panbahir1","oncompleteTarget",gameObject,"islocal",true));
		// The 0.01 s rotation to zero straightens cho, which kept the pan's tilt when it was
		// detached.
		iTween.RotateTo(GameObject.Find("cho"), iTween.Hash("z",0f,"easeType", "linear", "time", .01f,"oncomplete","" ,"oncompleteTarget", this.gameObject));
	}
	void panbahir1()
	{
		iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("x",-8f,"y",0.62f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","bowl3Drag","oncompleteTarget",gameObject,"islocal",true));
	}
	void bowl3Drag()
	{
		// Moves the second arrow, Arrow1, to point at bowl3, which then becomes draggable.
		downArrow1(-2.77f, -0.18f);
		GameObject.Find("bowl3").AddComponent<Drag1>();
	}
	public void Bowl3Rotater()
	{
		// Tilts bowl3 the other way, to -40, and the chain continues with bowllayer1, cho2,
		// Bowlbahir1, saltander and saltDrag.
		iTween.RotateTo(GameObject.Find("bowl3"), iTween.Hash("z",-40f,"easeType", "linear", "time", .8f,"oncomplete","bowllayer1" ,"oncompleteTarget", this.gameObject));
	}
	void bowllayer1()
	{
		GameObject.Find("layer1").GetComponent<tk2dSprite>().transform.parent=null;
		Invoke("cho2",0.2f);
	}
	void cho2()
	{
		iTween.MoveTo(GameObject.Find("layer1"), iTween.Hash("x",-0.48f,"y",-0.69f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","Bowlbahir1","oncompleteTarget",gameObject,"islocal",true));
		iTween.RotateTo(GameObject.Find("layer1"), iTween.Hash("z",0f,"easeType", "linear", "time", .01f,"oncomplete","" ,"oncompleteTarget", this.gameObject));
		GameObject.Find("layer1").GetComponent<tk2dSprite>().SortingOrder=143;
		iTween.ScaleTo(GameObject.Find("layer1"), iTween.Hash("y",1.62f,"easeType", "linear", "time", .01f,"oncomplete","" ,"oncompleteTarget", this.gameObject));
	}
	
	void Bowlbahir1()
	{
		iTween.MoveTo(GameObject.Find("bowl3"), iTween.Hash("x",-8f,"y",0.62f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","saltander","oncompleteTarget",gameObject,"islocal",true));
	}
	void saltander()
	{
		iTween.MoveTo(GameObject.Find("salt"), iTween.Hash("x",-3.22f,"y",-1.22f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","saltDrag","oncompleteTarget",gameObject,"islocal",true));
		GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("o").GetComponent<AudioSource>().Play();
	}
	void saltDrag()
	{
		GameObject.Find("salt").AddComponent<ScaleBtnEffect>();
		GameObject.Find("salt").AddComponent<Drag1>();
	}
	public void SaltRotater()
	{
		// The tilt to -130 takes 0.001 s, so the salt flips almost at once and sodaPrt follows.
		// sug waits 1.7 s and then moves for 1.7 s, ending at 3.4 s, while sodabottleBahir is
		// invoked at 3 s to right the salt and take it away.
		iTween.RotateTo(GameObject.Find("salt"), iTween.Hash("z",-130f,"easeType", "linear", "time", .001f,"oncomplete","sodaPrt" ,"oncompleteTarget", this.gameObject));
		iTween.MoveTo(GameObject.Find("sug"), iTween.Hash("x",-0.15f,"y",-0.6f,"time",1.7f,"delay",1.7f,"easetype",iTween.EaseType.linear,"oncomplete","","oncompleteTarget",gameObject,"islocal",true));
		Invoke("sodabottleBahir",3);
	}

	IEnumerator sodaPrt()
	{
		// Plays the particles and sound for 2.5 s, then stops both.
		GameObject.Find("sodapart").GetComponent<ParticleSystem>().Play();
		GameObject.Find("ssound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("sodapart").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("ssound").GetComponent<AudioSource>().Stop();
	}

	void sodabottleBahir()
	{
		iTween.RotateTo(GameObject.Find("salt"), iTween.Hash("z",0f,"easeType", "easeOutElastic", "time", .001f,"oncomplete","sodabahir1" ,"oncompleteTarget", this.gameObject));
	}

	void sodabahir1()
	{
		// The 0.002 s move takes the salt off screen almost instantly, and machineAnder then
		// brings the machine in.
		iTween.MoveTo(GameObject.Find("salt"), iTween.Hash("x",-6f,"y",0.52f,"time",0.002f,"easetype",iTween.EaseType.linear,"oncomplete","machineAnder","oncompleteTarget",gameObject,"islocal",true));
	}
	void machineAnder()
	{
		// Bounces the machine in over 1 s, after which MachineDrag1 makes it draggable with Drag2.
		iTween.MoveTo(GameObject.Find("machine"), iTween.Hash("x",3.35f,"y",-0.68f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","MachineDrag1","oncompleteTarget",gameObject,"islocal",true));
		GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
		GameObject.Find("o").GetComponent<AudioSource>().Play();
	}
	void MachineDrag1()
	{
		GameObject.Find("machine").AddComponent<ScaleBtnEffect>();
		GameObject.Find("machine").AddComponent<Drag2>();
	}
	void barmove()
	{
		iTween.MoveTo(GameObject.Find("bar"), iTween.Hash("x",-3.12f,"y",1.82f,"time",0.01f,"easetype",iTween.EaseType.linear ,"oncomplete","","oncompleteTarget",gameObject,"islocal",true));
		// Enables the machine's tk2dButton only once the bar has been moved into place.
		GameObject.Find("machine").GetComponent<tk2dButton>().enabled=true;
	}
	public void MachinePlaced()
	{
		// Shows the ind hint at world origin, then brings the bar in at x -3.12.
		ShowIndicator(0f,0f);
		barmove();
	}
	void machinedown()
	{
		barVal=true;
		barVal2=false;
	}
	void machineup()
	{
		barVal=false;
		barVal2=true;
		print("up");
	}
	void pt()
	{
		GameObject.Find("part").GetComponent<ParticleSystem>().Play();
		// blendDone is already true when this runs after Update's next-button tween; setting it
		// again keeps the completion block from firing.
		blendDone=true;
		GameObject.Find("psound").GetComponent<AudioSource>().Play();
	}
	public void downArrow(float pX,float pY)
	{
		// Arrow here, Arrow1 in downArrow1 and ind in ShowIndicator share one pattern: hide the
		// object, stop its tweens, remove any DownArrowEffect or LeftArrowEffect, place it in
		// world space, add a fresh DownArrowEffect and show it again.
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
	public void ShowIndicator(float pX,float pY)
	{
		// ind is hidden again by Update when the blend completes.
		GameObject.Find("ind").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0);
		iTween.Stop(GameObject.Find("ind"));
		if(GameObject.Find("ind").GetComponent<DownArrowEffect>()!=null)
			Destroy(GameObject.Find("ind").GetComponent<DownArrowEffect>());
		if(GameObject.Find("ind").GetComponent<LeftArrowEffect>()!=null)
			Destroy(GameObject.Find("ind").GetComponent<LeftArrowEffect>());
		GameObject.Find("ind").transform.position=new Vector3(pX,pY);
		GameObject.Find("ind").AddComponent<DownArrowEffect>();
		GameObject.Find("ind").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1);
	}
}
