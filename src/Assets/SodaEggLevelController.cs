/*
 * Runs a baking scene in which soda, flour and two eggs are used in turn. Each step is animated by
 * iTween, and oncomplete callbacks, Invoke delays or coroutines start the next one. Soda and flour
 * follow the same pattern: tilt the container, play a 2.5 s particle pour, move a fill layer, then
 * tilt back and slide the container away. The eggs unlock after the flour, and each egg's chain
 * ends by incrementing eggCount. Update watches that count and brings in the next button once both
 * eggs are done.
 */
using UnityEngine;
using System.Collections;

public class SodaEggLevelController : MonoBehaviour
{
    /// <summary>
    /// Number of finished eggs; Update sets it to 8 after it reaches 2 so the finish step runs
    /// once.
    /// </summary>
    int eggCount;

    // Use this for initialization
    void Start()
    {
        eggCount = 0;
		// At scene start the first arrow points at the soda at (-3.16, 0) and the interstitial ad
		// is shown.
		this.downArrow(-3.16f, 0);
        TsAdsManager.ShowAdmobInterstitial();
    }

    /// <summary>
    /// Disabling the soda button stops a second tap from repeating the cover tween. SodaDrag makes
    /// the soda draggable once the cover has moved away.
    /// </summary>
    void sodabtn()
    {
        GameObject.Find("soda").GetComponent<tk2dButton>().enabled = false;	
		iTween.MoveTo(GameObject.Find ("cover"), iTween.Hash ("x", -7.15f, "y", -0.73f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "SodaDrag", "oncompleteTarget", this.gameObject,"islocal",true));
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
    }

    void SodaDrag(){
        GameObject.Find("soda").AddComponent<ScaleBtnEffect>();
        GameObject.Find("soda").AddComponent<Drag1>();
    }

    /// <summary>
    /// Checks eggCount every frame. Both egg chains end in eggCount++, so the second finished egg
    /// brings it to 2. Setting it to 8 afterwards means the check no longer matches, so next1 runs
    /// only once.
    /// </summary>
    void Update()
    {
        if (eggCount == 2) {
            next1();
            eggCount = 8;
            print(eggCount);
		}
    }

    /// <summary>
    /// Tilts the soda to 127 degrees over 0.8 s, and sodaPrt then pours. The blayer move waits 1.7
    /// s and lasts 2 s, so it ends at 3.7 s, when sodabottleBahir tilts the bottle back.
    /// </summary>
    public void SodaRotate()
    {
        iTween.RotateTo(GameObject.Find("soda"), iTween.Hash("z", 127, "easeType", "linear", "time", 0.8f, "oncomplete", "sodaPrt", "oncompleteTarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("blayer"), iTween.Hash("x", -0.15f, "y", -0.71f, "time", 2, "delay", 1.7f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompleteTarget", this.gameObject, "islocal", true));
        Invoke("sodabottleBahir", 3.7f);
    }

    /// <summary>
    /// The pour particles run for 2.5 s after the tilt completes, from about 0.8 s to 3.3 s.
    /// </summary>
    IEnumerator sodaPrt ()
    {
		GameObject.Find ("sodapart").GetComponent<ParticleSystem> ().Play ();
        yield return new WaitForSeconds(2.5f);
        GameObject.Find("sodapart").GetComponent<ParticleSystem>().Stop();
    }

    void sodabottleBahir ()
    {
        iTween.RotateTo(GameObject.Find("soda"), iTween.Hash("z", 0, "easeType", "easeOutElastic", "time", 1, "oncomplete", "sodabahir1", "oncompleteTarget", this.gameObject));
    }

    /// <summary>
    /// Slides the soda aside and unlocks the flour button with its press effect.
    /// </summary>
    void sodabahir1()
    {
        iTween.MoveTo(GameObject.Find("soda"), iTween.Hash("x", -6, "y", 0.52f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompleteTarget", this.gameObject, "islocal", true));
        GameObject.Find("flour").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("flour").AddComponent<ScaleBtnEffect> ();
   }

    void flourDrag(){
        GameObject.Find("flour").AddComponent<ScaleBtnEffect>();
        GameObject.Find("flour").AddComponent<Drag1>();
    }

    /// <summary>
    /// Same timing as SodaRotate: an 85 degree tilt, flayer moving from 1.7 s to 3.7 s, and
    /// FlourBottleBahir at 3.7 s.
    /// </summary>
    public void FlourRotate()
    {
        iTween.RotateTo(GameObject.Find("flour"), iTween.Hash("z", 85, "easeType", "linear", "time", 0.8f, "oncomplete", "flourPrt", "oncompleteTarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("flayer"), iTween.Hash("x", 0.1841f, "y", -0.8f, "time", 2, "delay", 1.7f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompleteTarget", this.gameObject, "islocal", true));
        Invoke("FlourBottleBahir", 3.7f);
    }

    IEnumerator flourPrt()
    {
        GameObject.Find("flourpart").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(2.5f);
        GameObject.Find("flourpart").GetComponent<ParticleSystem>().Stop();
    }

    void FlourBottleBahir()
    {
        iTween.RotateTo(GameObject.Find("flour"), iTween.Hash("z", 0, "easeType", "easeOutElastic", "time", 1, "oncomplete", "flourbahir1", "oncompleteTarget", this.gameObject));
    }

    /// <summary>
    /// Once the flour has slid aside, eggDrag unlocks both eggs.
    /// </summary>
    void flourbahir1()
    {
        iTween.MoveTo(GameObject.Find("flour"), iTween.Hash("x", -6, "y", 0.52f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "eggDrag", "oncompleteTarget", this.gameObject, "islocal", true));
    }

    /// <summary>
    /// Plays the pp particles and o sound, makes both eggs draggable and sets EggOne and EggTwo on
    /// GameManager.Instance to true.
    /// </summary>
    void eggDrag()
    {
        GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
        GameObject.Find("o").GetComponent<AudioSource>().Play();
        GameObject.Find("egg1").AddComponent<ScaleBtnEffect>();
        GameObject.Find("egg1").AddComponent<Drag1>();
        GameObject.Find("egg2").AddComponent<ScaleBtnEffect>();
        GameObject.Find("egg2").AddComponent<Drag1>();
        GameManager.Instance.EggOne = true;
        GameManager.Instance.EggTwo = true;
    }

    /// <summary>
    /// Starts egg 1's chain: a near-instant rotation to 0 degrees, a hop up to y 1.39 and back,
    /// then a move to (-2.1, 1.67), all in local space, with each tween calling the next.
    /// </summary>
    public void egg1rotate()
    {
        iTween.RotateTo(GameObject.Find("egg1"), iTween.Hash("z", 0, "easeType", "linear", "time", 0.01f, "oncomplete", "egg1move1", "oncompleteTarget", this.gameObject));
    }

    void egg1move1()
    {
        iTween.MoveTo(GameObject.Find("egg1"), iTween.Hash("x", -3.16f, "y", 0.89f, "time", 0.08f, "easetype", iTween.EaseType.linear, "oncomplete", "e1move2", "oncompleteTarget", this.gameObject, "islocal", true));
    }

    void e1move2()
    {
        iTween.MoveTo(GameObject.Find("egg1"), iTween.Hash("x", -3.16f, "y", 1.39f, "time", 0.08f, "easetype", iTween.EaseType.linear, "oncomplete", "e1move3", "oncompleteTarget", this.gameObject, "islocal", true));
    }

    void e1move3()
    {
        iTween.MoveTo(GameObject.Find("egg1"), iTween.Hash("x", -3.16f, "y", 0.92f, "time", 0.08f, "easetype", iTween.EaseType.linear, "oncomplete", "e1move4", "oncompleteTarget", this.gameObject, "islocal", true));
    }

    /// <summary>
    /// eggAnimation starts when this last move ends, about 0.1 s later. egggg is timed 1 s after
    /// this call, so it runs while the 5 s animation is still playing.
    /// </summary>
    void e1move4()
    {
        iTween.MoveTo(GameObject.Find("egg1"), iTween.Hash("x", -2.1f, "y", 1.67f, "time", 0.098f, "easetype", iTween.EaseType.linear, "oncomplete", "eggAnimation", "oncompleteTarget", this.gameObject, "islocal", true));
        Invoke("egggg", 1);
    }

    /// <summary>
    /// Plays the egg animation and sound, then stops the animation after 5 s.
    /// </summary>
    IEnumerator eggAnimation()
    {
        GameObject.Find("egg1").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("egsound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (5);
		GameObject.Find("egg1").GetComponent<tk2dSpriteAnimator>().Stop();
    }

    /// <summary>
    /// Shows eggg and detaches egg1 from its parent, so its local-space slide to x -6 is measured
    /// in world space. It also moves s1 out to x 6 and counts the egg.
    /// </summary>
    void egggg()
    {
		GameObject.Find("eggg").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
        GameObject.Find("egg1").GetComponent<tk2dSprite>().transform.parent = null;
        iTween.MoveTo(GameObject.Find("egg1"), iTween.Hash("x", -6, "y", 0.52f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompleteTarget", this.gameObject, "islocal", true));
        iTween.MoveTo(GameObject.Find("s1"), iTween.Hash("x", 6, "y", -1.24f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompleteTarget", this.gameObject, "islocal", true));
        eggCount++;
    }

    /// <summary>
    /// Mirrors egg1rotate for egg 2, with its own positions and slightly longer step times; the
    /// chain ends in egggg2.
    /// </summary>
    public void egg2rotate()
    {
        iTween.RotateTo(GameObject.Find("egg2"), iTween.Hash("z", 0, "easeType", "linear", "time", 0.01f, "oncomplete", "egg2move1", "oncompleteTarget", this.gameObject));
    }

    void egg2move1()
    {
        iTween.MoveTo(GameObject.Find("egg2"), iTween.Hash("x", -4, "y", 0.93f, "time", 0.099f, "easetype", iTween.EaseType.linear, "oncomplete", "e2move2", "oncompleteTarget", this.gameObject, "islocal", true));
    }

    void e2move2()
    {
        iTween.MoveTo(GameObject.Find("egg2"), iTween.Hash("x", -4, "y", 1.61f, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "e2move3", "oncompleteTarget", this.gameObject, "islocal", true));
    }

    void e2move3()
    {
        iTween.MoveTo(GameObject.Find("egg2"), iTween.Hash("x", -4, "y", 0.97f, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "e2move4", "oncompleteTarget", this.gameObject, "islocal", true));
    }

    void e2move4()
    {
        iTween.MoveTo(GameObject.Find("egg2"), iTween.Hash("x", -3.22f, "y", 1.82f, "time", 0.13f, "easetype", iTween.EaseType.linear, "oncomplete", "egg2Animation", "oncompleteTarget", this.gameObject, "islocal", true));
        Invoke("egggg2", 1);
    }

    IEnumerator egg2Animation()
    {
        GameObject.Find("egg2").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("egsound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (5);
		GameObject.Find("egg2").GetComponent<tk2dSpriteAnimator>().Stop();
    }

    void egggg2()
    {
		GameObject.Find("eggg2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
        GameObject.Find("egg2").GetComponent<tk2dSprite>().transform.parent = null;
        iTween.MoveTo(GameObject.Find("egg2"), iTween.Hash("x", -6, "y", 0.52f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompleteTarget", this.gameObject, "islocal", true));
        iTween.MoveTo(GameObject.Find("s2"), iTween.Hash("x", 6, "y", -1.24f, "time", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompleteTarget", this.gameObject, "islocal", true));
        eggCount++;
    }

    /// <summary>
    /// Brings in the next button with an elastic ease and plays the pp particles and o sound; pt
    /// adds the final effect when the button lands.
    /// </summary>
    void next1()
    {
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.42f, "y", 1, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "pt", "oncompleteTarget", this.gameObject,"islocal",true));
		GameObject.Find ("pp").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("o").GetComponent<AudioSource> ().Play ();
    }
	/// <summary>
	/// Loads scene4 by name; the scene must be included in the build for this to work.
	/// </summary>
	void nextbtn()
	{
		Application.LoadLevel("scene4");
	}
    void pt ()
    {
        GameObject.Find ("part").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("psound").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Disables the flour button and moves ho to y 7 in 0.01 s; flourDrag then makes the flour
    /// draggable.
    /// </summary>
    void f1 ()
    {
        GameObject.Find ("flour").GetComponent<tk2dButton> ().enabled = false;
        iTween.MoveTo(GameObject.Find("ho"), iTween.Hash("x", -1, "y", 7f, "time", 0.01f, "easetype", iTween.EaseType.linear, "oncomplete", "flourDrag", "oncompleteTarget", this.gameObject, "islocal", true));
    }
    /// <summary>
    /// Hides Arrow, stops its tweens and removes any DownArrowEffect or LeftArrowEffect. It then
    /// places the arrow at (pX, pY) in world space with a fresh DownArrowEffect and shows it.
    /// </summary>
    public void downArrow(float pX, float pY)
    {
        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow"));

        if (GameObject.Find("Arrow").GetComponent<DownArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("Arrow").transform.position = new Vector3(pX, pY);
        GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }
}
