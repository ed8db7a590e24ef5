using UnityEngine;
	
public class SteeringWheel : ALRORIOSingleton<SteeringWheel>
{
    private Texture2D wheelTexture;                                    // The texture of the wheel we are going to draw
    private float wheelAngle = 0;
    private bool wheelBeingHeld = false;                            // Indicates whether we are touching the wheel
    private Rect wheelPosition;                                        // Holds the position and dimensions of the wheel
    private Vector2 wheelCenter;                                    // Stores the center of our wheel style touch controller
    private float wheelTempAngle = 0;                                            // Temp angle

    private float maximumAngle = 180;            // The maximum angle the wheel can spin
    
    private float wheelSize = 256;                                    //控制盘的大小
    
    private Vector2 deltaPivot = Vector2.zero;                        // The pivot correction, using this its easy to make the wheel
                                                                    // a little bigger or smaller

    private float wheelFreeSpeed = 200;

    private bool alphaWhenNotPressed = true;
    private float alphaWhenNotPressedValue = 0.65f;
    private float alphaWhenPressedValue = 1f;

    private Vector2 ScreenOffset = new Vector2(20, 20);                // Screen offset for sterring wheel

    private int touchId = -1;

    /// <summary>
    /// Also called from ResetWheel, where the copied width is scaled again here.
    /// </summary>
    public void Start()
    {
        float scale = Menu.getScale();
        // The int cast drops fractions, so the wheel size is a whole pixel count.
        wheelSize = (int)(wheelSize * scale);
        
        wheelBeingHeld = false;
        // The rect uses GUI coordinates with y measured from the top. With a height of 1080, scale
        // 1, size 256 and offset 20, y is 1080 - 256 - 20 = 804.
        wheelPosition = new Rect(ScreenOffset.x * scale, Screen.height - wheelSize - ScreenOffset.y * scale, wheelSize, wheelSize);
        // The centre y is flipped to screen coordinates measured from the bottom. With the same
        // numbers the centre is (148, 148).
        wheelCenter = new Vector2((float)(wheelPosition.x + wheelPosition.width * 0.5), (float)(Screen.height - wheelPosition.y - wheelPosition.height * 0.5));
        wheelAngle = 0;
    }

    public void ResetWheel()
    {
        wheelBeingHeld = false;
        wheelAngle = 0;
        wheelSize = SteeringWheelMenu.I.Position.width;
        ScreenOffset.x = SteeringWheelMenu.I.Position.x;
        ScreenOffset.y = SteeringWheelMenu.I.Position.y;

        maximumAngle = SteeringWheelMenu.I.maximumAngle;
        deltaPivot = SteeringWheelMenu.I.deltaPivot;
        wheelFreeSpeed = SteeringWheelMenu.I.wheelFreeSpeed;
        wheelTexture = SteeringWheelMenu.I.Texture;

        alphaWhenNotPressed = SteeringWheelMenu.I.alphaWhenNotPressed;
        alphaWhenNotPressedValue = SteeringWheelMenu.I.alphaWhenNotPressedValue;
        alphaWhenPressedValue = SteeringWheelMenu.I.alphaWhenPressedValue;

        // Must come after the copies so the position is rebuilt from the new size and offset.
        Start();
    }

    /// <summary>
    /// A touch, or with no touch the left mouse button, that begins inside the wheel holds it. While held,
    /// the change of the pointer's angle around the centre turns the wheel; let go, it turns back to 0.
    /// </summary>
    void Update()
    {
        if (!wheelBeingHeld)
        {
            for (int i = 0; i < Input.touchCount && !wheelBeingHeld; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began && HoldAt(touch.position))
                    touchId = touch.fingerId;
            }
            if (Input.touchCount == 0 && Input.GetMouseButtonDown(0))
                HoldAt(Input.mousePosition);
            if (!wheelBeingHeld)
                wheelAngle = Mathf.MoveTowards(wheelAngle, 0, wheelFreeSpeed * Time.deltaTime);
            return;
        }

        Vector2 pointer = Input.mousePosition;
        bool held = touchId < 0 && Input.GetMouseButton(0);
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.fingerId == touchId && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                pointer = touch.position;
                held = true;
            }
        }
        if (!held)
        {
            wheelBeingHeld = false;
            touchId = -1;
            return;
        }

        // Turning the pointer clockwise turns the wheel to positive angles, as the GUI rotation draws them.
        float angle = PointerAngle(pointer);
        wheelAngle = Mathf.Clamp(wheelAngle + Mathf.DeltaAngle(angle, wheelTempAngle), -maximumAngle, maximumAngle);
        wheelTempAngle = angle;
    }

    bool HoldAt(Vector2 pointer)
    {
        // The pointer's y counts from the bottom, wheelPosition's from the top.
        if (wheelPosition.Contains(new Vector2(pointer.x, Screen.height - pointer.y)))
        {
            wheelBeingHeld = true;
            wheelTempAngle = PointerAngle(pointer);
        }
        return wheelBeingHeld;
    }

    float PointerAngle(Vector2 pointer)
    {
        return Mathf.Atan2(pointer.y - wheelCenter.y, pointer.x - wheelCenter.x) * Mathf.Rad2Deg;
    }

    void OnGUI()
    {
        if (!ALRORIOSingleton<GameManager>.I.inGame || wheelTexture == null)
            return;

        Matrix4x4 oldMatrix = GUI.matrix;
        Color oldColor = GUI.color;
        GUI.color = new Color(1, 1, 1, wheelBeingHeld ? alphaWhenPressedValue : alphaWhenNotPressed ? alphaWhenNotPressedValue : 1);
        GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);
        GUI.DrawTexture(wheelPosition, wheelTexture);
        GUI.matrix = oldMatrix;
        GUI.color = oldColor;
    }

    public bool IsPressed()
    {
        return wheelBeingHeld;
    }

    public float GetAngle()
    {
        // Gives -1 to 1 with the sign inverted. For example, 90 degrees with a maximum of 180
        // gives -0.5.
        return -Mathf.Clamp((1f / maximumAngle) * wheelAngle, -1f, 1f);
    }
}
