/*
 * Flies a projectile along its up axis at 30 units per second. When it hits another player's
 * networked object, only the shooter's client sends the damage.
 */
using UnityEngine;
using Photon.Pun;
using CodeStage.AntiCheat.ObscuredTypes;

public class 子弹_豌豆子弹 : MonoBehaviourPun
{
    ObscuredFloat 移动速度 = 30;
    public Photon.Realtime.Player 阵营ID;
    public ObscuredFloat 攻击力;

    void Start()
    {           
    }

    void Update()
    {
        transform.Translate(transform.up * 移动速度 * Time.deltaTime, Space.World);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        PhotonView 目标 = collision.transform.GetComponent<PhotonView>();
        if (目标 && 阵营ID != 目标.Owner)
        {
            // The RPC goes to the target's owner, whose 属性_生命值 applies it. Every client still
            // destroys its own copy of the bullet.
            if (PhotonNetwork.LocalPlayer == 阵营ID)
            {
                目标.RPC("伤害响应", 目标.Owner,(float)攻击力,阵营ID);
            }
            Destroy(gameObject);
        }
    }
}
