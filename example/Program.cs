using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the host's part: loads the title, then plays one short run by stepping frames, pressing
/// Space and sending the messages that physics would, and prints what the scripts show.
/// </summary>
public static class Program
{
    static void Main()
    {
        // Must be set before the first load, since LoadScene calls it to build every scene.
        SceneManager.builder = Scenes.Build;
        SceneManager.LoadScene("Title");
        Engine.Step(0.02f);
        Console.WriteLine("Title: best score " + Scenes.Find<Playpref_get_highscore>().highscore.text);
        Musicplayer music = Scenes.Find<Musicplayer>();
        music.Playmusic();
        Console.WriteLine("Play clicked: music playing " + music.mainmusic.isPlaying);
        Engine.Step(0.02f, KeyCode.Space);
        Console.WriteLine("Space: scene " + SceneManager.GetActiveScene().name);

        for (int frame = 0; frame < 6; frame++)
        {
            Engine.Step(0.5f);
            Console.WriteLine("Pipes at " + string.Join(", ", Scenes.Pipes().Select(p => $"({p.transform.position.x:0.0}, {p.transform.position.y:0.0})")));
        }

        Tweetscript tweet = Scenes.Find<Tweetscript>();
        Engine.Step(0.02f, KeyCode.Space);
        Console.WriteLine($"Space: bird velocity {tweet.myRigidbody2D.velocity.y}, Flap {tweet.animator.GetBool("Flap")}");
        Engine.Step(0.02f, null, KeyCode.Space);
        Console.WriteLine($"Space released: Flap {tweet.animator.GetBool("Flap")}");

        // The first active pipe copy gets the bird's collider, as when the bird enters the gap;
        // the step after lets the scripts' Update react to the new score.
        Scenes.Pipes()[0].SendMessage("OnTriggerEnter2D", tweet.GetComponent<Collider2D>());
        Engine.Step(0.02f);
        LogicscriptV2 logic = Scenes.Find<LogicscriptV2>();
        Console.WriteLine($"Gap passed: score {logic.scoretext.text}, best score {logic.highscore.text}, wing {Scenes.Find<wingaanime>().GetComponent<SpriteRenderer>().sprite?.name}");

        tweet.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
        Console.WriteLine("Pipe hit: crash screen " + logic.GameOverScreen.activeInHierarchy);

        // Space on the crash screen reloads Level during this step, but the rebuilt scene's
        // scripts only get Start on the next step, so that step comes before anything is read.
        Engine.Step(0.02f, KeyCode.Space);
        Engine.Step(0.02f);
        // The earlier LogicscriptV2 went with the old scene, so it is looked up again; the music
        // player is kept across loads and is read as before.
        logic = Scenes.Find<LogicscriptV2>();
        Console.WriteLine($"Space: {SceneManager.GetActiveScene().name} reloaded, score {logic.scoretext.text}, crash screen {logic.GameOverScreen.activeInHierarchy}, music playing {music.mainmusic.isPlaying}");
    }
}
