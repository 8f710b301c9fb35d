/*
 * Swaps this object's sprite at score milestones read from the LogicscriptV2 tagged "Logic". The
 * milestones are 1, 50, 75, 100, 150 and 200.
 */
using UnityEngine;

public class wingaanime : MonoBehaviour
{

    public LogicscriptV2 logic;

    

    public Sprite blue_tweetwing;
    public Sprite redtweet;
    public Sprite purpletweet;
    public Sprite goldtweet;
    public Sprite gigachadtweet;
    public Sprite whitetweet;


    private void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicscriptV2>();
    }

   
    void Update()
    {
        // A sprite is set on every frame the score equals a milestone, with no check of the
        // current sprite. Between milestones the last sprite stays, so scores 1 to 49 keep the
        // blue wing.
        if (logic.playerscore == 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = blue_tweetwing;
        }
       
        if (logic.playerscore == 50)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = redtweet;
        }
        if (logic.playerscore == 75)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = purpletweet;
        }
        if (logic.playerscore == 100)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = whitetweet;
        }
        if (logic.playerscore == 150)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = goldtweet;
        }
        if (logic.playerscore == 200)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = gigachadtweet;
        }
    }
}
