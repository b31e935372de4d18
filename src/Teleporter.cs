using UnityEngine;

public class Teleporter : MonoBehaviour
{
    //needs a direct connection to point of teleport
    public Transform teleTarget;

    //direct ref to player
    public GameObject player;

    /// <summary>
    /// Moves the stored player rather than the colliding object, so both must be the same object.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //on collision with player
        if(other.gameObject.tag == "Player")
        {
            //teleport the player
            player.transform.position = teleTarget.transform.position;
        }
    }
}
