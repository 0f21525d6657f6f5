/*
 * Moves a Unity player from touch input. Update stores the first touch's screen position and, when
 * its x is positive, calls CheckMovements, which walks, jumps or loads a scene. Each frame Update
 * also raycasts the mouse point and keeps the hit collider's name in toucher for CheckMovements to
 * read. When the static mort flag is set, coins are reset and the current level reloads.
 */
using UnityEngine;

public class PlayerMovements : MonoBehaviour {

	public float speed;
	public float jumpForce;
	
	public Vector2 position;
	private string toucher;

	public AudioClip jump;
	public AudioClip coin;

	public int coin_goal;
	public int current_level;
	
	public Transform player;
	public static Transform spawn;

	public static bool mort; 


	// Use this for initialization
	void Start () {

		spawn = new GameObject("spawn").transform;
		spawn.position = transform.position;
		mort = false;
	
	}
	
	// Update is called once per frame
	void Update () {

		// mort is cleared before the reload so the next frame does not reload again.
		if (mort) 
		{
			Global.coin = 0;
			mort = false;
			Application.LoadLevel(Application.loadedLevel);
		} 
		if (Input.touchCount > 0)
			position = Input.GetTouch(0).position;
		if(position.x > 0)
		{
			CheckMovements ();
        }

		Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
        if(hit.collider != null)
        {
            Debug.Log("I'm hitting " + hit.collider.name);
            toucher = hit.collider.name;
        }		
		
	}

	void OnGUI(){
		GUI.Label(new Rect(10,60, 200, 20), "Pieces : " + Global.coin);
		GUI.Label(new Rect(10,30, 200, 20), "coo : " + toucher);
		GUI.Label(new Rect(10,90, 200, 20), "gnd? : " + Global.isGrounded);
		GUI.Label(new Rect(10,120, 200, 20), "mort? : " + mort);

		// The finish button shows only when the coin count exactly equals coin_goal.
		if (Global.coin == coin_goal)
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,200,50), "NIVEAU FINIS"))
			{	
				Global.coin = 0;
        		current_level ++;
        		Application.LoadLevel("scen"+current_level);        		
    		}
	}
	
	void CheckMovements () {
		
		Vector2 everyFrameMovements = Vector2.zero;
		// A touch x between 500 and 700 gives no horizontal move.
		if(position.x>700)
		{
			everyFrameMovements = Vector2.right * speed * Global.deltaTime;
			transform.eulerAngles = new Vector3(0,0);
		}
		else if(position.x<500)
		{
			everyFrameMovements = Vector2.right * speed * Global.deltaTime;
			// Turning 180 degrees on y makes the local right step of Translate move the player
			// left.
			transform.eulerAngles = new Vector3(0,180f);
		}

		if (toucher == "Quad"  && Global.isGrounded){
			rigidbody2D.AddForce(Vector2.up * jumpForce * 5);
			if(!audio.isPlaying){
				audio.clip = jump;
				audio.Play();
			}
			// Clearing toucher stops one stored hit from firing more jumps.
			toucher = null;
        }

        if (toucher == "Play"){
        	Application.LoadLevel("menu_level");
        }
        if (toucher == "Level1"){
        	Application.LoadLevel("scen1");
        }
        if (toucher == "Level2"){
        	Application.LoadLevel("scen2");
        }
        if (toucher == "Level3"){
        	Application.LoadLevel("scen3");
        }
        if (toucher == "Level4"){
        	Application.LoadLevel("scen4");
        }

		transform.Translate(everyFrameMovements);
		// Resetting x to zero limits movement to frames with a new touch.
		position.x = 0;
				
	}
}
