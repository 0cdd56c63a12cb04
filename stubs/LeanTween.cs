// Stand-in for the LeanTween tweening library: moveX over game time, at once for a time of 0.
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
    static readonly List<(RectTransform rect, float from, float to, double start, float time)> tweens =
        new List<(RectTransform, float, float, double, float)>();

    public static void moveX(RectTransform rectTrans, float to, float time)
    {
        tweens.RemoveAll(t => t.rect == rectTrans);
        if (time <= 0) SetX(rectTrans, to);
        else tweens.Add((rectTrans, rectTrans.anchoredPosition.x, to, EngineLoop.time, time));
    }

    static void SetX(RectTransform rect, float x) => rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y);

    /// <summary>Called by the frame loop.</summary>
    internal static void Update()
    {
        foreach (var t in tweens.ToArray())
        {
            float done = System.Math.Min(1, (float)((EngineLoop.time - t.start) / t.time));
            SetX(t.rect, t.from + (t.to - t.from) * done);
            if (done >= 1) tweens.Remove(t);
        }
    }
}
