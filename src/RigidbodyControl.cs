using UnityEngine;

public class RigidbodyControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    public Rigidbody2D rb;

    Vector2 mousePos;
	// Update is called once per frame
	void Update () {
        Move();
		
	}

    private void Move()
    {
        if (Input.GetMouseButton(0))
        {
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Applied at the next physics step, so it moves through the physics system instead of
            // jumping the transform.
            rb.MovePosition(mousePos);
        }
    }
}
