using UnityEngine;

public class LevelScreen : BaseScreen
{
	/// <summary>
	/// Levels 1 to 4 open GamePlayScreen to GamePlayScreen4.
	/// </summary>
	public void LevelClick(int level)
	{
		ScreenManager.Instance.Switch(ScreenType.GamePlayScreen + level - 1);
	}
}
