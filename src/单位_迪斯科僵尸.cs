/*
 * Moves a networked unit along a stored direction and ends it when its health reaches zero.
 * Controllers set the direction and the running flag through SendMessage, using the names 移动方向输入
 * and 奔跑状态. Running doubles speed while 属性_生命值 has stamina to drain.
 */
using UnityEngine;
using Photon.Pun;
using CodeStage.AntiCheat.ObscuredTypes;

public class 单位_迪斯科僵尸 : MonoBehaviourPun
{
    public ObscuredFloat 攻击力 = 8f;
    public 属性_生命值 Data_生命值;
    public Transform 旋转Tran;
    public ObscuredFloat 移动速度;
    ObscuredVector2 移动方向;
    public ObscuredBool 奔跑;
    public ObscuredInt 人数;
    void Start()
    {   
    }

    void Update()
    {
        移动判断();
        if (Data_生命值.生命值 <= 0)
        {
            if (photonView.IsMine)
            {
                // Only the owner spawns the drop. Every client's 创建器 runs 创建 with this position
                // and half the experience plus 10, so 经验值 40 gives 30.
                GameObject.FindGameObjectWithTag("创建器").GetPhotonView().RPC("创建", RpcTarget.All, transform.position, (float)transform.GetComponent<属性_等级>().经验值 * 0.5f + 10f);
                PhotonNetwork.Destroy(gameObject);
                PhotonNetwork.LeaveRoom();
            }
            else
            {
                // On non-owners only the local copy is removed.
                Destroy(gameObject);
            }
        }
    }

    void 移动判断()
    {
        if (移动方向 != Vector2.zero)
        {
            float 加速 = 1;
            if (奔跑)
            {
                // Stamina drains at 2 per second while running. Once it is empty, running stops
                // and regeneration is switched on.
                if (Data_生命值.体力值 > 0)
                {
                    Data_生命值.恢复体力 = false;
                    加速 = 2;
                    Data_生命值.体力值 -= 2*Time.deltaTime;
                }
                else
                {
                    Data_生命值.恢复体力 = true;
                    奔跑 = false;
                }
               
            }
            transform.Translate(移动方向* Time.deltaTime * 移动速度 * 加速);
            旋转Tran.up = 移动方向;
        }
    }

    void 移动方向输入(Vector2 vect)
    {
        移动方向 = vect;
    }
    void 奔跑状态(bool b)
    {
        奔跑 = b;
    }
}
