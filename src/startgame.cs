/*
 * Loads the scene named in levelname when Space is pressed or loadlevel is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class startgame : MonoBehaviour
{
    public string levelname;
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            loadlevel();
        }
    }

    public void loadlevel()
    {
        SceneManager.LoadScene(levelname);
    }
}
