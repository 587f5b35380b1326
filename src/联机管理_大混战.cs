/*
 * Runs the lobby flow. Start connects to Photon and fills in the saved name, and the start button
 * becomes usable once the master connection is up. 进入游戏 joins or creates the 20-player room 大混战.
 * On joining, the name is saved, masked unless debug is set, set as the nickname, and the game
 * scene is loaded.
 */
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
        // The raw text is saved, so masking affects only the network nickname.
        PlayerPrefs.SetString("玩家名字", 名字输入.text);
    string 名字 = 名字输入.text;
if(!debug){
    名字 = 名字.Replace("萝卜","**");
    名字 = 名字.Replace("罗卜","**");
    名字 = 名字.Replace("nmsl","****");
    名字 = 名字.Replace("傻逼","**");
    名字 = 名字.Replace("死妈","**");
}
        PhotonNetwork.NickName = 名字;

        PhotonNetwork.LoadLevel("游戏房间_大混战");
    }

}
