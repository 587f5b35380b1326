/*
 * Disconnects and quits once frames have stayed at 0.1 s or longer for about two seconds of frame
 * time.
 */
using UnityEngine;
using Photon.Pun;
using CodeStage.AntiCheat.ObscuredTypes;

public class 变速检测 : MonoBehaviour
{
    ObscuredFloat 缓冲时间 = 2;
    ObscuredBool 启动;
    public void Update()
    {
        // Any faster frame resets the buffer. At 0.1 s per frame it drains in about 20 frames; the
        // next slow frame arms the check and the one after that quits.
        if (Time.deltaTime >= 0.1f)
        {
            if (启动)
            {
                Debug.Log("检测到变速");
                PhotonNetwork.Disconnect();
                Application.Quit();
            }
            else if (缓冲时间 <= 0)
            {
                启动 = true;
            }
            else
            {
                缓冲时间 -= Time.deltaTime;
            }
            
        }
        else
        {
            缓冲时间 = 2;
            启动 = false;
        }
    }
}
