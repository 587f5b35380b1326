/*
 * Gives a helper unit its contact attack. It stays 0.75 above its parent, recharges a cooldown
 * each frame, and damages touching units that another player owns.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;

public class 攻击器_伴舞僵尸 : MonoBehaviourPun
{
    ///<summary>
    ///攻击冷却上限
    ///</summary>
    public ObscuredFloat 攻击冷却上限 = 1;
    ///<summary>
    ///攻击冷却
    ///</summary>
    public ObscuredFloat 攻击冷却 = 0;
    public 单位_伴舞僵尸 data;
    void Start()
    {

    }

    void Update()
    {
        transform.localPosition = new Vector2(0, 0.75f);
        if (攻击冷却 < 攻击冷却上限)
        {
            攻击冷却 += Time.deltaTime;
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        if (攻击冷却 >= 攻击冷却上限)
        {
            PhotonView photonView = collision.transform.GetComponent<PhotonView>();
            // Every client resets the cooldown on contact, but only the helper's owner sends 伤害响应.
            // That RPC goes to the victim's owner, with the attack value and the attacker.
            if (photonView && data.photonView.Owner.UserId != photonView.Owner.UserId)
            {
                攻击冷却 = 0;
                if (PhotonNetwork.LocalPlayer.UserId == data.photonView.Owner.UserId)
                {
                    photonView.RPC("伤害响应", photonView.Owner, (float)data.攻击力, data.photonView.Owner);
                }
            }
        }
    }
}
