/*
 * Tracks which collider lies under the mouse pointer and draws a debug overlay with the coin
 * count, the last hit collider's name and the grounded flag.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public float speed;

    public float jumpForce;
    public Vector2 position;
    string toucher;

    public AudioClip jump;
    public AudioClip coin;

    public Transform player;
    
    
	// Update is called once per frame
	void Update () 
    {
            if (Input.touchCount > 0)
            {
                position = Input.GetTouch(0).position;
            }

          
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero direction makes the ray test only the point itself, so it hits a collider
            // that contains touchPos.
            RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
            
            //collision avec le collider du bouton 
            if (hit.collider != null)
            {
                Debug.Log("I'm hitting " + hit.collider.name);
                //on recupére le nom du bouton 
                toucher = hit.collider.name;

            }
	}
        

 
  

        
    void OnGUI()
    {
        
        GUI.Label(new Rect(10, 60, 200, 20), "Pieces : " + Global.coin);
        // toucher keeps the last hit name until another collider is hit.
        GUI.Label(new Rect(10, 30, 200, 20), "coo : "+ toucher);
        GUI.Label(new Rect(10, 90, 200, 20), "gnd? : " + Global.isGrounded);

        
    }

}
