using UnityEngine;

/// <summary>
/// A clickable image; the pressed image shows while it is held.
/// </summary>
public abstract class MenuButton : MenuControl
{
	[Header("Visuals")]
	public Texture2D Background;
	public Texture2D BackgroundTap;

	public override void Init()
	{
		base.Init();

		Style.normal.background = Background;
		Style.active.background = BackgroundTap;
	}

	public override void Draw()
	{
		OnDraw();
	}

	public virtual void OnDraw()
	{
		if (GUI.Button( Position, "", Style ) && !Menu.Loading)
		{
			SoundManager.Instance.PlayClick();
			OnClick();
		}
	}

	public abstract void OnClick();
}
