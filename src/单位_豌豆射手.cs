/*
 * Moves a player-controlled shooter and spawns its bullets. Aiming halves walking speed and
 * toggles the 瞄准器 object, and a nonzero attack direction overrides the movement facing in the same
 * frame. 发射子弹 is an RPC that creates a local bullet carrying this unit's 攻击力 and owner, aimed
 * along the given direction and destroyed after 1.25 s. On death the owning client broadcasts food
 * worth half its 经验值 plus 10, network-destroys the unit and leaves the room.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;

public class 单位_豌豆射手 : MonoBehaviourPun
{
    private ObscuredVector2 移动方向;
    private ObscuredVector2 攻击方向;
    private ObscuredBool 瞄准;
    public 属性_生命值 Data_生命值;
    public Transform 旋转Tran;
    public GameObject 瞄准器;
    public GameObject 子弹;
    public ObscuredFloat 移动速度;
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
        //移动
        if (移动方向 != Vector2.zero)
        {
            float 速度系数 = 1;
            if (瞄准 == true)
            {
                速度系数 *= 0.5f;
            }
            transform.Translate(移动方向 * Time.deltaTime * 移动速度 * 速度系数);
            旋转Tran.up = 移动方向;
        }
        //攻击
        if (攻击方向 != Vector2.zero)
        {
            // This runs after the movement facing, so the attack direction wins whenever both are
            // set.
            旋转Tran.up = 攻击方向;
        }
    }

    [PunRPC]
    public void 发射子弹(Vector3 位置, Vector3 方向)
    {
        GameObject _子弹 = Instantiate(子弹, 位置, Quaternion.identity);
        // Damage is copied from this unit at firing time, so later changes to 攻击力 don't affect
        // bullets already in flight.
        _子弹.GetComponent<子弹_豌豆子弹>().攻击力 = 攻击力;
        _子弹.transform.up = 方向;
        // The owning player is recorded in 阵营ID on each bullet.
        _子弹.GetComponent<子弹_豌豆子弹>().阵营ID = this.photonView.Owner;
        Destroy(_子弹, 1.25f);
    }

    private void 移动方向输入(Vector2 vect)
    {
        移动方向 = vect;
    }

    private void 攻击方向输入(Vector2 vect)
    {
        攻击方向 = vect;
    }

    private void 瞄准状态(bool b)
    {
        瞄准 = b;
        瞄准器.SetActive(b);
    }
}
