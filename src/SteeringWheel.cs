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
        wheelSize = (int)((float)wheelSize * scale);
        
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
