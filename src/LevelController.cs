using UnityEngine;

/// <summary>
/// The body is empty; this type exists only as a ALRORIOSingleton&lt;LevelController&gt;.
/// </summary>
public class LevelController : ALRORIOSingleton<LevelController> {

}
