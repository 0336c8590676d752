/*
 * Shows the finished result and the end-of-game buttons. Start reads the five Pick values that
 * PuzzleController stored in GameManager.Instance and applies the same number-to-sprite tables to
 * the c objects, then fSteps starts the looping button animations and schedules pt. home and
 * replay clear the same set of GameManager fields and differ only in the scene they load.
 */
using UnityEngine;

public class ResultController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// A Pick value of 0, as left by home or replay, matches no branch, so those objects keep
		// the sprite set in the scene.
		if(GameManager.Instance.PickOne == 1 )
		{
			GameObject.Find ("c4").GetComponent<tk2dSprite>().SetSprite("c1") ;
			GameObject.Find ("c5").GetComponent<tk2dSprite>().SetSprite("c1") ;
		}
		if(GameManager.Instance.PickOne == 2 )
		{
			
			GameObject.Find ("c4").GetComponent<tk2dSprite>().SetSprite("c4") ;
			GameObject.Find ("c5").GetComponent<tk2dSprite>().SetSprite("c4") ;
		}
		if(GameManager.Instance.PickOne == 3 )
		{
			GameObject.Find ("c4").GetComponent<tk2dSprite>().SetSprite("c3") ;
			GameObject.Find ("c5").GetComponent<tk2dSprite>().SetSprite("c3") ;
		}
		if(GameManager.Instance.PickOne == 4 )
		{
			GameObject.Find ("c4").GetComponent<tk2dSprite>().SetSprite("c2") ;
			GameObject.Find ("c5").GetComponent<tk2dSprite>().SetSprite("c2") ;
		}
		
		if(GameManager.Instance.PickTwo == 1 )
		{
			GameObject.Find ("c6").GetComponent<tk2dSprite>().SetSprite("c7") ;
			GameObject.Find ("c7").GetComponent<tk2dSprite>().SetSprite("c7") ;
		}
		if(GameManager.Instance.PickTwo == 2 )
		{
			GameObject.Find ("c6").GetComponent<tk2dSprite>().SetSprite("c5") ;
			GameObject.Find ("c7").GetComponent<tk2dSprite>().SetSprite("c5") ;
		}
		if(GameManager.Instance.PickTwo == 3 )
		{
			GameObject.Find ("c6").GetComponent<tk2dSprite>().SetSprite("c6") ;
			GameObject.Find ("c7").GetComponent<tk2dSprite>().SetSprite("c6") ;
		}
		if(GameManager.Instance.PickTwo == 4 )
		{
			GameObject.Find ("c6").GetComponent<tk2dSprite>().SetSprite("c8") ;
			GameObject.Find ("c7").GetComponent<tk2dSprite>().SetSprite("c8") ;
		}
		
		if(GameManager.Instance.PickThree == 1 )
		{
			GameObject.Find ("c9").GetComponent<tk2dSprite>().SetSprite("c9") ;
		}
		if(GameManager.Instance.PickThree == 2 )
		{

			GameObject.Find ("c9").GetComponent<tk2dSprite>().SetSprite("c11") ;
		}
		if(GameManager.Instance.PickThree == 3 )
		{

			GameObject.Find ("c9").GetComponent<tk2dSprite>().SetSprite("c12") ;
		}
		if(GameManager.Instance.PickThree == 4 )
		{

			GameObject.Find ("c9").GetComponent<tk2dSprite>().SetSprite("c10") ;
		}
		if(GameManager.Instance.PickFour == 1 )
		{

			GameObject.Find ("c8").GetComponent<tk2dSprite>().SetSprite("c13") ;
		}
		if(GameManager.Instance.PickFour == 2 )
		{
			GameObject.Find ("c8").GetComponent<tk2dSprite>().SetSprite("c14") ;
		}
		if(GameManager.Instance.PickFour == 3 )
		{
			GameObject.Find ("c8").GetComponent<tk2dSprite>().SetSprite("c15") ;
		}
		if(GameManager.Instance.PickFour == 4 )
		{
			GameObject.Find ("c8").GetComponent<tk2dSprite>().SetSprite("c16") ;
		}
		if(GameManager.Instance.PickFive == 1 )
		{
			GameObject.Find ("c10").GetComponent<tk2dSprite>().SetSprite("c17") ;
		}
		if(GameManager.Instance.PickFive == 2 )
		{
			GameObject.Find ("c10").GetComponent<tk2dSprite>().SetSprite("c20") ;
		}
		if(GameManager.Instance.PickFive == 3 )
		{
			GameObject.Find ("c10").GetComponent<tk2dSprite>().SetSprite("c19") ;
		}
		if(GameManager.Instance.PickFive == 4 )
		{
			GameObject.Find ("c10").GetComponent<tk2dSprite>().SetSprite("c18") ;
		}



		// Called last, after every sprite has been set.
		fSteps ();
	}


	void Update () 
	{
		
	}
	/// <summary>
	/// Run one second after fSteps by Invoke; plays the particle system on "parta" and the sound on
	/// "psound".
	/// </summary>
	void pt()
	{
		GameObject.Find("parta").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("psound").GetComponent<AudioSource>().Play();
	}
	void fSteps()
	{
		print ("jt");
		// Moves "g" to local (-6, 0) in 0.1 s; the empty oncomplete string names no method.
		iTween.MoveTo (GameObject.Find("g"),iTween.Hash("x",-6f,"y",0f, "time", .1, "easetype",iTween.EaseType.linear,"oncomplete", string.Empty,  "oncompleteTarget", gameObject,"islocal",true )); 
		// Spins "replay" to z 1650 over 3.1 s and repeats this from the start.
		iTween.RotateTo (GameObject.Find ("replay"), iTween.Hash ("z", 1650,"time",3.1,"easetype",iTween.EaseType.easeInCirc,"looptype",iTween.LoopType.loop));

		// In iTween's RotateBy, the amount is in full turns, so -1 is one full turn on z; the
		// pingPong loop swings it back and forth every 2 s.
		iTween.RotateBy (GameObject.Find ("home"), iTween.Hash ("z", -1,"easeType", "easeInOutBack", "loopType", "pingPong", "time", 2,"oncomplete", string.Empty, "oncompleteTarget", gameObject));
		// This runs alongside the rotation, a looping spring scale up to 1.2 every 0.6 s.
		iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x",1.2,"y",1.2, "time", .60, "easetype",iTween.EaseType.spring,"looptype",iTween.LoopType.loop));

		Invoke ("pt",1f);
		TsAdsManager.ShowChartboost ();
	}
	/// <summary>
	/// Clears the egg, spoon, tray, knife and pick progress and the placed-piece counters before
	/// loading scene1. Any new GameManager progress field has to be cleared here and in replay
	/// alike, or it carries over into the next game.
	/// </summary>
	void home()
	{
		GameManager.Instance.EggOne=false;
		GameManager.Instance.EggTwo=false;
		GameManager.Instance.SpoonStepOne=false;
		GameManager.Instance.SpoonStepTwo=false;
		GameManager.Instance.TrayStepOne=false;
		GameManager.Instance.TrayStepTwo=false;
		GameManager.Instance.KnifeStepOne=false;
		GameManager.Instance.KnifeStepTwo=false;
		GameManager.Instance.KnifeStepThree=false;
		GameManager.Instance.KnifeStepFour=false;
		GameManager.Instance.KnifeStepFive=false;
		GameManager.Instance.KnifeStepSix=false;
		// Zero matches none of the 1 to 4 branches, so a new round starts with no pick shown.
		GameManager.Instance.PickOne=0;
		GameManager.Instance.PickTwo=0;
		GameManager.Instance.PickThree=0;
		GameManager.Instance.PickFour=0;
		GameManager.Instance.PickFive=0;
		GameManager.Instance.ChocolatePiecesPlaced=0;
		GameManager.Instance.CakePiecesPlaced=0;
		
		Application.LoadLevel ("scene1");
	}
	
	/// <summary>
	/// Resets the same fields as home, then loads scene2 instead of scene1.
	/// </summary>
	void replay()
	{
		GameManager.Instance.EggOne=false;
		GameManager.Instance.EggTwo=false;
		GameManager.Instance.SpoonStepOne=false;
		GameManager.Instance.SpoonStepTwo=false;
		GameManager.Instance.TrayStepOne=false;
		GameManager.Instance.TrayStepTwo=false;
		GameManager.Instance.KnifeStepOne=false;
		GameManager.Instance.KnifeStepTwo=false;
		GameManager.Instance.KnifeStepThree=false;
		GameManager.Instance.KnifeStepFour=false;
		GameManager.Instance.KnifeStepFive=false;
		GameManager.Instance.KnifeStepSix=false;
		GameManager.Instance.PickOne=0;
		GameManager.Instance.PickTwo=0;
		GameManager.Instance.PickThree=0;
		GameManager.Instance.PickFour=0;
		GameManager.Instance.PickFive=0;
		GameManager.Instance.ChocolatePiecesPlaced=0;
		GameManager.Instance.CakePiecesPlaced=0;
		
		Application.LoadLevel ("scene2");
	}
	void rate()
	{

		TsAdsManager.RateUs();
	}
	
}
