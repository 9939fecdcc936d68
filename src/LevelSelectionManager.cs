public class LevelSelectionManager {

	public static LevelSelectionManager instance = new LevelSelectionManager ();

	public string selectedOponentCountry;
	public int selectedMapNumber;

	// The teams of the map's continents, buttons one to six; each name is also its flag's sprite.
	static string[][] continents = {
		new[] { "Germany", "Spain", "Italy", "France", "England", "Netherlands", "Portugal", "Belgium" },
		new[] { "Brazil", "Argentina", "Uruguay", "Colombia", "Chile", "Ecuador" },
		new[] { "USA", "Mexico", "Canada", "CostaRica" },
		new[] { "Nigeria", "Ghana", "Cameroon", "Algeria", "Egypt" },
		new[] { "Japan", "Korea", "Iran", "China", "SaudiArabia" },
		new[] { "Australia", "NewZealand" }
	};

	public string[] teamsForContinent (int continentNumber) {
		return continents [continentNumber - 1];
	}
}
