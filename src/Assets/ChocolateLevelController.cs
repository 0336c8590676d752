/*
 * Runs a chocolate-melting scene as a fixed chain of steps. Each step finds scene objects by name
 * and animates them with iTween; iTween oncomplete callbacks, Invoke delays or coroutines then
 * start the next step. Between steps, objects get Drag1 and ScaleBtnEffect so they can be dragged,
 * and an arrow sprite is moved to show where to act. btnoven reads the shared counter field to
 * pick one of three oven stages, and delayed callbacks advance that counter. Steps must run in
 * order, because later steps move, reparent or fade objects that earlier steps placed.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ChocolateLevelController : MonoBehaviour {

	/// <summary>
	/// Oven stage used by btnoven: 0 before the first heating, 1 after counterinc, 2 after p2Plate.
	/// </summary>
	int counter;

	// Use this for initialization
	void Start () {
        // Prepares the interstitial ad at scene start. Resetting the counter puts btnoven in its
        // first stage.
        TsAdsManager.InitializeAdmobInterstitial();
		counter = 0;
        // At first only the chocolate gets the press effect; the knife, butter, plate and spoon
        // get theirs later, as each step unlocks them.
        GameObject.Find("choco").AddComponent<ScaleBtnEffect>();
    }

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// The button is disabled first so a second press cannot restart the chain. The sprite is then
	/// swapped, and bh runs 0.3 s later while the sound plays.
	/// </summary>
	void choco () {
		GameObject.Find ("choco").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find("choco").GetComponent<tk2dSprite>().SetSprite("chocolate");
        Invoke("bh", 0.3f);
        GameObject.Find("o1").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Second half of the chocolate press, delayed 0.3 s after choco; it leaves the first arrow
    /// pointing at the next target.
    /// </summary>
    void bh()
    {
        GameObject.Find("choco").AddComponent<distance_formula2>();
        this.downArrow(-2.26f, -0.5f);
      
    }

    /// <summary>
    /// Reparenting the chocolate under p2 makes the p2 tween carry it. p1 leaves in 0.1 s while p2
    /// slides in over 0.5 s and then calls knifeANderMove.
    /// </summary>
    public void  ChocoStep()
    {
        GameObject.Find("chocoa").GetComponent<tk2dSprite>().transform.parent = GameObject.Find("p2").transform;
        iTween.MoveTo(GameObject.Find("p1"), iTween.Hash("x", -6f, "y", -1.5f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("p2"), iTween.Hash("x", 2, "y", -1.49f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "knifeANderMove", "oncompleteTarget", this.gameObject));
    }

    /// <summary>
    /// Bounces the knife into place over 0.8 s; KnifeDrag makes it draggable only after it lands.
    /// </summary>
    void knifeANderMove ()
    {
        iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("x", 0, "y", -1.29f, "time", 0.8f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "KnifeDrag", "oncompleteTarget", this.gameObject));
    }

    void KnifeDrag(){
        GameObject.Find("knife").AddComponent<ScaleBtnEffect>();
        GameObject.Find("knife").AddComponent<Drag1>();
    }

    /// <summary>
    /// chocolateParticles is timed at 3.2 s so that it comes after the knife strokes started by
    /// knifeDelay at about 0, 1.3 and 2.3 s.
    /// </summary>
    public void  KnifeFStep()
    {
        StartCoroutine(knifeDelay());
        Invoke("chocolateParticles", 3.2f);
    }

    /// <summary>
    /// Plays three knife strokes from fixed start points. The first stroke's sound is cut after 0.7
    /// s. The Invoke delays count from that moment, so knifeDelay241 runs about 1.3 s and
    /// knifeDelay24a about 2.3 s after KnifeFStep.
    /// </summary>
    IEnumerator knifeDelay ()
    {
        GameObject.Find("knife").transform.localPosition = new Vector2(1.6f, -0.68f);
        iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("y", -1.95f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        GameObject.Find("ksound").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.7f);
        GameObject.Find("ksound").GetComponent<AudioSource>().Stop();
        Invoke("knifeDelay241", 0.6f);
        Invoke("knifeDelay24a", 1.6f);  
    }

    void knifeDelay24a()
    {
        GameObject.Find("knife").transform.localPosition = new Vector2(2.56f, -0.68f);
        // Unlike the earlier strokes, this one loops back and forth instead of stopping once.
        iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("y", -2, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        GameObject.Find("ksound").GetComponent<AudioSource>().Stop();
    }

    void knifeDelay241()
    {
        GameObject.Find("ksound").GetComponent<AudioSource>().Play();
        GameObject.Find("knife").transform.localPosition = new Vector2(2, -0.61f);
        iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("y", -1.83f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
    }

    /// <summary>
    /// Ends the cutting: stops the knife sound, switches the chocolate to its "ce" sprite and moves
    /// the knife down to y -4 before the oven and butter come in.
    /// </summary>
    void chocolateParticles()
    {
        GameObject.Find("ksound").GetComponent<AudioSource>().Stop();
        GameObject.Find("chocoa").GetComponent<tk2dSprite>().SetSprite("ce");
        iTween.MoveTo(GameObject.Find("knife"), iTween.Hash("x", -0.83f, "y", -4, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "ovenMove1", "oncompleteTarget", this.gameObject));
    }

    /// <summary>
    /// Brings in the oven and the butter together; only the butter's tween chains onward, to
    /// butterDrag.
    /// </summary>
    void ovenMove1 ()
    {
        iTween.MoveTo(GameObject.Find("oven"), iTween.Hash("x", -0.65f, "y", -6.23f, "time", 0.8f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "", "oncompleteTarget", this.gameObject)); 
        iTween.MoveTo(GameObject.Find("butter"), iTween.Hash("x", -2.68f, "y", -1.38f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "butterDrag", "oncompleteTarget", this.gameObject));
    }

    void butterDrag(){
        GameObject.Find("butter").AddComponent<ScaleBtnEffect>();
        GameObject.Find("butter").AddComponent<Drag1>();
    }

    /// <summary>
    /// Shows btr at full alpha at a fixed local spot and tilts the butter to 31 degrees. btrmove
    /// then drops btr, and btrMove2 moves the butter away.
    /// </summary>
    public void butterRotate()
    {
        GameObject.Find("btr").transform.localPosition = new Vector3(0.0448f, 0.5509f, 0);
        GameObject.Find("btr").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
        iTween.RotateTo(GameObject.Find("butter"), iTween.Hash("z", 31, "easeType", "linear", "time", 0.1f, "oncomplete", "btrmove", "oncompleteTarget", this.gameObject));
    }

    void btrmove ()
    {
        iTween.MoveTo(GameObject.Find("btr"), iTween.Hash("x", -0.79f, "y", -0.7577f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "btrMove2", "oncompleteTarget", this.gameObject));
    }

    void btrMove2 ()
    {
        iTween.MoveTo(GameObject.Find("butter"), iTween.Hash("x", -7, "y", 0.65f, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "indd", "oncompleteTarget", this.gameObject));
    }

    /// <summary>
    /// Points the second arrow at the oven button and enables it, which opens btnoven's stage 0.
    /// </summary>
    void indd ()
    {
        this.downArrow1(0, -2.5f);
        GameObject.Find("btn").GetComponent<tk2dButton>().enabled = true;
    }

    /// <summary>
    /// Runs one oven stage per call, chosen by counter. The three checks are not else-if, but
    /// counter only changes in callbacks that run later (counterinc after 7 s, p2Plate after 0.31
    /// s), so one call matches only one branch. Each branch disables the button so the stage cannot
    /// be re-entered while it plays.
    /// </summary>
    void btnoven ()
    {
        // Stage 0: start gf and show it, rotate btn to 0 degrees and then melt the butter, and
        // re-enable the button after 7 s.
        if (counter == 0) {
            GameObject.Find("btn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("gf").GetComponent<tk2dSpriteAnimator>().Play();
            GameObject.Find("gf").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.RotateTo(GameObject.Find("btn"), iTween.Hash("z", 0, "easeType", "linear", "time", 0.8f, "islocal", true, "oncomplete", "butterMelt", "oncompleteTarget", this.gameObject));
            Invoke("counterinc",7f);
        }
        // Stage 1: hide gf, rotate btn back to -180 degrees and, 0.31 s later, make the plate
        // draggable.
        if (counter == 1) {
            print(counter);
            GameObject.Find("gf").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.RotateTo(GameObject.Find("btn"), iTween.Hash("z", -180, "easeType", "linear", "time", 0.8f, "islocal", true, "oncomplete", "", "oncompleteTarget", this.gameObject));
            Invoke("p2Plate", 0.31f);
            GameObject.Find("btn").GetComponent<tk2dButton>().enabled = false;
        }
        // Stage 2: play gf again and bring in the spoon after 0.1 s.
        if (counter == 2) {
            print(counter);
            GameObject.Find("gf").GetComponent<tk2dSpriteAnimator>().Play();
            GameObject.Find("gf").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            GameObject.Find("btn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

            iTween.RotateTo(GameObject.Find("btn"), iTween.Hash("z", 0, "easeType", "linear", "time", 0.8f, "islocal", true, "oncomplete", "", "oncompleteTarget", this.gameObject));
            Invoke("spoonMove", 0.1f);
        }
    }

    /// <summary>
    /// Every 0.03 s, while chocoa1's alpha is at most 1, this adds 0.0042 to chocoa1's alpha and
    /// takes 0.005 from btr's. Starting from alpha 0, passing 1 takes about 239 steps, roughly 7.2
    /// s of waits, close to the 7 s delay before counterinc.
    /// </summary>
    IEnumerator butterMelt ()
    {
        GameObject.Find("smoke").GetComponent<ParticleSystem>().Play();
        GameObject.Find("fsound").GetComponent<AudioSource>().Play();
        while (GameObject.Find("chocoa1").GetComponent<tk2dSprite>().color.a <= 1) {
            GameObject.Find("chocoa1").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("chocoa1").GetComponent<tk2dSprite>().color.a+0.0042f);
                GameObject.Find("btr").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("btr").GetComponent<tk2dSprite>().color.a - 0.005f);
            yield return new WaitForSeconds(0.03f);
        }
    }

    /// <summary>
    /// Ends stage 0: re-enables the button, advances to stage 1, shows the arrow again and stops
    /// the smoke.
    /// </summary>
    void counterinc()
    {
        GameObject.Find("btn").GetComponent<tk2dButton>().enabled = true;
        counter++;
        downArrow1(0, -2.5f);
        GameObject.Find("smoke").GetComponent<ParticleSystem>().Stop();
    }
    /// <summary>
    /// Ends stage 1: the plate becomes draggable and counter moves to 2, so the next press runs
    /// stage 2.
    /// </summary>
    void p2Plate() {
        GameObject.Find("btn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("p2").AddComponent<ScaleBtnEffect>();
        GameObject.Find("p2").AddComponent<Drag1>();
        counter++;
    }

    void spoonMove(){
        iTween.MoveTo(GameObject.Find("spoon"), iTween.Hash("x", 1.28f, "y", -1.83f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "spoonDrag", "oncompleteTarget", this.gameObject,"islocal",true));
    }

    void spoonDrag(){
        GameObject.Find("spoon").AddComponent<ScaleBtnEffect>();
        GameObject.Find("spoon").AddComponent<Drag1>();
    }

    /// <summary>
    /// Tilts the plate to 43 degrees; chocomoveoven then slides the chocolate into place.
    /// </summary>
    public void P2Rotate()
    {
        iTween.RotateTo(GameObject.Find("p2"), iTween.Hash("z", 43, "easeType", "linear", "time", 0.1f, "oncomplete", "chocomoveoven", "oncompleteTarget", this.gameObject));
    }

    /// <summary>
    /// The chocolate is detached from p2 right after its tweens start, so p2moveBahir1 can move the
    /// plate away without taking the chocolate along.
    /// </summary>
    void chocomoveoven()
    { 
        iTween.MoveTo(GameObject.Find("chocoa"), iTween.Hash("x", -0.72f, "y", -0.68f, "time", 0.8f, "easetype", iTween.EaseType.linear, "oncomplete", "p2moveBahir1", "oncompleteTarget", this.gameObject,"islocal",true)); 
        iTween.RotateTo(GameObject.Find("chocoa"), iTween.Hash("z", 0, "easeType", "linear", "time", 0.01f, "islocal", true));
       GameObject.Find("chocoa").GetComponent<tk2dSprite>().transform.parent=null;
    }

    void p2moveBahir1()
    {
        iTween.MoveTo(GameObject.Find("p2"), iTween.Hash("x", -6.8f, "y", 0.65f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompleteTarget", this.gameObject, "islocal", true));
        // The higher sorting order draws ov1 above btr.
        GameObject.Find("ov1").GetComponent<tk2dSprite>().SortingOrder = 115;
        GameObject.Find("btr").GetComponent<tk2dSprite>().SortingOrder = 110;
        btnind();
    }

    /// <summary>
    /// Re-arms the oven button for stage 2.
    /// </summary>
    void btnind ()
    {
        this.downArrow1(0, -2.5f);
        GameObject.Find ("btn").GetComponent<tk2dButton> ().enabled = true;
    }

    /// <summary>
    /// Moves the spoon away; next1 then brings in the next button.
    /// </summary>
    public void spoonBahirMove(){
        iTween.MoveTo(GameObject.Find("spoon"), iTween.Hash("x", -8, "y", -0.34f, "time", 0.3f, "easetype", iTween.EaseType.linear, "oncomplete", "next1", "oncompleteTarget", this.gameObject,"islocal",true));
    }

    /// <summary>
    /// Also stops and hides gf, which stage 2 left playing.
    /// </summary>
    void next1 ()
    {
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.42f, "y", 1, "time", 1f, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "pt", "oncompleteTarget", this.gameObject,"islocal",true));
        GameObject.Find("gf").GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("gf").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
    }
    /// <summary>
    /// Loads scene3 by name; the scene must be included in the build for this to work.
    /// </summary>
    void nextbtn()
    {
         Application.LoadLevel("scene3");
    }

    void pt ()
    {
        GameObject.Find ("part").GetComponent<ParticleSystem> ().Play();
        GameObject.Find("psound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Hides the Arrow sprite, stops its tweens and removes any DownArrowEffect or LeftArrowEffect,
    /// so repeated calls don't pile up effect components. It then places the arrow at (pX, pY) in
    /// world space, adds a fresh DownArrowEffect and shows it.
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
    /// <summary>
    /// Same steps as downArrow, but for Arrow1, which btnoven hides when a stage starts.
    /// </summary>
    public void downArrow1(float pX, float pY)
    {
        GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow1"));

        if (GameObject.Find("Arrow1").GetComponent<DownArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("Arrow1").transform.position = new Vector3(pX, pY);
        GameObject.Find("Arrow1").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }
}
