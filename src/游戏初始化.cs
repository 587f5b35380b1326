/*
 * Spawns the local player: it network-instantiates the unit named in PlayerPrefs at a random free
 * point, creates a local controller, hands the unit to the controller by SendMessage, and has the
 * camera follow the unit.
 */
using Photon.Pun;
using UnityEngine;
public class 游戏初始化 : MonoBehaviourPun
{
    public 摄影机跟随 摄影机;

    private void Start()
    {
        // Int ranges exclude the max value, so x falls in −80..79 and y falls in −240..−161.
        Vector3 出生位置 = new Vector3(Random.Range(-80, 80), -200 + Random.Range(-40, 40));
        Collider2D[] hit = Physics2D.OverlapPointAll(出生位置);
        foreach (Collider2D v in hit)
        {
            if (v.gameObject.layer == 10)
            {
                
               // Retries with a new random point by a recursive call; the return stops this call
               // from spawning as well.
               Start();
                return;
            }

        }

        GameObject 单位 = PhotonNetwork.Instantiate(PlayerPrefs.GetString("玩家单位", "Obj_豌豆射手"),
            出生位置, Quaternion.identity);
            GameObject 控制器 = Instantiate(Resources.Load<GameObject>(PlayerPrefs.GetString("玩家控制器", "Obj_豌豆射手控制器"))
            ,Vector2.zero, Quaternion.identity);
            控制器.SendMessage("控制目标输入", 单位, SendMessageOptions.DontRequireReceiver);

            摄影机.跟随目标 = 单位.transform;

    }

    private void Update()
    {

    }
    
}
