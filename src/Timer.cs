using UnityEngine;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    //How long to wait
    public float endTime;
    private float end;
    // Start is called before the first frame update
    void Start()
    {
        end = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled time, so a pause with timeScale zero stops the countdown.
        end += Time.deltaTime;

        //once timer counts to endTime goto the menu scene
        if(end >= endTime)
        {
            // Keeps loading every frame until the scene changes; a scene named Menu must be in the
            // build.
            SceneManager.LoadScene("Menu");
        }
    }
}
