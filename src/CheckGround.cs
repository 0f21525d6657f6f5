using UnityEngine;




public class CheckGround : MonoBehaviour

{

    int grounds;

    void OnTriggerEnter2D(Collider2D obj)

    {

        // Only objects on layer 8 change the ground flag; it clears when none is touched.
        if (obj.gameObject.layer == 8)
        {

            grounds++;
            Global.isGrounded = true;

        }

    }



    void OnTriggerExit2D(Collider2D obj)

    {

        if (obj.gameObject.layer == 8 && --grounds == 0)

        {

            Global.isGrounded = false;

        }

    }

}
