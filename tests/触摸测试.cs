/*
 * Tests for the EasyTouch example scenes, each loaded from ExampleMenu through LoadExamples. 点
 * sends a simulated tap at a named object through a chosen camera. 颜色 reads a cube's material
 * colour, so each test checks selection by whether a cube turned red or kept 原色.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;
using Xunit;

public class 触摸测试 : 测试基础
{
    /// <summary>
    /// Assert.Equal compares this with the material colour, so every component must match exactly.
    /// </summary>
    static readonly Color 原色 = new Color(0.23529412f, 0.56078434f, 0.78823529f);

    static World 示例(string 场景)
    {
        World w = World.Start(1, "ExampleMenu");
        w.Run(() => 取<LoadExamples>(w, "Menu").LoadExample(场景));
        w.Frame(0.02f);
        return w;
    }

    static void 点(World w, string 名, int 第 = 1, string 摄影机 = null) =>
        w.Run(() => EasyTouch.Tap(名 == null ? null : 找(w, 名, 第), 摄影机 == null ? Camera.main : 取<Camera>(w, 摄影机)));

    static Color 颜色(World w, int 第) => 找(w, "Cube", 第).GetComponent<Renderer>().material.color;

    [Fact]
    public void E1_载入示例场景()
    {
        World w = 示例("MultiLayerUI");
        Assert.Equal("MultiLayerUI", w.Scene);
        Assert.NotNull(取<MultiLayerUI>(w, "UI"));
    }

    [Fact]
    public void E2_点中方块变红_上一个恢复原色_点空处不变()
    {
        World w = 示例("CubeSelect");
        点(w, "Cube", 1);
        Assert.Equal(Color.red, 颜色(w, 1));
        点(w, "Cube", 2);
        Assert.Equal(原色, 颜色(w, 1));
        Assert.Equal(Color.red, 颜色(w, 2));
        // Tapping nothing and then the sphere must leave the second cube still red.
        点(w, null);
        点(w, "Sphere");
        Assert.Equal(Color.red, 颜色(w, 2));
    }

    [Fact]
    public void E3_只有列表里的摄影机能点中()
    {
        World w = 示例("MultiCameraUI");
        点(w, "Cube", 1, "cam2");
        Assert.Equal(原色, 颜色(w, 1));
        // Once cam2 is added, its tap selects cube 1; after it is removed again, the tap on cube 2
        // misses.
        w.Run(() => 取<MultiCameraUI>(w, "UI").AddCamera2(true));
        点(w, "Cube", 1, "cam2");
        Assert.Equal(Color.red, 颜色(w, 1));
        w.Run(() => 取<MultiCameraUI>(w, "UI").AddCamera2(false));
        点(w, "Cube", 2, "cam2");
        Assert.Equal(原色, 颜色(w, 2));
    }

    [Fact]
    public void E4_自动选择与可点层()
    {
        World w = 示例("MultiLayerUI");
        MultiLayerUI ui = 取<MultiLayerUI>(w, "UI");
        // With Layer1 off, the tap on cube 1 does nothing while cube 2 is still selected.
        w.Run(() => ui.Layer1(false));
        点(w, "Cube", 1);
        Assert.Equal(原色, 颜色(w, 1));
        点(w, "Cube", 2);
        Assert.Equal(Color.red, 颜色(w, 2));
        w.Run(() => ui.Layer1(true));
        点(w, "Cube", 1);
        Assert.Equal(Color.red, 颜色(w, 1));
        w.Run(() => { ui.SetAutoSelect(false); ui.SetAutoUpdate(false); });
        点(w, "Cube", 3);
        Assert.Equal(原色, 颜色(w, 3));
        // With auto-select and auto-update off, the tap on cube 3 leaves it unselected and
        // GetAutoUpdatePickedObject reports false.
        Assert.False(在(w, () => EasyTouch.GetAutoUpdatePickedObject()));
    }
}
