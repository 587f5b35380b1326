/*
 * Drives one player unit and its level-up screen. Each frame, Update shows the upgrade points,
 * opens the upgrade panel only while points remain, and turns each reached experience cap into one
 * point. Movement and stamina-recovery input reach the target by SendMessage. Starting a sprint is
 * different: it costs stamina and is checked here first. The upgrade methods spend one point on a
 * stat of the target's components, so 控制目标 must already be set through 控制目标输入.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class 控制器_橄榄球僵尸 : MonoBehaviourPun
{
    ///<summary>
    ///控制目标
    ///</summary>
    public Transform 控制目标;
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
            // Without a receiver for 移动方向输入 on the target, DontRequireReceiver makes this a no-op.
            控制目标.gameObject.SendMessage("移动方向输入", vct, SendMessageOptions.DontRequireReceiver);
        }
    }
    ///<summary>
    ///冲刺状态
    ///</summary>
    public void 冲刺状态(bool b)
    {
        // A sprint costs 2 stamina. It is refused while the unit's 冲刺 flag is set or stamina is
        // below 2, so at 3 stamina one sprint leaves 1 and a second is refused. The bool is passed
        // on only when the cost is paid, so false goes through the same checks.
        if (控制目标 && !控制目标.GetComponent<单位_橄榄球僵尸>().冲刺 && 控制目标.GetComponent<属性_生命值>().体力值 >= 2)
        {
            控制目标.GetComponent<属性_生命值>().体力值 -= 2;
            控制目标.gameObject.SendMessage("冲刺状态", b, SendMessageOptions.DontRequireReceiver);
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
            // Movement stops by sending a zero vector through the same message as 移动.
            控制目标.gameObject.SendMessage("移动方向输入", Vector2.zero, SendMessageOptions.DontRequireReceiver);
        }
    }
    ///<summary>
    ///升级攻击力
    ///</summary>
    public void 升级_攻击力(GameObject 按键)
    {
        // The point is spent after the stat rises, and the button hides on the press that reaches
        // 20 attack, so that press still applies.
        if (升级点数 > 0)
        {
            单位_橄榄球僵尸 data = 控制目标.GetComponent<单位_橄榄球僵尸>();
            data.攻击力 += 1f;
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
            // Both the cap and current health gain 25, so the upgrade also heals.
            属性.生命值上限 += 25;
            属性.生命值 += 25;
            // Checked on the cap, so damage does not delay hiding the button.
            if (属性.生命值上限 >= 400)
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
            // The stamina cap and current stamina gain 2 together, and the button hides once the
            // cap reaches 30.
            属性.体力值上限 += 2;
            属性.体力值 += 2;
            if (属性.体力值上限 >= 30)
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
            单位_橄榄球僵尸 data = 控制目标.GetComponent<单位_橄榄球僵尸>();
            data.移动速度 += 0.4f;
            if (data.移动速度 >= 7.5f)
            {
                按键.SetActive(false);
            }
            升级点数--;
        }
    }
}
