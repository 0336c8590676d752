/*
 * Scrolls the main texture of this renderer's shared material sideways over time. It also brings
 * two named particle objects forward and starts them.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {


    public float speed;
    Vector2 savedOffset;

	// Use this for initialization
	void Start () {
        // The offset is saved because the shared material is edited in place. Every renderer using
        // that material sees the change until OnDisable restores it.
        savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        GameObject.Find("collision").GetComponent<Renderer>().sortingOrder=50;
        GameObject.Find("collision").GetComponent<ParticleSystem>().Play();
        GameObject.Find("partical1").GetComponent<Renderer>().sortingOrder = 50;
        GameObject.Find("partical1").GetComponent<ParticleSystem>().Play();
	}
	
	// Update is called once per frame
	void Update () {
        // Repeat keeps the offset in [0,1). For example, speed 0.3 at time 5 gives 1.5, which
        // wraps to 0.5.
        float x = Mathf.Repeat(Time.time * speed, 1);
        Debug.Log("X1 :" + x);
        Vector2 offset = new Vector2(x, 0);
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);
	}
    void OnDisable()
    {
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }
}
