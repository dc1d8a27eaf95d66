/// <summary>
/// The bounces left and the score of the current game.
/// </summary>
public class GameController : Singleton<GameController>
{
    public int Bounces = 0;
    public int CurrentScore = 0;
}
