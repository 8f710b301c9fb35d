using UnityEngine;

/// <summary>
/// Moves a pipe left at movespeed units per second and removes it off-screen.
/// </summary>
public class Pipemovespeed : MonoBehaviour
{   
    public float movespeed = 5;
    public float deadzone = -15;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position + (Vector3.left * movespeed) * Time.deltaTime;

        // Once past x -15 the pipe is out of play; destroying it keeps objects from piling up.
        if (transform.position.x < deadzone)
        {
            Destroy(gameObject);
        }
    }
}
