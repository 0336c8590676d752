/*
 * Lets the player drag a cake piece, with the same drop test and snap-back rules as the chocolate
 * drag. A piece must land within 0.4 units, on both axes, of the sprite named after it with "a"
 * appended. A match hides the piece, shows the target and removes this component. It also
 * increments the game manager's cake counter, and the counter's new value decides which knife step
 * runs on "s10" along with which effects play. A drop that misses returns the piece to the
 * position and sorting order saved in Start. The Action events are raised after the local work of
 * each mouse phase.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]

public class distance_formula3  : MonoBehaviour {

    private Vector3 screenPoint;
    private Vector3 offset;
    public Vector3 Pos;
    public int sort;
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;
    void place_sprites(string first_object, string second_object)
    {
        // The match area is an open box 0.4 units on each side of the target. For example, a piece
        // at (0.5, 0.5) and a target at (0.2, 0.9) differ by 0.3 and 0.4. The y difference is not
        // below 0.4, so that is no match.
        if (GameObject.Find(first_object).gameObject.transform.position.x > (GameObject.Find(second_object).gameObject.transform.position.x - .4f))
        {

            if (GameObject.Find(first_object).gameObject.transform.position.y > (GameObject.Find(second_object).gameObject.transform.position.y - .4f))
            {
                if (GameObject.Find(first_object).gameObject.transform.position.x < (GameObject.Find(second_object).gameObject.transform.position.x + .4f))
                {
                    if (GameObject.Find(first_object).gameObject.transform.position.y < (GameObject.Find(second_object).gameObject.transform.position.y + .4f))
                    {

                        // With this component gone, the piece stops following the pointer and
                        // OnMouseUp no longer returns it to Pos.
                        Destroy(GameObject.Find(first_object).GetComponent<distance_formula3>());
                        GameObject.Find(first_object).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                        GameObject.Find(second_object).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                        this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 0;
                        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                        // The counter holds a single value after each increment, so at most one of
                        // the three steps below runs per placement.
                        GameManager.Instance.CakePiecesPlaced++;
                        if (GameManager.Instance.CakePiecesPlaced == 1)
                        {
                            // The first placement triggers K1Placed, the particle burst on "pp"
                            // and the sound on "o".
                            GameObject.Find("s10").GetComponent<KnifeMover>().K1Placed();
                           
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("o").GetComponent<AudioSource>().Play();
                        }
                        if (GameManager.Instance.CakePiecesPlaced == 2)
                        {
                            
                            // The second placement does the same with K2Placed.
                            GameObject.Find("s10").GetComponent<KnifeMover>().K2Placed();
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            GameObject.Find("pp").GetComponent<ParticleSystem>().Play();
                            GameObject.Find("o").GetComponent<AudioSource>().Play();
                        }
                        if (GameManager.Instance.CakePiecesPlaced == 3)
                        {
                            // The third placement calls K3Placed and plays the sound, but starts
                            // no particles.
                            GameObject.Find("s10").GetComponent<KnifeMover>().K3Placed();
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            GameObject.Find("o").GetComponent<AudioSource>().Play();
                        }
                    }

                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // The start position and sorting order are saved so a missed drop can be undone in
        // OnMouseUp.
        Pos = this.gameObject.transform.position;
        sort = this.GetComponent<tk2dSprite>().SortingOrder;
    }

    void OnMouseDown()
    {
        // The offset between the object and the pointer's world point keeps the piece from jumping
        // so its centre sits under the pointer. The depth used comes from screenPoint.z.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // The dragged piece draws above others at order 2400, and its target appears at 60% alpha
        // to show where it goes.
        this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 2400;
       
        GameObject.Find(this.gameObject.transform.name + "a").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Z is pinned to 0 so the piece stays on the sprite plane. The match check then runs
        // against the new position.
        this.gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);		
        place_sprites(this.gameObject.transform.name, this.gameObject.transform.name + "a");
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }


    void OnMouseUp()
    {
        Cursor.visible = true;
	 	// The hint is hidden again and the order and position are restored, so a missed drop
	 	// leaves the scene as it was before the drag.
	 	GameObject.Find(this.gameObject.transform.name +"a").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort;
        this.gameObject.transform.position = Pos;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }



    public void Interact()
    {

    }
    





    
    
    
    
    
    //  ************************************ Down Arrow DRAG *************************************//
    public void downArrow(float pX, float pY)
    {
        // Stopping the tweens and removing any existing arrow effect before adding a
        // DownArrowEffect leaves the arrow with one fresh effect at (pX, pY).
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
