// Stand-in for the LeanTween package: scale tweens of a RectTransform with a completion callback.
// The scale goes linearly to its goal over the frames after the call; then the callback runs once.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal RectTransform target;
    internal Vector3 from, to;
    internal float time;
    internal int startFrame;
    internal Action onComplete;

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }
}

public static class LeanTween
{
    internal static List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time)
    {
        LTDescr tween = new LTDescr { target = rectTrans, from = rectTrans.localScale, to = to, time = time, startFrame = Engine.frameCount };
        tweens.Add(tween);
        return tween;
    }

    internal static void update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.startFrame == Engine.frameCount) continue;
            double done = tween.time > 0 ? (Engine.frameCount - tween.startFrame) * Time.deltaTime / tween.time : 1;
            tween.target.localScale = Vector3.Lerp(tween.from, tween.to, (float)done);
            if (done < 1 - 1e-6) continue;
            tweens.Remove(tween);
            try
            {
                tween.onComplete?.Invoke();
            }
            catch (Exception e)
            {
                Engine.log(e);
            }
        }
    }
}
