/*
 * Room tests of chat, state sync, bushes, the clock and the slow-frame check, driving one or two
 * clients by frames and reading what each shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class 房间测试 : 测试基础
{
    [Fact]
    public void 聊天显示在发送者单位上方_每个客户端都有_按长度消失()
    {
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙", "小鬼僵尸");
        放(w1, 0, 0, w2);
        InputField 输入 = 取<InputField>(w1, "聊天输入");
        输入.text = "你好";
        // Sending clears the input and shows 甲：你好 on every client, at y 2 above a sender standing
        // at 0.
        w1.Run(() => 取<创建器>(w1, "创建器").发送聊天(输入));
        Assert.Equal("", 输入.text);
        foreach (World w in new[] { w1, w2 })
        {
            Assert.Equal("甲：你好", 取<Text>(w, "文字").text);
            Assert.Equal(2f, 找(w, "聊天框").transform.position.y, 3);
        }
        // The bubble still exists after 2.8 seconds and is gone by 3.2, a lifetime set by the
        // length of the message.
        帧(140, 0.02f, w1, w2);
        Assert.Equal(1, 数(w2, "聊天框"));
        帧(20, 0.02f, w1, w2);
        Assert.Equal(0, 数(w2, "聊天框"));
    }

    [Fact]
    public void 聊天_空输入不发送()
    {
        World w = 进入(1, "甲");
        w.Run(() => 取<创建器>(w, "创建器").发送聊天(取<InputField>(w, "聊天输入")));
        Assert.Equal(0, 数(w, "聊天框"));
    }

    [Fact]
    public void 等级生命位置同步给别人_名字颜色_等级文字_血条体力条_自动恢复()
    {
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙", "小鬼僵尸");
        GameObject u = 放(w1, 3, 4, w2);
        u.GetComponent<属性_等级>().等级 = 3;
        属性_生命值 生命 = u.GetComponent<属性_生命值>();
        生命.生命值 = 50;
        生命.体力值 = 5;
        // One frame sends the position, health and level set on w1 to its copy in w2.
        帧(1, 0.02f, w1, w2);
        GameObject 副本 = 找(w2, "Obj_豌豆射手");
        Assert.Equal(4f, 副本.transform.position.y);
        Assert.Equal(50.0, 副本.GetComponent<属性_生命值>().生命值, 1);
        Assert.Equal("Lv：3", 副本.GetComponent<属性_等级>().等级显示.text);
        Assert.Equal(0.5, 副本.GetComponent<属性_生命值>().生命值条.localScale.x, 1);
        Text 我看 = u.GetComponent<属性_名字>().名字显示, 他看 = 副本.GetComponent<属性_名字>().名字显示;
        Assert.Equal("甲", 他看.text);
        Assert.Equal(new Color(1f, 1f, 0), 我看.color);
        Assert.Equal(new Color(1f, 0.6f, 1f), 他看.color);
        // One second of recovery adds 0.4 health and 1 stamina; 6 stamina filling 0.6 of the bar
        // means a maximum of 10.
        帧(50, 0.02f, w1);
        Assert.Equal(50.4, 生命.生命值, 1);
        Assert.Equal(6.0, 生命.体力值, 1);
        Assert.Equal(0.6, 生命.体力值条.localScale.x, 1);
    }

    [Fact]
    public void 自己的单位进草丛草丛变半透明_离开恢复_别人进不变()
    {
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙", "小鬼僵尸");
        放(w2, 30, 0, w1);
        放(w1, 0, -195, w2);
        // Only the client whose own unit is in the bush sees it at 0.3 alpha.
        Assert.Equal(0.3f, 找(w1, "草丛", 3).GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, 找(w2, "草丛", 3).GetComponent<SpriteRenderer>().color.a);
        放(w1, 0, 0, w2);
        Assert.Equal(1f, 找(w1, "草丛", 3).GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void 时间显示本地时间和延迟()
    {
        World w = 进入(1, "甲");
        帧(1, 0.02f, w);
        Assert.Matches(@"^\d{1,2}:\d{2}:\d{2}.*\nPing:\d+$", 取<Text>(w, "时间").text);
    }

    [Fact]
    public void 慢帧用完等待后再慢一帧_断线并退出()
    {
        World w1 = 进入(1, "甲"), w2 = 进入(2, "乙", "小鬼僵尸");
        // Twenty-one frames of 0.1 are allowed; the twenty-second quits, returns to login and
        // removes the unit from the other client.
        帧(21, 0.1f, w1);
        Assert.False(w1.HasQuit);
        帧(1, 0.1f, w1);
        Assert.True(w1.HasQuit);
        Assert.Equal("登陆界面_大混战", w1.Scene);
        Assert.Null(找(w2, "Obj_豌豆射手"));
    }

    [Fact]
    public void 变速检测_正常帧重新填满等待()
    {
        World w = 进入(1, "甲");
        帧(21, 0.1f, w);
        // One normal frame refills the wait, so 21 more slow frames pass.
        帧(1, 0.02f, w);
        帧(21, 0.1f, w);
        Assert.False(w.HasQuit);
    }
}
