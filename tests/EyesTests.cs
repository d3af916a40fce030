/*
 * Checks the eyelid timings of scene.transition, where an eyelid height of 0 is open and 550 is
 * shut. Closing takes 3 s and opening takes 1 s, a blink closes and then reopens, and
 * CloseEyesNextScene loads Fin only after about 3 s.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class EyesTests : GameTest
{
    float eyelid(int which = 1) => (which == 1 ? scene.transition.paupiere1 : scene.transition.paupiere2).rectTransform.localScale.y;

    [Fact]
    public void theEyesOpenCloseAndBlinkOverTime()
    {
        scene.run(1f);
        Assert.Equal(0f, eyelid());

        scene.transition.CloseEyes();
        scene.run(1.5f);
        // Halfway at 1.5 s, so about 183 per second.
        Assert.Equal(275f, eyelid(), 0);
        scene.run(1.5f);
        Assert.Equal(550f, eyelid(2));

        scene.transition.OpenEyes();
        scene.run(0.5f);
        Assert.Equal(275f, eyelid(), 0);
        scene.run(0.5f);
        Assert.Equal(0f, eyelid(2));

        scene.transition.ClinOeil();
        scene.run(3f);
        Assert.Equal(550f, eyelid(2));
        scene.run(1.1f);
        Assert.Equal(0f, eyelid());
        Assert.Equal(0f, eyelid(2));

        // ForceOpenEyes first snaps both lids shut within one frame, then opens them.
        scene.transition.ForceOpenEyes();
        scene.run(1 / 60f);
        Assert.Equal(550f, eyelid());
        scene.run(1.1f);
        Assert.Equal(0f, eyelid(2));

        scene.transition.CloseEyesNextScene();
        scene.run(2.9f);
        Assert.Null(SceneManager.loadedScene);
        scene.run(0.2f);
        Assert.Equal(550f, eyelid());
        Assert.Equal("Fin", SceneManager.loadedScene);
    }
}
