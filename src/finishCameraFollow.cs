/*
 * Once the static flag is set, eases this object each frame toward the second child of the
 * FinishGate-tagged object. InputSystem1.Start clears the flag at level start.
 */
using UnityEngine;

public class finishCameraFollow : MonoBehaviour
{
   
    public Transform target;
    public static bool flag=false;
    // Use this for initialization
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("FinishGate").transform.GetChild(1);
        
    }



    // Update is called once per frame
    void Update()
    {


        if (flag)
        {

            // Each frame covers a Time.deltaTime fraction of the remaining gap (about 1/60 at 60
            // fps), so the motion slows as the object nears the target.
            transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, Time.deltaTime);
        
        }

    }
}
