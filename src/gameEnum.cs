/// <summary>
/// The PlayerPrefs keys that the screens save under.
/// </summary>
public class gameEnum {
	public const string Truck2UnLocked = "Truck2UnLocked";
	public const string Truck3UnLocked = "Truck3UnLocked";
	public const string Truck4UnLocked = "Truck4UnLocked";
	public const string Truck5UnLocked = "Truck5UnLocked";
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string Score = "Score";
}
