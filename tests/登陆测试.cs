/*
 * Tests for the login scene: connecting, saving and filtering the name, choosing a unit, spawning,
 * leaving the room and the close button. Each test starts its own World. Tests with two players
 * use 进入 with different client numbers, so both clients share the server reset for that test.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 登陆测试 : 测试基础
{
    [Fact]
    public void 连接后可开始_进入房间保存名字设昵称并载入游戏()
    {
        World w = World.Start(1, "登陆界面_大混战");
        // The stored name is written before any frame and is expected to appear in the input field
        // once a frame has run.
        w.Run(() => PlayerPrefs.SetString("玩家名字", "老王"));
        Assert.False(取<Button>(w, "开始游戏").interactable);
        w.Frame(0.02f);
        Assert.True(取<Button>(w, "开始游戏").interactable);
        Assert.Equal("老王", 取<InputField>(w, "名字输入").text);
        取<InputField>(w, "名字输入").text = "小明";
        w.Run(() => 取<联机管理_大混战>(w, "开始游戏").进入游戏());
        Assert.Equal("游戏房间_大混战", w.Scene);
        Assert.Equal("小明", 在(w, () => PhotonNetwork.NickName));
        Assert.Equal("小明", 在(w, () => PlayerPrefs.GetString("玩家名字")));
    }

    [Fact]
    public void 名字_五个词都被屏蔽_debug时照原样()
    {
        foreach (bool debug in new[] { false, true })
        {
            // Each pass uses a different client number, so the debug and non-debug runs are
            // separate Worlds.
            World w = World.Start(debug ? 2 : 1, "登陆界面_大混战");
            w.Frame(0.02f);
            取<联机管理_大混战>(w, "开始游戏").debug = debug;
            取<InputField>(w, "名字输入").text = "萝卜罗卜nmsl傻逼死妈";
            w.Run(() => 取<联机管理_大混战>(w, "开始游戏").进入游戏());
            // Without debug the nickname is masked one asterisk per character: the 12-character
            // input becomes 12 asterisks.
            Assert.Equal(debug ? "萝卜罗卜nmsl傻逼死妈" : "************", 在(w, () => PhotonNetwork.NickName));
        }
    }

    [Fact]
    public void 选择角色_记下单位与控制器_选中的按钮变灰()
    {
        World w = World.Start(1, "登陆界面_大混战");
        w.Run(() => 取<选择角色>(w, "坚果墙").点击());
        w.Frame(0.02f);
        Assert.Equal("Obj_坚果墙", 在(w, () => PlayerPrefs.GetString("玩家单位")));
        Assert.Equal("Obj_坚果墙控制器", 在(w, () => PlayerPrefs.GetString("玩家控制器")));
        foreach (string 单位 in 布局.可玩单位)
        {
            // Only the chosen button's red channel drops to 0.25; every other playable unit keeps
            // 1.
            Assert.Equal(单位 == "坚果墙" ? 0.25f : 1f, 取<Image>(w, 单位).color.r);
            // Both stored type names must resolve to prefabs loadable from Resources.
            Assert.NotNull(Resources.Load<GameObject>(取<选择角色>(w, 单位).角色类型));
            Assert.NotNull(Resources.Load<GameObject>(取<选择角色>(w, 单位).角色控制器类型));
        }
    }

    [Fact]
    public void 出生_默认豌豆射手在空地上_控制器与摄影机跟着它()
    {
        World w = World.Start(1, "登陆界面_大混战");
        w.Frame(0.02f);
        w.Run(() => 取<联机管理_大混战>(w, "开始游戏").进入游戏());
        w.Frame(0.02f);
        GameObject 单位 = 找(w, "Obj_豌豆射手");
        Vector3 p = 单位.transform.position;
        Assert.InRange(p.x, -80, 80);
        Assert.InRange(p.y, -240, -160);
        // The spawn point must also lie on no collider of layer 10, the layer the food test gives
        // its wall object.
        Assert.DoesNotContain(在(w, () => Physics2D.OverlapPointAll(p)), c => c.gameObject.layer == 10);
        Assert.True(在(w, () => 单位.GetPhotonView().IsMine));
        Assert.Same(单位.transform, 取<控制器_豌豆射手>(w, "Obj_豌豆射手控制器").控制目标);
        Assert.Same(单位.transform, 取<摄影机跟随>(w, "Main Camera").跟随目标);
    }

    [Fact]
    public void 离开房间或断线都回到登录界面_别人那里的单位消失()
    {
        // The second client picks 小鬼僵尸, so its unit's name differs from the first client's default
        // 豌豆射手.
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙", "小鬼僵尸");
        w2.Run(() => PhotonNetwork.LeaveRoom());
        Assert.Equal("登陆界面_大混战", w2.Scene);
        // After w2 leaves, its unit must be gone from w1 as well.
        Assert.Null(找(w1, "Obj_小鬼僵尸"));
        w1.Run(() => PhotonNetwork.Disconnect());
        Assert.Equal("登陆界面_大混战", w1.Scene);
    }

    [Fact]
    public void 关闭按钮销毁面板()
    {
        World w = World.Start(1, "登陆界面_大混战");
        w.Run(() => 取<按钮_销毁目标>(w, "关闭").销毁目标(找(w, "面板")));
        Assert.Null(找(w, "面板"));
        // The close button disappears along with the panel.
        Assert.Null(找(w, "关闭"));
    }
}
