/*
 * Keeps a unit's level and experience and syncs both from the owner, while the label refreshes
 * every frame. Controllers raise the level, and 单位_迪斯科僵尸 reads experience on death. The experience
 * cap is not streamed.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class 属性_等级 : MonoBehaviourPun, IPunObservable
{
    public ObscuredInt 等级 = 1;
    public Text 等级显示;
    public ObscuredFloat 经验值;
    public ObscuredFloat 经验值上限;
    void Start()
    {   
    }

    void Update()
    {
        等级显示.text = "Lv：" + 等级.ToString();
    }
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.IsWriting)
        {
            stream.SendNext((int)等级);
            stream.SendNext((float)经验值);
        }
        else
        {
            等级 = (int)stream.ReceiveNext();
            经验值 = (float)stream.ReceiveNext();
        }
    }
}
