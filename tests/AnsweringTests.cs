/*
 * Drives the scene by clicking the words of room A and checks what answering changes. A click on
 * Gauche or Droite answers the pair shown in both rooms and moves both to the next pair. The first
 * answer replaces GOOD MORNING/GOOD EVENING with HAPPY/SAD, and later answers set sounds, cursor
 * art and color grading. The eyes start partly shut and open within a second, and a click on
 * anything else leaves the words as they are.
 */
using UnityEngine;
using Xunit;

public class AnsweringTests : GameTest
{
    [Fact]
    public void startHidesFireAndWaterLocksTheCursorAndOpensTheEyes()
    {
        // Here shown is the predicate, so the check passes only when no effect tag finds any
        // object.
        Assert.DoesNotContain(GameScene.effectTags, shown);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.Equal(new[] { "GOOD MORNING", "GOOD EVENING" }, scene.words(scene.roomA));
        Assert.Equal(new[] { "GOOD MORNING", "GOOD EVENING" }, scene.words(scene.roomB));
        float eyelid = scene.transition.paupiere1.rectTransform.localScale.y;
        // The value is strictly between open (0) and shut (550), because the lids are already
        // opening after the constructor's 0.1 s.
        Assert.InRange(eyelid, 1f, 549f);
        scene.run(1f);
        Assert.Equal(0f, scene.transition.paupiere1.rectTransform.localScale.y);
        Assert.Equal(0f, scene.transition.paupiere2.rectTransform.localScale.y);
    }

    [Fact]
    public void aClickOnAWordAnswersItOnceAndElsewhereChangesNothing()
    {
        // The second click comes while the first answer is still being handled
        scene.click("Gauche");
        scene.click("Droite");
        // Only the first click counts, so the words move one step, from GOOD MORNING/GOOD EVENING
        // to HAPPY/SAD rather than to BLUE/PINK.
        scene.run(5f);
        Assert.Equal(new[] { "HAPPY", "SAD" }, scene.words(scene.roomA));
        Assert.Equal(new[] { "HAPPY", "SAD" }, scene.words(scene.roomB));
        Assert.Equal("good_morning", material("MursB"));
        Assert.True(playing("Curseur"));
        Assert.Equal("cursorSelection", scene.cursor.sprite.name);

        // murC is not one of the two words, so the pair stays and the cursor goes back to its base
        // sprite.
        answer("murC");
        Assert.Equal(new[] { "HAPPY", "SAD" }, scene.words(scene.roomA));
        Assert.Equal("cursorBase", scene.cursor.sprite.name);
    }

    [Fact]
    public void thirteenAnswersShowEveryPairInOrder()
    {
        // The ALONE/TOGETHER pair comes three times, and the thirteenth answer leaves both words
        // empty.
        string[][] pairs = {
            new[] { "HAPPY", "SAD" }, new[] { "BLUE", "PINK" }, new[] { "WATER", "FIRE" }, new[] { "ALONE", "TOGETHER" },
            new[] { "CHILDHOOD", "ADULTHOOD" }, new[] { "DREAM", "REALITY" }, new[] { "CAUTION", "DANGER" }, new[] { "ALONE", "TOGETHER" },
            new[] { "ORDER", "DISORDER" }, new[] { "LIBERTY", "CONTROL" }, new[] { "ALONE", "TOGETHER" }, new[] { "LIFE", "DEATH" }, new[] { "", "" } };
        foreach (string[] pair in pairs)
        {
            answer("Gauche");
            Assert.Equal(pair, scene.words(scene.roomA));
            Assert.Equal(pair, scene.words(scene.roomB));
        }
    }

    [Fact]
    public void soundsStartAndPauseWithTheAnswers()
    {
        // The second answer picks HAPPY, so its sound plays and the sad one does not.
        answers("GG", "00");
        Assert.True(playing("Curseur"));
        Assert.True(playing("happy"));
        Assert.False(playing("sad"));
        // The fourth answer picks WATER from WATER/FIRE.
        answers("GG", "00");
        Assert.True(playing("eau ambiance"));
        // After four more answers, the last of them on CAUTION/DANGER, neither water sound is
        // playing.
        answers("GGGG", "0000");
        Assert.False(playing("eau ambiance"));
        Assert.False(playing("eau montee"));
    }

    [Theory]
    [InlineData(1, -50f)]
    [InlineData(0, 100f)]
    public void saturationIsLowOrHighOnceEnabled(int side, float saturation)
    {
        // Six answers leave DREAM/REALITY showing, and color grading stays off until that pair is
        // answered.
        answers("GGGGGG", "000000");
        Assert.False(scene.colorGrading.enabled.value);
        // With Gauche clicked, random side 1 gives saturation -50 and side 0 gives 100.
        answer("Gauche", side);
        Assert.True(scene.colorGrading.enabled.value);
        Assert.Equal(saturation, scene.colorGrading.saturation.value);
    }
}
