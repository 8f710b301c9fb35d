/*
 * Controls the bird: Space flaps it while it is alive, set score milestones swap its sprite and
 * play a sound, and leaving the height band or any collision ends the run. It reads the score from
 * the object tagged "Logic" and calls gameOver there. LogicscriptV2 reads tweetisalive back to
 * gate scoring and the fail sound.
 */
using UnityEngine;


public class Tweetscript : MonoBehaviour
{
    public Rigidbody2D myRigidbody2D;
    public float FlapStrength;
    public LogicscriptV2 logic;
    public bool tweetisalive = true;

    public float heightlimit = 6f;

    public float floorlimit = -6f;


    public Animator animator;

    public Sprite bluetweet;
    public Sprite redtweet;
    public Sprite purpletweet;
    public Sprite goldtweet;
    public Sprite gigachadtweet;
    public Sprite whitetweet;
    public Sprite tientweet;


    public AudioSource gigachad;
    public AudioSource levelup;
    public AudioSource flapsound;

    // Start is called before the first frame update
    void Start()
    {

        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicscriptV2>();
    }

    // Update is called once per frame
    void Update()
    {
        // A milestone's look and sound come once: later frames at that score find the look already on.
        if (logic.playerscore == 25 && gameObject.GetComponent<SpriteRenderer>().sprite != bluetweet)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = bluetweet;
            levelup.Play();
        }
        if (logic.playerscore == 50 && gameObject.GetComponent<SpriteRenderer>().sprite != redtweet)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = redtweet;
            levelup.Play();
        }
        if (logic.playerscore == 60 && gameObject.GetComponent<SpriteRenderer>().sprite != tientweet)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = tientweet;
            levelup.Play();
        }
        if (logic.playerscore == 75 && gameObject.GetComponent<SpriteRenderer>().sprite != purpletweet)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = purpletweet;
            levelup.Play();
        }
        if (logic.playerscore == 100 && gameObject.GetComponent<SpriteRenderer>().sprite != whitetweet)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = whitetweet;
            levelup.Play();
        }
        if (logic.playerscore == 150 && gameObject.GetComponent<SpriteRenderer>().sprite != goldtweet)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = goldtweet;
            levelup.Play();
        }
        // Milestones match exact scores, so each one fires when the score steps onto it. With
        // one-point steps, 49 to 50 shows red, and 60 then switches to the tien sprite.
        if (logic.playerscore == 200 && gameObject.GetComponent<SpriteRenderer>().sprite != gigachadtweet)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = gigachadtweet;
            gigachad.Play();
        }
        // gameOver runs before tweetisalive is cleared, so its fail sound plays only on the first
        // frame out of bounds. Later frames still call it but stay silent.
        if (transform.position.y > heightlimit)
        {
            logic.gameOver();
            tweetisalive = false;
        }
        if (transform.position.y < floorlimit)
        {
            logic.gameOver();
            tweetisalive = false;
        }

        // Once the bird is dead, the flap is ignored; Space then goes to LogicscriptV2, which
        // restarts while the game-over panel shows.
        if (Input.GetKeyDown(KeyCode.Space)&&tweetisalive)
        {
            myRigidbody2D.velocity = Vector2.up *FlapStrength;
            animator.SetBool("Flap",true);
            flapsound.pitch = Random.Range(0.9f, 1f);
            flapsound.Play();

        }
        // Releasing the key clears the Flap flag even after death, so the wing animation stops.
        if (Input.GetKeyUp(KeyCode.Space))
        {
            animator.SetBool("Flap", false);
        }
        
    }

 

    /// <summary>
    /// Any 2D collision ends the run, in the same order as the bounds checks.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        logic.gameOver();
        tweetisalive = false;
    }

}
