using UnityEngine;




public class CheckGround : MonoBehaviour

{



    void OnTriggerEnter2D(Collider2D obj)

    {

        // Only objects on layer 8 change the ground flag; the flag checks skip redundant writes.
        if (obj.gameObject.layer == 8 && !Global.isGrounded)
        {

            Global.isGrounded = true;

        }

    }



    void OnTriggerExit2D(Collider2D obj)

    {

        if (obj.gameObject.layer == 8 && Global.isGrounded)

        {

            Global.isGrounded = false;

        }

    }

}
