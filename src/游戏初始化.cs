using Photon.Pun;
using UnityEngine;
public class 游戏初始化 : MonoBehaviourPun
{
    public 摄影机跟随 摄影机;

    private void Start()
    {
        Vector3 spowpos = new Vector3(Random.Range(-80, 80), -200 + Random.Range(-40, 40));
        Collider2D[] hit = Physics2D.OverlapPointAll(spowpos);
        foreach (Collider2D v in hit)
        {
            if (v.gameObject.layer == 10)
            {
                
               Start();
                return;
            }

        }

        GameObject gm = PhotonNetwork.Instantiate(PlayerPrefs.GetString("玩家单位", "Obj_豌豆射手"),
            spowpos, Quaternion.identity);
            GameObject ctl = Instantiate(Resources.Load<GameObject>(PlayerPrefs.GetString("玩家控制器", "Obj_豌豆射手控制器"))
            ,Vector2.zero, Quaternion.identity);
            ctl.gameObject.SendMessage("控制目标输入", gm, SendMessageOptions.DontRequireReceiver);

            摄影机.跟随目标 = gm.transform;

    }

    private void Update()
    {

    }
    
}
