/*
 * On a middle mouse click, casts a 2D line from the first transform to the second and prints each
 * hit point.
 */
using UnityEngine;

public class LineCastTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    public Transform[] t;
    /// <summary>
    /// LinecastNonAlloc stores at most three hits here and returns how many it stored.
    /// </summary>
    private RaycastHit2D[] rayInfos = new RaycastHit2D[3];
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(2))
        {
            LineCast();
        }
	}

    private void LineCast()
    {
        int size = Physics2D.LinecastNonAlloc(t[0].position, t[1].position, rayInfos);
        for (int i = 0; i < size; i++)
        {
            print(rayInfos[i].point + " pos");
        }
        

    }
}
