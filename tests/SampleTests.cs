using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityGame.App.Sample;
using UnityGame.Core.UI;
using Xunit;

public class SampleTests : SceneTest
{
    [Fact]
    public void DragFollowsThePointerOnIgnoreRaycastUntilAFrameAfterRelease()
    {
        SampleScene.Camera();
        var drag = SampleScene.TouchSprite<SampleDrag>("Drag", 0, 0);
        var render = drag.GetComponent<SpriteRenderer>();
        var stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        Engine.Frame();
        Pointer(2, 2, true);
        Pointer(3, 3, true);
        Pointer(3, 3, false);
        Assert.Equal(0, drag.transform.position.x);
        Pointer(0.2f, 0.1f, true);
        Pointer(1.2f, 2.1f, true);
        Assert.Equal(1, drag.transform.position.x, 3);
        Assert.Equal(2, drag.transform.position.y, 3);
        Assert.Equal(2, drag.layer);
        Assert.Equal(1, render.sortingOrder);
        Pointer(1.2f, 2.1f, false);
        Assert.Equal(2, drag.layer);
        Engine.Frame();
        Console.SetOut(stdout);
        Assert.Equal(0, drag.layer);
        Assert.Equal(0, render.sortingOrder);
        Assert.Equal(new[] { "OnTouchDown Drag", "OnDragEnd Drag", "OnTouchUp Drag" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void SwipeMovesTheSpriteToThatScreenEdgeAndANewSwipeCancelsTheLast()
    {
        SampleScene.Camera();
        var swipe = SampleScene.TouchSprite<SampleSwipe>("Swipe", 0, 0).transform;
        Engine.Frame();
        Pointer(0, 0, true);
        Pointer(0.3f, 0.3f, true);
        Pointer(0.3f, 0.3f, false);
        Engine.Frames(0.6f);
        Assert.Equal(0, swipe.position.y);
        Pointer(0, 0, true);
        Pointer(0.2f, 1, false);
        Engine.Frames(0.6f);
        Assert.Equal(4.5f, swipe.position.y, 3);
        Assert.Equal(0, swipe.position.x);
        Pointer(0, 4.5f, true);
        Pointer(-1, 4.3f, false);
        Engine.Frames(0.2f);
        Pointer(swipe.position.x, 4.5f, true);
        Pointer(swipe.position.x, 3.5f, false);
        var x = swipe.position.x;
        Engine.Frames(0.6f);
        Assert.Equal(x, swipe.position.x);
        Assert.Equal(-4.5f, swipe.position.y, 3);
    }

    [Fact]
    public void Fill3SlidesInFromACanvasHeightAboveAndBackOutWithNoBackdrop()
    {
        var canvas = SampleScene.Canvas();
        var fill = SampleScene.Window<SampleFill3>(canvas);
        var rect = fill.transform.Find("SampleFill3").GetComponent<RectTransform>();
        Engine.Frame();
        fill.Open();
        Assert.Equal(1920, rect.anchoredPosition.y);
        Engine.Frames(0.1f);
        Assert.InRange(rect.anchoredPosition.y, 1, 1919);
        Engine.Frames(0.12f);
        Assert.Equal(0, rect.anchoredPosition.y);
        Assert.False(canvas.transform.Find("PopupBg/Root").gameObject.activeSelf);
        fill.Close();
        Engine.Frames(0.1f);
        Assert.True(fill.IsShow);
        Engine.Frames(0.12f);
        Assert.False(fill.IsShow);
        Assert.False(rect.gameObject.activeSelf);
        Assert.Equal(1920, rect.anchoredPosition.y);
    }

    [Fact]
    public void Popup2GrowsInAndShrinksOutBeforeItCloses()
    {
        var popup = SampleScene.Window<SamplePopup2>(SampleScene.Canvas());
        var panel = popup.transform.Find("SamplePopup2");
        Engine.Frame();
        popup.Open();
        Engine.Frames(0.1f);
        Assert.InRange(panel.localScale.x, 0.1f, 0.9f);
        Engine.Frames(0.3f);
        Assert.Equal(1, panel.localScale.x);
        popup.Close();
        Engine.Frames(0.1f);
        Assert.True(popup.IsShow);
        Engine.Frames(0.3f);
        Assert.False(popup.IsShow);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void PopupAdOpensAndClosesWithNoAnimationTime()
    {
        var ad = SampleScene.Window<SamplePopupAd>(SampleScene.Canvas());
        Engine.Frame();
        ad.Open();
        Engine.Frame();
        Assert.Equal(1, ad.transform.Find("SamplePopupAd").localScale.x);
        ad.Close();
        Engine.Frame();
        Assert.False(ad.IsShow);
    }

    [Fact]
    public void BackdropSitsJustBelowTheTopmostWindowThatWantsItWithThatWindowsAlpha()
    {
        var canvas = SampleScene.Canvas();
        var mask = SampleScene.Window<UIBase>(canvas);
        var popup = SampleScene.Window<SamplePopup2>(canvas);
        var fill = SampleScene.Window<SampleFill3>(canvas);
        var bg = canvas.transform.Find("PopupBg");
        var image = bg.Find("Root").GetComponent<Image>();
        Engine.Frame();
        Assert.False(image.gameObject.activeSelf);
        mask.Open();
        fill.Open();
        Engine.Frame();
        Assert.True(image.gameObject.activeSelf);
        Assert.Equal(0.5f, image.color.a);
        popup.Open();
        Engine.Frame();
        Assert.Equal(popup.SiblingIndex - 1, bg.GetSiblingIndex());
        Assert.Equal(1 / 255f, image.color.a);
        popup.Close();
        Engine.Frames(0.4f);
        Assert.Equal(mask.SiblingIndex - 1, bg.GetSiblingIndex());
        Assert.Equal(0.5f, image.color.a);
        mask.Close();
        Engine.Frames(0.4f);
        Assert.False(image.gameObject.activeSelf);
    }
}
