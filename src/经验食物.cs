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
        属性_等级 yshf = collision.GetComponent<属性_等级>();

        if (yshf)
        {
            Destroy(this.gameObject);
            if (yshf.GetComponent<Photon.Pun.PhotonView>().IsMine)
            {

                yshf.经验值 +=经验值;
                属性_生命值 syz = yshf.GetComponent<属性_生命值>();
                syz.生命值 += 经验值;
                if (syz.生命值 > syz.生命值上限)
                {
                    syz.生命值 = syz.生命值上限;
                }
            }
        }
    }
}
