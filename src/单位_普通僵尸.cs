/*
 * Moves a player-controlled unit with walking, stamina-limited running at 2.5 times speed and a
 * dash at eight times speed. The dash has no timer: 冲刺 stays on until 冲刺状态 is called with false,
 * and while it is on, stamina, running and facing are left unchanged. On death the owning client
 * broadcasts food worth half its 经验值 plus 10, network-destroys the unit and leaves the room; other
 * clients destroy their copy.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;

public class 单位_普通僵尸 : MonoBehaviourPun
{
    private ObscuredVector2 移动方向;
    public 属性_生命值 Data_生命值;
    public Transform 旋转Tran;
    public ObscuredFloat 移动速度;
    public ObscuredBool 奔跑;
    private ObscuredBool 冲刺;
    public ObscuredFloat 攻击力 = 10;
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
                GameObject.FindGameObjectWithTag("创建器").GetPhotonView().RPC("创建", RpcTarget.All, transform.position, (float)transform.GetComponent<属性_等级>().经验值 * 0.5f + 10f);
                PhotonNetwork.Destroy(gameObject);
                PhotonNetwork.LeaveRoom(true);
            }
            else
            {
                Destroy(gameObject);
            }

        }
    }

    private void 移动判断()
    {
        if (移动方向 != Vector2.zero)
        {
            if (冲刺 == true)
            {
                // The dash branch skips the stamina block entirely, so 恢复体力 keeps whatever value
                // it last had.
                transform.Translate(移动方向 * Time.deltaTime * 移动速度 * 8);
            }
            else
            {
                float 速度系数 = 1;
                if (奔跑 == true)
                {
                    if (Data_生命值.体力值 > 0)
                    {
                        Data_生命值.恢复体力 = false;
                        速度系数 *= 2.5f;
                        // Drain is 2 per second, e.g. 1.5 s of running costs 3 stamina.
                        Data_生命值.体力值 -= 2 * Time.deltaTime;
                    }
                    else
                    {
                        Data_生命值.恢复体力 = true;
                        奔跑 = false;
                    }
                }
                transform.Translate(移动方向 * Time.deltaTime * 移动速度 * 速度系数);
                旋转Tran.up = 移动方向;
            }
        }
    }

    private void 移动方向输入(Vector2 vect)
    {
        移动方向 = vect;
    }

    private void 奔跑状态(bool b)
    {
        奔跑 = b;
    }

    private void 冲刺状态(bool b)
    {
        冲刺 = b;
    }
}
