/// <summary>
/// The level being played; the ball is its child named "Ball".
/// </summary>
public class LevelController : Singleton<LevelController>
{
    public string LevelName = string.Empty;
    public int PersistentNumberOfBounces = 0;
}
