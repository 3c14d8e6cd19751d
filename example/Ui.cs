using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builders for the UI objects the scenes hold, and blank placeholders for the art the scenes
/// would reference (textures, sprites, clips).
/// </summary>
public static class Ui
{
    /// <summary>A RectTransform object under parent (a root when parent is null), stretched over it.</summary>
    public static GameObject Node(string name, Transform parent, params Type[] components)
    {
        var types = new Type[components.Length + 1];
        types[0] = typeof(RectTransform);
        components.CopyTo(types, 1);
        var go = new GameObject(name, types);
        var rt = (RectTransform)go.transform;
        if (parent != null) rt.SetParent(parent, false);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.sizeDelta = Vector2.zero;
        return go;
    }

    public static T Add<T>(string name, Transform parent) where T : Component => Node(name, parent, typeof(T)).GetComponent<T>();

    public static Image Img(string name, Transform parent) => Add<Image>(name, parent);

    public static TMP_Text Label(string name, Transform parent, string text)
    {
        var t = Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>A root screen-space canvas.</summary>
    public static Canvas RootCanvas(string name, bool enabled = true, params Type[] components)
    {
        var all = new Type[components.Length + 1];
        all[0] = typeof(Canvas);
        components.CopyTo(all, 1);
        var canvas = Node(name, null, all).GetComponent<Canvas>();
        canvas.enabled = enabled;
        return canvas;
    }

    /// <summary>A strip along the top of its parent, height units tall.</summary>
    public static RectTransform Top(GameObject go, float height)
    {
        var rt = (RectTransform)go.transform;
        rt.anchorMin = new Vector2(0, 1);
        rt.pivot = new Vector2(0.5f, 1);
        rt.sizeDelta = new Vector2(0, height);
        return rt;
    }

    /// <summary>A Button on go whose onClick calls what the scene's event list names.</summary>
    public static Button OnClick(GameObject go, UnityAction call)
    {
        var button = go.AddComponent<Button>();
        button.onClick.AddListener(call);
        return button;
    }

    public static Texture2D Texture(int width = 4, int height = 4) => new Texture2D(width, height, TextureFormat.RGBA32, false);

    public static Sprite Sprite(string name)
    {
        var sprite = UnityEngine.Sprite.Create(Texture(), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    public static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
}
