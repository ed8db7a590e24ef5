/// <summary>
/// The anchor a menu control is placed from; Menu.GetMatrix turns it into a GUI matrix.
/// </summary>
public enum MenuAlignment
{
	TopLeft,
	TopCenter,
	TopRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	BottomLeft,
	BottomCenter,
	BottomRight
}
