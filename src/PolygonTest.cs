/*
 * On a middle mouse click, rebuilds the polygon collider's outline from the point transforms, in
 * array order.
 */
using UnityEngine;

public class PolygonTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
    public Transform[] points;

    public PolygonCollider2D collider;
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(2))
        {
            SetPolygonCollider();
        }
	}

    void SetPolygonCollider()
    {
        Vector2[] vector2s = new Vector2[points.Length];
        for (int i = 0; i < points.Length; i++)
        {
            // World positions are used as is, though PolygonCollider2D reads its points in the
            // collider's local space.
            vector2s[i] = points[i].position;
        }
        collider.points = vector2s;
    }
}
