/*
 * Scrolls dragObj vertically with the pointer. While the first mouse button is held, each frame
 * moves the object by the pointer's vertical movement; after release the last offset shrinks by
 * 10% per frame, giving a glide. Past UpperLimit or LowerLimit it is eased back toward the limit.
 * Instance is set on every enable.
 */
using UnityEngine;
using System;

public class ScrollPopUpHandler : MonoBehaviour {

    public static ScrollPopUpHandler Instance;
    [SerializeField]
    private GameObject dragObj;
    public float UpperLimit;
    public float LowerLimit;
    [Range(0f, 0.05f)]
    public float fScrollSpeed;

    float ydiff;
    float initx = 0;
    float offset = 0;
    float Maxlimit = 0;
    float Minlimit = 0;
    public bool onpress = false;
    public bool isMoving;

    private void OnEnable()
    {
        Instance = this;
    }
    public void init () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (Input.GetMouseButtonDown(0))
        {
            initx = Input.mousePosition.y;
            onpress = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            onpress = false;
        }
        if (onpress)
        {
            ydiff = Input.mousePosition.y - initx;

            initx = Input.mousePosition.y;
            // Example: a 50 pixel drag in one frame gives offset 0.05, and the object then moves
            // twice that, 0.1 units.
            offset = (ydiff) * .001f;
            // isMoving is false when the pointer moved less than 0.1 pixels this frame.
            if (ydiff < 0.1f && ydiff> -0.1f)
            {
                isMoving = false;
            }
            else
            {
                isMoving = true;
            }
        }
        else
        {
            offset = offset * 0.9f;
        }

        dragObj.transform.position = new Vector3(dragObj.transform.position.x, offset * 2 + dragObj.transform.position.y, dragObj.transform.position.z);

        if (dragObj.transform.position.y >= UpperLimit)
        {
            // Lerp by 10 times deltaTime closes about a sixth of the gap per frame at 60 fps
            // instead of snapping.
            dragObj.transform.position = Vector3.Lerp(dragObj.transform.position, new Vector3(dragObj.transform.position.x, UpperLimit, dragObj.transform.position.z), 10f * Time.deltaTime);
        }

        if (dragObj.transform.position.y <= LowerLimit)
        {
            dragObj.transform.position = Vector3.Lerp(dragObj.transform.position, new Vector3(dragObj.transform.position.x, LowerLimit, dragObj.transform.position.z), 10 * Time.deltaTime);
        }
    }
}
