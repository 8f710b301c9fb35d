/*
 * Keeps the run's score on a text label with a ding, shows the game-over panel, and restarts by
 * reloading the scene. Start finds the bird by the "Player" tag, so scoring and the fail sound
 * follow its alive flag.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogicScript : MonoBehaviour
{

    public int playerscore;
    public Text scoretext;
    public GameObject GameOverScreen;
    public AudioSource dingsfx;
    public AudioSource failedsfx;
    public Tweetscript tweet;

    public Animator winganimator;

    
  
    [ContextMenu("increase score")]
    public void addscore(int scoreToAdd)
    {
        // Points that arrive after the bird is dead are dropped.
        if (tweet.tweetisalive)
        {
            playerscore = playerscore + scoreToAdd;
            scoretext.text = playerscore.ToString();
            dingsfx.Play();
        }
    }

    public void restartgame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }

    public void gameOver()
    {
        GameOverScreen.SetActive(true);
        if(tweet.tweetisalive)
        {
            failedsfx.Play();
        }


    }

    private void Start()
    {
        tweet = GameObject.FindGameObjectWithTag("Player").GetComponent<Tweetscript>();
        winganimator = GameObject.FindGameObjectWithTag("Wings").GetComponent<Animator>();
    }
    
    
}
