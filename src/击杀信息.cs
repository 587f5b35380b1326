/*
 * Shows kill messages: 创建信息 runs as a Photon RPC, instantiates the 信息 template under this
 * transform, writes both names into the Text on its first child and records the entry in 信息集.
 */
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

public class 击杀信息 : MonoBehaviourPun
{
    public GameObject 信息;
    public List<GameObject> 信息集 = new List<GameObject>();
    [PunRPC]
    public void 创建信息(string 击杀者, string 被击杀者)
    {
        GameObject _信息 = Instantiate(信息, transform.position, Quaternion.identity);
        _信息.transform.SetParent(transform);
        _信息.transform.localScale = new Vector2(1, 1);
        _信息.transform.GetChild(0).GetComponent<Text>().text = 击杀者 + "消灭了" + 被击杀者;
        信息集.Add(_信息);
        // Once more than ten children exist, the oldest recorded entry is destroyed and removed,
        // so 信息集 stays in creation order.
        if (transform.childCount > 10)
        {
            Destroy(信息集[0]);
            信息集.Remove(信息集[0]);
        }
    }
}
