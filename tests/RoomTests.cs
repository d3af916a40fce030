/*
 * Runs the scene through all thirteen answers and checks how each one reshapes the rooms, the
 * characters and the camera, and how the last answer ends the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class RoomTests : GameTest
{
    [Fact]
    public void eachAnswerChangesTheRooms()
    {
        Camera camera = scene.mainCamera.GetComponent<Camera>();
        // The first answer, with side 1, puts good_morning on room B's walls and good_evening on
        // room A's.
        answer("Gauche", 1);
        Assert.Equal("good_morning", material("MursB"));
        Assert.Equal("good_morning", material("MurBmilieu"));
        Assert.Equal("good_evening", material("MursA"));
        Assert.Equal("good_evening", material("MurAmilieu"));
        answers("GD", "00");
        Assert.Equal("pink", material("MurBmilieu"));
        Assert.Equal("blue", material("MursA"));
        // FIRE with side 1 shows calm fires in both rooms but no ocean and no raging fire.
        answer("Droite", 1);
        Assert.True(shown("Feu") && shown("Feu calme") && shown("Feu B") && shown("Feu calme B"));
        Assert.False(shown("OceanA") || shown("OceanB") || shown("Feu dechaine"));
        answer("Gauche");
        Assert.Equal("glass", material("MurAmilieu"));
        Assert.Equal("glass", material("MurBmilieu"));
        // ADULTHOOD with side 0 doubles B, halves A's width and depth, and widens the view to 90
        // degrees.
        answer("Droite", 0);
        near(new Vector3(2, 2, 2), scene.playerB.transform.localScale);
        near(new Vector3(0.5f, 1, 0.5f), scene.playerA.transform.localScale);
        Assert.Equal(90f, camera.fieldOfView, 3);
        answer("Gauche");
        Assert.True(scene.mainCamera.GetComponent<SaturationScript>().enabled);
        answer("Droite", 1);
        Assert.True(shown("Feu dechaine") && shown("Feu dechaine B"));
        Assert.False(scene.playerA.GetComponent<FirstPersonController>().movementAllowed);
        answer("Gauche", 0);
        Assert.True(scene.playerA.GetComponent<FirstPersonController>().movementAllowed);
        // DISORDER flips B's y and z scale, keeping the doubled x, and raises B to a height of
        // 7.2.
        answer("Droite", 0);
        near(new Vector3(2, -2, -2), scene.playerB.transform.localScale);
        Assert.Equal(7.2f, scene.playerB.transform.position.y, 3);
        // CONTROL resizes both rooms, halves B's height to 3.6 and puts A at (0, 1, 0).
        answer("Droite", 0);
        near(new Vector3(10, 2, 4), scene.roomB.transform.localScale);
        near(new Vector3(10, 2, 12), scene.roomA.transform.localScale);
        Assert.Equal(3.6f, scene.playerB.transform.position.y, 3);
        near(new Vector3(0, 1, 0), scene.playerA.transform.position);
        answer("Gauche");
        Assert.False(scene.walls[1] || scene.walls[3]);
        Assert.True(scene.walls[0] && scene.walls[2]);
        // DEATH is checked after only one second, by which time B is already below the floor with
        // its collider off.
        answer("Droite", 0, 1f);
        Assert.True(scene.playerB.transform.position.y < 0);
        Assert.False(scene.playerB.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void theTenthAnswerCanMirrorTheCameraAndFlipTheWords()
    {
        Camera camera = scene.mainCamera.GetComponent<Camera>();
        answers("GGGGGGGGG", "000000000");
        // The projection is not mirrored before the tenth answer. ORDER with side 1 negates m00,
        // which mirrors the image sideways, and turns every Text object upside down without
        // inverting culling.
        Assert.True(camera.projectionMatrix.m00 > 0);
        answer("Gauche", 1);
        Assert.True(camera.projectionMatrix.m00 < 0);
        Assert.False(GL.invertCulling);
        foreach (GameObject text in GameObject.FindGameObjectsWithTag("Text"))
            Assert.True(text.transform.localScale.y < 0);
        answer("Gauche");
        Assert.Equal(new[] { "ALONE", "TOGETHER" }, scene.words(scene.roomA));
    }

    [Theory]
    [InlineData(0, "Fin")]
    [InlineData(1, "FinMort")]
    public void theLastAnswerEndsTheGame(int side, string ending)
    {
        answers("GGGGGGGGGGGG", "000000000000");
        // LIFE/DEATH is answered with only 4.9 s run, before any scene loads. Side 1 also drops A
        // below -50, and 3.2 s more shut the eyes and load the ending.
        answer("Gauche", side, 4.9f);
        Assert.Null(SceneManager.loadedScene);
        Assert.Equal(side == 1, (bool)scene.murC);
        Assert.Equal(side == 1, scene.playerA.transform.position.y < -50);
        scene.run(3.2f);
        Assert.Equal(550f, scene.transition.paupiere1.rectTransform.localScale.y);
        Assert.Equal(ending, SceneManager.loadedScene);
    }
}
