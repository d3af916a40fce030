using UnityEngine;
using Xunit;

// The engine's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's scene anew and answers as the player would.
public abstract class GameTest
{
    protected GameScene scene = new GameScene();

    protected GameTest()
    {
        scene.run(0.1f);
    }

    // Seeds the random side so that its next pick is side (the first Range(0, 2) of seed 1 is 0,
    // of seed 0 is 1), clicks the word of room A and runs 5 seconds.
    protected void answer(string word, int side = 0, float seconds = 5f)
    {
        Random.InitState(side == 0 ? 1 : 0);
        scene.click(word);
        scene.run(seconds);
    }

    // One answer for each letter: G for Gauche, D for Droite, with the random side's picks.
    protected void answers(string words, string sides)
    {
        for (int i = 0; i < words.Length; i++)
            answer(words[i] == 'G' ? "Gauche" : "Droite", sides[i] - '0');
    }

    protected static bool shown(string tag) => GameObject.FindGameObjectsWithTag(tag).Length > 0;

    protected static string material(string tag) => GameObject.FindGameObjectsWithTag(tag)[0].GetComponent<Renderer>().material.name;

    protected bool playing(string sound) => System.Array.Find(scene.audioManager.sounds, s => s.name == sound).source.isPlaying;

    protected static void near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
}
