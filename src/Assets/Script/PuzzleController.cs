/*
 * Runs a five-step picking puzzle in which each b-method shows one choice panel and each br-method
 * records a choice. A b-method slides its own panel (br1 to br5) into view, moves the other four
 * to x -2.41 and adds ScaleBtnEffect to that panel's four t objects. A br-method stores its number
 * in the matching GameManager.Instance Pick field, tints and sets the sprites of its c objects,
 * and enables or resumes further b buttons. Update watches the five picked flags and, once all are
 * set, slides the "next" object in. The stored Pick values outlive the scene and are read by
 * ResultController, so the number-to-sprite tables here and there must stay identical.
 */
using UnityEngine;
using UnityEngine.UI;

public class PuzzleController : MonoBehaviour 
{
	/// <summary>
	/// One flag per step, set by the matching br-method and cleared only by Start or by Update once
	/// all five are true.
	/// </summary>
	bool picked1;
	bool picked2;
	bool picked3;
	bool picked4;
	bool picked5;
	/// <summary>
	/// Incremented on every br1 call and zeroed in Start; this class never reads it.
	/// </summary>
	int firstPickCount;
	/// <summary>
	/// Incremented on every br4 call and zeroed in Start; this class never reads it.
	/// </summary>
	int fourthPickCount;
	// Use this for initialization
	void Start () 
	{
		picked1 = false;
		picked2 = false;
		picked3 = false;
		picked4 = false;
		picked5 = false;
		firstPickCount=0;
		fourthPickCount=0;
		// iTween.Resume restarts any paused tweens on each b object, so all five start out
		// animating again on scene load.
		iTween.Resume (GameObject.Find("b1"));
		iTween.Resume (GameObject.Find("b2"));
		iTween.Resume (GameObject.Find("b3"));
		iTween.Resume (GameObject.Find("b4"));
		iTween.Resume (GameObject.Find("b5"));
		GameObject.Find ("b1").AddComponent<ScaleBtnEffect> ();

	}

	// Update is called once per frame
	void Update ()
	{
		// Checked every frame; needs all five steps picked at least once since the last reset, in
		// any order.
		if (picked1== true && picked2== true && picked3== true && picked4== true && picked5== true  )
		{
			// Tweens "next" to local (1.8, 1.5) in 0.4 s and then calls pt on this object, which
			// does nothing.
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",1.8,"y",1.5, "time", .4, "easetype",iTween.EaseType.easeInOutCirc,"oncomplete", "pt",  "oncompleteTarget", gameObject,"islocal",true ));
			// Clearing the flags here makes the slide fire once; picking all five again would fire
			// it again.
			picked1=false ;
			picked2=false ;
			picked3=false ;
			picked4=false ;
			picked5=false ;
		}

	}

	void b1()
	{
		GameObject.Find ("u1").GetComponent<AudioSource> ().Play ();
		// Only the x coordinate is tweened: the chosen panel eases to -0.01 over 0.1 s while the
		// others jump to -2.41 in 0.01 s. b2 to b5 repeat this pattern for their own panel.
		iTween.MoveTo (GameObject.Find ("br1"), iTween.Hash ("x", -0.01f, "time", .1f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br2"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br3"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br4"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br5"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		
		// Each b-method owns a group of four t objects: b1 t1-t4, b2 t5-t8, b3 t9-t12, b4 t13-t16,
		// b5 t17-t20.
		GameObject.Find ("t1").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t2").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t3").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t4").AddComponent<ScaleBtnEffect> ();
	}
	
	void b2()
	{

		GameObject.Find ("u1").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("br2"), iTween.Hash ("x", -0.01f, "time", .1f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br1"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br3"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br4"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br5"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		GameObject.Find ("t5").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t6").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t7").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t8").AddComponent<ScaleBtnEffect> ();
	}
	void b3()
	{
		GameObject.Find ("u1").GetComponent<AudioSource> ().Play ();
		// br3 stops at -0.21 rather than the -0.01 used by br1, br2 and br4.
		iTween.MoveTo (GameObject.Find ("br3"), iTween.Hash ("x", -0.21f, "time", .1f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br2"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br1"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br4"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br5"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));		
		GameObject.Find ("t9").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t10").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t11").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t12").AddComponent<ScaleBtnEffect> ();
	}
	void b4()
	{
		GameObject.Find ("u1").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("br4"), iTween.Hash ("x", -0.01f, "time", .1f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br2"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br3"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br1"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br5"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));	
		GameObject.Find ("t13").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t14").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t15").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t16").AddComponent<ScaleBtnEffect> ();
	}
	void b5()
	{
		GameObject.Find ("u1").GetComponent<AudioSource> ().Play ();
		// br5 is the only panel that also moves on y, to -0.17.
		iTween.MoveTo (GameObject.Find ("br5"), iTween.Hash ("x", -0.21f, "y", -0.17, "time", .1f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br2"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br3"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br4"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("br1"), iTween.Hash ("x", -2.41f, "time", .01f, "easetype", iTween.EaseType.spring));
		GameObject.Find ("t17").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t18").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t19").AddComponent<ScaleBtnEffect> ();
		GameObject.Find ("t20").AddComponent<ScaleBtnEffect> ();
	}

	/// <summary>
	/// Handles a choice on the first panel; num1 is 1 to 4, and any other value is still stored and
	/// tints c5 but changes no sprite.
	/// </summary>
	void br1(int num1)
	{
		picked1=true ;

		firstPickCount++;
		// Stored in the GameManager singleton so ResultController can rebuild the same picture
		// after the scene changes.
		GameManager.Instance.PickOne = num1 ;

		GameObject.Find ("u2").GetComponent<AudioSource> ().Play ();

		// Color(1,1,1,1) is opaque white, so the sprite shows with no tint and full alpha.
		GameObject.Find ("c5").GetComponent<tk2dSprite>().color = new Color(1,1,1,1) ;
		// Picking here unlocks the b4 button.
		GameObject.Find ("b4").AddComponent<ScaleBtnEffect>();
		GameObject.Find ("b4").GetComponent<tk2dButton>().enabled = true ;
		// The mapping is not in order: 1 gives c1, 2 gives c4, 3 gives c3, 4 gives c2. For
		// example, num1 = 4 puts sprite c2 on both c4 and c5. ResultController.Start repeats this
		// table.
		if(num1 == 1 )
		{
			print ("br1 1");
			GameObject.Find ("c4").GetComponent<tk2dSprite>().SetSprite("c1") ;
			GameObject.Find ("c5").GetComponent<tk2dSprite>().SetSprite("c1") ;
		}
		if(num1 == 2 )
		{
			print ("br1 2");
			GameObject.Find ("c4").GetComponent<tk2dSprite>().SetSprite("c4") ;
			GameObject.Find ("c5").GetComponent<tk2dSprite>().SetSprite("c4") ;
		}
		if(num1 == 3 )
		{
			print ("br1 3");
			GameObject.Find ("c4").GetComponent<tk2dSprite>().SetSprite("c3") ;
			GameObject.Find ("c5").GetComponent<tk2dSprite>().SetSprite("c3") ;
		}
		if(num1 == 4 )
		{
			print ("br1 4");
			GameObject.Find ("c4").GetComponent<tk2dSprite>().SetSprite("c2") ;
			GameObject.Find ("c5").GetComponent<tk2dSprite>().SetSprite("c2") ;
		}
	}
	/// <summary>
	/// Second step; unlocks b3, b1 and b4 and gives c6 and c7 the same sprite, mapped 1 to c7, 2 to
	/// c5, 3 to c6, 4 to c8.
	/// </summary>
	void br2(int num2)
	{
		picked2 = true ;
		GameObject.Find ("b3").GetComponent<tk2dButton>().enabled = true ;
		GameObject.Find ("b3").AddComponent<ScaleBtnEffect>();
		
		GameObject.Find ("b1").GetComponent<tk2dButton>().enabled = true ;
		GameObject.Find ("b1").AddComponent<ScaleBtnEffect>();
		
		GameObject.Find ("b4").GetComponent<tk2dButton>().enabled = true ;
		GameObject.Find ("b4").AddComponent<ScaleBtnEffect>();
		GameManager.Instance.PickTwo = num2 ;
		GameObject.Find ("u2").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("c6").GetComponent<tk2dSprite>().color = new Color(1,1,1,1) ;
		GameObject.Find ("c7").GetComponent<tk2dSprite>().color = new Color(1,1,1,1) ;
		if(num2 == 1 )
		{
			print ("br2 1");
			GameObject.Find ("c6").GetComponent<tk2dSprite>().SetSprite("c7") ;
			GameObject.Find ("c7").GetComponent<tk2dSprite>().SetSprite("c7") ;
		}
		if(num2 == 2 )
		{
			print ("br2 2");
			GameObject.Find ("c6").GetComponent<tk2dSprite>().SetSprite("c5") ;
			GameObject.Find ("c7").GetComponent<tk2dSprite>().SetSprite("c5") ;
		}
		if(num2 == 3 )
		{
			print ("br2 3");
			GameObject.Find ("c6").GetComponent<tk2dSprite>().SetSprite("c6") ;
			GameObject.Find ("c7").GetComponent<tk2dSprite>().SetSprite("c6") ;
		}
		if(num2 == 4 )
		{
			print ("br2 4");
			GameObject.Find ("c6").GetComponent<tk2dSprite>().SetSprite("c8") ;
			GameObject.Find ("c7").GetComponent<tk2dSprite>().SetSprite("c8") ;
		}
	}
	/// <summary>
	/// Third step; resumes the tweens on all five b objects, enables b2 and b5, and maps 1 to c9, 2
	/// to c11, 3 to c12, 4 to c10 on the c9 object.
	/// </summary>
	void br3(int num3)
	{
		picked3 =true ;
		iTween.Resume (GameObject.Find("b5"));
		iTween.Resume (GameObject.Find("b4"));
		iTween.Resume (GameObject.Find("b3"));
		iTween.Resume (GameObject.Find("b2"));
		iTween.Resume (GameObject.Find("b1"));
		// b2 and b5 are the only buttons this step enables.
		GameObject.Find ("b2").GetComponent<tk2dButton>().enabled = true ;
		GameObject.Find ("b1").AddComponent<ScaleBtnEffect>();
		GameObject.Find ("b2").AddComponent<ScaleBtnEffect>();
		GameObject.Find ("b3").AddComponent<ScaleBtnEffect>();
		GameObject.Find ("b4").AddComponent<ScaleBtnEffect>();
		GameObject.Find ("b5").AddComponent<ScaleBtnEffect>();
		
		GameObject.Find ("b5").GetComponent<tk2dButton>().enabled = true ;
		GameObject.Find ("u2").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("c9").GetComponent<tk2dSprite>().color = new Color(1,1,1,1) ;
		GameManager.Instance.PickThree = num3 ;
		if(num3 == 1 )
		{
			print ("br3 1");
			GameObject.Find ("c9").GetComponent<tk2dSprite>().SetSprite("c9") ;
		}
		if(num3 == 2 )
		{
			print ("br3 2");
			GameObject.Find ("c9").GetComponent<tk2dSprite>().SetSprite("c11") ;
		}
		if(num3 == 3 )
		{
			print ("br3 3");
			GameObject.Find ("c9").GetComponent<tk2dSprite>().SetSprite("c12") ;
		}
		if(num3 == 4 )
		{
			print ("br3 4");
			GameObject.Find ("c9").GetComponent<tk2dSprite>().SetSprite("c10") ;
		}
	}
	/// <summary>
	/// Fourth step; resumes all five b tweens, enables only b2, and maps 1 to 4 onto sprites c13 to
	/// c16 in order on the c8 object.
	/// </summary>
	void br4(int num4)
	{
		picked4=true ;
		fourthPickCount++;
		iTween.Resume (GameObject.Find("b1"));
		iTween.Resume (GameObject.Find("b2"));
		iTween.Resume (GameObject.Find("b3"));
		iTween.Resume (GameObject.Find("b4"));
		iTween.Resume (GameObject.Find("b5"));
		GameObject.Find ("b2").GetComponent<tk2dButton>().enabled = true ;
		GameObject.Find ("b2").AddComponent<ScaleBtnEffect>();
		GameObject.Find ("b1").AddComponent<ScaleBtnEffect>();
		GameObject.Find ("u2").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("c8").GetComponent<tk2dSprite>().color = new Color(1,1,1,1) ;
		GameManager.Instance.PickFour = num4 ;
		if(num4 == 1 )
		{
			print ("br4 1");
			GameObject.Find ("c8").GetComponent<tk2dSprite>().SetSprite("c13") ;
		}
		if(num4 == 2 )
		{
			print ("br4 2");
			GameObject.Find ("c8").GetComponent<tk2dSprite>().SetSprite("c14") ;
		}
		if(num4 == 3 )
		{
			print ("br4 3");
			GameObject.Find ("c8").GetComponent<tk2dSprite>().SetSprite("c15") ;
		}
		if(num4 == 4 )
		{
			
			print ("br4 4");
			GameObject.Find ("c8").GetComponent<tk2dSprite>().SetSprite("c16") ;
		}
	}
	/// <summary>
	/// Fifth step; resumes all five b tweens but enables no button, and maps onto c10 out of order:
	/// 1 to c17, 2 to c20, 3 to c19, 4 to c18.
	/// </summary>
	void br5(int num5)
	{
		picked5 = true ;
		iTween.Resume (GameObject.Find("b1"));
		iTween.Resume (GameObject.Find("b2"));
		iTween.Resume (GameObject.Find("b3"));
		iTween.Resume (GameObject.Find("b4"));
		iTween.Resume (GameObject.Find("b5"));
		GameObject.Find ("c10").GetComponent<tk2dSprite>().color = new Color(1,1,1,1) ;
		GameManager.Instance.PickFive = num5 ;
		GameObject.Find ("u2").GetComponent<AudioSource> ().Play ();
		if(num5 == 1 )
		{
			print ("br5 1");
			GameObject.Find ("c10").GetComponent<tk2dSprite>().SetSprite("c17") ;
		}
		if(num5 == 2 )
		{
			print ("br5 2");
			GameObject.Find ("c10").GetComponent<tk2dSprite>().SetSprite("c20") ;
		}
		if(num5 == 3 )
		{
			print ("br5 3");
			GameObject.Find ("c10").GetComponent<tk2dSprite>().SetSprite("c19") ;
		}
		if(num5 ==4 )
		{
			print ("br5 4");
			GameObject.Find ("c10").GetComponent<tk2dSprite>().SetSprite("c18") ;
		}
	}
	/// <summary>
	/// Loads the scene named scene12 by name, which replaces this scene.
	/// </summary>
	void nextbtn()
	{
		Application.LoadLevel ("scene12");
	}
	/// <summary>
	/// Empty target for the oncomplete of the "next" slide started in Update.
	/// </summary>
	void pt()
	{
	}
}
