/*
 * A pickup that removes itself on every client when an object with 属性_等级 enters it. On the client
 * that owns that object, it adds 经验值 to both experience and health, and caps health at 生命值上限.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class 经验食物 : Photon.Pun.MonoBehaviourPun
{
    public ObscuredFloat 经验值 = 5;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        属性_等级 Data_等级 = collision.GetComponent<属性_等级>();

        if (Data_等级)
        {
            // Destroy takes effect at the end of the frame, so the code below still runs.
            Destroy(this.gameObject);
            if (Data_等级.GetComponent<Photon.Pun.PhotonView>().IsMine)
            {

                Data_等级.经验值 +=经验值;
                属性_生命值 Data_生命值 = Data_等级.GetComponent<属性_生命值>();
                Data_生命值.生命值 += 经验值;
                if (Data_生命值.生命值 > Data_生命值.生命值上限)
                {
                    Data_生命值.生命值 = Data_生命值.生命值上限;
                }
            }
        }
    }
}
