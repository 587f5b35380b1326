/*
 * Returns the client to the login scene and destroys this object when the room is left or the
 * connection drops.
 */
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.SceneManagement;

public class 联机管理_大混战游戏 : MonoBehaviourPunCallbacks
{
    public Transform 玩家面板;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void OnLeftRoom()  // 当本地玩家离开房间时调用  也可以是当连接断开时调用
    {
        // 返回到登录界面
        SceneManager.LoadScene("登陆界面_大混战");
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Handles a disconnect the same way as OnLeftRoom, whatever the cause.
    /// </summary>
    public override void OnDisconnected(DisconnectCause cause)
    {
        SceneManager.LoadScene("登陆界面_大混战");
        Destroy(this.gameObject);
    }
}
