using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Shows the saved best score and can wipe it.
/// </summary>
public class Playpref_get_highscore : MonoBehaviour
{
    public Text highscore;
    // Start is called before the first frame update
    void Start()
    {
        highscore.text = PlayerPrefs.GetInt("Highscore", 0).ToString();
    }

    public void reset()
    {
        // Deleting the key makes later reads fall back to 0, matching the label.
        PlayerPrefs.DeleteKey("Highscore");
        highscore.text = "0";
    }
}
