/// <summary>
/// What the scenes hand on to one another, for the whole game: the level the loading screen opens
/// and the sprite names chosen so far.
/// </summary>
public class GameManager
{
	public static readonly GameManager Instance = new GameManager();

	public int level;
	public bool b_isRateCall;
	public int sprinkle;
	public string bowl_color, bowl_front, candy, candygreen, candyred, candywhite, candyfreez, stick;
}
