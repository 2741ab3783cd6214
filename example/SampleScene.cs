// Builds the pieces of the start's scene in code, with the values that a scene would hold.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityGame.App.Action.Event;
using UnityGame.App.Action.Gimmick;
using UnityGame.App.Scene;
using UnityGame.Core.UI;
using UnityGame.Touch;

/// <summary>
/// Each builder creates plain GameObjects with the components and private field values that the
/// game scripts expect. It returns the part the start needs to script or watch.
/// </summary>
public static class SampleScene
{
    /// <summary>
    /// The types given become the object's components, and the parent must not be null.
    /// </summary>
    public static GameObject Child(string name, GameObject parent, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.SetParent(parent.transform);
        return go;
    }

    public static Camera Camera()
    {
        // Camera.main looks up the MainCamera tag, and ObservableTouch uses Camera.main to turn
        // the mouse into world space.
        var go = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
        go.transform.position = new Vector3(0, 0, -10);
        return go.GetComponent<Camera>();
    }

    /// <summary> The Stage with three dim star-coin slots. </summary>
    public static Image[] Stage(int stageNo)
    {
        var go = new GameObject("Stage", typeof(Stage)) { tag = "Stage" };
        var slots = new Image[3];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = Child($"StarCoin{i + 1}", go, typeof(Image)).GetComponent<Image>();
            // Each slot starts at alpha 0.3, and the start watches slot 1's alpha for a change.
            slots[i].color = new Color(1, 1, 1, 0.3f);
        }
        // The names are Stage's own serialized fields, _StageNo and _StarCoin.
        go.GetComponent<Stage>().Set("_StageNo", stageNo).Set("_StarCoin", slots);
        return slots;
    }

    public static GameObject Coin(string name)
    {
        var go = new GameObject(name, typeof(GimmickGetCoin));
        var text = Child("Text", go, typeof(TextMesh));
        // The +1 text starts hidden, and the start's watch reports when it is shown.
        text.SetActive(false);
        // _Sprite gets the Sprite child object itself, while _TextMesh and _Effect get components
        // of the other children.
        go.GetComponent<GimmickGetCoin>().Set("_Sprite", Child("Sprite", go, typeof(SpriteRenderer)))
            .Set("_TextMesh", text.GetComponent<TextMesh>())
            .Set("_Effect", Child("Effect", go, typeof(ParticleSystem)).GetComponent<ParticleSystem>());
        return go;
    }

    public static GameObject StarCoin(GimmickStarCoin.Type type)
    {
        var go = new GameObject("StarCoin", typeof(GimmickStarCoin));
        go.GetComponent<GimmickStarCoin>().Set("_Type", type);
        // These children are not assigned to any field; the start finds Sprite by name to read its
        // alpha and whether it is shown.
        Child("Sprite", go, typeof(SpriteRenderer));
        Child("Effect", go, typeof(ParticleSystem));
        return go;
    }

    /// <summary> A fire bar whose bar is 3 high. </summary>
    public static GameObject FireBar(float speed)
    {
        var go = new GameObject("FireBar", typeof(GimmickSpinFire));
        var bar = Child("Bar", go, typeof(SpriteRenderer), typeof(Rigidbody2D)).GetComponent<SpriteRenderer>();
        // A width of 0.3 and a height of 3 set the bar's bounds.
        bar.size = new Vector2(0.3f, 3);
        go.GetComponent<GimmickSpinFire>().Set("_Spirte", bar).Set("_Speed", speed);
        // The bar is returned, not the root; the root is the bar's parent.
        return bar.gameObject;
    }

    /// <summary> A falling floor with its collider off until it settles. </summary>
    public static DropStay Floor(float y, float stopY, float bounceForce, params GameObject[] completeAct)
    {
        var go = new GameObject("Floor", typeof(Rigidbody2D), typeof(DropStay));
        go.transform.position = new Vector3(0, y, 0);
        // The collider is off from the start, and the floor watch shows whether it is on once the
        // body is Static.
        Child("Collider", go, typeof(Collider2D)).GetComponent<Collider2D>().enabled = false;
        // Bounce is on only for a positive force: 300 turns it on with a force of 300, while 0 or
        // less turns it off.
        return go.GetComponent<DropStay>().Set("_StopPosY", stopY).Set("_IsBounce", bounceForce > 0)
            .Set("_AddForceY", bounceForce).Set("_CompleteAct", new List<GameObject>(completeAct));
    }

    public static GameObject TouchSprite<T>(string name, float x, float y) where T : MonoBehaviour
    {
        // ObservableTouch tests presses against this SpriteRenderer's bounds, which are 1 by 1
        // around the given position by default.
        var go = new GameObject(name, typeof(SpriteRenderer), typeof(ObservableTouch), typeof(T));
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary> A canvas 1080 by 1920 whose first child is the backdrop, at alpha 0.5. </summary>
    public static GameObject Canvas()
    {
        var go = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        // UIBase.Awake reads this size into each window's _CanvasSize.
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 1920);
        // The backdrop is built before any window, so it is the canvas's first child, at index 0.
        var bg = Child("PopupBg", go, typeof(RectTransform), typeof(PopupBg));
        Child("Root", bg, typeof(RectTransform), typeof(Image)).GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
        return go;
    }

    /// <summary> A window whose panel is its child named after the class. </summary>
    public static T Window<T>(GameObject canvas) where T : UIBase
    {
        // The window object is named after the class plus Window, so UIBase.Awake does not take
        // the object itself as the panel and finds the child named after the class instead.
        var go = Child(typeof(T).Name + "Window", canvas, typeof(RectTransform), typeof(T));
        Child(typeof(T).Name, go, typeof(RectTransform));
        return go.GetComponent<T>();
    }
}
