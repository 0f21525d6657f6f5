/*
 * Coins play a sound, add to Global.coin and are destroyed; enemies play another sound and set
 * PlayerMovements.mort.
 */
using UnityEngine;




public class PlayerTrigger : MonoBehaviour

{

    public AudioClip coin;

    public AudioClip zombie;

    public Transform player;



    void OnTriggerEnter2D(Collider2D obj)
	{
		switch (obj.tag)
		{
        case "Coin":
            this.audio.clip = coin;
            this.audio.Play();
            Global.coin++;
            Destroy(obj.gameObject);
            break;
		case "enemy":
			this.audio.clip = zombie;
			this.audio.Play();
			PlayerMovements.mort = true;
			break;
		}

    }



}
