/*
 * Holds a unit's health, armor and stamina, regenerates them each frame, draws both bars and
 * applies damage that arrives by RPC. The owner streams only the maximum and current health and
 * stamina, so armor, regeneration and the stamina flag stay local.
 */
using UnityEngine;
using Photon.Pun;
using CodeStage.AntiCheat.ObscuredTypes;

public class 属性_生命值 : MonoBehaviourPun, IPunObservable
{
    public ObscuredFloat 生命值上限;
    public ObscuredFloat 生命值恢复;
    public ObscuredFloat 生命值;
    public ObscuredFloat 护甲;
    public ObscuredFloat 体力值上限;
    public ObscuredFloat 体力值;
    public ObscuredBool 恢复体力;
    public Transform 生命值条;
    public Transform 体力值条;
    // Start is called before the first frame update
    void Start()
    {   
    }

    // Update is called once per frame
    void Update()
    {
        // Health regenerates at 0.4 plus 生命值恢复 per second, and only while alive, so a dead unit
        // stays at zero.
        if (生命值 < 生命值上限 && 生命值 > 0)
        {
            生命值 += (0.4f + 生命值恢复)* Time.deltaTime;
        }
        if (生命值 > 生命值上限)
        {
            生命值 = 生命值上限;
        }
        if (生命值条)
        {
            生命值条.localScale = new Vector2(生命值 / 生命值上限, 1);
        }

        if (恢复体力)
        {
            if (体力值 < 体力值上限)
            {
                // Stamina refills at a tenth of its maximum per second, so a maximum of 20 gives 2
                // per second.
                体力值 += 体力值上限*0.1f*Time.deltaTime;
            }
            if (体力值 > 体力值上限)
            {
                体力值 = 体力值上限;
            }
        }
        if (体力值条)
        {
            体力值条.localScale = new Vector2(体力值 / 体力值上限, 1);
        }
    }
    [PunRPC]
    void 伤害响应(float 伤害值,Photon.Realtime.Player 攻击者)
    {
        if (生命值 > 0)
        {
            // Armor is subtracted flatly, but every hit deals at least 1. For example, 8 damage
            // against 3 armor deals 5, and against 10 armor deals 1.
            伤害值 -= 护甲;
            if (伤害值 <= 1)
            {
                伤害值 = 1;
            }
            生命值 -= 伤害值;
            if (生命值 < 0)
            {
                生命值 = 0;
            }
            if (生命值 > 生命值上限)
            {
                生命值 = 生命值上限;
            }
            // Only the owner reports the kill, to every client's 玩家击杀榜, and not for units named
            // Obj_伴舞僵尸. The health > 0 guard stops later hits from reporting it again.
            if (生命值 <= 0 && photonView.IsMine && transform.name != "Obj_伴舞僵尸")
            {
                GameObject.FindGameObjectWithTag("玩家击杀榜").GetPhotonView().RPC("创建信息", RpcTarget.All, 攻击者.NickName, photonView.Owner.NickName);
            }
        }
            
        
    }

    void 恢复体力状态(bool b)
    {
        恢复体力 = b;
    }

    public void OnPhotonSerializeView(PhotonStream stream ,PhotonMessageInfo info)
    {
        if (stream.IsWriting)
        {
            stream.SendNext((float)生命值上限);
            stream.SendNext((float)生命值);
            stream.SendNext((float)体力值上限);
            stream.SendNext((float)体力值);
        }
        else
        {
            // Values are read in exactly the order they were written.
            生命值上限 = (float)stream.ReceiveNext();
            生命值 = (float)stream.ReceiveNext();
            体力值上限 = (float)stream.ReceiveNext();
            体力值 = (float)stream.ReceiveNext();
        }
    }
}
