using UnityEngine;

public class StopSpawning : MonoBehaviour
{
    //number of generators to compare to
    public int genNum;

    //spawner referenced directly by the hider
    public GameObject spawner;

    private PlayerManager playerMan;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged Player with a PlayerManager when this starts.
        playerMan = GameObject.FindWithTag("Player").GetComponent<PlayerManager>();
    }

    // Update is called once per frame
    void Update()
    {
        //compare spawner to how many are destroyed
        if(playerMan.generators >= genNum)
        {
            // Runs every frame once reached, and keeps running after the spawner is gone.
            Destroy(spawner);
        }
    }
}
