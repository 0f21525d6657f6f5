/*
 * Each physics step, moves the player sideways with D and Q and applies an upward jump force with
 * S while grounded.
 */
using UnityEngine;




public class PlayerMovements1 : MonoBehaviour

{

    public float speed;

    public float jumpForce;



    void FixedUpdate()

    {

        CheckMovements();

    }



    void CheckMovements()

    {

        Vector2 movements = Vector2.zero;



        if (Input.GetKey(KeyCode.D))

        {

            movements = Vector2.right * speed * Time.deltaTime;

            this.transform.eulerAngles = new Vector3(0, 0);

        }

        else if (Input.GetKey(KeyCode.Q))

        {

            movements = Vector2.right * speed * Time.deltaTime;

            // Facing 180 degrees on Y flips local right, so the same rightward Translate moves the
            // player left in world space.
            this.transform.eulerAngles = new Vector3(0, 180);

        }



        if (Input.GetKeyDown(KeyCode.S) && Global.isGrounded)

        {

            this.rigidbody2D.AddForce(Vector2.up * jumpForce * 5);

        }



        this.transform.Translate(movements);

    }

}
