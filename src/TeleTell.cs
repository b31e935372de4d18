using UnityEngine;

public class TeleTell : MonoBehaviour
{
    //direct ref to the pad
    public GameObject teleporter;

    private PlayerManager playerMan;
    // Start is called before the first frame update
    void Start()
    {
        playerMan = GameObject.FindWithTag("Player").GetComponent<PlayerManager>();
    }

    // Update is called once per frame
    void Update()
    {
        //setting arrow to show up when the player touches the last generator in the room
        if(playerMan.generators == 1)
        {
            teleporter.SetActive(true);
        }
        else
        {
            teleporter.SetActive(false);
        }
    }
}
