/*
 * Scores a run, keeps a best score in PlayerPrefs under "Highscore", shows the game-over panel and
 * restarts by reloading the scene. Start shows the saved best and finds the bird by the "Player"
 * tag. addscore and gameOver read the bird's alive flag, and Update passes the score to the wing
 * animator and restarts on Space once the panel is up.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogicscriptV2 : MonoBehaviour
{



    public int playerscore;
    public Text scoretext;
    public Text highscore;
    public GameObject GameOverScreen;
    public AudioSource dingsfx;
    public AudioSource failedsfx;
    public Tweetscript tweet;


    public Animator winganimator;



    




    [ContextMenu("increase score")]
    public void addscore(int scoreToAdd)
    {
        if (tweet.tweetisalive)
        {
            playerscore = playerscore + scoreToAdd;
            scoretext.text = playerscore.ToString();

            dingsfx.pitch = Random.Range(0.9f, 1f);
            dingsfx.Play();

            // The best is checked on every point, so it is saved as soon as it is passed: with 12
            // stored, reaching 13 writes 13.
            if (playerscore > PlayerPrefs.GetInt("Highscore", 0))
            {
                PlayerPrefs.SetInt("Highscore", playerscore);
                highscore.text = playerscore.ToString();
            }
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
        highscore.text = PlayerPrefs.GetInt("Highscore", 0).ToString();
        tweet = GameObject.FindGameObjectWithTag("Player").GetComponent<Tweetscript>();
        winganimator = GameObject.FindGameObjectWithTag("Wings").GetComponent<Animator>();
    }

    private void Update()
    {

        winganimator.SetFloat("Playerscore",playerscore);
        if (Input.GetKeyDown(KeyCode.Space)&& GameOverScreen.activeInHierarchy)
        {
            restartgame();
        }
    }

}
