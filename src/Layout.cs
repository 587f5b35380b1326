/*
 * Builds every prefab and scene in code. 注册 runs while no world exists, so each object it makes is
 * an asset. It registers units and controllers in Resources as "Obj_" + name and "Obj_" + name +
 * "控制器", the same strings the character buttons in 登陆界面 store. It also registers the scene
 * builders with SceneManager, which runs one each time that scene is loaded inside a running
 * world. The helpers at the end make named, positioned objects, texts and circle colliders.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 场景与预制体：代替引擎的场景文件，用引擎接口搭出每个场景和预制体，字段照检视面板那样填好。没有美术，占位物只有纯色。
/// </summary>
public static class 布局
{
    /// <summary>
    /// The order sets the select buttons' places: entry i sits at x = -6 + 2i, from -6 for 豌豆射手 to
    /// 6 for 迪斯科僵尸. 伴舞僵尸 has a prefab but no entry here.
    /// </summary>
    public static readonly string[] 可玩单位 = { "豌豆射手", "坚果墙", "大嘴花", "小鬼僵尸", "普通僵尸", "橄榄球僵尸", "迪斯科僵尸" };

    static bool 已注册;

    ///<summary>
    ///把预制体填进 Resources，把场景填进构建设置（须在没有世界运行时调用）
    ///</summary>
    public static void 注册()
    {
        // Later calls return at once, so each prefab and scene is registered only once.
        if (已注册) return;
        已注册 = true;
        // The bullet is not registered in Resources; units reach it through 豌豆射手's 子弹 field.
        // Because it lies outside the unit's hierarchy, an instantiated unit still points at this
        // prefab.
        GameObject 子弹 = 物体("豌豆子弹");
        子弹.AddComponent<SpriteRenderer>().color = new Color(0.4f, 0.9f, 0.2f);
        碰撞体(子弹, 0.3f, true);
        子弹.AddComponent<子弹_豌豆子弹>();

        GameObject 食物 = 物体("经验食物");
        食物.tag = "经验食物";
        食物.AddComponent<SpriteRenderer>().color = new Color(1, 0.8f, 0.2f);
        碰撞体(食物, 0.5f, true);
        食物.AddComponent<经验食物>();
        Resources.Register("经验食物", 食物);

        // The chat box and kill bar stay unregistered. The 游戏房间 builder captures them and hands
        // them to that scene's components.
        GameObject 聊天框 = 物体("聊天框");
        文字("文字", 物体("背景", 聊天框.transform).transform);
        GameObject 击杀条 = 物体("击杀条");
        文字("内容", 击杀条.transform);

        单位<单位_豌豆射手>("豌豆射手", "植物", 100, 10, 5, u =>
        {
            // The aimer sits under the rotating child at (0, 2), so it turns with the unit; it
            // starts hidden.
            u.瞄准器 = 物体("瞄准器", u.旋转Tran, 0, 2);
            u.瞄准器.SetActive(false);
            u.子弹 = 子弹;
        });
        单位<单位_坚果墙>("坚果墙", "植物", 300, 20, 4, u => u.Data_生命值.护甲 = 2);
        // Each attacker's data points back at its unit. Instantiate repoints fields that lead into
        // the copied hierarchy, so every spawned unit's attacker refers to that same copy.
        单位<单位_大嘴花>("大嘴花", "植物", 200, 15, 3.5f, u => 攻击器<攻击器_大嘴花>(u.旋转Tran).data = u);
        单位<单位_小鬼僵尸>("小鬼僵尸", "僵尸", 100, 15, 5, u => 攻击器<攻击器_小鬼僵尸>(u.旋转Tran).data = u);
        单位<单位_普通僵尸>("普通僵尸", "僵尸", 150, 15, 4, u => 攻击器<攻击器_普通僵尸>(u.旋转Tran).data = u);
        单位<单位_橄榄球僵尸>("橄榄球僵尸", "僵尸", 250, 15, 4.5f, u => 攻击器<攻击器_橄榄球僵尸>(u.旋转Tran).data = u);
        单位<单位_迪斯科僵尸>("迪斯科僵尸", "僵尸", 200, 15, 4, u => 攻击器<攻击器_迪斯科僵尸>(u.旋转Tran).data = u);
        单位<单位_伴舞僵尸>("伴舞僵尸", "僵尸", 50, 10, 4, u => 攻击器<攻击器_伴舞僵尸>(u.旋转Tran).data = u);

        控制器_豌豆射手 豌豆 = 控制器<控制器_豌豆射手>("豌豆射手", "攻击力", "生命值", "攻击速度", "移动速度");
        豌豆.攻击冷却遮罩 = 物体("攻击冷却遮罩", 豌豆.transform).AddComponent<Image>();
        控制器<控制器_坚果墙>("坚果墙", "攻击力", "生命值", "体力值", "移动速度", "护甲");
        控制器<控制器_大嘴花>("大嘴花", "攻击力", "生命值", "体力值", "移动速度");
        控制器<控制器_小鬼僵尸>("小鬼僵尸", "攻击力", "生命值", "体力值", "移动速度");
        控制器<控制器_普通僵尸>("普通僵尸", "攻击力", "生命值", "体力值", "移动速度");
        控制器<控制器_橄榄球僵尸>("橄榄球僵尸", "攻击力", "生命值", "体力值", "移动速度");
        控制器<控制器_迪斯科僵尸>("迪斯科僵尸", "攻击力", "生命值", "体力值", "移动速度", "召唤上限");

        SceneManager.Register("登陆界面_大混战", () => 登陆界面());
        SceneManager.Register("游戏房间_大混战", () => 游戏房间(聊天框, 击杀条));
        TouchExampleScenes.Register();
    }

    static void 登陆界面()
    {
        InputField 名字输入 = 物体("名字输入", null, 0, 2).AddComponent<InputField>();
        GameObject 开始 = 物体("开始游戏");
        Button 按钮 = 开始.AddComponent<Button>();
        按钮.interactable = false;
        联机管理_大混战 联机 = 开始.AddComponent<联机管理_大混战>();
        联机.名字输入 = 名字输入;
        联机.开始游戏按钮 = 按钮;
        for (int i = 0; i < 可玩单位.Length; i++)
        {
            GameObject 角色 = 物体(可玩单位[i], null, -6 + 2 * i, -2);
            角色.AddComponent<Image>();
            角色.AddComponent<Button>();
            选择角色 选择 = 角色.AddComponent<选择角色>();
            选择.角色类型 = "Obj_" + 可玩单位[i];
            选择.角色控制器类型 = "Obj_" + 可玩单位[i] + "控制器";
        }
        GameObject 面板 = 物体("面板", null, 0, 4);
        面板.AddComponent<Image>();
        // Local (3, 1) under the panel at (0, 4) puts the close button at (3, 5).
        GameObject 关闭 = 物体("关闭", 面板.transform, 3, 1);
        关闭.AddComponent<Button>();
        关闭.AddComponent<按钮_销毁目标>();
    }

    static void 游戏房间(GameObject 聊天框, GameObject 击杀条)
    {
        // The camera starts at (0, -200), near the grass and walls placed below.
        GameObject 摄影机 = 物体("Main Camera", null, 0, -200);
        摄影机.tag = "MainCamera";
        摄影机.AddComponent<Camera>();
        物体("游戏初始化").AddComponent<游戏初始化>().摄影机 = 摄影机.AddComponent<摄影机跟随>();

        GameObject 创建 = 物体("创建器");
        创建.tag = "创建器";
        // Scene views take fixed IDs 1 and 2. Networked copies take IDs from 1001 upward, so the
        // two never clash.
        创建.AddComponent<PhotonView>().ViewID = 1;
        创建.AddComponent<创建器>().聊天显示框 = 聊天框;
        物体("聊天输入").AddComponent<InputField>();
        物体("发送", 创建.transform).AddComponent<Button>();

        GameObject 击杀 = 物体("击杀信息", null, 0, 5);
        击杀.tag = "玩家击杀榜";
        击杀.AddComponent<PhotonView>().ViewID = 2;
        击杀.AddComponent<击杀信息>().信息 = 击杀条;

        物体("联机管理").AddComponent<联机管理_大混战游戏>();
        GameObject 时 = 物体("时间", null, 0, 6);
        时.AddComponent<时间>().Ts = 时.AddComponent<Text>();
        物体("变速检测").AddComponent<变速检测>();

        foreach (Vector2 v in new[] { new Vector2(-20, -180), new Vector2(20, -220), new Vector2(0, -195) })
        {
            GameObject 草 = 物体("草丛", null, v.x, v.y);
            草.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1);
            // Grass is a trigger of radius 4; the walls below are solid colliders of radius 6 on
            // layer 10.
            碰撞体(草, 4, true);
            草.AddComponent<草丛>();
        }
        foreach (Vector2 v in new[] { new Vector2(-50, -200), new Vector2(50, -200), new Vector2(0, -230) })
        {
            GameObject 墙 = 物体("墙", null, v.x, v.y);
            墙.layer = 10;
            墙.AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
            碰撞体(墙, 6, false);
        }
    }

    ///<summary>
    ///单位预制体；各单位类没有共同基类，但都有 Data_生命值、旋转Tran 和 移动速度
    ///</summary>
    static void 单位<T>(string 名, string 标签, float 生命值, float 体力值, float 移动速度, Action<T> 装配) where T : MonoBehaviour, new()
    {
        GameObject go = 物体("Obj_" + 名);
        go.tag = 标签;
        Transform 旋转 = 物体("旋转Tran", go.transform).transform;
        PhotonView 视图 = go.AddComponent<PhotonView>();
        go.AddComponent<SpriteRenderer>();
        碰撞体(go, 0.6f, false);
        属性_生命值 生命 = go.AddComponent<属性_生命值>();
        生命.生命值上限 = 生命.生命值 = 生命值;
        生命.体力值上限 = 生命.体力值 = 体力值;
        生命.恢复体力 = true;
        生命.生命值条 = 物体("生命值条", go.transform, 0, -1).transform;
        生命.体力值条 = 物体("体力值条", go.transform, 0, -1.2f).transform;
        属性_等级 等级 = go.AddComponent<属性_等级>();
        等级.经验值上限 = 10;
        等级.等级显示 = 文字("等级显示", go.transform, 0, 1.2f);
        属性_名字 名字 = go.AddComponent<属性_名字>();
        名字.Phot = 视图;
        名字.名字显示 = 文字("名字显示", go.transform, 0, 1.5f);
        T 单位 = go.AddComponent<T>();
        // The fields are set through dynamic because the unit types share no base class. A type
        // lacking one of these members fails at run time, when 注册 builds it.
        dynamic 字段 = 单位;
        字段.Data_生命值 = 生命;
        字段.旋转Tran = 旋转;
        字段.移动速度 = (ObscuredFloat)移动速度;
        // 装配 runs after the shared fields are set, so it can use u.旋转Tran and u.Data_生命值.
        // Registration comes last, once the prefab is complete.
        装配(单位);
        Resources.Register(go.name, go);
    }

    static T 攻击器<T>(Transform 旋转) where T : Component, new()
    {
        GameObject 攻击 = 物体("攻击器", 旋转, 0, 0.75f);
        碰撞体(攻击, 0.5f, true);
        return 攻击.AddComponent<T>();
    }

    static T 控制器<T>(string 名, params string[] 升级) where T : MonoBehaviour, new()
    {
        GameObject go = 物体("Obj_" + 名 + "控制器");
        // dynamic is used again: the controller types share no base, yet each must have these
        // display and panel fields.
        dynamic 控制 = go.AddComponent<T>();
        控制.升级点数显示 = 文字("升级点数显示", go.transform);
        控制.经验值显示 = 文字("经验值显示", go.transform);
        控制.经验值条 = 物体("经验值条", go.transform).transform;
        GameObject 面板 = 物体("升级面板", go.transform);
        面板.SetActive(false);
        控制.升级面板 = 面板;
        // Each upgrade name gets one Button, named after it, inside the hidden panel; 坚果墙 gets
        // five.
        foreach (string 项 in 升级) 物体(项, 面板.transform).AddComponent<Button>();
        Resources.Register(go.name, go);
        return (T)控制;
    }

    static GameObject 物体(string 名, Transform 父 = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(名);
        // The parent is set first, so the position that follows is local to it. For example, x = 3
        // under a parent at x = 2 puts the object at x = 5.
        go.transform.SetParent(父);
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static Text 文字(string 名, Transform 父, float x = 0, float y = 0) => 物体(名, 父, x, y).AddComponent<Text>();

    static void 碰撞体(GameObject go, float 半径, bool 触发)
    {
        CircleCollider2D c = go.AddComponent<CircleCollider2D>();
        c.radius = 半径;
        c.isTrigger = 触发;
    }
}
