/*
 * Spawns a pipe at Start and again each time the timer reaches spawnrate, at this object's x and a
 * random height.
 */
using UnityEngine;

public class Pioespawner : MonoBehaviour
{
    public GameObject Pipe;
    public float spawnrate = 2;
    private float timer;

    public float heightoffset = 5;
    // Start is called before the first frame update
    void Start()
    {
        spawnpipe();

    }

    // Update is called once per frame
    void Update()
    {
        if(timer < spawnrate)
        {
            timer = timer + Time.deltaTime;
        }
        else
        {
            spawnpipe();
            timer =0;
        }
    }

    void spawnpipe()
    {
        // With y at 0 and heightoffset at 5, the pipe's y falls between -5 and 5.
        float lowestpoint = transform.position.y - heightoffset;
        float highestpoint = transform.position.y + heightoffset;
        Instantiate(Pipe,new Vector3(transform.position.x,Random.Range(lowestpoint,highestpoint),0),transform.rotation);
    }
}
