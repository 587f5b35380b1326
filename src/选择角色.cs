using UnityEngine;
using UnityEngine.UI;

public class 选择角色 : MonoBehaviour
{
    public string 角色类型;
    public string 角色控制器类型;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so each button darkens as soon as any button changes the stored
        // choice.
        if (PlayerPrefs.GetString("玩家单位") == 角色类型)
            transform.GetComponent<Image>().color = new Color(0.25f, 0.25f, 0.25f);
        else
        {
            transform.GetComponent<Image>().color = new Color(1, 1, 1);
        }
    }
    /// <summary>
    /// Stores both keys together so the unit and its controller type stay paired.
    /// </summary>
    public void 点击()
    {
        PlayerPrefs.SetString("玩家单位", 角色类型);
        PlayerPrefs.SetString("玩家控制器", 角色控制器类型);
    }
}
