// The start: does Unity's part for one scene. It builds the scene in code, plays it for a few
// seconds of game time with a scripted drag and swipe and each window opened and closed, and
// prints what happens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityGame.App.Action.Event;
using UnityGame.App.Action.Gimmick;
using UnityGame.App.Manager;
using UnityGame.App.Sample;

// Prints the path that SaveManager reads GameData from and writes it to, because coins and star
// coins already in that file show up in the watches below.
Console.WriteLine($"save file: {System.IO.Path.Combine(Application.persistentDataPath, "save.json")}");
var cam = SampleScene.Camera();
// Stage 1 is the save entry that the star-coin watch reads as Stage[1]; Stage's Awake adds that
// entry.
var slots = SampleScene.Stage(1);
var coin = SampleScene.Coin("Coin");
var coin2 = SampleScene.Coin("Coin2");
var star = SampleScene.StarCoin(GimmickStarCoin.Type.One);
var starSprite = star.transform.Find("Sprite").GetComponent<SpriteRenderer>();
// FireBar returns the bar child, so its parent is the object that holds GimmickSpinFire. That
// parent is what the destroy event targets and what the fire-bar watch checks.
var bar = SampleScene.FireBar(90);
var fireBar = bar.transform.parent.gameObject;

var send = new GameObject("SendMessage", typeof(EventSendMessage));
// The send list names coin2, the class GimmickGetCoin and the method OnReceive; the watch on coin
// 2's sprite shows the result. The string is the serialized field's name.
send.GetComponent<EventSendMessage>().Set("_SendList", new List<EventSendMessage.Send>
{
    new EventSendMessage.Send { _TargetList = new List<GameObject> { coin2 }, _ClassName = "GimmickGetCoin", _MethodName = "OnReceive" },
});
var destroy = new GameObject("DestroyComponent", typeof(EventDestroyComponent));
// The destroy event names the fire-bar root and the class GimmickSpinFire, and the fire-bar watch
// reports when that component is gone.
destroy.GetComponent<EventDestroyComponent>().Set("_Target", new List<GameObject> { fireBar }).Set("_ClassName", "GimmickSpinFire");

// The floor starts at y=3, is set to stop at y=-2 with a bounce force of 300, and gets coin, star,
// send and destroy as its completion list, in that order.
var floor = SampleScene.Floor(3, -2, 300, coin, star, send, destroy).gameObject;
var floorBody = floor.GetComponent<Rigidbody2D>();
var floorCollider = floor.GetComponentInChildren<Collider2D>();

// Each touch sprite is 1 by 1 around its position. The drag sprite therefore covers x from -1.5 to
// -0.5 and y from 0.5 to 1.5, which is where the press at frame 10 lands.
var drag = SampleScene.TouchSprite<SampleDrag>("DragSprite", -1, 1);
var swipe = SampleScene.TouchSprite<SampleSwipe>("SwipeSprite", 1, 1);

var canvas = SampleScene.Canvas();
var popupBg = canvas.transform.Find("PopupBg");
var bgImage = popupBg.Find("Root").GetComponent<Image>();
var fill = SampleScene.Window<SampleFill3>(canvas);
var popup = SampleScene.Window<SamplePopup2>(canvas);
var ad = SampleScene.Window<SamplePopupAd>(canvas);

// The script uses world units. The camera turns them into screen pixels for the mouse, and
// ObservableTouch turns them back through Camera.main.
System.Action Pointer(float x, float y, bool pressed) => () => Input.SetMouse(cam.WorldToScreenPoint(new Vector3(x, y, 0)), pressed);
System.Action Print(string label, Func<object> value) => () => Console.WriteLine($"{Time.time:0.00}s {label}: {value()}");
// Keys are frame numbers. Frames 10 to 13 drag from (-0.8, 1.1) to (0.2, 0.1), a move of (1, -1)
// that also counts as a swipe down. Frames 30 to 32 swipe the swipe sprite up by 1. Frames 62 to
// 64 press at (1, 4.5) and swipe left by 1; that press touches the swipe sprite only if the sprite
// has moved there. The windows open and close from frame 100 on.
var script = new Dictionary<int, System.Action>
{
    [2] = Print("star coin alpha", () => starSprite.color.a),
    [10] = Pointer(-0.8f, 1.1f, true),
    [11] = Pointer(-0.3f, 0.6f, true),
    [12] = Pointer(0.2f, 0.1f, true),
    [13] = Pointer(0.2f, 0.1f, false),
    [30] = Pointer(1, 1, true),
    [31] = Pointer(1, 2, true),
    [32] = Pointer(1, 2, false),
    [60] = Print("swipe sprite", () => swipe.transform.position),
    [62] = Pointer(1, 4.5f, true),
    [63] = Pointer(0, 4.5f, true),
    [64] = Pointer(0, 4.5f, false),
    [95] = Print("swipe sprite", () => swipe.transform.position),
    [96] = Print("fire bar angle", () => bar.transform.eulerAngles.z),
    [100] = fill.Open,
    [130] = fill.Close,
    [160] = popup.Open,
    [180] = ad.Open,
    [200] = ad.Close,
    [220] = popup.Close,
};
// Each watch turns the current state into text, and the loop prints a line only when that text
// changes.
var watches = new (string Label, Func<object> Value)[]
{
    ("floor", () => floorBody.bodyType == RigidbodyType2D.Static ? $"stopped at y={floor.transform.position.y:0.00}, collider {floorCollider.enabled}" : floorBody.velocity.y > 0 ? "pushed up" : "falling"),
    ("fire bar", () => fireBar.GetComponent<GimmickSpinFire>() ? "turned by GimmickSpinFire" : "GimmickSpinFire destroyed"),
    ("coins", () => SaveManager.Instance.Game.Coin),
    ("coin +1 text", () => coin.transform.Find("Text").gameObject.activeSelf ? "shown" : "hidden"),
    ("coin 2 sprite", () => coin2.transform.Find("Sprite").gameObject.activeSelf ? "shown" : "hidden"),
    ("star coins of stage 1", () => string.Join(",", SaveManager.Instance.Game.Stage[1].StarCoin)),
    ("star coin slot 1 alpha", () => slots[0].color.a),
    ("star coin sprite", () => starSprite.gameObject.activeSelf ? "shown" : "hidden"),
    ("drag sprite", () => $"{drag.transform.position} layer {drag.layer} order {drag.GetComponent<SpriteRenderer>().sortingOrder}"),
    ("SampleFill3", () => fill.IsShow ? "open" : "closed"),
    ("SamplePopup2", () => popup.IsShow ? "open" : "closed"),
    ("SamplePopupAd", () => ad.IsShow ? "open" : "closed"),
    ("backdrop", () => bgImage.gameObject.activeSelf ? $"shown at index {popupBg.GetSiblingIndex()}, alpha {bgImage.color.a:0.000}" : "hidden"),
};
var last = new Dictionary<string, string>();
for (int frame = 1; frame <= 260; frame++)
{
    // A frame's scripted action runs before Engine.Frame, so that frame's updates already see the
    // new pointer state.
    if (script.TryGetValue(frame, out var action)) action();
    Engine.Frame();
    foreach (var (label, value) in watches)
    {
        var text = value().ToString();
        // On the first frame last is empty, so every watch prints its starting value once.
        if (last.TryGetValue(label, out var old) && old == text) continue;
        last[label] = text;
        Console.WriteLine($"{Time.time:0.00}s {label}: {text}");
    }
}
