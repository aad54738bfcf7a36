/// <summary>
/// Carries the chosen level's index from level selection into game play.
/// </summary>
public class GameManager {
	public static int Level;
}
