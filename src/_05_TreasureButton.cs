/*
 * Start fills two five-slot layouts, replacing any Inspector values. Each frame, Update slides the
 * button toward slot ButtonOwnNum, which must be 0 to 4, at 2100 units per second. The layout is
 * Pos1 when SetNum is 1 and Pos2 when it is 2. Any other SetNum leaves the button still.
 */
using UnityEngine;

public class _05_TreasureButton : MonoBehaviour {
    public Vector3[] Pos1;
    public Vector3[] Pos2;
    public int SetNum;
    public int ButtonOwnNum;
    // Use this for initialization
    void Start () {
        Pos1 = new Vector3[5];
        Pos2 = new Vector3[5];
        Pos1[0] = new Vector3(-200f, -155f, 0f);
        Pos1[1] = new Vector3(-200f, 155f, 0f);
        Pos1[2] = new Vector3(0f, 0f, 0f);
        Pos1[3] = new Vector3(200f, 155f, 0f);
        Pos1[4] = new Vector3(200f, -155f, 0f);
        Pos2[0] = new Vector3(-200f, -150f, 0f);
        Pos2[1] = new Vector3(-100f, 50f, 0f);
        Pos2[2] = new Vector3(0f, 250f, 0f);
        Pos2[3] = new Vector3(100f, 50f, 0f);
        Pos2[4] = new Vector3(200f, -150f, 0f);
    }

    // Update is called once per frame
    void Update () {
        if(SetNum == 1)
        {
            // MoveTowards never overshoots, so the button stops exactly on the slot.
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, Pos1[ButtonOwnNum], 2100 * Time.deltaTime);
        }
        else if (SetNum == 2)
        {
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, Pos2[ButtonOwnNum], 2100 * Time.deltaTime);
        }

    }
}
