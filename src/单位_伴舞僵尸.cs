/*
 * Drives a follower unit bound to an owner (主人). On the owning client it looks for a target near
 * the owner, plants first and then zombies, that belongs to another Photon player, walks toward it
 * and releases it once it is 10 or more units from the owner; with no target it returns to within
 * 3 units of the owner. When health reaches zero the owning client decrements the owner's 人数 and
 * network-destroys the unit, while other clients destroy their local copy.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using UnityEngine;

public class 单位_伴舞僵尸 : MonoBehaviourPun
{
    public 属性_生命值 Data_生命值;
    public Transform 旋转Tran;
    public ObscuredFloat 移动速度;
    public ObscuredFloat 攻击力 = 8;
    public Transform 主人 = null;
    public Transform 目标 = null;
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
                if (主人)
                {
                    // 人数 is decremented only by the owning client, just before the network
                    // destroy.
                    单位_迪斯科僵尸 单位 = 主人.GetComponent<单位_迪斯科僵尸>();
                    单位.人数--;
                }
                PhotonNetwork.Destroy(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    private void 移动判断()
    {
        if (photonView.IsMine && 主人)
        {
            // The plant search runs every frame, so a plant within range replaces the current
            // target, even a zombie target; the first match in array order wins.
            GameObject[] 植物集 = GameObject.FindGameObjectsWithTag("植物");
            for (int i = 0; i < 植物集.Length; i++)
            {
                // Distance is measured from the owner, not from this unit, so targets are picked
                // around the owner within 8 units.
                if (植物集[i].GetPhotonView().Owner != this.photonView.Owner && Vector2.Distance(植物集[i].transform.position, 主人.transform.position) <= 8)
                {
                    目标 = 植物集[i].transform;
                    break;
                }
            }
            if (!目标)
            {
                GameObject[] 僵尸集 = GameObject.FindGameObjectsWithTag("僵尸");
                for (int i = 0; i < 僵尸集.Length; i++)
                {
                    if (僵尸集[i].GetPhotonView().Owner != this.photonView.Owner && Vector2.Distance(僵尸集[i].transform.position, 主人.transform.position) <= 8)
                    {
                        目标 = 僵尸集[i].transform;
                        break;
                    }
                }
            }
            if (主人)
            {
                if (目标)
                {
                    // Translate moves in this transform's own space while only 旋转Tran is turned
                    // here, so the world-space direction is applied as computed.
                    transform.Translate((目标.position - transform.position).normalized * Time.deltaTime * 移动速度);
                    旋转Tran.up = (目标.position - transform.position).normalized;
                    // Targets are taken within 8 units but dropped only at 10, so a target
                    // drifting between 8 and 10 is still chased.
                    if (Vector2.Distance(目标.transform.position, 主人.transform.position) >= 10)
                    {
                        目标 = null;
                    }
                }
                else
                {
                    // Inside 3 units the unit stops but keeps facing the owner.
                    if (Vector2.Distance(transform.position, 主人.transform.position) > 3)
                    {
                        transform.Translate((主人.position - transform.position).normalized * Time.deltaTime * 移动速度);
                    }
                    旋转Tran.up = (主人.position - transform.position).normalized;
                }
            }
        }
    }
}
