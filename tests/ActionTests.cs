using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityGame.App.Action.Event;
using UnityGame.App.Action.Gimmick;
using UnityGame.App.Manager;
using UnityGame.Core;
using Xunit;

public class ActionTests : SceneTest
{
    [Fact]
    public void FloorIsPushedUpOnceThenSettlesAndSendsTheEventOnce()
    {
        var coin = SampleScene.Coin("Coin");
        var floor = SampleScene.Floor(3, -2, 300, coin, null);
        var body = floor.GetComponent<Rigidbody2D>();
        var collider = floor.GetComponentInChildren<Collider2D>();
        int pushes = 0;
        for (int i = 0; i < 200 && body.bodyType == RigidbodyType2D.Dynamic; i++)
        {
            bool falling = body.velocity.y <= 0;
            Engine.Frame();
            if (falling && body.velocity.y > 0) pushes++;
            if (body.bodyType == RigidbodyType2D.Dynamic) Assert.False(collider.enabled);
        }
        Engine.Frames(1);
        Assert.Equal(1, pushes);
        Assert.Equal(RigidbodyType2D.Static, body.bodyType);
        Assert.Equal(-2, floor.transform.position.y);
        Assert.True(collider.enabled);
        Assert.Equal(1, SaveManager.Instance.Game.Coin);
    }

    [Fact]
    public void DestroyComponentRemovesEveryComponentOfThatNameAndSkipsNullTargets()
    {
        var target = new GameObject("Target", typeof(Collider2D), typeof(Collider2D), typeof(SpriteRenderer));
        var destroy = new GameObject("Destroy", typeof(EventDestroyComponent));
        destroy.GetComponent<EventDestroyComponent>().Set("_Target", new List<GameObject> { null, target }).Set("_ClassName", "Collider2D");
        destroy.SendEvent();
        Assert.Empty(target.GetComponents<Collider2D>());
        Assert.NotNull(target.GetComponent<SpriteRenderer>());
    }

    [Fact]
    public void SendMessageReachesTheNamedClassAndSkipsWhatDoesNotFit()
    {
        var coin = SampleScene.Coin("Coin");
        var send = new GameObject("Send", typeof(EventSendMessage));
        send.GetComponent<EventSendMessage>().Set("_SendList", new List<EventSendMessage.Send>
        {
            new EventSendMessage.Send { _TargetList = new List<GameObject> { null, new GameObject("Other"), coin }, _ClassName = "GimmickGetCoin", _MethodName = "OnReceive", _Parameter = EventSendMessage.Parameter.INT, _IntValue = 5 },
            new EventSendMessage.Send { _TargetList = new List<GameObject> { coin }, _ClassName = "GimmickGetCoin" },
            new EventSendMessage.Send { _TargetList = new List<GameObject> { coin }, _ClassName = "DropStay", _MethodName = "OnReceive" },
        });
        send.SendEvent();
        Assert.Equal(1, SaveManager.Instance.Game.Coin);
    }

    [Fact]
    public void CoinCountsOneSavedAtOnceAndItsTextRisesAndFades()
    {
        var coin = SampleScene.Coin("Coin");
        var text = coin.transform.Find("Text");
        Engine.Frame();
        coin.SendEvent();
        Assert.Contains("\"Coin\":1", File.ReadAllText(SavePath));
        Assert.False(coin.transform.Find("Sprite").gameObject.activeSelf);
        Assert.True(coin.GetComponentInChildren<ParticleSystem>().IsAlive());
        Engine.Frames(0.9f);
        Assert.True(text.gameObject.activeSelf);
        Engine.Frames(0.2f);
        Assert.Equal(1.5f, text.position.y, 3);
        Assert.Equal(0, text.GetComponent<TextMesh>().color.a, 3);
        Assert.False(text.gameObject.activeSelf);
    }

    [Fact]
    public void FireBarTurnsAtItsSpeedAboutItsCentreOfMass()
    {
        var bar = SampleScene.FireBar(90);
        Engine.Frames(1);
        Assert.Equal(0, bar.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(90, bar.transform.eulerAngles.z, 2);
        // (0, -1.5) in the bar's own frame stays where it was.
        Assert.Equal(-1.5f, bar.transform.position.x, 3);
        Assert.Equal(-1.5f, bar.transform.position.y, 3);
    }

    [Fact]
    public void StarCoinIsSavedOnceAndStartsTranslucentAfterARestart()
    {
        var slots = SampleScene.Stage(2);
        var star = SampleScene.StarCoin(GimmickStarCoin.Type.Two);
        var sprite = star.transform.Find("Sprite");
        Engine.Frame();
        star.SendEvent();
        Assert.True(star.GetComponentInChildren<ParticleSystem>().IsAlive());
        Assert.Equal(1, slots[1].color.a);
        Assert.Contains("{\"StarCoin\":[1]}", File.ReadAllText(SavePath));
        Engine.Frames(0.5f);
        Assert.NotEqual(0, sprite.eulerAngles.y);
        Engine.Frames(0.7f);
        Assert.False(sprite.gameObject.activeSelf);
        Assert.Equal(2, sprite.position.y, 3);
        Assert.Equal(0, sprite.GetComponent<SpriteRenderer>().color.a, 3);

        Engine.Clear();
        slots = SampleScene.Stage(2);
        star = SampleScene.StarCoin(GimmickStarCoin.Type.Two);
        Engine.Frame();
        Assert.Equal(1, slots[1].color.a);
        Assert.Equal(0.4f, star.transform.Find("Sprite").GetComponent<SpriteRenderer>().color.a);
        star.SendEvent();
        Assert.False(star.GetComponentInChildren<ParticleSystem>().IsAlive());
        Assert.Equal(new[] { 1 }, SaveManager.Instance.Game.Stage[2].StarCoin);
    }
}
