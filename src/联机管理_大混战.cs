using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Photon.Realtime;
using CodeStage.AntiCheat.ObscuredTypes;
public class 联机管理_大混战 : MonoBehaviourPunCallbacks
{
    public InputField 名字输入;
    public Button 开始游戏按钮;
    public bool debug;
    // Start is called before the first frame update
    void Start()
    {
        PhotonNetwork.ConnectUsingSettings();
        名字输入.text = PlayerPrefs.GetString("玩家名字", "");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void 进入游戏()
    {
        PhotonNetwork.JoinOrCreateRoom("大混战", new RoomOptions { MaxPlayers = 20 }, null);
    }

    public override void OnConnectedToMaster()
    {
        开始游戏按钮.interactable = true;
    }

    public override void OnJoinedRoom()
    {
        PlayerPrefs.SetString("玩家名字", 名字输入.text);
    string yshf = 名字输入.text;
if(!debug){
    yshf = yshf.Replace("萝卜","**");
    yshf = yshf.Replace("罗卜","**");
    yshf = yshf.Replace("nmsl","****");
    yshf = yshf.Replace("傻逼","**");
    yshf = yshf.Replace("死妈","**");
}
        PhotonNetwork.NickName = yshf;

        PhotonNetwork.LoadLevel("游戏房间_大混战");
    }

}
