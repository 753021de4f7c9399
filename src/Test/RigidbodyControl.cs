/*
 * While the left mouse button is held, the ball transform jumps each frame to the cursor's world
 * position.
 */
using UnityEngine;

namespace Test
{
    public class RigidbodyControl : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        public Transform ball;

        Vector2 mousePos;
        // Update is called once per frame
        void Update()
        {
            Move();

        }

        private void Move()
        {
            if (Input.GetMouseButton(0))
            {
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // mousePos is a Vector2, so the camera depth is already dropped and the ball sits
                // on z = 0.
                ball.transform.position = new Vector3(mousePos.x, mousePos.y, 0);
            }
        }
    }
}
