/*
 * Tests for experience food across two clients. They cover spawning by the host alone, limits on
 * where and how much food appears, the effects of eating, and syncing food to a late joiner. 创建食物
 * makes food directly through an RPC to all clients on the 创建器 view. 有食物在 matches food by exact x
 * and y.
 */
using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class 食物测试 : 测试基础
{
    static void 创建食物(World w, Vector3 位置, float 经验值) =>
        w.Run(() => 找(w, "创建器").GetPhotonView().RPC("创建", RpcTarget.All, 位置, 经验值));

    static bool 有食物在(World w, float x, float y) =>
        w.Objects.Any(o => o.name == "经验食物" && o.transform.position.x == x && o.transform.position.y == y);

    [Fact]
    public void 主机造的食物每个客户端都有_吃掉后到处消失并给经验和生命()
    {
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙", "小鬼僵尸");
        GameObject u = 放(w1, 0, 0, w2);
        // Forty frames give automatic spawning time to make food on both clients.
        帧(40, 0.02f, w1, w2);
        Assert.True(数(w1, "经验食物") >= 1);
        Assert.Equal(数(w1, "经验食物"), 数(w2, "经验食物"));
        创建食物(w1, new Vector3(0, 10), 5f);
        属性_生命值 生命 = u.GetComponent<属性_生命值>();
        // Health is set 2 below its cap, so the pickup must restore it to the cap.
        生命.生命值 = 生命.生命值上限 - 2;
        u.transform.position = new Vector3(0, 10);
        帧(1, 0.02f, w1, w2);
        Assert.False(有食物在(w1, 0, 10));
        Assert.False(有食物在(w2, 0, 10));
        Assert.Equal(5f, (float)u.GetComponent<属性_等级>().经验值);
        Assert.Equal((float)生命.生命值上限, (float)生命.生命值);
    }

    [Fact]
    public void 食物_只有主机造_墙上不造_满150不再造()
    {
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙");
        // Only w2 is stepped, and as the second client it must create no food on its own.
        帧(30, 0.02f, w2);
        Assert.Equal(0, 数(w2, "经验食物"));

        GameObject 大墙 = null;
        w1.Run(() =>
        {
            大墙 = new GameObject("墙") { layer = 10 };
            大墙.transform.position = new Vector3(0, -200);
            // While this radius-200 circle on layer 10 sits at (0, −200), 30 frames on the host
            // must create no food.
            大墙.AddComponent<CircleCollider2D>().radius = 200;
        });
        帧(30, 0.02f, w1);
        Assert.Equal(0, 数(w1, "经验食物"));

        w1.Run(() => Object.Destroy(大墙));
        // With 150 foods made by RPC, 30 more frames must add none.
        for (int i = 0; i < 150; i++) 创建食物(w1, new Vector3(i, 50), 5f);
        帧(30, 0.02f, w1);
        Assert.Equal(150, 数(w1, "经验食物"));
    }

    [Fact]
    public void 新玩家进来_主机把现有食物发给他()
    {
        World w1 = 进入(1, "甲");
        创建食物(w1, new Vector3(3, 4), 7f);
        World w2 = 进入(2, "乙");
        Assert.Equal(数(w1, "经验食物"), 数(w2, "经验食物"));
        Assert.Contains(w2.Objects, o => o.name == "经验食物" && o.transform.position.x == 3 && o.GetComponent<经验食物>().经验值 == 7);
    }
}
