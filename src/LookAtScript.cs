/*
 * While PicUpScript2Handler.isMove is true, turns this object every frame to face child 8 of
 * GameManagerHandler.newJeep.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour
{
    private Transform lookAt;
    public GameManager GameManagerHandler;
    public PicUpScript2 PicUpScript2Handler;
    void Start()
    {
    }

    void Update()
    {
        if(PicUpScript2Handler.isMove)
        {
            lookAt = GameManagerHandler.newJeep.transform.GetChild(8).gameObject.transform;
            transform.LookAt(lookAt);
        }
       
    }
}
