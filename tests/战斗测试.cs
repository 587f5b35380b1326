/*
 * Combat tests across two or three worlds, whose placed units appear as copies in the others. They
 * check damage, dashes, deaths, the kill feed and summoned dancers. Damage is dealt on one
 * client's copy of a unit and read back from the owning client's unit.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 战斗测试 : 测试基础
{
    static float 生命值(GameObject u) => u.GetComponent<属性_生命值>().生命值;

    [Fact]
    public void 近战攻击器每个冷却打一次别人的单位()
    {
        World w1 = 进入(1, "甲", "小鬼僵尸"), w2 = 进入(2, "乙", "普通僵尸");
        GameObject 小鬼 = 放(w1, 0, 0, w2);
        GameObject 目标 = 放(w2, 0, 1.5f, w1);
        帧(50, 0.02f, w1, w2);
        Assert.InRange(生命值(目标), 140f, 140.5f);
        Assert.Equal(100f, 生命值(小鬼));
    }

    [Fact]
    public void 伤害_减去护甲_至少1_生命不低于0()
    {
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙", "坚果墙");
        GameObject 墙 = 我的(w2);
        GameObject 副本 = 找(w1, "Obj_坚果墙");
        // Armor of 2 is taken off each hit: 10 becomes 8, so 300 falls to 292; a hit of 1 still
        // does 1; 1000 stops at 0.
        伤害(w1, 副本, 10);
        Assert.Equal(292f, 生命值(墙));
        伤害(w1, 副本, 1);
        Assert.Equal(291f, 生命值(墙));
        伤害(w1, 副本, 1000);
        Assert.Equal(0f, 生命值(墙));
    }

    [Fact]
    public void 冲刺_坚果墙撞人造成伤害_大嘴花冲刺咬双倍并回血()
    {
        World w1 = 进入(1, "甲", "坚果墙"), w2 = 进入(2, "乙", "小鬼僵尸"), w3 = 进入(3, "丙", "大嘴花");
        放(w1, 0, 0, w2, w3);
        GameObject 小鬼 = 放(w2, 3, 0, w1, w3);
        w1.Run(() => { 控制器(w1).移动(new Vector2(1, 0)); 控制器(w1).冲刺状态(true); });
        帧(5, 0.02f, w1, w2, w3);
        w1.Run(() => 控制器(w1).移动结束());
        Assert.InRange(生命值(小鬼), 93f, 93.1f);

        GameObject 大嘴花 = 放(w3, 3, -1.6f, w1, w2);
        // From 100, the dash bite takes about 40 from the imp, doubled, and heals the flower by
        // 10; the dash is over after the bite.
        大嘴花.GetComponent<属性_生命值>().生命值 = 100;
        w3.Run(() => 控制器(w3).冲刺状态(true));
        帧(3, 0.02f, w3, w2, w1);
        Assert.InRange(生命值(小鬼), 53f, 53.2f);
        Assert.InRange(生命值(大嘴花), 110f, 110.1f);
        Assert.False(大嘴花.GetComponent<单位_大嘴花>().冲刺);
    }

    [Fact]
    public void 死亡掉落食物_到处移除_回到登录界面_击杀榜显示()
    {
        World w1 = 进入(1, "甲", "大嘴花"), w2 = 进入(2, "乙", "小鬼僵尸");
        放(w1, 20, 0, w2);
        GameObject 受害 = 放(w2, 0, 0, w1);
        // The victim's 8 experience is set so the food it drops can be checked: it holds 14.
        受害.GetComponent<属性_等级>().经验值 = 8;
        帧(1, 0.02f, w2, w1);
        伤害(w1, 找(w1, "Obj_小鬼僵尸"), 1000);
        Assert.Equal("甲消灭了乙", 取<Text>(w1, "内容").text);
        Assert.Equal("甲消灭了乙", 取<Text>(w2, "内容").text);
        帧(1, 0.02f, w2, w1);
        Assert.Equal("登陆界面_大混战", w2.Scene);
        Assert.Null(找(w1, "Obj_小鬼僵尸"));
        Assert.Contains(w1.Objects, o => o.name == "经验食物" && o.transform.position.x == 0 && o.transform.position.y == 0
            && o.GetComponent<经验食物>().经验值 == 14);
        // One frame of the login scene puts the name 乙, entered before, back into the name field.
        w2.Frame(0.02f);
        Assert.Equal("乙", 取<InputField>(w2, "名字输入").text);
    }

    [Fact]
    public void 击杀榜_只留最后10条()
    {
        World w = 进入(1, "甲");
        GameObject 榜 = 找(w, "击杀信息");
        // Twelve entries leave ten: the first two go, so the oldest left is 甲2.
        for (int i = 0; i < 12; i++)
            w.Run(() => 榜.GetPhotonView().RPC("创建信息", RpcTarget.All, "甲" + i, "乙"));
        Assert.Equal(10, 榜.transform.childCount);
        Assert.Equal("甲2消灭了乙", 榜.transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void 迪斯科召唤伴舞_追主人8以内的敌人_超过10放弃_死了人数减一且不上榜()
    {
        World w1 = 进入(1, "甲", "迪斯科僵尸"), w2 = 进入(2, "乙", "小鬼僵尸");
        GameObject 主人 = 放(w1, 0, 0, w2);
        放(w2, 30, 0, w1);
        控制器_迪斯科僵尸 c = 取<控制器_迪斯科僵尸>(w1, "Obj_迪斯科僵尸控制器");
        c.升级点数 = 1;
        // The upgrade gives one summon slot; the summon takes all stamina and shows the dancer on
        // the other client too.
        w1.Run(() => { c.升级_召唤上限(找(w1, "召唤上限")); c.召唤(); });
        Assert.Equal(1, 数(w2, "Obj_伴舞僵尸"));
        Assert.Equal(0f, (float)主人.GetComponent<属性_生命值>().体力值);
        单位_伴舞僵尸 伴舞 = 取<单位_伴舞僵尸>(w1, "Obj_伴舞僵尸");
        放(w2, 5, 0, w1);
        帧(10, 0.05f, w1, w2);
        // The imp 5 from the owner is in range; moved to 20, the dancer no longer targets it.
        Assert.Same(找(w1, "Obj_小鬼僵尸").transform, 伴舞.目标);
        Assert.True(伴舞.transform.position.x > 1);
        放(w2, 20, 0, w1);
        Assert.Null(伴舞.目标);
        伤害(w2, 找(w2, "Obj_伴舞僵尸"), 1000);
        帧(1, 0.02f, w1, w2);
        Assert.Equal(0, 数(w2, "Obj_伴舞僵尸"));
        Assert.Equal(0, (int)主人.GetComponent<单位_迪斯科僵尸>().人数);
        Assert.Equal(0, 数(w1, "击杀条"));

        // 主人已销毁、离开房间的回调还没到时，伴舞照样死，照样到处移除
        主人.GetComponent<属性_生命值>().体力值 = 15;
        // The owner is destroyed in the same call as the summon, so the dancer dies after its
        // owner is gone.
        w1.Run(() => { c.召唤(); Object.Destroy(主人); });
        帧(1, 0.02f, w1, w2);
        伤害(w2, 找(w2, "Obj_伴舞僵尸"), 1000);
        帧(1, 0.02f, w1, w2);
        Assert.Equal(0, 数(w1, "Obj_伴舞僵尸"));
    }

    [Fact]
    public void 召唤_没有名额或体力不满不召唤_自己的单位互不伤害()
    {
        World w = 进入(1, "甲", "迪斯科僵尸");
        GameObject 主人 = 放(w, 0, 0);
        控制器_迪斯科僵尸 c = 取<控制器_迪斯科僵尸>(w, "Obj_迪斯科僵尸控制器");
        w.Run(() => c.召唤());
        Assert.Equal(0, 数(w, "Obj_伴舞僵尸"));
        c.召唤上限 = 2;
        // The first summon spends the stamina, so the second is refused.
        w.Run(() => { c.召唤(); c.召唤(); });
        Assert.Equal(1, 数(w, "Obj_伴舞僵尸"));
        帧(60, 0.02f, w);
        Assert.Equal(200f, 生命值(主人));
        Assert.Equal(50f, 生命值(找(w, "Obj_伴舞僵尸")));
    }
}
