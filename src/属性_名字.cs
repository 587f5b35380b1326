/*
 * Shows the owning player's nickname on the unit, in yellow for the local player's own unit and in
 * pink for everyone else's.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class 属性_名字 : MonoBehaviourPun
{
    public PhotonView Phot;
    public Text 名字显示;
    ObscuredString 名字;
    void Start()
    {
        名字 = Phot.Owner.NickName;
        名字显示.text = 名字;
       
        if (Phot.IsMine)
        {
            名字显示.color = new Color(1f, 1f, 0);
        }
        else
        {
            名字显示.color = new Color(1f, 0.6f, 1f);
        }
    }

    void Update()
    {
    }
}
