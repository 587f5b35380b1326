/*
 * Destroys whichever GameObject a UI button passes in.
 */
using UnityEngine;
using Photon.Pun;

public class 按钮_销毁目标 : MonoBehaviour
{
    public void 销毁目标(GameObject Obj)
    {
        Destroy(Obj);
    }
}
