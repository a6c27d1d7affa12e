// The host's side for the DanSoul window: what the engine and the window's prefab provide.
using haxe.lang;
using UnityEngine;

public static class Host
{
    public static readonly string[] DanSoulStats = { "Attack", "Defence", "QiXue", "Speed" };

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>A tile sprite on a mesh, as the prefabs hold them, on a 1024 px sheet.</summary>
    public static The_2D_Tile_Sprite_MeshUV Sprite(GameObject obj)
    {
        obj.AddComponent<MeshFilter>();
        obj.AddComponent<MeshRenderer>();
        The_2D_Tile_Sprite_MeshUV sprite = obj.AddComponent<The_2D_Tile_Sprite_MeshUV>();
        sprite.SpriteHeight = 20;
        sprite.TextureWidth = 1024;
        sprite.TextureHeight = 1024;
        return sprite;
    }

    /// <summary>The data of a window event, as the logic side posts it.</summary>
    public static DynamicObject Event(string thingsName, object param)
    {
        DynamicObject evt = new DynamicObject();
        Reflect.setField(evt, "EventThingsName", thingsName);
        Reflect.setField(evt, "EventParam", param);
        return evt;
    }

    /// <summary>Two clips of the window, the hide clip being the default one.</summary>
    public static Animation WindowAnimation(GameObject window, string show, string hide)
    {
        Animation animation = window.AddComponent<Animation>();
        animation.AddClip(new AnimationClip { length = 0.4f }, show);
        animation.clip = new AnimationClip { length = 0.6f };
        animation.AddClip(animation.clip, hide);
        return animation;
    }

    /// <summary>
    /// The DanSoul window as its prefab holds it, built inactive so that a caller can set it up
    /// before activating it.
    /// </summary>
    public static GameObject DanSoulWindow()
    {
        GameObject window = new GameObject("DanSoul(Clone)");
        window.SetActive(false);
        window.AddComponent<DanSoul>();
        window.AddComponent<DanSoul_ShowCloseWin>();
        WindowAnimation(window, "Windows_Show", "Windows_Hide");
        foreach (string stat in DanSoulStats)
        {
            Child(window, stat + "_Lv_Title").AddComponent<TextMesh>();
            Child(window, stat + "_Progress_Num").AddComponent<TextMesh>();
            Sprite(Child(window, stat + "_Progress_Bar"));
        }
        foreach (string button in new[] { "AttackView", "DefenceView", "QixueView", "SpeedView", "Close" })
        {
            Child(window, button).AddComponent<DanSoul_OnClick>().ButtonName = button;
        }
        GameObject tip = Child(window, "DanSoul_Tip");
        tip.transform.localPosition = new Vector3(-1000, -1000, -1000);
        tip.AddComponent<DanSoul_Tip_Init>();
        GameObject label = Child(tip, "DanSoul_Des_instruct_equip_drug_tips");
        label.AddComponent<TextMesh>();
        label.AddComponent<ColorTextMain>();
        Child(tip, "TipHide").AddComponent<DanSoul_OnClick>().ButtonName = "TipHide";
        return window;
    }
}
