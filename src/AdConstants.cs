public static class AdConstants {

	public enum States {
		OnMainMenu,
		OnMoreGames,
		OnPause
	}

	public static States currentState;
}
