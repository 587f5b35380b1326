/*
 * Deals melee damage, at most once per filled cooldown, to units of other owners that touch this
 * trigger. Update pins the attacker at local offset (0, 1) and charges the cooldown. A set 冲刺 flag
 * fills the cooldown, doubles the hit and is then cleared. Each hit heals the unit by 10, capped
 * at 生命值上限.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;
public class 攻击器_大嘴花 : MonoBehaviourPun
{
    public 单位_大嘴花 data;
    void Start()
    {
       

    }
    // Update is called once per frame
    void Update()
    {
        transform.localPosition = new Vector2(0, 1);
        if (攻击冷却 < 攻击冷却上限) {
            攻击冷却 += Time.deltaTime;
        }
    }
    //冲刺重置cd
    public ObscuredFloat 攻击冷却上限 = 2;
    public ObscuredFloat 攻击冷却 = 0;
    void OnTriggerStay2D(Collider2D collision)
    {
        if (data.冲刺)
        {
            攻击冷却 = 攻击冷却上限;
        }
        if (攻击冷却 >= 攻击冷却上限)
        {
            PhotonView target = collision.transform.GetComponent<PhotonView>();
            // Colliders without a PhotonView, or owned by the same user, are skipped, and the
            // cooldown stays full.
            if (target && data.photonView.Owner.UserId != target.Owner.UserId)
            { //攻击目标 不能是同阵营/自己

                攻击冷却 = 0;
              if (data.冲刺)
                {
                    data.冲刺 = false;
                    // Only the owning client sends the RPC. For example, with 攻击力 15 this sends
                    // 30.
                    if (PhotonNetwork.LocalPlayer.UserId == data.photonView.Owner.UserId)
                    {
                        target.RPC("伤害响应", target.Owner, (float)data.攻击力 * 2,  data.photonView.Owner);
                    }
                   
                }
                else
                {
                    //不冲刺  生命偷取：10
                    if (PhotonNetwork.LocalPlayer.UserId == data.photonView.Owner.UserId)
                    {
                        target.RPC("伤害响应", target.Owner, (float)data.攻击力,  data.photonView.Owner);
                    }
                }

                // The heal runs on every client that sees the contact, not just on the owner's.
                data.GetComponent<属性_生命值>().生命值 += 10;
                if (data.GetComponent<属性_生命值>().生命值 > data.GetComponent<属性_生命值>().生命值上限)
                {
                    data.GetComponent<属性_生命值>().生命值 = data.GetComponent<属性_生命值>().生命值上限;
                }
            }
        }
    }

  
}
