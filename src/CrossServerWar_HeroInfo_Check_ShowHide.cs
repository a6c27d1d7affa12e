/*
 * A Unity panel that shows a hero lineup for the cross-server war screen, filled from notification
 * payloads. Awake registers two observers and caches the CrossServerWar_Data component and the
 * current click layer. A "HeroInfoInit" notification fills the panel, plays the show clip, sets
 * the click layer to 4 and then hides the loading indicator. A "Show" notification replays the
 * show clip, while "Hide" starts a coroutine that plays the hide clip, restores the cached click
 * layer and destroys the panel. Each fighter is a positional array: the entry whose index 2 equals
 * 1 fills slot HeadMap0, and the others fill HeadMap1 onward in payload order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using haxe.lang;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class CrossServerWar_HeroInfo_Check_ShowHide : UnityEngine.MonoBehaviour
{
    public string clickName;
    /// <summary>
    /// Supplies text materials, portrait cells, mesh UV setting and the loading indicator. It is
    /// set once in Awake and used by every later step.
    /// </summary>
    private CrossServerWar_Data csw_data;
    /// <summary>
    /// Click layer in force before this panel opened. destroyMyself writes it back after the panel
    /// has raised the layer to 4.
    /// </summary>
    private int currentClickLayer;

    // Awake is called when the script instance is being loaded.
    public virtual void Awake()
    {
        // Observers are registered by method name, so renaming either handler requires changing
        // these strings too.
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HeroInfoCheckShowClose");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HeroInfoCheckInit");
        // If no object has exactly this name, Find returns null and this line throws.
        csw_data = (CrossServerWar_Data)GameObject.Find("CrossServerWar(Clone)").GetComponent(typeof(CrossServerWar_Data));
        // Read here, before showMyself sets the layer to 4, so the value saved is the earlier
        // layer.
        currentClickLayer = ClickLayer.NowClickLayer;
    }

    public virtual void on_HeroInfoCheckShowClose(Notification e)
    {
        // Only "Show" and "Hide" are handled; any other EventThingsName is ignored.
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Show"))
        {
            animation.Play("Battle_Array_Hero_Info_Page_Show");
            ClickLayer.NowClickLayer = 4;
        }
        else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Hide"))
            StartCoroutine(destroyMyself());
    }

    public virtual IEnumerator on_HeroInfoCheckInit(Notification e)
    {
        // As an iterator, this body runs only when the returned enumerator is stepped. The 0.2 s
        // wait therefore holds only if the caller runs it as a coroutine.
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "HeroInfoInit"))
        {
            initHeroInfo(Reflect.field(e.data, "EventParam"));
            showMyself();
            yield return new WaitForSeconds(0.2f);
            csw_data.showHideLoading("Hide");
        }
    }

    private static Array asArray(object value)
    {
        // Values that are already arrays pass through unchanged; anything else goes through the
        // Boo runtime coercion.
        return (Array)(value is Array ? value : RuntimeServices.Coerce(value, typeof(Array)));
    }

    public virtual void initHeroInfo(object ev)
    {
        int fighterNum = default(int);
        Transform targetInfo = null;
        TextMesh textM = null;
        The_2D_Tile_Sprite_MeshUV fighterImg = null;
        UnityEngine.Vector2 position = default(UnityEngine.Vector2);
        string Str = null;
        int lv = default(int);
        int i = default(int);
        int j = default(int);
        // "heroinfo" holds one array per fighter. Indexes read are 0 (gender key), 1 (name text),
        // 2 (slot flag), 3 (star count), 4 (color code), 5 (strengthen), 6 (level), 7 (fight), 8
        // (profession), 9 (soul key) and 10 (portrait JSON).
        object array = Reflect.field(ev, "heroinfo");
        fighterNum = HxArray.getLength(asArray(array));
        i = 0;
        for (; i < fighterNum; i++)
        {
            object fighter = HxArray.getChildByIndex(asArray(array), i);
            // Every entry flagged 1 writes into HeadMap0. If several are flagged, the last one's
            // text wins, while its star icons add to the earlier ones.
            if (RuntimeServices.EqualityOperator(HxArray.getChildByIndex(asArray(fighter), 2), 1))
            {
                targetInfo = this.transform.Find("HeadMap0" + "/" + "Battle_Array_Hero_Info_Name");
                targetInfo.renderer.material = csw_data.get_text_color(RuntimeServices.UnboxInt32(HxArray.getChildByIndex(asArray(fighter), 4)));
                textM = (TextMesh)targetInfo.GetComponent(typeof (TextMesh));
                textM.text = (string)RuntimeServices.Coerce(HxArray.getChildByIndex(asArray(fighter), 1), typeof(string));
                // Concatenating with "" turns a null element into "", so a missing soul key falls
                // into the gender branch below.
                Str = HxArray.getChildByIndex(asArray(fighter), 9) + "";
                int[] Arr = null;
                // An empty key or "SIMING" takes the portrait cell from the gender key; any other
                // key takes it from the soul key. Either way, Arr must hold at least two values.
                if (""== Str  ||  "SIMING" == Str)
                {
                    Arr = csw_data.get_gender_pic((string)RuntimeServices.Coerce(HxArray.getChildByIndex(asArray(fighter), 0), typeof(string)));
                }
                else
                {
                    Arr = csw_data.set_soul_pic(Str);
                }
                fighterImg = (The_2D_Tile_Sprite_MeshUV)this.transform.Find("HeadMap0" + "/" + "Battle_Array_Hero_Info_Head_Bmp").GetComponent(typeof (The_2D_Tile_Sprite_MeshUV));
                fighterImg.SpriteX = Arr[0];
                fighterImg.SpriteY = Arr[1];
                fighterImg.set_mesh_uv();
                textM = (TextMesh)this.transform.Find("HeadMap0" + "/" + "Battle_Array_Hero_Info_Fight").GetComponent(typeof (TextMesh));
                textM.text = "战斗力： " + HxArray.getChildByIndex(asArray(fighter), 7);
                textM = (TextMesh)this.transform.Find("HeadMap0" + "/" + "Battle_Array_Hero_Info_Level").GetComponent(typeof (TextMesh));
                textM.text = "个人等级： " + HxArray.getChildByIndex(asArray(fighter), 6);
                targetInfo = this.transform.Find("HeadMap0" + "/" + "Battle_Array_Hero_Info_Quan");
                targetInfo.GetComponent(typeof (MeshRenderer)).renderer.material = csw_data.get_text_color(RuntimeServices.UnboxInt32(HxArray.getChildByIndex(asArray(fighter), 4)));
                textM = (TextMesh)targetInfo.GetComponent(typeof (TextMesh));
                // Codes outside 1–6 give null, and "" + null yields "", so the label goes blank.
                textM.text = "" + get_text_color_String(RuntimeServices.UnboxInt32(HxArray.getChildByIndex(asArray(fighter), 4)));
                textM = (TextMesh)this.transform.Find("HeadMap0" + "/" + "Battle_Array_Hero_Info_Soul").GetComponent(typeof (TextMesh));
                if (RuntimeServices.EqualityOperator(HxArray.getChildByIndex(asArray(fighter), 9), ""))
                {
                    textM.text = "附魂等级：未附魂";
                }
                else
                {
                    // Unknown soul keys map to null, so the label ends right after the colon.
                    textM.text = "附魂等级：" + soul_type_string((string)RuntimeServices.Coerce(HxArray.getChildByIndex(asArray(fighter), 9), typeof(string)));
                }
                targetInfo = this.transform.Find("HeadMap0" + "/" + "Battle_Array_Hero_Info_Career");
                position = Battle_Array_Set_Hero_Page.get_profession_position(RuntimeServices.UnboxInt32(HxArray.getChildByIndex(asArray(fighter), 8)));
                csw_data.setMesh_UV(targetInfo, (int)position.x, (int)position.y);
                // Enables Level1 through LevelN, leaving higher icons as they are. lv must not
                // exceed the number of LevelN children, or Find returns null and the call throws.
                lv = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(asArray(fighter), 3));
                j = 0;
                for (; j < lv; j++)
                {
                    fighterImg = (The_2D_Tile_Sprite_MeshUV)this.transform.Find("HeadMap0" + "/" + "Battle_Array_Hero_Info_Level" + (j + 1)).GetComponent(typeof (The_2D_Tile_Sprite_MeshUV));
                    fighterImg.renderer.enabled = true;
                }
            }
        }
        // A second pass collects every entry not flagged 1, keeping payload order.
        System.Collections.ArrayList filterArray = new System.Collections.ArrayList();
        j = 0;
        for (; j < fighterNum; j++)
        {
            object fighter = HxArray.getChildByIndex(asArray(array), j);
            if (!RuntimeServices.EqualityOperator(HxArray.getChildByIndex(asArray(fighter), 2), 1))
            {
                filterArray.Add(fighter);
            }
        }
        int friendNum = filterArray.Count;
        i = 0;
        // Entries map to slots HeadMap(i+1). For example, for payload [A flag 0, B flag 1, C flag
        // 0], B went to HeadMap0 above, A goes to HeadMap1 and C to HeadMap2. There must be a
        // HeadMap child for each such entry.
        for (; i < friendNum; i++)
        {
            object fighter = filterArray[i];
            fighterImg = (The_2D_Tile_Sprite_MeshUV)this.transform.Find("HeadMap" + (i + 1) + "/" + "Battle_Array_Hero_Info_Head_Bmp").GetComponent(typeof (The_2D_Tile_Sprite_MeshUV));
            fighterImg.renderer.enabled = true;

            object portraitJson = HxArray.getChildByIndex(asArray(fighter), 10);
            // Index 10 is a JSON string whose X and Y fields give the portrait sprite cell.
            object portraitCell = haxe.Json.parse((string)RuntimeServices.Coerce(portraitJson, typeof(string)));
            fighterImg.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(portraitCell, "X"));
            fighterImg.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(portraitCell, "Y"));
            fighterImg.set_mesh_uv();
            targetInfo = this.transform.Find("HeadMap" + (i + 1) + "/" + "Battle_Array_Hero_Info_Name");
            targetInfo.renderer.material = csw_data.get_text_color(RuntimeServices.UnboxInt32(HxArray.getChildByIndex(asArray(fighter), 4)));
            textM = (TextMesh)targetInfo.GetComponent(typeof (TextMesh));
            textM.text = (string)RuntimeServices.Coerce(HxArray.getChildByIndex(asArray(fighter), 1), typeof(string));
            lv = RuntimeServices.UnboxInt32(HxArray.getChildByIndex(asArray(fighter), 3));
            // j can be reused here because the filter loop that also used it has already finished.
            j = 0;
            for (; j < lv; j++)
            {
                fighterImg = (The_2D_Tile_Sprite_MeshUV)this.transform.Find("HeadMap" + (i + 1) + "/" + "Battle_Array_Hero_Info_Level" + (j + 1)).GetComponent(typeof (The_2D_Tile_Sprite_MeshUV));
                fighterImg.renderer.enabled = true;
            }
            targetInfo = this.transform.Find("HeadMap" + (i + 1) + "/" + "Battle_Array_Hero_Info_Career");
            position = Battle_Array_Set_Hero_Page.get_profession_position(RuntimeServices.UnboxInt32(HxArray.getChildByIndex(asArray(fighter), 8)));
            targetInfo.renderer.enabled = true;
            csw_data.setMesh_UV(targetInfo, (int)position.x, (int)position.y);
            textM = (TextMesh)this.transform.Find("HeadMap" + (i + 1) + "/" + "Battle_Array_Hero_Info_Strengthen").GetComponent(typeof (TextMesh));
            textM.text = HxArray.getChildByIndex(asArray(fighter), 5) + "";
            Str = HxArray.getChildByIndex(asArray(fighter), 5) + "";
            // A strengthen value of "0" or empty shows nothing; for example, 3 shows "3".
            if (Str == "0"  ||  Str == "")
            {
                textM.text = "";
            }
            else
            {
                textM.text = Str;
            }
        }
    }

    /// <summary>
    /// Same steps as the "Show" branch of on_HeroInfoCheckShowClose.
    /// </summary>
    private void showMyself()
    {
        animation.Play("Battle_Array_Hero_Info_Page_Show");
        ClickLayer.NowClickLayer = 4;
    }

    /// <summary>
    /// Restores the saved click layer and removes the panel only after the hide clip has played. It
    /// must run as a coroutine, as StartCoroutine does in the "Hide" branch.
    /// </summary>
    private IEnumerator destroyMyself()
    {
        animation.Play("Battle_Array_Hero_Info_Page_Hide");
        // Waits the length of the hide clip, so the object is destroyed only after it finishes.
        yield return new WaitForSeconds(animation["Battle_Array_Hero_Info_Page_Hide"].clip.length);
        ClickLayer.NowClickLayer = currentClickLayer;
        GameObject.DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// Maps the five known soul keys to their display names and returns null for any other key,
    /// including null.
    /// </summary>
    private string soul_type_string(string str)
    {
        if (str == "XUANWU")
        {
            return "飞廉";
        }
        else
        {
            if (str == "ZHUQUE")
            {
                return "天禄";
            }
            else
            {
                if (str == "BAIHU")
                {
                    return "饕餮";
                }
                else
                {
                    if (str == "QINGLONG")
                    {
                        return "烛龙";
                    }
                    else
                    {
                        if (str == "YANDI")
                        {
                            return "雷神";
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps color codes 1 to 6 to a one-character label; any other code returns null. The same code
    /// also picks the text material through csw_data.get_text_color.
    /// </summary>
    private string get_text_color_String(int color)
    {
        if (color == 1)
        {
            return "绿";
        }
        else
        {
            if (color == 2)
            {
                return "蓝";
            }
            else
            {
                if (color == 3)
                {
                    return "紫";
                }
                else
                {
                    if (color == 4)
                    {
                        return "橙";
                    }
                    else
                    {
                        if (color == 5)
                        {
                            return "红";
                        }
                        else
                        {
                            if (color == 6)
                            {
                                return "金";
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                }
            }
        }
    }
}
