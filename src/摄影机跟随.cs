/*
 * Each frame, moves the camera a tenth of the way toward 跟随目标, keeping its z fixed at -10.
 */
using Photon.Pun;
using UnityEngine;

public class 摄影机跟随 : MonoBehaviour
{
    ///<summary>
    ///跟随目标
    ///</summary>
    public Transform 跟随目标;
    void Start()
    {

    }

    void Update()
    {
        if (跟随目标)
        {
            Vector3 temp = Vector3.Lerp(transform.position, 跟随目标.position, 0.1f);
            temp.z = -10;
            transform.position = temp;
        }
    }
}
