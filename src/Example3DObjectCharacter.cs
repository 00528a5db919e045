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

	private float xx = 0;
	private float zz = 0;
	private float zz1 = 0;
	private float yy = 0;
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
			xx = (minXPos +  ((float)i  * (xDist * swipeSmoothFactor)) - (swipeCtrl.smoothValue * swipeSmoothFactor * xDist));
			zz = 1.5f * (4- Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0f, 4));
			yy = -0.3f * (1 - Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0, 2));
			zz1 = 0.005f * (110 - Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0f, 4));

			obj[i].localPosition = new Vector3( xx, yy, zz1);
            obj[i].localScale = new Vector3(zz / 10f, zz / 10f, zz);
		}
	}
}
