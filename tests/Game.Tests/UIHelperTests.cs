/*
 * Exercises UI helpers on freshly made GameObjects: UIEvent listener binding and child lookup,
 * UIStart's text and image slots with its Lua start and destroy notices, the countdown timers
 * driven by SchedulingMgr, the Gradient mesh modifier and the uv_loop texture scroller. Add<T>
 * builds every control. TestEnv.Frames advances the engine in 0.1 s steps, and the timer and
 * scrolling expectations follow from those steps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// UI helpers.
public class UIHelperTests
{
    /// <summary>
    /// A parent is optional. Parenting lets slash paths such as "Panel/Ok" resolve from the parent.
    /// </summary>
    static T Add<T>(string strName, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject();
        go.name = strName;
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        return go.AddComponent<T>();
    }

    [Fact]
    public void UIEventListenersFireOnTheirControlsOnly()
    {
        List<string> listGot = new List<string>();
        Button button = Add<Button>("Ok");
        Toggle toggle = Add<Toggle>("Sound");
        Slider slider = Add<Slider>("Volume");
        Scrollbar bar = Add<Scrollbar>("Bar");
        ScrollRect rect = Add<ScrollRect>("List");
        Dropdown drop = Add<Dropdown>("Lang");
        InputField input = Add<InputField>("Name");

        UIEvent.AddClick(button, delegate { listGot.Add("click"); });
        UIEvent.AddToggleValueChanged(toggle, delegate (bool b) { listGot.Add("toggle " + b); });
        UIEvent.AddSliderValueChanged(slider, delegate (float f) { listGot.Add("slider " + f); });
        UIEvent.AddScrollbarValueChanged(bar, delegate (float f) { listGot.Add("bar " + f); });
        UIEvent.AddScrollRectValueChanged(rect, delegate (Vector2 v) { listGot.Add("rect " + v.y); });
        UIEvent.AddDropdownValueChanged(drop, delegate (int n) { listGot.Add("drop " + n); });
        UIEvent.AddInputValueChanged(input, delegate (string s) { listGot.Add("input " + s); });
        UIEvent.AddInputSubmitEvent(input, delegate (string s) { listGot.Add("submit " + s); });
        // A control of another type is left alone.
        UIEvent.AddClick(toggle, delegate { listGot.Add("wrong"); });

        // Each event is invoked directly, and the recorded list must match in order. "wrong" is
        // absent, which shows that AddClick on a Toggle bound nothing. Input submit is tied to
        // onEndEdit.
        button.onClick.Invoke();
        toggle.onValueChanged.Invoke(true);
        slider.onValueChanged.Invoke(0.5f);
        bar.onValueChanged.Invoke(0.25f);
        rect.onValueChanged.Invoke(new Vector2(0, 0.75f));
        drop.onValueChanged.Invoke(2);
        input.onValueChanged.Invoke("bo");
        input.onEndEdit.Invoke("bob");
        Assert.Equal(new string[] { "click", "toggle True", "slider 0.5", "bar 0.25", "rect 0.75", "drop 2", "input bo", "submit bob" }, listGot);

        listGot.Clear();
        // After clearing the button and toggle, invoking their events records nothing.
        UIEvent.RemoveAllListeners(button);
        UIEvent.RemoveAllListeners(toggle);
        button.onClick.Invoke();
        toggle.onValueChanged.Invoke(false);
        Assert.Empty(listGot);

        // Builds button → Panel (Image) → Ok (Button). GetChild finds the child from a GameObject
        // by type name and relative path, and returns null for a path that does not exist; it
        // accepts a component as well.
        Button child = Add<Button>("Ok", Add<Image>("Panel", button.transform).transform);
        Assert.Same(child, UIEvent.GetChild(button.gameObject, "Button", "Panel/Ok"));
        Assert.Null(UIEvent.GetChild(button, "Button", "Panel/None"));
    }

    [Fact]
    public void UIStartSlotsAndLuaNotices()
    {
        // The bundle holds icon.png with empty content. ReleaseAll drops earlier bundles before
        // the config maps that path to ui_res.
        TestEnv.WriteBundle(Application.streamingAssetsPath + "/AssetBundle/ui_res", "Assets/UI/icon.png", "");
        Resource.Instance.ReleaseAll();
        TestEnv.InitResources(TestEnv.Config(1, TestEnv.Row(0, "ui_res", ResType.Other, "Assets/UI/icon.png")));
        LuaInterface.LuaState L = TestEnv.Lua();
        // Both Lua callbacks append to one global string, so their order is checked too.
        L.DoString("ui_seen = '' function c2l_OnUIStart(s) ui_seen = ui_seen .. 'start ' .. s .. ';' end function c2l_OnUIDestroy(s) ui_seen = ui_seen .. 'destroy ' .. s .. ';' end");

        // The object is named "Bag(Clone)", but Lua later receives "Bag", so the "(Clone)" suffix
        // is dropped before the notice.
        UIStart ui = Add<UIStart>("Bag(Clone)");
        TextClass text = new TextClass();
        text.m_Text = Add<Text>("Title", ui.transform);
        text.m_strTextKey = "bag_title";
        ImageClass image = new ImageClass();
        image.m_Image = Add<Image>("Icon", ui.transform);
        image.m_strImageKey = "bag_icon";
        ui.m_lTextKey = new List<TextClass> { text };
        ui.m_lImageKey = new List<ImageClass> { image };

        Assert.Equal("bag_title", ui.GetTextKey(0));
        // Index 1 is past the single image slot and gives an empty string.
        Assert.Equal(string.Empty, ui.GetImageKey(1));
        ui.SetTextContent(0, "Bag");
        // The sprite is loaded through the asset path registered in the config above.
        ui.SetImageContent(0, "Assets/UI/icon.png");
        Assert.Equal("Bag", text.m_Text.text);
        Assert.NotNull(image.m_Image.sprite);

        // One frame lets the start notice fire. After Destroy, another frame is needed for the
        // destroy notice.
        TestEnv.Frames(1);
        Object.Destroy(ui.gameObject);
        TestEnv.Frames(1);
        Assert.Equal("start Bag;destroy Bag;", (string)L.DoString("return ui_seen")[0]);
    }

    [Fact]
    public void TimersCountDownThroughSchedulingMgr()
    {
        // GameMgr pumps SchedulingMgr.LogicUpdate each frame.
        Assert.NotNull(GameMgr.Instance);
        TestEnv.Frames(1);
        Text text = Add<Text>("Time");
        UITextTimer timer = new UITextTimer();
        int nCalled = -1;
        timer.SetTag(7);
        timer.SetCallBack(delegate (int nTag) { nCalled = nTag; });
        // 3725 s is 1 h 2 min 5 s, shown as "01:02:05".
        timer.Init(text, 3725);
        Assert.Equal("01:02:05", text.text);
        // Only 2 s remain from here. The tag set above is what the callback receives.
        timer.ResetTime(2);
        SchedulingMgr.Instance.AddScheduling("ui_text_timer", timer);

        Image image = Add<Image>("Fill");
        UIImageTimer fill = new UIImageTimer();
        fill.Init(image, 12, 3.2f);
        SchedulingMgr.Instance.AddScheduling("ui_image_timer", fill);

        TestEnv.Frames(2);
        // After two 0.1 s frames the fill is expected at 0.25, within 0.01.
        Assert.True(Mathf.Abs(image.fillAmount - 0.25f) < 0.01f);

        // 25 more frames are 2.5 s, past the 2 s left on the text timer, so the callback has fired
        // and the text shows minutes and seconds only.
        TestEnv.Frames(25);
        Assert.Equal(7, nCalled);
        Assert.Equal("00:00", text.text);
    }

    [Fact]
    public void GradientColoursTheBottomOfEachQuad()
    {
        Text text = Add<Text>("Label");
        Gradient gradient = text.gameObject.AddComponent<Gradient>();
        List<UIVertex> listIn = new List<UIVertex>();
        // Twelve white vertices make two quads of six triangle-stream vertices each.
        for (int i = 0; i < 12; ++i)
        {
            UIVertex v = new UIVertex();
            v.color = Color.white;
            listIn.Add(v);
        }
        VertexHelper vh = new VertexHelper();
        vh.AddUIVertexTriangleStream(listIn);

        gradient.ModifyMesh(vh);
        List<UIVertex> listOut = new List<UIVertex>();
        vh.GetUIVertexStream(listOut);
        for (int i = 0; i < 12; ++i)
        {
            // Within each group of six, positions 2 to 4 must turn black and the rest stay white.
            // For example, i = 8 gives 8 % 6 = 2, which is black.
            bool bBottom = i % 6 >= 2 && i % 6 <= 4;
            Assert.Equal(bBottom ? (Color32)Color.black : (Color32)Color.white, listOut[i].color);
        }
    }

    [Fact]
    public void UvLoopScrollsTheTextureWithTime()
    {
        Renderer renderer = Add<SpriteRenderer>("Water");
        uv_loop loop = renderer.gameObject.AddComponent<uv_loop>();
        loop.scrollSpeed = new Vector2(0.5f, 0);
        TestEnv.Frames(2);
        // The offset is minus the elapsed time times the x speed of 0.5, compared to three
        // decimals, whatever Time.time has reached across earlier tests.
        Assert.Equal(-Time.time * 0.5f, renderer.material.mainTextureOffset.x, 3);
    }
}
