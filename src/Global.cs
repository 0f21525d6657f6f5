/*
 * Holds static state that other scripts read (frame delta, player transform, grounded flag, coin
 * count), doubles 2D gravity on Awake and keeps the main camera on the player every frame.
 */
using UnityEngine;




public class Global : MonoBehaviour

{

    public static float deltaTime;

    public static Transform player;

    public static bool isGrounded;

    public static float coin;

    // Awake runs on each scene load: the 2D gravity is doubled once.
    static readonly Vector2 gravity = Physics2D.gravity * 2;



    void Awake()

    {

        player = GameObject.FindGameObjectWithTag("Player").transform;

        Physics2D.gravity = gravity;

    }



    void Update()

    {

        deltaTime = Time.deltaTime;

        if (player != null)

        {

            Camera.main.transform.position = player.transform.position + new Vector3(0, 0, -10);

        }

    }

}
