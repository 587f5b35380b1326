/*
 * Drives one unit that can summon helpers, along with its level-up screen. Update shows the
 * upgrade points and turns reached experience caps into points. Move, run and stamina-recovery
 * input reach the target by SendMessage. 召唤 spends a full stamina bar to create a networked
 * helper, up to a limit that only upgrades raise. Upgrades spend one point each and need 控制目标 set
 * through 控制目标输入.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class 控制器_迪斯科僵尸 : MonoBehaviourPun
{
    ///<summary>
    ///控制目标
    ///</summary>
    public Transform 控制目标;
    ///<summary>
    ///召唤上限
    ///</summary>
    public ObscuredInt 召唤上限 = 0;
    ///<summary>
    ///升级点数
    ///</summary>
    public ObscuredInt 升级点数;
    ///<summary>
    ///升级点数 显示板
    ///</summary>
    public Text 升级点数显示;
    ///<summary>
    ///等级数据
    ///</summary>
    public 属性_等级 Data_等级;
    ///<summary>
    ///升级面板
    ///</summary>
    public GameObject 升级面板;
    ///<summary>
    ///经验值显示
    ///</summary>
    public Text 经验值显示;
    ///<summary>
    ///经验值条
    ///</summary>
    public Transform 经验值条;
    void Start()
    {

    }

    void Update()
    {
        //升级点数
        升级点数显示.text = "升级点数：" + 升级点数.ToString();
        //判断面板门
        if (升级点数 > 0)
        {
            升级面板.SetActive(true);
        }
        else
        {
            升级面板.SetActive(false);
        }

        //数据等级
        if (!Data_等级 && 控制目标)
        {
            // The lookup is retried each frame until the target has a level component.
            Data_等级 = 控制目标.GetComponent<属性_等级>();
        }
        if (Data_等级)
        {
            //经验值显示面板
            经验值显示.text = (int)Data_等级.经验值 + "/" + (int)Data_等级.经验值上限;
            //经验值条
            经验值条.localScale = new Vector2(Data_等级.经验值 / Data_等级.经验值上限, 1);
            //判断等级
            if (Data_等级.等级 < 20)
            {
                // One level per frame at most, and experience is kept. With 120 experience and a
                // cap of 50, two frames give two levels and a cap of 200.
                if (Data_等级.经验值 >= Data_等级.经验值上限)
                {
                    升级点数++;
                    Data_等级.等级++;
                    Data_等级.经验值上限 *= 2;
                }
            }
            else
            {
                // From level 20 on, no points are earned and the bar stays full.
                经验值显示.text = Data_等级.经验值.ToString();
                经验值条.localScale = new Vector2(1, 1);
            }
        }
    }
    ///<summary>
    ///控制目标被创建时，从外界输入控制目标的组件
    ///</summary>
    void 控制目标输入(GameObject 目标)
    {
        控制目标 = 目标.transform;
    }
    ///<summary>
    ///移动输入
    ///</summary>
    public void 移动(Vector2 vct)
    {
        //移动
        if (控制目标)
        {
            // Without a receiver for 移动方向输入, DontRequireReceiver makes this a no-op.
            控制目标.gameObject.SendMessage("移动方向输入", vct, SendMessageOptions.DontRequireReceiver);
        }
    }
    ///<summary>
    ///奔跑状态
    ///</summary>
    public void 奔跑状态(bool b)
    {
        if (控制目标)
        {
            控制目标.gameObject.SendMessage("奔跑状态", b, SendMessageOptions.DontRequireReceiver);
        }
    }
    ///<summary>
    ///召唤
    ///</summary>
    public void 召唤()
    {
        // 召唤 reads the target's components without checking 控制目标, so it needs a target with both a
        // unit and a health component.
        单位_迪斯科僵尸 单位 = 控制目标.GetComponent<单位_迪斯科僵尸>();
        属性_生命值 属性 = 控制目标.GetComponent<属性_生命值>();
        // A summon needs a free slot under 召唤上限 and a full stamina bar. With the default limit of
        // 0, nothing can be summoned until 升级_召唤上限 has been pressed.
        if (单位.人数 < 召唤上限 && 属性.体力值 >= 属性.体力值上限)
        {
            // Stamina is emptied and the count raised before spawning, so each success uses up the
            // full bar.
            属性.体力值 = 0;
            单位.人数++;
            // PhotonNetwork.Instantiate creates the helper from the named prefab for the room. 主人
            // is then written on the instance returned here.
            单位_伴舞僵尸 生成对象 = PhotonNetwork.Instantiate("Obj_伴舞僵尸", 控制目标.transform.position, Quaternion.identity).GetComponent<单位_伴舞僵尸>();
            生成对象.主人 = 控制目标;
        }
    }
    ///<summary>
    ///恢复体力状态
    ///</summary>
    public void 恢复体力状态(bool b)
    {
        if (控制目标)
        {
            控制目标.gameObject.SendMessage("恢复体力状态", b, SendMessageOptions.DontRequireReceiver);
        }
    }
    ///<summary>
    ///移动结束
    ///</summary>
    public void 移动结束()
    {
        if (控制目标)
        {
            控制目标.gameObject.SendMessage("移动方向输入", Vector2.zero, SendMessageOptions.DontRequireReceiver);
        }
    }
    ///<summary>
    ///升级攻击力
    ///</summary>
    public void 升级_攻击力(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            单位_迪斯科僵尸 data = 控制目标.GetComponent<单位_迪斯科僵尸>();
            // Each point adds 1.25 attack, and the button hides on the press that reaches 20.
            data.攻击力 += 1.25f;
            if (data.攻击力 >= 20)
            {
                按键.SetActive(false);
            }
            升级点数--;
        }
    }
    ///<summary>
    ///升级生命值
    ///</summary>
    public void 升级_生命值(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            属性_生命值 属性 = 控制目标.GetComponent<属性_生命值>();
            // Both the cap and current health gain 15, so the upgrade also heals.
            属性.生命值上限 += 15;
            属性.生命值 += 15;
            // Checked on the cap, so damage does not delay hiding the button.
            if (属性.生命值上限 >= 300)
            {
                按键.SetActive(false);
            }
            升级点数--;
        }
    }
    ///<summary>
    ///升级体力值
    ///</summary>
    public void 升级_体力值(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            属性_生命值 属性 = 控制目标.GetComponent<属性_生命值>();
            // The stamina cap and current stamina gain 1.5 together. Since summoning needs a full
            // bar, a higher cap also takes longer to refill.
            属性.体力值上限 += 1.5f;
            属性.体力值 += 1.5f;
            if (属性.体力值上限 >= 25)
            {
                按键.SetActive(false);
            }
            升级点数--;
        }
    }
    ///<summary>
    ///升级移动速度
    ///</summary>
    public void 升级_移动速度(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            单位_迪斯科僵尸 data = 控制目标.GetComponent<单位_迪斯科僵尸>();
            data.移动速度 += 0.4f;
            if (data.移动速度 >= 7.5f)
            {
                按键.SetActive(false);
            }
            升级点数--;
        }
    }
    ///<summary>
    ///升级召唤上限
    ///</summary>
    public void 升级_召唤上限(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            // Eight presses from the default 0 reach 8 and hide the button.
            召唤上限 += 1;
            if (召唤上限 >= 8)
            {
                按键.SetActive(false);
            }
            升级点数--;
        }
    }
}
