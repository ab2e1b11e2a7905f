// ObjUtil from Lua in the main state, as the game's scripts call it, on real objects.
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test runs a Lua snippet in the shared main state and then checks the same objects from C#.
/// </summary>
public class ObjUtilTests
{
    const string Icon = "Assets/ObjUtil/objutil_icon.png";
    const string Arrow = "Assets/ObjUtil/objutil_arrow.prefab";

    static LuaState L
    {
        get { return TestEnv.Lua(); }
    }

    static object[] Call(string strLua, params object[] args)
    {
        // Each call redefines the global objutil_test with the snippet as its body, so ... inside
        // the snippet receives args, and every Lua return value comes back in the array.
        L.DoString("function objutil_test(...) " + strLua + " end");
        return L.GetFunction("objutil_test").Call(args);
    }

    static void Near(double fExpect, object o)
    {
        // Lua numbers may come back as double or another numeric type, so they are converted and
        // compared to three decimal places.
        Assert.Equal(fExpect, Convert.ToDouble(o), 3);
    }

    static void Near(Vector3 vExpect, Vector3 v)
    {
        Assert.True(Vector3.Distance(vExpect, v) < 1e-3f, vExpect + " != " + v);
    }

    // The resource config and a bundle with a sprite and a plain prefab, loaded by Resource.Init.
    static void InitRes()
    {
        string strDir = Application.streamingAssetsPath + "/AssetBundle/";
        // The icon's empty contents and the prefab's JSON make one bundle; the version-1 config
        // lists both paths, joined by "|".
        TestEnv.WriteBundle(strDir + "objutil_res", Icon, "", Arrow, "{\"name\":\"objutil_arrow\"}");
        TestEnv.InitResources(TestEnv.Config(1, TestEnv.Row(0, "objutil_res", ResType.Other, Icon + "|" + Arrow)));
    }

    [Fact]
    public void ScriptsPlaceParentAndShowObjects()
    {
        GameObject root = new GameObject("objutil_root");
        GameObject a = new GameObject("a");
        GameObject b = new GameObject("b");
        root.transform.position = new Vector3(10, 0, 0);
        // The snippet mixes GameObjects and Transforms for the same objects (a and at, b and bt),
        // so both kinds are passed to ObjUtil.
        object[] r = Call(@"local root, a, b, at, bt, roott = ...
            ObjUtil.SetPos(at, 1, 2, 3)
            local p = ObjUtil.GetPos(a)
            ObjUtil.SetPos(b, 4, 5)
            ObjUtil.SetScale(a, 2, 3)
            local s = ObjUtil.GetScale(at)
            ObjUtil.SetEulerAngles(a, 0, 90, 0)
            ObjUtil.SetParent(a, root)
            ObjUtil.SetParent(bt, roott)
            local c1, cb = ObjUtil.GetChild(root, 1), ObjUtil.GetChild(roott, 'b')
            ObjUtil.RemoveParent(b)
            ObjUtil.SetActive(at, false)
            ObjUtil.SetName(b, 'b2')
            return p.x, p.y, p.z, s.x, s.y, s.z, c1, cb, ObjUtil.GetChild(root, 0),
                ObjUtil.GetChild(root, 'b'), ObjUtil.IsActive(a), ObjUtil.IsActive(root), ObjUtil.GetName(bt)",
            root, a, b, a.transform, b.transform, root.transform);

        Near(1, r[0]); Near(2, r[1]); Near(3, r[2]);
        // SetScale with two values sets x and y only.
        Near(2, r[3]); Near(3, r[4]); Near(1, r[5]);                // z keeps its scale
        Assert.Same(b, r[6]);
        Assert.Same(b, r[7]);
        // GetChild by index: a was parented first, so it is 0 and b is 1; by name it finds b until
        // RemoveParent.
        Assert.Same(a, r[8]);
        Assert.Null(r[9]);                                          // b left the root
        Assert.Equal(false, r[10]);
        Assert.Equal(true, r[11]);
        Assert.Equal("b2", r[12]);
        Assert.Null(b.transform.parent);
        // SetPos(b, 4, 5) put b at (4, 5, 0). SetParent kept that as its local place, which is
        // world (14, 5, 0) under the root at x = 10, and RemoveParent kept the world place.
        Near(new Vector3(14, 5, 0), b.transform.position);          // local (4, 5) under the root, kept when it left
        Near(90, a.transform.eulerAngles.y);
        Near(new Vector3(1, 2, 3), a.transform.localPosition);      // parented keeping its local place
        // Likewise a's local (1, 2, 3) under the root is world (11, 2, 3).
        Near(new Vector3(11, 2, 3), a.transform.position);

        Animator anim = root.AddComponent<Animator>();
        TestEnv.Frames(7);
        // Seven frames leave the state at 0.7 of its normalised time, so the reset below is
        // visible.
        Near(0.7, anim.GetCurrentAnimatorStateInfo(0).normalizedTime);
        Call("ObjUtil.PlayAmin(...)", root);
        Assert.Equal(0f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime);  // the clip starts over
    }

    [Fact]
    public void ScriptsDriveUINodes()
    {
        InitRes();
        GameObject go = new GameObject("objutil_panel");
        RectTransform rt = go.AddComponent<RectTransform>();
        rt.sizeDelta = new Vector2(200, 80);
        // The sprite is looked up through Resource, which is why InitRes runs first.
        Image image = go.AddComponent<Image>();
        Text text = new GameObject("label").AddComponent<Text>();
        // SetAnchoredPosition gives x 30; SetAnchoredPositionY then makes y 45. The tween moves x
        // from -100 to 60 and leaves y alone.
        object[] r = Call(@"local go, image, text, textgo, rt = ...
            ObjUtil.SetText(text, 'Gold 10')
            ObjUtil.SetTextColor(textgo, {r = 1, g = 0.5, b = 0, a = 1})
            ObjUtil.SetImageSprite(image, '" + Icon + @"')
            ObjUtil.SetAnchoredPosition(go, 30, 40)
            local x = ObjUtil.GetAnchoredPositionX(go)
            ObjUtil.SetAnchoredPositionY(image, 45)
            local size = ObjUtil.GetsizeDelta(image)
            objutil_tween = ObjUtil.DOUIMoveX(rt, -100, 60, true)
            return x, size.x, size.y, ObjUtil.GetAnchoredPositionX(go), ObjUtil.GetAnchoredPositionY(go)",
            go, image, text, text.gameObject, rt);

        Assert.Equal("Gold 10", text.text);
        Assert.Equal(0.5f, text.color.g);
        // The sprite takes the file's name without its extension.
        Assert.Equal("objutil_icon", image.sprite.name);
        Near(30, r[0]);
        Near(200, r[1]); Near(80, r[2]);
        Near(-100, r[3]);                                           // the start is set at once
        Near(45, r[4]);
        TestEnv.Frames(1);
        float fMid = rt.anchoredPosition.x;
        // After one frame x lies strictly between the tween's ends; ten more frames finish it at
        // 60.
        Assert.True(fMid > -100 && fMid < 60, "mid-way: " + fMid);
        TestEnv.Frames(10);
        Assert.Equal(new Vector2(60, 45), rt.anchoredPosition);
    }

    [Fact]
    public void DirFacesTheTargetAndScreenPointsMapThroughTheMainCamera()
    {
        // GetDir from Lua: straight along +x is a quarter turn about the up axis.
        object[] r = Call("local d = ObjUtil.GetDir({x = 1, y = 0, z = 2}, {x = 5, y = 0, z = 2}) return d.x, d.y, d.z");
        Near(0, r[0]); Near(90, r[1]); Near(0, r[2]);

        // A bullet's effect turned by GetDir points its forward axis (as LookAt does) at the target.
        InitRes();
        Vector3 vFrom = new Vector3(1, 0, 2), vTo = new Vector3(4, 4, 14);
        Effect effect = new Effect(Arrow);
        effect.SetPos(vFrom);
        effect.SetDir(ObjUtil.GetDir(vFrom, vTo));
        Transform t = effect.GetObj().transform;
        // From (1, 0, 2) to (4, 4, 14) is (3, 4, 12), of length 13, so forward must be (3, 4, 12)
        // / 13.
        Near((vTo - vFrom).normalized, t.rotation * Vector3.forward);

        // An orthographic main camera at (10, 20, -10) looking along +z over a 1280 x 720 screen.
        GameObject camGo = new GameObject("objutil_camera");
        // The tag makes it the main camera that ObjUtil looks up; an unrotated camera looks along
        // +z.
        camGo.tag = "MainCamera";
        Camera cam = camGo.AddComponent<Camera>();
        cam.orthographic = true;
        camGo.transform.position = new Vector3(10, 20, -10);
        try
        {
            r = Call(@"local x, y = ObjUtil.ScreenToWorldPoint(640 + 128, 360 - 72, 0, 0)
                ObjUtil.CreateScenePlane({x = 0, y = 0, z = 5}, {x = 0, y = 0, z = -1})
                local p = ObjUtil.ScreenPointToPlane({x = 640, y = 0, z = 0})
                return x, y, p.x, p.y, p.z, ObjUtil.GetMainCamera()");
            // An orthographic size of 5 spans 10 units over 720 px and 160/9 over 1280 px. The
            // point (768, 288) is 128 px, a tenth of the width, right of centre, and 72 px, a
            // tenth of the height, below it.
            Near(10 + 5 * 16f / 9 * 0.2f, r[0]);                   // a tenth of the width right
            Near(20 - 5 * 0.2f, r[1]);                              // a tenth of the height down
            // The screen's bottom centre lies at world (10, 15), and its ray along +z meets the
            // plane through z = 5 at (10, 15, 5).
            Near(10, r[2]); Near(15, r[3]); Near(5, r[4]);          // bottom edge on the plane z = 5
            Assert.Same(cam, r[5]);

            // Actor's UI node goes over its world position: screen point times the UI scale.
            RectTransform node = new GameObject("objutil_hp").AddComponent<RectTransform>();
            ObjUtil.SetPos(node, new Vector3(10, 20, 3), 0.5f);
            // The camera's own x and y project to the screen centre (640, 360), halved by the
            // scale 0.5.
            Assert.Equal(new Vector2(320, 180), node.anchoredPosition);
            Call("ObjUtil.SetPos(..., 10, 20, 3)", node);                // from Lua, at a scale of 1
            Assert.Equal(new Vector2(640, 360), node.anchoredPosition);
        }
        finally
        {
            UnityEngine.Object.Destroy(camGo);
            // Destroy takes effect only after a frame, so the frame runs before other tests look
            // up a main camera.
            TestEnv.Frames(1);
        }
    }

    [Fact]
    public void CallsInAShapeTheWrapRejectsRaiseLuaErrors()
    {
        GameObject go = new GameObject("objutil_bad");
        // A wrong number or type of arguments raises a Lua error naming the method.
        Exception e = Assert.ThrowsAny<Exception>(() => Call("ObjUtil.SetPos(...)", go));
        Assert.Contains("invalid arguments to method: ObjUtil.SetPos", e.Message);
        e = Assert.ThrowsAny<Exception>(() => Call("ObjUtil.GetChild(..., true)", go));
        Assert.Contains("invalid arguments to method: ObjUtil.GetChild", e.Message);
        // pcall catches the same error, returning false and the message.
        object[] r = Call("local ok, msg = pcall(ObjUtil.SetScale, 'x', 1, 2) return ok, msg");
        Assert.Equal(false, r[0]);
        Assert.Contains("invalid arguments to method: ObjUtil.SetScale", (string)r[1]);
    }
}
