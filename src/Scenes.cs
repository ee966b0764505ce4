/// <summary>
/// Names of the menu scenes, as GameState.loadLevel receives them.
/// </summary>
public enum Scenes {
	MainMenu,
	SelectLevel,
	Options,
	Info
}
