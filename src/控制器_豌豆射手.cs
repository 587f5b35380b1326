/*
 * Drives one shooting unit, its fire cooldown and its level-up screen. Update shows the upgrade
 * points, turns reached experience caps into points, recharges the cooldown and sets the cooldown
 * mask. Move and aim input reach the target by SendMessage. Releasing the aim fires a shot over
 * Photon when the cooldown is full. Upgrades spend one point each on attack, health, fire rate or
 * speed, and they need 控制目标 set through 控制目标输入.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class 控制器_豌豆射手 : MonoBehaviourPun
{
    ///<summary>
    ///控制目标
    ///</summary>
    public Transform 控制目标;
    ///<summary>
    ///攻击冷却遮罩
    ///</summary>
    public Image 攻击冷却遮罩;
    ///<summary>
    ///攻击冷却
    ///</summary>
    public ObscuredFloat 攻击冷却;
    ///<summary>
    ///攻击冷却上限
    ///</summary>
    public ObscuredFloat 攻击冷却上限 = 1;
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

        // The cooldown counts up by frame time while below the cap, so it can overshoot by part of
        // a frame.
        if (攻击冷却 < 攻击冷却上限)
        {
            攻击冷却 += Time.deltaTime;
        }
        if (攻击冷却遮罩)
        {
            // The fill is 1 minus the share of cooldown passed. With a cap of 1, it is 0.75 a
            // quarter second after firing and 0 once ready.
            攻击冷却遮罩.fillAmount = 1 - 攻击冷却 / 攻击冷却上限;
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
            控制目标.gameObject.SendMessage("移动方向输入", vct, SendMessageOptions.DontRequireReceiver);
        }
    }
    ///<summary>
    ///瞄准
    ///</summary>
    public void 瞄准(Vector2 vct)
    {
        //瞄准
        if (控制目标)
        {
            // Aiming sends the direction as 攻击方向输入, and 瞄准结束 later clears it with a zero vector.
            控制目标.gameObject.SendMessage("攻击方向输入", vct, SendMessageOptions.DontRequireReceiver);
        }
    }
    ///<summary>
    ///瞄准状态
    ///</summary>
    public void 瞄准状态(bool b)
    {
        if (控制目标)
        {
            控制目标.gameObject.SendMessage("瞄准状态", b, SendMessageOptions.DontRequireReceiver);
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
    ///瞄准结束
    ///</summary>
    public void 瞄准结束()
    {
        if (控制目标)
        {
            // The aim direction is cleared first, then a shot fires only if the cooldown is full.
            // A release during cooldown just ends the aim.
            控制目标.gameObject.SendMessage("攻击方向输入", Vector2.zero, SendMessageOptions.DontRequireReceiver);
            //攻击
            if (攻击冷却 >= 攻击冷却上限)
            {
                // The cooldown resets before the RPC is sent. The RPC runs on every client,
                // including this one, and passes the target's position and its first child's up
                // vector as the shot direction.
                攻击冷却 = 0;
                控制目标.GetComponent<PhotonView>().RPC("发射子弹", RpcTarget.All,控制目标.transform.position, 控制目标.GetChild(0).transform.up);
            }
        }
    }
    ///<summary>
    ///升级攻击力
    ///</summary>
    public void 升级_攻击力(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            单位_豌豆射手 data = 控制目标.GetComponent<单位_豌豆射手>();
            // Each point adds 2 attack, and the button hides on the press that reaches 20.
            data.攻击力 += 2f;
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
            if (属性.生命值上限 >= 150)
            {
                按键.SetActive(false);
            }
            升级点数--;
        }
    }
    ///<summary>
    ///升级攻击速度
    ///</summary>
    public void 升级_攻击速度(GameObject 按键)
    {
        if (升级点数 > 0)
        {
            // Each point cuts the cooldown cap by 0.1, which raises the fire rate. From the
            // field's default of 1, five presses bring it to about 0.5. The button hides once it
            // is at or below 0.5.
            攻击冷却上限 -= 0.1f;
            if (攻击冷却上限 <= 0.5f)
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
            单位_豌豆射手 data = 控制目标.GetComponent<单位_豌豆射手>();
            // Each point adds 0.75 speed, and the button hides at 10 or more.
            data.移动速度 += 0.75f;
            if (控制目标.GetComponent<单位_豌豆射手>().移动速度 >= 10)
            {
                按键.SetActive(false);
            }
            升级点数--;
        }
    }
}
