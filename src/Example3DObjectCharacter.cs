/*
 * Arranges the obj transforms as a swipeable horizontal carousel. Start sets up a SwipeControl
 * with one step per object, starting at the last one; each frame Update places and scales every
 * object from its distance to the control's smoothValue, so the nearest object is the largest. One
 * second after Start, currentValue is set to -10. A static mee points at the last started
 * instance.
 */
using UnityEngine;

public class Example3DObjectCharacter : MonoBehaviour {

	public Transform[] obj = new Transform[0];

	public SwipeControl swipeCtrl;

	private float swipeSmoothFactor = 1f;
	private float aa = 0.5f;
	public float minXPos;
	public float maxXPos = 115f;
	private float xDist;
	private float xDistFactor;

	private float rememberYPos;
	[SerializeField]
	private GameObject CameraObj;
	public static Example3DObjectCharacter mee;

	private float xPos = 0;
	private float scale = 0;
	private float zPos = 0;
	private float yPos = 0;
	private float sca = 0;

	void Start ()
	{
        mee = this;
		xDist = maxXPos - minXPos;
		xDistFactor = 1/xDist;

		if(!swipeCtrl) swipeCtrl = GetComponent<SwipeControl>();
        swipeCtrl.skipAutoSetup = false;
        swipeCtrl.clickEdgeToSwitch = false;
		swipeCtrl.SetMouseRect( new Rect(0,0, Screen.width, Screen.height) );
		swipeCtrl.maxValue = obj.Length - 1;
		swipeCtrl.currentValue = swipeCtrl.maxValue;
		swipeCtrl.startValue = 0;
		swipeCtrl.partWidth = Screen.width / swipeCtrl.maxValue;
		swipeCtrl.Setup();
		
		swipeSmoothFactor = 1f / swipeCtrl.maxValue;
		
		rememberYPos = obj[0].position.y;

		Invoke("setswipeControlVal", 1.0f);


    }

    private void setswipeControlVal()
    {
        swipeCtrl.currentValue = -10;
    }
    void InvokeAfterSomeDelay()
    {
        swipeCtrl.currentValue = 0;
    }
	
	void Update()
	{
		for (int i = 0; i < obj.Length; i++)
		{
			// Example: minXPos 0, xDist 115, four objects (maxValue 3, factor 1/3) and smoothValue
			// 1 put object 2 at x = 0 + 76.67 - 38.33 = 38.33.
			xPos = (minXPos +  (i  * (xDist * swipeSmoothFactor)) - (swipeCtrl.smoothValue * swipeSmoothFactor * xDist));
			// The distance is clamped to 4, so scale falls from 6 at the selected object to 0 four
			// or more steps away.
			scale = 1.5f * (4- Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0f, 4));
			yPos = -0.3f * (1 - Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0, 2));
			zPos = 0.005f * (110 - Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0f, 4));

			obj[i].localPosition = new Vector3( xPos, yPos, zPos);
            obj[i].localScale = new Vector3(scale / 10f, scale / 10f, scale);
		}
	}
}
