/*
 * Moves a player-controlled unit from a direction set through 移动方向输入 and handles a charge. 冲刺状态
 * arms a 0.2 s dash at four times speed during which facing is frozen. A dash ends when its timer
 * runs out or when it hits an object owned by another player, and then only this unit's own client
 * sends that object's owner the 伤害响应 RPC with 攻击力. On death the owning client broadcasts food
 * worth half its 经验值 plus 10, network-destroys the unit and leaves the room.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;

public class 单位_橄榄球僵尸 : MonoBehaviourPun
{
    private ObscuredVector2 移动方向;
    private ObscuredFloat 冲刺时间;
    public 属性_生命值 Data_生命值;
    public Transform 旋转Tran;
    public ObscuredFloat 移动速度;
    public ObscuredBool 冲刺;
    public ObscuredFloat 攻击力 = 8;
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
        // With a zero direction nothing runs, so an armed dash neither moves nor counts down until
        // input resumes.
        if (移动方向 != Vector2.zero)
        {
            if (冲刺 == true)
            {
                if (冲刺时间 > 0)
                {
                    冲刺时间 -= Time.deltaTime;
                }
                else
                {
                    冲刺 = false;
                }
                // When the timer has just expired this frame still moves at four times speed
                // before the flag takes effect.
                transform.Translate(移动方向 * Time.deltaTime * 移动速度 * 4);
            }
            else
            {
                transform.Translate(移动方向 * Time.deltaTime * 移动速度);
                旋转Tran.up = 移动方向;
            }
        }
    }

    private void 移动方向输入(Vector2 vect)
    {
        移动方向 = vect;
    }

    private void 冲刺状态(bool b)
    {
        冲刺 = b;
        冲刺时间 = 0.2f;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (冲刺 == true)
        {
            PhotonView _photonView = collision.transform.GetComponent<PhotonView>();
            if (_photonView && this.photonView.Owner.UserId != _photonView.Owner.UserId)
            {
                // Clearing both fields lets a dash hit only one object.
                冲刺时间 = 0;
                冲刺 = false;
                // All clients detect the collision, but only the owner's client sends damage so it
                // is dealt once.
                if (PhotonNetwork.LocalPlayer.UserId == this.photonView.Owner.UserId)
                {
                    _photonView.RPC("伤害响应", _photonView.Owner, (float)攻击力, this.photonView.Owner);
                }
            }
        }
    }
}
