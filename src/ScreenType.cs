/// <summary>splash is the LoginScreen, the screen ScreenManager starts on.</summary>
public enum ScreenType
{
	splash,
	LevelScreen,
	GamePlayScreen,
	GamePlayScreen2,
	GamePlayScreen3,
	GamePlayScreen4
}

public enum TransitionAxis
{
	Horizontal
}
