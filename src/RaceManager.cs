public class RaceManager {
	// Set when a single-player race is started from the menu; baslat clears it when the race scene starts.
	public static bool baslat;
}
