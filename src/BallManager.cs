/*
 * Merges balls in world2: a ball with colorIndex 1 that collides with another ball destroys both
 * and leaves a love heart effect and a new purple ball that falls under physics. Any ball that
 * touches the object named PurpleBucket fades out and is removed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BallManager : MonoBehaviour
{
    public static BallManager instance=null;

    public BallManager purpleBall;

    public Transform loveHeart;

    public int colorIndex = 1;

    public static bool addGravity;

    [HideInInspector]
    public bool isIn;

    // Both balls get the collision; only the first merges.
    bool merged;

    Rigidbody2D rb;

    void Awake()
    {
        addGravity = false;

        // Each ball overwrites instance, so it refers to whichever ball woke last.
        instance = this; 
        
        rb = GetComponent<Rigidbody2D>();
    }

    // Use this for initialization
    void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {

        
    }

    public void SetGravityTrue()
    {
        rb.isKinematic = false;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (LevelManager.instance.levelWorld == World.world2)
        {
            if (colorIndex == 1)
            {
                BallManager ball = collision.transform.GetComponent<BallManager>();
                if (ball && !ball.merged)
                {
                    // Setting merged before destroying means the other ball, which gets the same
                    // collision, sees this ball as merged and does not spawn a second purple ball.
                    merged = true;
                    Destroy(collision.gameObject);
                    
                    ShowLoveHeart();

                    BallManager inst=   Instantiate(purpleBall , transform.position , Quaternion.identity);

                    // The new ball is made non-kinematic so that it falls.
                    inst.SetGravityTrue();

                    Destroy(gameObject);
                    
                }
                else
                {
                    if (collision.gameObject.name == "PurpleBucket")
                    {
                        // The fade lasts 0.3 seconds, the same as the delay on Destroy, so the
                        // object is removed once it is fully transparent.
                        LeanTween.alpha(gameObject, 0f, 0.3f);

                        Destroy(gameObject, 0.3f);
                    }
                }
            }

            else if(colorIndex == 2)
            {
                if (collision.gameObject.name == "PurpleBucket")
                {
                    LeanTween.alpha(gameObject, 0f, 0.3f);

                    Destroy(gameObject, 0.3f);
                }
            }
        }
    }

    void ShowLoveHeart()
    {
        if (loveHeart)
        {
            Instantiate(loveHeart, transform.position, Quaternion.identity);
        }
    }
    
}
