using System;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

public class 时间 : MonoBehaviourPun
{

    public Text Ts;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame. Shows local time and the Photon round-trip ping.
        Ts.text = DateTime.Now.ToLongTimeString() + Environment.NewLine + "Ping:" + PhotonNetwork.GetPing();
    }
}
