/*
 * Lets the player drag a sprite with the mouse and drop it onto a per-object target area, with one
 * hard-coded behaviour per GameObject name. On press it saves the grab offset, raises the sprite's
 * sorting order, pauses its iTween motion, plays a sound and moves a bouncing guide arrow. On each
 * drag frame the sprite follows the pointer; once its world position is inside that name's target
 * rectangle, it removes its own Drag1 (usually its BoxCollider too), snaps to a fixed local
 * position and calls a step method on a scene controller found by name. On release it returns to
 * the position and sorting order saved in Start. GameManager.Instance flags decide which target
 * applies to chamag, b4a and the eggs, and a successful drop clears them.
 */
using System;
using UnityEngine;

/// <summary>
/// OnMouseDown, OnMouseDrag and OnMouseUp need a collider on this object, so a BoxCollider is
/// required; many drop branches destroy it to end further pointer interaction. Start and every
/// handler also read a tk2dSprite with GetComponent, so the object must have one as well.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    /// <summary>
    /// Raised on press, on every drag frame and on release, each before the name-specific handling.
    /// Subscribers get no arguments, and each raise is skipped when nothing is subscribed.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    /// <summary>
    /// Nothing in this class assigns this field, so its z stays 0 in every ScreenToWorldPoint call
    /// below; only x and y of the mouse position vary.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object's position and the pointer at press time, so the point
    /// that was grabbed stays under the cursor while dragging. For example, if the object is at (1,
    /// 0) and the press maps to (0.8, 0.1), the offset is (0.2, -0.1).
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Home position captured in Start; OnMouseUp moves the object back here whenever a drag ends
    /// without a drop that removed this component.
    /// </summary>
    public Vector3 pos;
    /// <summary>
    /// Sorting order captured in Start and restored on release, undoing the raised order set in
    /// OnMouseDown.
    /// </summary>
    public int sortOrder;
    private int flag1, flag2;


	/// <summary>
	/// Runs once before the first frame, so inspector values of pos and sortOrder are overwritten
	/// with the object's actual start position and sprite sorting order.
	/// </summary>
	void Start()
	{
        pos = transform.position;
        sortOrder = GetComponent<tk2dSprite>().SortingOrder;
		
	}
    /// <summary>
    /// Every if below is tested on its own, with no else, so only the block whose name matches
    /// runs. For chamag and b4a the step flags also decide which block runs and where the arrow
    /// goes. Most blocks raise the sorting order to 100, 140, 210 or 340 so the dragged sprite
    /// draws above the scene. They pause the object's own iTween idle motion, play the i1 or o1
    /// sound and call downArrow or downArrow1 to point at the drop target.
    /// </summary>
    void OnMouseDown()
    {

        // Depth 0 is passed as z, then the offset keeps the grab point fixed relative to the
        // pointer. OnMouseDrag adds this same offset back each frame.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // Arrow positions passed to downArrow are world coordinates near that object's drop
        // rectangle in OnMouseDrag. For the knife the arrow goes to (2, -1), inside its rectangle
        // 0.8 < x < 3.45, -2.7 < y < -0.77.
        if(gameObject.transform.name=="knife")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;
            iTween.Pause(GameObject.Find("knife"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            downArrow(2.0f, -1f);
        }
        if (gameObject.transform.name == "butter")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;
            iTween.Pause(GameObject.Find("butter"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
             downArrow(-.75f, .47f);
           
        }
        // Besides p2 itself, chocoa is raised to 102, two above p2's 100, so that sprite keeps
        // drawing in front of p2 during the drag.
        if (gameObject.transform.name == "p2")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;
            GameObject.Find("chocoa").GetComponent<tk2dSprite>().SortingOrder = 102;
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            iTween.Pause(GameObject.Find("p2"));
            downArrow(-.75f, .47f);
        }
        if (gameObject.transform.name=="spoon")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            iTween.Pause(GameObject.Find("spoon"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            downArrow(-.75f, .47f);
        }
        if (gameObject.transform.name == "soda")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            iTween.Pause(GameObject.Find("soda"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            downArrow(-.21f, .34f);

        }
        if (gameObject.transform.name == "flour")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            iTween.Pause(GameObject.Find("flour"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            downArrow(-.21f,.34f);
        
        }
        // The eggs play the o1 sound instead of i1, and their drops in OnMouseDrag also require
        // EggOne or EggTwo.
        if (gameObject.transform.name == "egg1")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            iTween.Pause(GameObject.Find("egg1"));
            GameObject.Find("o1").GetComponent<AudioSource>().Play();
            downArrow(-.21f, .34f);
        }
        if (gameObject.transform.name == "egg2")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            iTween.Pause(GameObject.Find("egg2"));
            GameObject.Find("o1").GetComponent<AudioSource>().Play();
            downArrow(-.21f, .34f);
        }
        // The same chamag object is dragged twice. With SpoonStepOne the arrow points left to
        // (-2.19, 0); with SpoonStepTwo it points right to (1.41, 0.13). The matching OnMouseDrag
        // blocks clear each flag after a drop.
        if (gameObject.transform.name == "chamag" && GameManager.Instance.SpoonStepOne)
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 210;
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            iTween.Pause(GameObject.Find("chamag"));
            downArrow(-2.19f, 0);
        }
        if (gameObject.transform.name == "chamag" && GameManager.Instance.SpoonStepTwo)
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 210;
            iTween.Pause(GameObject.Find("chamag"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            downArrow(1.41f,.13f);
        }
        // Unlike the other objects, the machine resumes its iTween on press. It switches off
        // ScaleBtnEffect and hides Arrow1 before showing Arrow over the target. No sorting order
        // is raised here.
        if(gameObject.transform.name=="machine")
        {
            iTween.Resume(GameObject.Find("machine"));
            GameObject.Find("machine").GetComponent<ScaleBtnEffect>().enabled = false;
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            downArrow(-.34f,.34f);
        }
        if (gameObject.transform.name == "sugar")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            
            iTween.Pause(GameObject.Find("sugar"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            downArrow(-.21f, .34f);
        }
        if (gameObject.transform.name == "bsugar")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            
            iTween.Pause(GameObject.Find("bsugar"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            downArrow(-.21f,.34f);
        }
        // The companion sprites coco, cho and layer1 are raised to 142, two above the dragged
        // object's 140, so they stay layered in front of it.
        if(gameObject.transform.name=="p5")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            GameObject.Find("coco").GetComponent<tk2dSprite>().SortingOrder = 142;
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            iTween.Pause(GameObject.Find("p5"));
            downArrow(-.21f,.34f);
        }
        if(gameObject.transform.name=="pan")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            GameObject.Find("cho").GetComponent<tk2dSprite>().SortingOrder = 142;
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            iTween.Pause(GameObject.Find("pan"));
            downArrow(-.51f,.21f);
        }
        // For bowl3 the secondary arrow Arrow1 is hidden, and only the main Arrow is moved to the
        // target.
        if (gameObject.transform.name == "bowl3")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            GameObject.Find("layer1").GetComponent<tk2dSprite>().SortingOrder = 142;
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Pause(GameObject.Find("bowl3"));
            downArrow(-.51f,.21f);
        }
        if (gameObject.transform.name == "salt")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            iTween.Pause(GameObject.Find("salt"));
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            downArrow(-.51f,.21f);
        }
      
        // The arrow is placed before the sound plays and before chocolayer is raised; these calls
        // touch different objects, so their order has no effect here.
        if (gameObject.transform.name == "b2")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            iTween.Pause(GameObject.Find("b2"));
            downArrow(-2.0f,-.15f);
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            GameObject.Find("chocolayer").GetComponent<tk2dSprite>().SortingOrder = 142;
        }
        // b4a uses the secondary arrow Arrow1 through downArrow1. In its first step it draws at
        // 140 with clayer above at 142.
        if (gameObject.transform.name == "b4a" && GameManager.Instance.TrayStepOne)
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 140;
            iTween.Pause(GameObject.Find("b4a"));
            downArrow1(1.97f,-2.41f);
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            GameObject.Find("clayer").GetComponent<tk2dSprite>().SortingOrder = 142;
        }
        // In the second tray step b4a is raised to 340 and the secondary arrow points at the left
        // target, matching the second b4a block in OnMouseDrag.
        if (gameObject.transform.name == "b4a" && GameManager.Instance.TrayStepTwo)
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 340;
            iTween.Pause(GameObject.Find("b4a"));
            downArrow1(-2.77f, -2.6f);
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
        }
        // Here cl is raised to 101, one above b5's 100. OnMouseUp later sets cl to 10 instead of
        // its previous value.
        if (gameObject.transform.name == "b5")
        {
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;
            GameObject.Find("cl").GetComponent<tk2dSprite>().SortingOrder = 101;
            GameObject.Find("i1").GetComponent<AudioSource>().Play();
            iTween.Pause(GameObject.Find("b5"));
            downArrow1(1.5f,-2.69f);
        }
    }

    /// <summary>
    /// Runs every frame while the button is held after a press on this collider. It moves the
    /// object first and then tests the per-name target rectangles against the new position. Each
    /// rectangle test uses strict inequalities on world x and y.
    /// </summary>
    void OnMouseDrag()
    {
        // The same zero depth as in OnMouseDown is used, so the offset stays consistent between
        // press and drag.
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // z is forced to 0, so dragging never changes the sprite's depth even if its start z
        // differs.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
        
        // Move subscribers are notified every drag frame, including the frame on which a drop
        // succeeds.
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }


        // Drop pattern shared by most blocks below. When the position is inside the rectangle, the
        // Drag1 and BoxCollider components are destroyed, the tween is paused, Arrow is hidden,
        // the object snaps to a fixed local position and a controller step is called. Unity delays
        // Destroy to the end of the frame, so the rest of this method still runs. After that, the
        // object no longer gets drag or release handling, so OnMouseUp's return to pos does not
        // happen.
        if (gameObject.transform.name == "knife")
        {
            // Example: a knife dragged to (2.0, -1.5) satisfies 0.8 < 2.0 < 3.45 and -2.7 < -1.5 <
            // -0.77, so it drops. At (3.5, -1.5) it fails the x bound and keeps following the
            // pointer.
            if (gameObject.transform.position.x > .8f && gameObject.transform.position.y > -2.7f && gameObject.transform.position.x < 3.45f && gameObject.transform.position.y < -0.77f)
            {
               
                Destroy(GameObject.Find("knife").GetComponent<Drag1>());
                Destroy(GameObject.Find("knife").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("knife"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                // The snap uses localPosition, not the world position tested above, so the result
                // depends on the knife's parent transform.
                GameObject.Find("knife").transform.localPosition = new Vector3(2.07f, -1.75f, 0);
                // The step methods are looked up on objects s2 to s9; each drop calls exactly one
                // of them, once, because this component is destroyed in the same frame.
                GameObject.Find("s2").GetComponent<ChocolateLevelController>().KnifeFStep();

            }
        }
        if (gameObject.transform.name == "butter")
        {
            // butter, p2, soda and flour share the rectangle -1.65 < x < 0.92, -1.5 < y < 1.70,
            // and differ only in snap point and controller call.
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -1.5f && gameObject.transform.position.x < .92f && gameObject.transform.position.y < 1.70f)
            {
                
                Destroy(GameObject.Find("butter").GetComponent<Drag1>());
                Destroy(GameObject.Find("butter").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("butter"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("butter").transform.localPosition = new Vector3(.14f, .65f, 0);
                GameObject.Find("s2").GetComponent<ChocolateLevelController>().butterRotate();
                
            }
        }
        if (gameObject.transform.name == "p2")
        {
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -1.5f && gameObject.transform.position.x < .92f && gameObject.transform.position.y < 1.70f)
            {
                
                Destroy(GameObject.Find("p2").GetComponent<Drag1>());
                Destroy(GameObject.Find("p2").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("p2"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("p2").transform.localPosition = new Vector3(.14f, .65f, 0);
                GameObject.Find("s2").GetComponent<ChocolateLevelController>().P2Rotate();

            }
        }
        if (gameObject.transform.name == "spoon")
        {

            // The spoon does not drop at once. Each drag frame inside this rectangle advances a
            // fade, and the step completes only after enough frames.
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -2.0f && gameObject.transform.position.x < .16f && gameObject.transform.position.y < .71f)
            {
                // Sound and smoke start only when fg is not already playing, so repeated frames do
                // not restart them every frame. OnMouseUp stops fg if the player lets go early.
                if (!GameObject.Find("fg").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("fg").GetComponent<AudioSource>().Play();
                    GameObject.Find("smoke").GetComponent<ParticleSystem>().Play();
                }
                // Every frame with chocoa2 still below full alpha, chocoa and chocoa1 lose 0.008
                // alpha and chocoa2 gains 0.007. Starting from 0, chocoa2 needs about 143
                // in-rectangle frames, since 143 × 0.007 ≈ 1.0. Each new Color also resets RGB to
                // white.
                if (GameObject.Find("chocoa2").GetComponent<tk2dSprite>().color.a < 1)
                {
                    GameObject.Find("chocoa").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("chocoa").GetComponent<tk2dSprite>().color.a - .008f);
                    GameObject.Find("chocoa1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("chocoa1").GetComponent<tk2dSprite>().color.a - .008f);
                    GameObject.Find("chocoa2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("chocoa2").GetComponent<tk2dSprite>().color.a + .007f);

                }
                else
                {
                   // On completion only Drag1 is destroyed, so the spoon keeps its BoxCollider and
                   // its tween is not paused here. Control passes to spoonBahirMove.
                   GameObject.Find("fg").GetComponent<AudioSource>().Stop();
                    Destroy(GameObject.Find("spoon").GetComponent<Drag1>());
                    GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                    GameObject.Find("s2").GetComponent<ChocolateLevelController>().spoonBahirMove();
                   
                }
            }
        }
        if (gameObject.transform.name == "soda")
        {
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -1.5f && gameObject.transform.position.x < .92f && gameObject.transform.position.y < 1.70f)
            {

               
                Destroy(GameObject.Find("soda").GetComponent<Drag1>());
                Destroy(GameObject.Find("soda").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("soda"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("soda").transform.localPosition = new Vector3(.60f, .52f, 0);
                GameObject.Find("s3").GetComponent<SodaEggLevelController>().SodaRotate();

            }
        }
        if (gameObject.transform.name == "flour")
        {
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -1.5f && gameObject.transform.position.x < .92f && gameObject.transform.position.y < 1.70f)
            {
                GameObject.Find("ho").GetComponent<tk2dSprite>().color = new Color(1, 1, 1,0);
                Destroy(GameObject.Find("flour").GetComponent<Drag1>());
                Destroy(GameObject.Find("flour").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("flour"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1,0);
                GameObject.Find("flour").transform.localPosition = new Vector3(.60f, .52f, 0);
                GameObject.Find("s3").GetComponent<SodaEggLevelController>().FlourRotate();

            }
        }
        if (gameObject.transform.name == "egg1")
        {
            // The egg drop needs EggOne as well as the rectangle. The sprite is switched to the
            // "animation 1" frame before the controller's egg1rotate runs.
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -1.5f && gameObject.transform.position.x < .92f && gameObject.transform.position.y < 1.70f&&GameManager.Instance.EggOne)
            {
                GameObject.Find("egg1").GetComponent<tk2dSprite>().SetSprite("animation 1");
                Destroy(GameObject.Find("egg1").GetComponent<Drag1>());
                Destroy(GameObject.Find("egg1").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("egg1"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1,0);
                GameObject.Find("egg1").transform.localPosition = new Vector3(-2.26f , 2f, 0);
                // Clearing EggOne means the rectangle test above cannot pass again for this flag.
                GameManager.Instance.EggOne = false;
                GameObject.Find("s3").GetComponent<SodaEggLevelController>().egg1rotate();
                
            }
        }
        if (gameObject.transform.name == "egg2")
        {
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -1.5f && gameObject.transform.position.x < .92f && gameObject.transform.position.y < 1.70f &&GameManager.Instance.EggTwo)
            {
                GameObject.Find("egg2").GetComponent<tk2dSprite>().SetSprite("animation 1");
                Destroy(GameObject.Find("egg2").GetComponent<Drag1>());
                Destroy(GameObject.Find("egg2").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("egg2"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("egg2").transform.localPosition = new Vector3(-3.22f, 1.82f, 0);
                GameManager.Instance.EggTwo = false;
                GameObject.Find("s3").GetComponent<SodaEggLevelController>().egg2rotate();
            }
        }
        if (gameObject.transform.name == "chamag")
        {
            // First chamag target, on the left. It applies only while SpoonStepOne is set, and
            // clearing that flag stops this block from matching again.
            if (gameObject.transform.position.x > -3.17f && gameObject.transform.position.y > -1.53f && gameObject.transform.position.x < -1f && gameObject.transform.position.y < .2f && GameManager.Instance.SpoonStepOne)
            {

                Destroy(GameObject.Find("chamag").GetComponent<Drag1>());
                Destroy(GameObject.Find("chamag").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("chamag"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("chamag").transform.localPosition = new Vector3(-2.35f, -.9f, 0);
                GameManager.Instance.SpoonStepOne = false;
                GameObject.Find("s4").GetComponent<MixingSceneController>().SPn2Move();

            }
        }
        if (gameObject.transform.name == "chamag")
        {
            // Second chamag target, on the right, gated by SpoonStepTwo. It also raises yu to 200
            // before handing off to SponSceneBahir.
            if (gameObject.transform.position.x > .51f && gameObject.transform.position.y > -2.0f && gameObject.transform.position.x <3f && gameObject.transform.position.y < 1f && GameManager.Instance.SpoonStepTwo)
            {
               
                print("ju");
                Destroy(GameObject.Find("chamag").GetComponent<Drag1>());
                Destroy(GameObject.Find("chamag").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("chamag"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("chamag").transform.localPosition = new Vector3(1.9f, 0, 0);
                GameObject.Find("yu").GetComponent<tk2dSprite>().SortingOrder = 200;
                GameManager.Instance.SpoonStepTwo = false;
                GameObject.Find("s4").GetComponent<MixingSceneController>().SponSceneBahir();

            }
        }
        if (gameObject.transform.name == "machine")
        {
            // Only the machine's Drag1 is destroyed; its BoxCollider stays. Its drop rectangle,
            // -2.0 < x < 1.8, -2.38 < y < 1.60, is wider than most.
            if (gameObject.transform.position.x > -2.0f && gameObject.transform.position.y > -2.38f && gameObject.transform.position.x < 1.8f && gameObject.transform.position.y < 1.60f)
            {
                Destroy(GameObject.Find("machine").GetComponent<Drag1>());
                iTween.Pause(GameObject.Find("machine"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("machine").transform.localPosition = new Vector3(-.111f, .3352f, 0);
                GameObject.Find("s4").GetComponent<MixingSceneController>().MachinePlaced();
            }
        }
        if (gameObject.transform.name == "sugar")
        {
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -3.4f && gameObject.transform.position.x < 2.0f && gameObject.transform.position.y < 1.7f)
            {
                GameObject.Find("se").GetComponent<tk2dSprite>().color = new Color(1, 1, 1,0);
                Destroy(GameObject.Find("sugar").GetComponent<Drag1>());
                Destroy(GameObject.Find("sugar").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("sugar"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("sugar").transform.localPosition = new Vector3(1.3f, .62f, 0);
                GameObject.Find("s5").GetComponent<SugarSceneController>().SugarRotate();

            }
        }
        if (gameObject.transform.name == "bsugar")
        {
            if (gameObject.transform.position.x > -1.65f && gameObject.transform.position.y > -3.4f && gameObject.transform.position.x < 2.0f && gameObject.transform.position.y < 1.7f)
            {
                GameObject.Find("se1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                Destroy(GameObject.Find("bsugar").GetComponent<Drag1>());
                Destroy(GameObject.Find("bsugar").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("bsugar"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("bsugar").transform.localPosition = new Vector3(1.3f, .62f, 0);
                GameObject.Find("s5").GetComponent<SugarSceneController>().BrownSugarRotate();

            }
        }
        if(gameObject.transform.name== "p5")
        {
            if (gameObject.transform.position.x > -1.4f && gameObject.transform.position.y > -3.47f && gameObject.transform.position.x < 0.92f && gameObject.transform.position.y < 1.70f)
            {
                Destroy(GameObject.Find("p5").GetComponent<Drag1>());
                Destroy(GameObject.Find("p5").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("p5"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("p5").transform.localPosition = new Vector3(1.3f, .62f, 0);
                GameObject.Find("s5").GetComponent<SugarSceneController>().P5Rotate();
            }
        }
        if (gameObject.transform.name == "pan")
        {
            if (gameObject.transform.position.x > -2.0f && gameObject.transform.position.y > -2.9f && gameObject.transform.position.x < 2.67f && gameObject.transform.position.y < 1.22f)
            {
                Destroy(GameObject.Find("pan").GetComponent<Drag1>());
                Destroy(GameObject.Find("pan").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("pan"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("pan").transform.localPosition = new Vector3(1.3f, .62f, 0);
                GameObject.Find("s6").GetComponent<KitchenSceneController>().PanRotater();
            }
        }
        if (gameObject.transform.name == "bowl3")
        {
            if (gameObject.transform.position.x > -2.68f && gameObject.transform.position.y > -2.9f && gameObject.transform.position.x < 1.45f && gameObject.transform.position.y < 1.22f)
            {
                Destroy(GameObject.Find("bowl3").GetComponent<Drag1>());
                Destroy(GameObject.Find("bowl3").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("bowl3"));
                GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("bowl3").transform.localPosition = new Vector3(-1.38f, .65f, 0);
                GameObject.Find("s6").GetComponent<KitchenSceneController>().Bowl3Rotater();

            }
        }
        if (gameObject.transform.name == "salt")
        {
            if (gameObject.transform.position.x > -2.68f && gameObject.transform.position.y > -2.9f && gameObject.transform.position.x < 1.45f && gameObject.transform.position.y < 1.22f)
            {
                Destroy(GameObject.Find("salt").GetComponent<Drag1>());
                Destroy(GameObject.Find("salt").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("salt"));
                // After pausing, salt gets a new looping iTween MoveTo on y toward 0.9 over 0.1
                // seconds with linear ping-pong, so it keeps shaking after the snap below.
                iTween.MoveTo(GameObject.Find("salt"), iTween.Hash("y", .9f, "time", .1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("salt").transform.localPosition = new Vector3(-1.17f, .6f, 0);
                GameObject.Find("s6").GetComponent<KitchenSceneController>().SaltRotater();

            }
        }
       
       
        if (gameObject.transform.name == "b2")
        {
            if (gameObject.transform.position.x > -1.73f && gameObject.transform.position.y > -2.0f && gameObject.transform.position.x < .81f && gameObject.transform.position.y < 1.26f)
            {
                Destroy(GameObject.Find("b2").GetComponent<Drag1>());
                Destroy(GameObject.Find("b2").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("b2"));
                GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("b2").transform.localPosition = new Vector3(-.10f, .23f, 0);
                GameObject.Find("s7").GetComponent<ChocolateSceneController>().B2Rotater();
                
            }
        }
        if (gameObject.transform.name == "b4a")
        {
            // The first tray target is on the right, 0.28 left of centre to 4.32. The drop changes
            // the sprite to "small1", hides g2 and clayer, clears TrayStepOne and calls
            // indication.
            if (gameObject.transform.position.x > -.28f && gameObject.transform.position.y > -2.82f && gameObject.transform.position.x < 4.32f && gameObject.transform.position.y < .65f && GameManager.Instance.TrayStepOne)
            {
                Destroy(GameObject.Find("b4a").GetComponent<Drag1>());
                Destroy(GameObject.Find("b4a").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("b4a"));
                GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("b4a").GetComponent<tk2dSprite>().SetSprite("small1");
                GameObject.Find("b4a").transform.localPosition = new Vector3(1.9f, -1.22f, 0);
                GameManager.Instance.TrayStepOne = false;
                GameObject.Find("g2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("clayer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("s8").GetComponent<RedButtonSceneController>().indication();
            }
        }
        // The second tray target on the left applies only while TrayStepTwo is set. Clearing the
        // flag and calling lastStep ends the tray sequence for this object.
        if (gameObject.transform.name == "b4a")
        {
            if (gameObject.transform.position.x > -4.52f && gameObject.transform.position.y > -2.81f && gameObject.transform.position.x < -1.05f && gameObject.transform.position.y < .57f && GameManager.Instance.TrayStepTwo)
            {
                Destroy(GameObject.Find("b4a").GetComponent<Drag1>());
                Destroy(GameObject.Find("b4a").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("b4a"));
                GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("b4a").transform.localPosition = new Vector3(-2.75f, -1.6f, 0);
                GameManager.Instance.TrayStepTwo = false;
                GameObject.Find("s8").GetComponent<RedButtonSceneController>().lastStep();
            }
        }
        if (gameObject.transform.name == "b5")
        {
            // b5 uses Arrow1 instead of Arrow and reports to the controller on s9 through b5fStep.
            if (gameObject.transform.position.x > -.84f && gameObject.transform.position.y > -2.53f && gameObject.transform.position.x < 3.53f && gameObject.transform.position.y < 1.33f)
            {
                Destroy(GameObject.Find("b5").GetComponent<Drag1>());
                Destroy(GameObject.Find("b5").GetComponent<BoxCollider>());
                iTween.Pause(GameObject.Find("b5"));
                GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                GameObject.Find("b5").transform.localPosition = new Vector3(.93f, 1.26f, 0);
                GameObject.Find("s9").GetComponent<KitchenStage9>().b5fStep();
            }
        }
        
    }
    /// <summary>
    /// Runs when the button is released after a press on this collider, if this component still
    /// exists. Order matters: the generic reset of position and sorting order comes first, and the
    /// name blocks then override it. For example, p2 ends at sorting order 2 instead of its saved
    /// value.
    /// </summary>
    void OnMouseUp()
    {
        // The cursor is made visible on every release, whichever object was dragged.
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // A drag that never reached its target snaps back to the start position saved in Start,
        // however far it was moved.
        gameObject.transform.position = pos;
        gameObject.GetComponent<tk2dSprite>().SortingOrder = sortOrder;
        if (gameObject.transform.name == "knife")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("knife"));
        }
        if (gameObject.transform.name == "butter")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("butter"));
        }
        if (gameObject.transform.name == "p2")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("p2"));
            // p2 is set to 2 after the generic sortOrder restore, so this value wins.
            GameObject.Find("p2").GetComponent<tk2dSprite>().SortingOrder = 2;
            
        }
        if (gameObject.transform.name == "spoon")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("spoon"));
            // Stops the stirring sound if the spoon is released before the fade in OnMouseDrag
            // completes; the fade's alpha values are not reset.
            GameObject.Find("fg").GetComponent<AudioSource>().Stop();
        }
        if (gameObject.transform.name == "soda")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("soda"));
        }
        if (gameObject.transform.name == "flour")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("flour"));
        }
        if (gameObject.transform.name == "egg1")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("egg1"));
        }
        if (gameObject.transform.name == "egg2")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("egg2"));
        }
        if (gameObject.transform.name == "chamag" && GameManager.Instance.SpoonStepOne)
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("chamag"));
        }
        if (gameObject.transform.name == "chamag" && GameManager.Instance.SpoonStepTwo)
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("chamag"));
        }
        // The machine fully stops its tween instead of resuming it. Its two animators stop, its
        // order is set to 2, ScaleBtnEffect is re-enabled and Arrow1 points at (3.18, 1.26).
        if (gameObject.transform.name == "machine")
        {
            gameObject.transform.position = pos;
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Stop(GameObject.Find("machine"));
            GameObject.Find("machine").GetComponent<tk2dSprite>().SortingOrder = 2;
            GameObject.Find("layer1").GetComponent<tk2dSpriteAnimator>().Stop();
            GameObject.Find("bled").GetComponent<tk2dSpriteAnimator>().Stop();
            GameObject.Find("machine").GetComponent<ScaleBtnEffect>().enabled=true;
            downArrow1(3.18f,1.26f);
        }
        if (gameObject.transform.name == "sugar")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("sugar"));
        }
        if (gameObject.transform.name == "bsugar")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("bsugar"));
        }
        if(gameObject.transform.name=="p5")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("p5"));
        }
        // For pan and b2 the arrow is not hidden on release but moved to a new spot through
        // downArrow, which leaves it visible.
        if(gameObject.transform.name=="pan")
        {
            downArrow(2.55f,-.28f);
            iTween.Resume(GameObject.Find("pan"));
        }
        // bowl3 swaps arrows on release. Arrow is hidden, Arrow1 is shown at (-2.77, -0.18) and
        // layer1 drops back to order 3.
        if (gameObject.transform.name == "bowl3")
        {
            downArrow1(-2.77f,-.18f);
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            
            iTween.Resume(GameObject.Find("bowl3"));
            GameObject.Find("layer1").GetComponent<tk2dSprite>().SortingOrder = 3;
        }
        if (gameObject.transform.name == "salt")
        {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("salt"));
        }
       
      
        if (gameObject.transform.name == "b2")
        {
            downArrow(2.0f, .24f);
            iTween.Resume(GameObject.Find("b2"));
        }
        if (gameObject.transform.name == "b4a" && GameManager.Instance.TrayStepOne)
        {
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("b4a"));
        }
        if (gameObject.transform.name == "b4a" && GameManager.Instance.TrayStepTwo)
        {
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("b4a"));
        }
        if (gameObject.transform.name == "b5")
        {
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            iTween.Resume(GameObject.Find("b5"));
            // cl is set to 10 on release, not back to the value it had before OnMouseDown raised
            // it to 101.
            GameObject.Find("cl").GetComponent<tk2dSprite>().SortingOrder = 10;
        }
        
       

    }
    /// <summary>
    /// Moves the shared Arrow object to world point (pX, pY) with z 0 and restarts its bounce. The
    /// arrow is hidden first, its iTween motion is stopped, and any DownArrowEffect or
    /// LeftArrowEffect is removed before a fresh DownArrowEffect is added, then it is shown again.
    /// </summary>
    public void downArrow(float pX, float pY)
    {
        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        // Stopping tweens first keeps an old animation from moving the arrow away from the new
        // position set below.
        iTween.Stop(GameObject.Find("Arrow"));
        // Each effect component is checked before it is destroyed, so calling this when the arrow
        // has no effect attached is harmless.
        if (GameObject.Find("Arrow").GetComponent<DownArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
        }
        // The two-argument Vector3 constructor sets z to 0.
        GameObject.Find("Arrow").transform.position = new Vector3(pX, pY);
        // A new DownArrowEffect is added on every call, so repeated presses each restart the
        // bounce at the new position.
        GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }
    /// <summary>
    /// Same steps as downArrow, applied to the secondary arrow Arrow1. Callers use it for b4a, b5,
    /// bowl3 and the machine, so both arrows can be handled separately.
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
