using System;
using System.Threading;
using UnityEngine;
using UnityGame.App.Collection;
using UnityGame.App.Network;
using UnityGame.Core;
using UnityGame.Core.Effect;
using Xunit;

public class CoreTests : SceneTest
{
    private class Spark : EffectBase
    {
    }

    [Fact]
    public void InvertedTabHidesWhenActiveAndShowsWhenInactive()
    {
        var tab = new GameObject("Tab", typeof(TabInactive));
        tab.GetComponent<ITab>().Active();
        Assert.False(tab.activeSelf);
        tab.GetComponent<ITab>().Inactive();
        Assert.True(tab.activeSelf);
    }

    [Fact]
    public void ReplyIsFineForOkAloneAndAnErrorFromLockedAccountOn()
    {
        Assert.True(new ApiResult(NetworkStatus.Status.OK).IsFine);
        Assert.False(new ApiResult(NetworkStatus.Status.OK).IsError);
        Assert.False(new ApiResult(NetworkStatus.Status.Retry).IsFine);
        Assert.False(new ApiResult(NetworkStatus.Status.Retry).IsError);
        Assert.True(new ApiResult(NetworkStatus.Status.LockedAccount).IsError);
        Assert.False(new ApiResult(NetworkStatus.Status.LockedAccount).IsFine);
    }

    [Fact]
    public void TimerRestoresWithTheRealTimePassedSinceItsSave()
    {
        var timer = new TimerUnit(40) + 5;
        Assert.Equal(45, timer.Timer);
        Assert.Equal(40, timer - 5f);
        Assert.Equal(55, 100f - timer);
        Assert.True(timer < 46f && 44f < timer && timer > 44f && 46f > timer);
        Engine.Frames(0.2f);
        float lag = TimeManager.Instance.NowTime - timer.Timer;
        long ticks = timer.Save();
        Thread.Sleep(300);
        Engine.Frames(0.5f);
        var loaded = new TimerUnit();
        loaded.Load(ticks);
        Assert.InRange(TimeManager.Instance.NowTime - loaded.Timer - lag, 0.29f, 1f);
    }

    [Fact]
    public void EffectStartsHiddenAndHidesWhenNoParticleIsAlive()
    {
        var effect = new GameObject("Spark", typeof(Spark));
        var particle = SampleScene.Child("Particle", effect, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        bool finished = false;
        effect.GetComponent<Spark>().OnFinished = () => finished = true;
        Engine.Frame();
        Assert.False(effect.activeSelf);
        particle.Play();
        effect.SetActive(true);
        Engine.Frames(0.5f);
        Assert.True(effect.activeSelf);
        Assert.False(finished);
        Engine.Frames(0.6f);
        Assert.False(effect.activeSelf);
        Assert.True(finished);
    }

    [Fact]
    public void GameObjectHelpersFindSetLayerAndSetActiveChild()
    {
        var root = new GameObject("Root");
        var a = SampleScene.Child("A", root);
        var b = SampleScene.Child("B", a);
        a.SetActive(false);
        Assert.Same(b, root.FindObject("B"));
        Assert.Same(root, root.FindObject("Root"));
        Assert.Null(root.FindObject("C"));
        Assert.Null(root.FindEx("B"));
        Assert.Same(b, root.FindEx("A/B"));
        root.SetLayer(5);
        Assert.Equal(5, b.layer);
        root.SetActiveChild(true);
        b.SetActive(false);
        root.SetActiveChild(true);
        Assert.True(a.activeSelf);
        Assert.False(b.activeSelf);
    }

    [Fact]
    public void FindMinAndMaxGiveTheFirstOfTiesAndThrowOnEmptyInput()
    {
        var items = new[] { ("a", 2), ("b", 1), ("c", 1), ("d", 3), ("e", 3) };
        Assert.Equal("b", items.FindMin(x => x.Item2).Item1);
        Assert.Equal("d", items.FindMax(x => x.Item2).Item1);
        Assert.Throws<InvalidOperationException>(() => new int[0].FindMax(x => x));
    }
}
