/*
 * UI controller for a unit carrying 单位_小鬼僵尸. It forwards movement, running and
 * stamina-regeneration input by name with SendMessage, shows experience, levels the target up and
 * spends upgrade points on attack, health, stamina and speed. It offers no dash. Input does
 * nothing until 控制目标 is set, and upgrades require it.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class 控制器_小鬼僵尸 : MonoBehaviourPun
{
    public Transform 控制目标;
    public ObscuredInt 升级点数;
    public Text 升级点数显示;
    public 属性_等级 Data_等级;
    public GameObject 升级面板;
    public Text 经验值显示;
    public Transform 经验值条;
    void Start()
    {

    }

    void Update()
    {
        // The label and panel update every frame, and the panel is shown only while points remain.
        升级点数显示.text = "升级点数：" + 升级点数.ToString();
        if (升级点数 > 0)
        {
            升级面板.SetActive(true);
        }
        else
        {
            升级面板.SetActive(false);
        }
        // 属性_等级 is cached from the target the first frame one is available.
        if (!Data_等级 && 控制目标)
        {
            Data_等级 = 控制目标.GetComponent<属性_等级>();
        }
        if(Data_等级)
        {
            经验值显示.text = ((int)Data_等级.经验值).ToString() + "/" + ((int)Data_等级.经验值上限).ToString();
            经验值条.localScale = new Vector2(Data_等级.经验值 / Data_等级.经验值上限, 1);


            // Below level 20, reaching the cap gives one point and one level and doubles the cap
            // without spending experience, at most once per frame. A cap of 30 with 70 experience
            // levels up on two frames, giving caps of 60 and then 120.
            if (Data_等级.等级 < 20)
            {
                if (Data_等级.经验值 >= Data_等级.经验值上限)
                {

                    升级点数 += 1;
                    Data_等级.等级 += 1;
                    Data_等级.经验值上限 *= 2;
                }
            }
            else
            {
                // At level 20 the raw experience value replaces the fraction and the bar is drawn
                // full.
                经验值显示.text = Data_等级.经验值.ToString();
                经验值条.localScale = new Vector2(1, 1);
            }
        }


    }
    void 控制目标输入(GameObject 目标)
    {
        控制目标 = 目标.transform;
    }


    //按钮
    public void 移动(Vector2 vct)
    {
        if (控制目标)
        {
            // DontRequireReceiver keeps a target without this handler from raising an error.
            控制目标.gameObject.SendMessage("移动方向输入", vct, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void 奔跑状态(bool b)
    {
        if (控制目标)
        {
            控制目标.gameObject.SendMessage("奔跑状态", b, SendMessageOptions.DontRequireReceiver);
        }
    }
    public void 恢复体力状态(bool b)
    {
        if (控制目标)
        {
            控制目标.gameObject.SendMessage("恢复体力状态", b, SendMessageOptions.DontRequireReceiver);
        }
    }
    public void 移动结束()
    {
        if (控制目标)
        {
            控制目标.gameObject.SendMessage("移动方向输入", Vector2.zero, SendMessageOptions.DontRequireReceiver);
        }
    }
    public void 升级_攻击力(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            // Attack rises by 1 per point, and the button hides at 15.
            单位_小鬼僵尸 单位 = 控制目标.GetComponent<单位_小鬼僵尸>();
            单位.攻击力 += 1;
            if (单位.攻击力 >= 15)
            {
                按键.SetActive(false);
            }
            升级点数 -= 1;
        }
    }
    public void 升级_生命值(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            属性_生命值 属性 = 控制目标.GetComponent<属性_生命值>();
            // Health maximum and current health both rise by 10, and the button hides once the
            // maximum reaches 175.
            属性.生命值上限 += 10;
            属性.生命值 += 10;
            if (属性.生命值上限 >= 175)
            {
                按键.SetActive(false);
            }
            升级点数 -= 1;
        }
    }
    public void 升级_体力值(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            属性_生命值 属性 = 控制目标.GetComponent<属性_生命值>();
            属性.体力值上限 += 1.5f;
            属性.体力值 += 1.5f;

            if (属性.体力值上限 >= 25)
            {
                按键.SetActive(false);
            }
            升级点数 -= 1;
        }


    }
    public void 升级_移动速度(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            单位_小鬼僵尸 单位 = 控制目标.GetComponent<单位_小鬼僵尸>();
            // Speed rises by 0.6 per point, and the button hides at 7.5 or more.
            单位.移动速度 += 0.6f;
            if (单位.移动速度 >= 7.5f)
            {
                按键.SetActive(false);
            }
            升级点数 -= 1;
        }


    }
}
