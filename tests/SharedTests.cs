/*
 * Checks the shared helpers: easing curves, chained tweens, pooled hit effects, and a demo scene
 * that loads two data files. Each test calls them directly or through a new run of a scene, then
 * reads positions, components or printed output.
 */
using System.IO;
using UnityEngine;
using Xunit;
using ZALVALIX;

/// <summary>What the shared pieces do.</summary>
public class SharedTests
{
    [Fact]
    public void EasingsRunFromBToBPlusC()
    {
        Easings[] curves = { new BackEaseIn(), new BackEaseOut(), new BackEaseInOut(), new BackEaseOutIn(), new ExponentialEaseIn(),
            new ExponentialEaseOut(), new ExponentialEaseOutIn(), new ElasticEaseOutIn(), new LinearEaseNone(), new QuadraticEaseOut() };
        foreach (var curve in curves)
        {
            // Calculate(t, b, c, d) must give b = 2 at t = 0 and b + c = 12 at t = d = 4.
            Assert.Equal(2, curve.Calculate(0, 2, 10, 4), 3);
            Assert.Equal(12, curve.Calculate(4, 2, 10, 4), 3);
        }
        // Linear at t = 1 gives 2 + 10 × 1/4 = 4.5.
        Assert.Equal(4.5f, Linear.EaseNone.Calculate(1, 2, 10, 4), 3);
        // Back ease in first dips below its start value.
        Assert.True(new BackEaseIn().Calculate(1, 2, 10, 4) < 2);
        // Quadratic ease out at t = 1 gives -10 × 0.25 × (0.25 - 2) + 2 = 6.375.
        Assert.Equal(6.375f, new QuadraticEaseOut().Calculate(1, 2, 10, 4), 3);
    }

    [Fact]
    public void FluentTweensDelaySkipChainPause()
    {
        Play.New("Climb");
        var target = new GameObject("Target");
        // The 0.5 s delay means nothing has moved after 0.45 s.
        var tween = TweenY.Add(target, 1, 10).Delay(0.5f);
        Player.Wait(0.45f);
        Assert.Equal(0, target.transform.localPosition.y);
        target.PauseTweens();
        // While paused for a second, the target stays below y 1.
        Player.Wait(1);
        Assert.True(target.transform.localPosition.y < 1);
        target.ResumeTweens();
        bool chained = false;
        tween.Then(() => chained = true);
        Player.Wait(1.2f);
        Assert.True(tween.IsComplete && chained);
        Assert.Equal(10, target.transform.localPosition.y);
        int later = 0;
        // A callback added to a finished tween runs at once.
        tween.Then(() => later++);
        Assert.Equal(1, later);
        // Animate(false) jumps straight to the end value of -3.
        TweenY.Add(target, 5, -3).Animate(false);
        Assert.Equal(-3, target.transform.localPosition.y);
    }

    [Fact]
    public void HitEffectsFadePitchAndSpin()
    {
        Play.New("Game");
        var hit = Pool.GetPool<Transform>(PoolList.Hit);
        var light = hit.GetComponent<Light>();
        Player.Frames(2);
        Assert.InRange(light.intensity, 0.5f, 0.99f);
        Assert.InRange(hit.GetComponent<AudioSource>().pitch, 0.9f, 1.1f);
        Player.Wait(0.5f);
        // Half a second in, the light component has been removed.
        Assert.Null(hit.GetComponent<Light>());
        var facing = hit.rotation * Vector3.forward;
        Player.Wait(1);
        // A second later, the z of the forward axis has the opposite sign.
        Assert.Equal(-facing.z, (hit.rotation * Vector3.forward).z, 2);
    }

    [Fact]
    public void FileDemoOpensBothFiles()
    {
        var dir = Directory.CreateTempSubdirectory("game-test").FullName;
        System.IO.File.WriteAllText(Path.Combine(dir, "DataDemo.json"), "{\"gold\":5}");
        System.IO.File.WriteAllText(Path.Combine(dir, "anotherData.json"), "{\"gold\":7}");
        Play.New("Demo", dir);
        // Removing carriage returns lets the two printed values, 5 and then 7, match on any
        // platform.
        Assert.EndsWith("5\n7\n", Play.Output.Replace("\r", ""));
    }
}
