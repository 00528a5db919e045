// Stand-in for the SwipeControl plug-in, written from its callers: a sideways drag inside the mouse
// rectangle moves currentValue by whole parts of partWidth (dragging left goes to the next item),
// within startValue..maxValue; smoothValue follows currentValue each frame.
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
    public static SwipeControl mee;
    public int currentValue, maxValue, startValue;
    public float partWidth, smoothValue;
    public bool skipAutoSetup, clickEdgeToSwitch;
    Rect mouseRect;
    Vector3? pressedAt;

    void Awake() => mee = this;

    public void SetMouseRect(Rect rect) => mouseRect = rect;

    public void Setup() => smoothValue = currentValue;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && mouseRect.Contains(Input.mousePosition)) pressedAt = Input.mousePosition;
        if (Input.GetMouseButtonUp(0) && pressedAt != null)
        {
            float x = Input.mousePosition.x, moved = x - pressedAt.Value.x;
            pressedAt = null;
            int steps = partWidth > 0 ? Mathf.RoundToInt(-moved / partWidth) : 0;
            if (moved == 0 && clickEdgeToSwitch)
                steps = x < mouseRect.x + mouseRect.width * 0.1f ? -1 : x > mouseRect.x + mouseRect.width * 0.9f ? 1 : 0;
            if (steps != 0) currentValue = (int)Mathf.Clamp(currentValue + steps, startValue, maxValue);
        }
        smoothValue = Mathf.Lerp(smoothValue, currentValue, 10 * Time.deltaTime);
    }
}
