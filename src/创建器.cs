/*
 * Spawns experience food and relays chat bubbles over Photon. Every 0.2 s the master client picks
 * a random point and, unless a layer-10 collider covers it, asks all clients through the 创建 RPC to
 * instantiate food worth 5, until 150 tagged pieces exist. 文字 shows a chat bubble whose lifetime
 * grows with the text length, and 发送聊天 sends one at the camera target's position. When a player
 * joins, the master replays 创建 for each existing piece to that player only.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;

public class 创建器 : MonoBehaviourPunCallbacks
{
    public ObscuredFloat 时间 = 0;
    private ObscuredFloat 时间上限 = 0.2f;

    public GameObject 聊天显示框;

    private void Start()
    {
    }

    private void Update()
    {
        时间 += Time.deltaTime;
        if (时间 >= 时间上限)
        {
            // The timer is reset on every client, but only the master goes on to spawn.
            时间 = 0;
            if (PhotonNetwork.IsMasterClient && GameObject.FindGameObjectsWithTag("经验食物").Length < 150)
            {
                // Integer Random.Range excludes its upper bound, so x falls in -80..79 and y in
                // -240..-161, with z left at 0.
                Vector3 vect = new Vector3(Random.Range(-80, 80), -200 + Random.Range(-40, 40));
                Collider2D[] results = Physics2D.OverlapPointAll(vect);
                foreach (var v in results)
                {
                    if (v.gameObject.layer == 10)
                    {
                        // A blocked point abandons this attempt; the timer is already reset, so
                        // the next try comes 0.2 s later.
                        return;
                    }
                }
                photonView.RPC("创建", RpcTarget.All, vect, 5f);
            }                
        }
        return;
    }

    [PunRPC]
    public void 创建(Vector3 vect, float 经验值)
    {
        GameObject 食物 = Instantiate(Resources.Load<GameObject>("经验食物"), vect, Quaternion.identity);
        食物.GetComponent<经验食物>().经验值 = 经验值;
    }

    [PunRPC]
    public void 文字(Vector3 vect, string text)
    {
        GameObject 框架 = Instantiate(聊天显示框, vect + new Vector3(0, 2), Quaternion.identity);
        框架.transform.localScale = new Vector3(1, 1, 1);
        框架.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = text;
        // Lifetime is 1 s plus 0.5 s per character, e.g. a 4-character message stays for 3 s.
        Destroy(框架, 1 + text.Length * 0.5f);
    }

    public void 发送聊天(InputField Field)
    {
        if (Field.text.Length > 0)
        {
            photonView.RPC("文字", RpcTarget.All, GameObject.FindGameObjectWithTag("MainCamera").GetComponent<摄影机跟随>().跟随目标.transform.position, PhotonNetwork.NickName + "：" + Field.text);
            Field.text = null;
        }
    }

    public override void OnPlayerEnteredRoom(Player newPlayer)
    {
        if (PhotonNetwork.IsMasterClient)
        {
            GameObject[] 食物 = GameObject.FindGameObjectsWithTag("经验食物");
            for (int i = 0; i < 食物.Length; i++)
            {
                // The value is sent as a plain float so each piece keeps its own 经验值 on the new
                // client.
                photonView.RPC("创建", newPlayer, 食物[i].transform.position, (float)食物[i].GetComponent<经验食物>().经验值);
            }
        }
    }
}
