/*
 * Watches target each frame and counts sudden moves: count grows when its z position changes by
 * more than 25 units since the last frame, and count2 when its rotation's y component changes by
 * more than 0.8. Start must seed the previous-frame values from target.
 */
using UnityEngine;

public class inputflag : MonoBehaviour
{
    public GameObject target;

    Vector3 CamTra;
    Vector3 CamTrazero;

    Quaternion CamRot;
    Quaternion CamRotzero;

    public Vector3 Downf;
    public Quaternion Rotf;

    public int count;
    public int count2;




    void Start()
    {
        CamTra = target.transform.position;
        CamTrazero = target.transform.position;
        CamRotzero = target.transform.rotation;



    }

    // Update is called once per frame
    void Update()
    {
        DownFlag();
        RotateFlag();
    }

    void DownFlag()
    {

        // カメラの位置を取得
        CamTra = target.transform.position;

        // カメラの位置の前フレームとの差
        Downf.z = CamTra.z - CamTrazero.z;

        CamTrazero.z = CamTra.z;

        if (Mathf.Abs(Downf.z) > 25)
        {
            count++;
        }



    }

    void RotateFlag()
    {

        CamRot = target.transform.rotation;

        Rotf.y = CamRot.y - CamRotzero.y;

        CamRotzero = CamRot;

        // This compares raw quaternion components, not an angle.
        if (Mathf.Abs(Rotf.y) > 0.8)
        {
            count2++;
        }




    }




}
