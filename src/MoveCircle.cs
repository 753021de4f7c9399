using UnityEngine;

public class MoveCircle : MonoBehaviour
{

    public Transform pivot=null;

    Rigidbody2D rb;

    public Vector3 dir;

    public float speed;
    Vector2 moveSpeed;

    public float maxDis;

    public bool isVerticle;

    void Awake()
    {
        if(rb==null)
        {
            rb = GetComponent<Rigidbody2D>();
        }

       

        // Normalising means only speed sets the magnitude, e.g. dir (3,4) and speed 2 give
        // (1.2,1.6).
        moveSpeed = Vector3.Normalize(dir) * speed;
    }

    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        MoveGoBack();

    }

   

    void MoveGoBack()
    {
        // Comparing squared distances avoids a square root. Direction flips once the distance from
        // pivot reaches maxDis while it moves away.
        if ((transform.position - pivot.position).sqrMagnitude >= maxDis * maxDis && Vector2.Dot(moveSpeed, transform.position - pivot.position) > 0)
        {
            moveSpeed = -moveSpeed;
        }
        
        rb.velocity = moveSpeed;
    }

     
    
}
