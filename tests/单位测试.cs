/*
 * Tests of movement, running, dashing, aiming and shooting, levelling and upgrades. Each test
 * builds worlds with the base class helpers and drives a unit's controller by direct calls inside
 * World.Run. It then steps fixed frames and asserts the exact numbers that follow, where ten
 * frames of 0.05 make 0.5 seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 单位测试 : 测试基础
{
    [Fact]
    public void 七种单位经控制器移动_移动结束就停下()
    {
        // One world per playable unit, numbered from 1, so each unit is driven by its own client.
        World[] 世界 = 布局.可玩单位.Select((单位, i) => 进入(i + 1, "玩家" + i, 单位)).ToArray();
        for (int i = 0; i < 世界.Length; i++)
        {
            World w = 世界[i];
            GameObject u = 放(w, i * 20, 0);
            // Each unit script is its own type whose name starts with 单位_, so its speed is read
            // through dynamic.
            float 速度 = (float)((dynamic)u.GetComponents<MonoBehaviour>().First(m => m.GetType().Name.StartsWith("单位_"))).移动速度;
            w.Run(() => 控制器(w).移动(new Vector2(1, 0)));
            帧(10, 0.05f, w);
            w.Run(() => 控制器(w).移动结束());
            帧(10, 0.05f, w);
            // Moving lasts only the first 0.5 seconds, so a unit that kept going after 移动结束 would
            // overshoot; e.g. at speed 10 the fifth unit ends at 80 + 5 = 85.
            Assert.Equal(i * 20 + 速度 * 0.5f, u.transform.position.x, 3);
        }
    }

    [Fact]
    public void 奔跑_双倍速度耗体力_耗尽就停下并恢复体力()
    {
        World w = 进入(1, "甲", "小鬼僵尸");
        GameObject u = 放(w, 0, 0);
        属性_生命值 生命 = u.GetComponent<属性_生命值>();
        w.Run(() => { 控制器(w).移动(new Vector2(1, 0)); 控制器(w).奔跑状态(true); });
        帧(10, 0.05f, w);
        // Running doubles the speed: 5 units in 0.5 seconds is a speed of 10.
        Assert.Equal(5f, u.transform.position.x, 3);
        Assert.Equal(14f, 生命.体力值, 3);
        Assert.False(生命.恢复体力);
        // 7.5 more seconds use up the stamina, which must end the run and switch on recovery.
        帧(150, 0.05f, w);
        Assert.False(u.GetComponent<单位_小鬼僵尸>().奔跑);
        Assert.True(生命.恢复体力);
        w.Run(() => 控制器(w).恢复体力状态(false));
        Assert.False(生命.恢复体力);
    }

    [Fact]
    public void 冲刺_花体力短暂快冲_体力不够不冲()
    {
        World w = 进入(1, "甲", "坚果墙");
        GameObject u = 放(w, 0, 0);
        属性_生命值 生命 = u.GetComponent<属性_生命值>();
        w.Run(() => { 控制器(w).移动(new Vector2(1, 0)); 控制器(w).冲刺状态(true); });
        Assert.Equal(16f, 生命.体力值, 3);
        帧(10, 0.05f, w);
        Assert.False(u.GetComponent<单位_坚果墙>().冲刺);
        Assert.InRange(u.transform.position.x, 4f, 6f);
        // Recovery is switched off so the stamina of 3 cannot grow; the dash request must then be
        // refused and cost nothing.
        生命.恢复体力 = false;
        生命.体力值 = 3;
        w.Run(() => 控制器(w).冲刺状态(true));
        Assert.False(u.GetComponent<单位_坚果墙>().冲刺);
        Assert.Equal(3f, 生命.体力值, 3);
    }

    [Fact]
    public void 豌豆射手瞄准后松开才开火_子弹在每个客户端出现并打伤别人()
    {
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙", "小鬼僵尸");
        GameObject 射手 = 放(w1, 0, 0, w2);
        GameObject 目标 = 放(w2, 5, 0, w1);
        控制器_豌豆射手 c = 取<控制器_豌豆射手>(w1, "Obj_豌豆射手控制器");
        帧(50, 0.02f, w1, w2);
        Assert.Equal(0f, c.攻击冷却遮罩.fillAmount);
        w1.Run(() => { c.瞄准状态(true); c.瞄准(new Vector2(1, 0)); });
        帧(1, 0.02f, w1);
        Assert.True(找(w1, "瞄准器").activeSelf);
        Assert.Equal(1f, 射手.transform.GetChild(0).up.x, 3);
        // The second 瞄准结束 must not fire again: only one bullet exists, with a copy in the other
        // client.
        w1.Run(() => { c.瞄准结束(); c.瞄准结束(); c.瞄准状态(false); });
        Assert.Equal(1, 数(w1, "豌豆子弹"));
        Assert.Equal(1, 数(w2, "豌豆子弹"));
        // In 0.2 seconds the bullet reaches the target 5 units away and is removed; the target
        // loses about 8 health, the shooter none.
        帧(10, 0.02f, w1, w2);
        Assert.Equal(0, 数(w2, "豌豆子弹"));
        Assert.InRange((float)目标.GetComponent<属性_生命值>().生命值, 92f, 92.1f);
        Assert.Equal(100f, (float)射手.GetComponent<属性_生命值>().生命值);
        Assert.InRange(c.攻击冷却遮罩.fillAmount, 0.7f, 0.85f);
    }

    [Fact]
    public void 经验满了升一级给一点_上限翻倍_面板出现_升级花掉点数()
    {
        World w = 进入(1, "甲", "坚果墙");
        属性_等级 等级 = 我的(w).GetComponent<属性_等级>();
        控制器_坚果墙 c = 取<控制器_坚果墙>(w, "Obj_坚果墙控制器");
        // 12 experience passes the first cap: the level rises, the cap doubles to 20 and the
        // experience is kept, as 12/20 shows.
        等级.经验值 = 12;
        帧(2, 0.02f, w);
        Assert.Equal(2, (int)等级.等级);
        Assert.Equal(20f, (float)等级.经验值上限);
        Assert.Equal("升级点数：1", c.升级点数显示.text);
        Assert.Equal("12/20", c.经验值显示.text);
        Assert.True(c.升级面板.activeSelf);
        w.Run(() => c.升级_护甲(找(w, "护甲")));
        Assert.Equal(3f, (float)我的(w).GetComponent<属性_生命值>().护甲);
        帧(1, 0.02f, w);
        Assert.False(c.升级面板.activeSelf);
    }

    [Fact]
    public void 等级_到20级不再升级_经验条满格()
    {
        World w = 进入(1, "甲", "小鬼僵尸");
        属性_等级 等级 = 我的(w).GetComponent<属性_等级>();
        控制器_小鬼僵尸 c = 取<控制器_小鬼僵尸>(w, "Obj_小鬼僵尸控制器");
        等级.等级 = 20;
        等级.经验值 = 100;
        帧(2, 0.02f, w);
        Assert.Equal(20, (int)等级.等级);
        Assert.Equal(0, (int)c.升级点数);
        Assert.Equal("100", c.经验值显示.text);
        Assert.Equal(1f, c.经验值条.localScale.x);
    }

    [Fact]
    public void 升级_没有点数不升_到上限按钮隐藏()
    {
        World w1 = 进入(1, "甲", "坚果墙"), w2 = 进入(2, "乙"), w3 = 进入(3, "丙", "迪斯科僵尸");
        控制器_坚果墙 墙 = 取<控制器_坚果墙>(w1, "Obj_坚果墙控制器");
        属性_生命值 生命 = 我的(w1).GetComponent<属性_生命值>();
        // With no points the upgrade does nothing, so armor stays at its start of 2.
        w1.Run(() => 墙.升级_护甲(找(w1, "护甲")));
        Assert.Equal(2f, (float)生命.护甲);
        墙.升级点数 = 1;
        生命.护甲 = 11;
        w1.Run(() => 墙.升级_护甲(找(w1, "护甲")));
        Assert.Equal(12f, (float)生命.护甲);
        Assert.False(找(w1, "护甲").activeSelf);

        控制器_豌豆射手 射手 = 取<控制器_豌豆射手>(w2, "Obj_豌豆射手控制器");
        射手.升级点数 = 5;
        for (int i = 0; i < 5; i++) w2.Run(() => 射手.升级_攻击速度(找(w2, "攻击速度")));
        Assert.Equal(0.5f, 射手.攻击冷却上限, 3);
        Assert.False(找(w2, "攻击速度").activeSelf);

        控制器_迪斯科僵尸 迪斯科 = 取<控制器_迪斯科僵尸>(w3, "Obj_迪斯科僵尸控制器");
        迪斯科.升级点数 = 1;
        迪斯科.召唤上限 = 7;
        w3.Run(() => 迪斯科.升级_召唤上限(找(w3, "召唤上限")));
        Assert.Equal(8, (int)迪斯科.召唤上限);
        Assert.False(找(w3, "召唤上限").activeSelf);
    }
}
