/*
 * Fades this sprite to 30% opacity while an object owned by this client is inside the trigger, so
 * only the local player sees the fade. Objects of other players change nothing.
 */
using Photon.Pun;
using UnityEngine;

public class 草丛 : MonoBehaviourPun
{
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
        PhotonView mine = collision.GetComponent<PhotonView>();

        if (mine)
        {
            if (mine.IsMine)
            {
                this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.3f);
            }
        }
    }

    /// <summary>
    /// Restores full opacity on any owned exit, even if another owned object is still inside.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        PhotonView mine = collision.GetComponent<PhotonView>();

        if (mine)
        {
            if (mine.IsMine)
            {
                this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
        }
    }
}
