/// <summary>
/// Two phases, read from GamePlay.GameStatus: Playing or Tutorial.
/// </summary>
public enum GameState
{
    Playing,
    Tutorial
}
