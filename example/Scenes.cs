using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds by name, from the scripts in src/, what the game's Unity scenes hold.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        if (name == "Title")
        {
            GameObject music = new GameObject("Music");
            music.AddComponent<AudioSource>();
            music.AddComponent<Musicplayer>();
            GameObject best = new GameObject("Highscore");
            best.AddComponent<Playpref_get_highscore>().highscore = best.AddComponent<Text>();
            new GameObject("Play").AddComponent<startgame>().levelname = "Level";
        }
        if (name == "Level")
        {
            // The bird comes first, so that its Update runs in a restart's frame, as Unity runs it
            // before the deferred scene load.
            GameObject bird = new GameObject("Bird");
            bird.tag = "Player";
            bird.layer = 3;
            Tweetscript tweet = bird.AddComponent<Tweetscript>();
            tweet.myRigidbody2D = bird.AddComponent<Rigidbody2D>();
            tweet.animator = bird.AddComponent<Animator>();
            bird.AddComponent<SpriteRenderer>();
            bird.AddComponent<Collider2D>();
            tweet.FlapStrength = 10;
            Blank(tweet);
            tweet.gigachad = bird.AddComponent<AudioSource>();
            tweet.levelup = bird.AddComponent<AudioSource>();
            tweet.flapsound = bird.AddComponent<AudioSource>();

            GameObject wings = new GameObject("Wings");
            wings.tag = "Wings";
            wings.AddComponent<Animator>();
            wings.AddComponent<SpriteRenderer>();
            Blank(wings.AddComponent<wingaanime>());

            GameObject logicobject = new GameObject("Logic");
            logicobject.tag = "Logic";
            LogicscriptV2 logic = logicobject.AddComponent<LogicscriptV2>();
            logic.scoretext = new GameObject("Score").AddComponent<Text>();
            logic.scoretext.text = "0";
            logic.highscore = new GameObject("Highscore").AddComponent<Text>();
            logic.GameOverScreen = new GameObject("GameOverScreen");
            logic.GameOverScreen.SetActive(false);
            logic.dingsfx = logicobject.AddComponent<AudioSource>();
            logic.failedsfx = logicobject.AddComponent<AudioSource>();

            // The prefab is inactive, so it neither moves nor scores: only its copies do.
            GameObject pipe = new GameObject("Pipe");
            pipe.AddComponent<Pipemovespeed>();
            pipe.AddComponent<pipemiddlescript>();
            pipe.SetActive(false);
            new GameObject("PipeSpawner").AddComponent<Pioespawner>().Pipe = pipe;
        }
    }

    // Each Sprite field gets a blank placeholder named after it, where the Inspector would assign art.
    static void Blank(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Sprite)))
        {
            field.SetValue(script, new Sprite { name = field.Name });
        }
    }

    public static T Find<T>() where T : Component
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    public static GameObject[] Pipes()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeInHierarchy && o.GetComponent<Pipemovespeed>() != null).ToArray();
    }
}
