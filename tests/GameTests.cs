using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the stand-in's static scene, run one at a time.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.path = "tests-playerprefs.txt";
        PlayerPrefs.DeleteKey("Highscore");
        SceneManager.builder = Scenes.Build;
        foreach (GameObject obj in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            Object.Destroy(obj);
        }
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step(0.02f);
    }

    static LogicscriptV2 LoadLevel()
    {
        Load("Level");
        return Scenes.Find<LogicscriptV2>();
    }

    static void Crash(LogicscriptV2 logic)
    {
        logic.tweet.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
    }

    static void PassGap(Collider2D collider)
    {
        // Steps first so that the pipe copy spawned during the load gets Start, since Instantiate
        // leaves Start for the next step.
        Engine.Step(0.02f);
        Scenes.Pipes()[0].SendMessage("OnTriggerEnter2D", collider);
    }

    [Fact]
    public void TitleShowsSavedBestScore()
    {
        PlayerPrefs.SetInt("Highscore", 7);
        Load("Title");
        Assert.Equal("7", Scenes.Find<Playpref_get_highscore>().highscore.text);
    }

    [Fact]
    public void ResetWipesBestScore()
    {
        PlayerPrefs.SetInt("Highscore", 7);
        Load("Title");
        Playpref_get_highscore best = Scenes.Find<Playpref_get_highscore>();
        best.reset();
        Assert.Equal("0", best.highscore.text);
        Assert.Equal(-1, PlayerPrefs.GetInt("Highscore", -1));
    }

    [Fact]
    public void SpaceOnTitleLoadsLevel()
    {
        Load("Title");
        Engine.Step(0.02f, KeyCode.Space);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MusicPlaysOnAfterSceneLoad()
    {
        Load("Title");
        Musicplayer music = Scenes.Find<Musicplayer>();
        music.Playmusic();
        Load("Level");
        Assert.Same(music, Scenes.Find<Musicplayer>());
        Assert.True(music.mainmusic.isPlaying);
    }

    [Fact]
    public void SpawnerSpawnsAtOnceThenEverySpawnrate()
    {
        Load("Level");
        Pioespawner spawner = Scenes.Find<Pioespawner>();
        Assert.Single(Scenes.Pipes());
        // A step of exactly spawnrate does not yet add a pipe; the second is expected within the
        // two short steps after it, at a height within heightoffset of the spawner.
        Engine.Step(spawner.spawnrate);
        Assert.Single(Scenes.Pipes());
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        Assert.Equal(2, Scenes.Pipes().Length);
        Assert.All(Scenes.Pipes(), p => Assert.InRange(p.transform.position.y, spawner.transform.position.y - spawner.heightoffset, spawner.transform.position.y + spawner.heightoffset));
    }

    [Fact]
    public void PipeMovesLeftAndGoesPastDeadzone()
    {
        Load("Level");
        GameObject pipe = Scenes.Pipes()[0];
        // One Update of 0.5 s moves the pipe from the spawner's x of 0 to -2.5, that is 5 units a
        // second; after 2.5 s more it is at -15 and still there, and the next short step takes it
        // away.
        Engine.Step(0.5f);
        Assert.Equal(-2.5f, pipe.transform.position.x);
        Engine.Step(2.5f);
        Assert.Contains(pipe, Scenes.Pipes());
        Engine.Step(0.02f);
        Assert.DoesNotContain(pipe, Scenes.Pipes());
    }

    [Fact]
    public void PassingGapScoresAndSavesBest()
    {
        LogicscriptV2 logic = LoadLevel();
        PassGap(logic.tweet.GetComponent<Collider2D>());
        Assert.Equal("1", logic.scoretext.text);
        Assert.True(logic.dingsfx.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("Highscore", 0));
        Assert.Equal("1", logic.highscore.text);
    }

    [Fact]
    public void SpaceFlaps()
    {
        Tweetscript tweet = LoadLevel().tweet;
        Engine.Step(0.02f, KeyCode.Space);
        Assert.Equal(Vector2.up * tweet.FlapStrength, tweet.myRigidbody2D.velocity);
        Assert.True(tweet.animator.GetBool("Flap"));
        Assert.True(tweet.flapsound.isPlaying);
        Engine.Step(0.02f, null, KeyCode.Space);
        Assert.False(tweet.animator.GetBool("Flap"));
    }

    [Fact]
    public void HittingPipeEndsRunWithOneFailSound()
    {
        LogicscriptV2 logic = LoadLevel();
        Crash(logic);
        Assert.True(logic.GameOverScreen.activeInHierarchy);
        Assert.True(logic.failedsfx.isPlaying);
        Assert.False(logic.tweet.tweetisalive);
        // The sound is stopped by hand, so that a second collision playing it again would show.
        logic.failedsfx.Stop();
        Crash(logic);
        Assert.False(logic.failedsfx.isPlaying);
    }

    [Fact]
    public void SpaceOnCrashScreenRestarts()
    {
        LogicscriptV2 logic = LoadLevel();
        logic.addscore(1);
        Crash(logic);
        // The step with Space reloads Level; the following step runs Start on the rebuilt scene,
        // whose LogicscriptV2 is a new instance with score 0.
        Engine.Step(0.02f, KeyCode.Space);
        Engine.Step(0.02f);
        LogicscriptV2 restarted = Scenes.Find<LogicscriptV2>();
        Assert.NotSame(logic, restarted);
        Assert.Equal(0, restarted.playerscore);
        Assert.False(restarted.GameOverScreen.activeInHierarchy);
    }

    [Fact]
    public void MilestonesChangeLooks()
    {
        LogicscriptV2 logic = LoadLevel();
        wingaanime wing = Scenes.Find<wingaanime>();
        // The score is set directly and each step lets Update react: at 1 the wing turns blue and
        // the Animator gets Playerscore, at 25 the bird turns blue and the level-up sound plays
        // only once, as the step after Stop shows.
        logic.playerscore = 1;
        Engine.Step(0.02f);
        Assert.Same(wing.blue_tweetwing, wing.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(1, wing.GetComponent<Animator>().GetFloat("Playerscore"));
        logic.playerscore = 25;
        Engine.Step(0.02f);
        Assert.Same(logic.tweet.bluetweet, logic.tweet.GetComponent<SpriteRenderer>().sprite);
        Assert.True(logic.tweet.levelup.isPlaying);
        logic.tweet.levelup.Stop();
        Engine.Step(0.02f);
        Assert.False(logic.tweet.levelup.isPlaying);
    }

    [Fact]
    public void LogicScriptScoresAndEndsWithoutBestScore()
    {
        // LogicScript is added beside LogicscriptV2 and wired by hand; it is expected to score and
        // end the run but save no best score.
        LogicScript logic = LoadLevel().gameObject.AddComponent<LogicScript>();
        logic.scoretext = new GameObject("Score").AddComponent<Text>();
        logic.GameOverScreen = new GameObject("GameOverScreen");
        logic.GameOverScreen.SetActive(false);
        logic.dingsfx = logic.gameObject.AddComponent<AudioSource>();
        logic.failedsfx = logic.gameObject.AddComponent<AudioSource>();
        Engine.Step(0.02f);
        logic.addscore(1);
        Assert.Equal("1", logic.scoretext.text);
        logic.gameOver();
        Assert.True(logic.GameOverScreen.activeInHierarchy);
        Assert.Equal(0, PlayerPrefs.GetInt("Highscore", 0));
    }

    [Fact]
    public void ColliderOffLayer3ScoresNothing()
    {
        LogicscriptV2 logic = LoadLevel();
        // A new GameObject keeps layer 0, unlike the bird on layer 3, so its collider passing the
        // gap scores nothing.
        PassGap(new GameObject("Other").AddComponent<Collider2D>());
        Assert.Equal(0, logic.playerscore);
    }

    [Fact]
    public void DeadBirdNeitherScoresNorFlaps()
    {
        LogicscriptV2 logic = LoadLevel();
        Crash(logic);
        PassGap(logic.tweet.GetComponent<Collider2D>());
        Assert.Equal(0, logic.playerscore);
        Engine.Step(0.02f, KeyCode.Space);
        Assert.Equal(0, logic.tweet.myRigidbody2D.velocity.y);
    }

    /// <summary>
    /// A height of 6.5 either way ends the run within one step and 6 does not, so the band's edge
    /// lies between them.
    /// </summary>
    [Theory]
    [InlineData(6.5f, true)]
    [InlineData(-6.5f, true)]
    [InlineData(6f, false)]
    [InlineData(-6f, false)]
    public void LeavingTheBandCrashes(float height, bool crashed)
    {
        LogicscriptV2 logic = LoadLevel();
        logic.tweet.transform.position = new Vector3(0, height, 0);
        Engine.Step(0.02f);
        Assert.Equal(crashed, logic.GameOverScreen.activeInHierarchy);
        Assert.Equal(!crashed, logic.tweet.tweetisalive);
    }

    [Fact]
    public void SpaceBeforeCrashDoesNotRestart()
    {
        LogicscriptV2 logic = LoadLevel();
        Engine.Step(0.02f, KeyCode.Space);
        Assert.Same(logic, Scenes.Find<LogicscriptV2>());
    }

    [Fact]
    public void ScoreUnderBestKeepsIt()
    {
        // A best of 5 saved before the load outlives a run that scores 1, both in PlayerPrefs and
        // on screen.
        PlayerPrefs.SetInt("Highscore", 5);
        LogicscriptV2 logic = LoadLevel();
        logic.addscore(1);
        Assert.Equal(5, PlayerPrefs.GetInt("Highscore", 0));
        Assert.Equal("5", logic.highscore.text);
    }
}
