/*
 * Moves the object through patrolpoints in order, starting at the first, heading for currentPoint
 * at moveSpead units per second.
 */
using UnityEngine;




public class plateforme_movement : MonoBehaviour {

    public Transform[] patrolpoints;

    public float moveSpead;

    public int currentPoint;



	void Start () 
    {

        transform.position = patrolpoints[0].position;

        currentPoint = 0;

	}
	

	void Update () 
    {

        Debug.Log(currentPoint);

        Debug.Log("transform position " + transform.position);

        Debug.Log("patrolpoint position " + patrolpoints[currentPoint].position);



        // MoveTowards lands exactly on the target once it is within one step, so this equality is
        // reached.
        if (transform.position == patrolpoints[currentPoint].position)

        {

            currentPoint++;

            this.transform.eulerAngles = new Vector3(0, 0);

        }



        if(currentPoint >= patrolpoints.Length)

        {

            // With three points, passing index 2 wraps to 0 and turns the object 180 degrees while
            // it returns to the first point.
            currentPoint = 0;

            this.transform.eulerAngles = new Vector3(0, 180);



        }







        transform.position = Vector2.MoveTowards(transform.position, patrolpoints[currentPoint].position, moveSpead * Time.deltaTime);



	}

}
