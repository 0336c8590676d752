/*
 * Rotates its object with iTween after a half-second delay, using values from the Inspector or the
 * constructor, and then removes itself. A static flag reports whether a slide is under way.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {
    public static bool isSlideEffectDone = true;
    public float angle=0;
	public float time=0;
	public float speed=0;
	public string axis;
	
	public SlideEffect(){}

	public SlideEffect(float angle, float time,float speed, string axis){
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}

    void Start()
    {
        StartCoroutine(slideEffect(angle, time, speed, axis));
    }

    IEnumerator slideEffect(float angle, float time, float speed, string axis)
    {
        // The flag is static, so any one running slide clears it for every reader. It is set back
        // by rotateDone, which is named as the tween's onComplete.
        isSlideEffectDone = false;
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(this.gameObject, iTween.Hash(axis, angle, "time", time, "speed", speed, "onComplete", "rotateDone", "onCompleteTarget", this.gameObject));
        yield return new WaitForSeconds(time);
        // Removes only this component once the tween's time has passed, so the object keeps its
        // new rotation.
        Destroy(this.gameObject.GetComponent<SlideEffect>());
    }
    public static void rotateDone() {
        isSlideEffectDone = true;
     }
    ~SlideEffect() {
        angle = 0;
        speed = 0;
        time = 0;
        axis = null;
    }
    void Update ()
  {

  }
}
