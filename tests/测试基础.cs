/*
 * Shared helpers for integration tests that start one or more World clients, step them frame by
 * frame and look up scene objects by name. The constructor gives each test a fresh room server. 进入
 * takes a client through the login scene into a room. 放 and 伤害 then act on that client's own unit.
 */
using System;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 每个测试一台新的房间服务器；客户端按启动程序的方式从登录场景进入，按钮与摇杆调用的就是控制器的公开方法。
/// </summary>
public abstract class 测试基础
{
    protected 测试基础()
    {
        布局.注册();
        // Resetting here keeps rooms and players from one test out of the next. The assembly
        // attribute above turns off parallel tests, since they would all share this one server.
        PhotonNetwork.ResetServer();
    }

    /// <summary>
    /// 第 counts from 1, so 第 = 2 skips the first match and returns the second; with no match the
    /// result is null.
    /// </summary>
    protected static GameObject 找(World w, string 名, int 第 = 1) => w.Objects.Where(o => o.name == 名).Skip(第 - 1).FirstOrDefault();
    protected static T 取<T>(World w, string 名) => 找(w, 名).GetComponent<T>();
    protected static int 数(World w, string 名) => w.Objects.Count(o => o.name == 名);

    protected static T 在<T>(World w, Func<T> f)
    {
        T r = default;
        w.Run(() => r = f());
        return r;
    }

    /// <summary>
    /// Worlds are interleaved: with n = 2 and worlds a, b the order is a, b, a, b.
    /// </summary>
    protected static void 帧(int n, float dt, params World[] 世界)
    {
        for (int i = 0; i < n; i++)
            foreach (World w in 世界) w.Frame(dt);
    }

    /// <summary>登录，选单位，进入房间，再走一帧让游戏初始化生成单位与控制器</summary>
    protected static World 进入(int 号, string 名字, string 单位 = "豌豆射手")
    {
        World w = World.Start(号, "登陆界面_大混战");
        // The start button only becomes interactable after this first frame.
        w.Frame(0.02f);
        w.Run(() =>
        {
            取<InputField>(w, "名字输入").text = 名字;
            取<选择角色>(w, 单位).点击();
            取<联机管理_大混战>(w, "开始游戏").进入游戏();
        });
        w.Frame(0.02f);
        return w;
    }

    /// <summary>本客户端自己的单位（摄影机跟随的那个）</summary>
    protected static GameObject 我的(World w) => 取<摄影机跟随>(w, "Main Camera").跟随目标.gameObject;

    /// <summary>
    /// The value is dynamic, so tests can call methods of whichever controller type was spawned.
    /// </summary>
    protected static dynamic 控制器(World w) => w.Objects.First(o => o.name.EndsWith("控制器")).GetComponents<MonoBehaviour>()[0];

    /// <summary>把自己的单位放到远离食物区的地方，再走一帧同步给其他客户端</summary>
    protected static GameObject 放(World w, float x, float y, params World[] 其他)
    {
        GameObject u = 我的(w);
        u.transform.position = new Vector3(x, y);
        // The own world is prepended, so it steps before the others see the new position.
        帧(1, 0.02f, 其他.Prepend(w).ToArray());
        return u;
    }

    protected static void 伤害(World 攻击方, GameObject 目标, float 值) =>
        攻击方.Run(() => 目标.GetPhotonView().RPC("伤害响应", 目标.GetPhotonView().Owner, 值, PhotonNetwork.LocalPlayer));
}
