/*
 * Hits units of other owners that overlap this trigger whenever the 1.1 s cooldown is full, while
 * Update keeps the attacker at local offset (0, 0.75) and charges the cooldown.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;
public class 攻击器_橄榄球僵尸 : MonoBehaviourPun
{
    public 单位_橄榄球僵尸 data;
    void Start()
    {
       

    }
    // Update is called once per frame
    void Update()
    {
        transform.localPosition = new Vector2(0, 0.75f);
        if (攻击冷却 < 攻击冷却上限) {
            攻击冷却 += Time.deltaTime;
        }
    }
    public ObscuredFloat 攻击冷却上限 = 1.1f;
    public ObscuredFloat 攻击冷却 = 0;
    void OnTriggerStay2D(Collider2D collision)
    {
        if (攻击冷却 >= 攻击冷却上限)
        {
            PhotonView target = collision.transform.GetComponent<PhotonView>();
            if (target && data.photonView.Owner.UserId != target.Owner.UserId)
            { //攻击目标 不能是同阵营/自己

                // The cooldown resets on every client, but only the owning client sends the damage
                // RPC below.
                攻击冷却 = 0;
              
                if (PhotonNetwork.LocalPlayer.UserId == data.photonView.Owner.UserId)
                {
                    target.RPC("伤害响应", target.Owner, (float)data.攻击力,  data.photonView.Owner);
                }
            }
        }
    }

  
}
