/*
 * Builds the fixed sample data as fresh arrays on each call: products, badges, characters derived
 * from products, videos, and the text tables that Translations copies into a LanguageController.
 * The four repeated languages receive the very same array references as English, so changing one
 * of those arrays changes all five. Product order matters: PackRowNames, PackTexts and Characters
 * follow it one to one, and products[0] is the pack that ScanLevel uses as the starter.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The sample catalogue and translations the example's scenes are given, as the inspector
/// would hold them. English and Spanish are translated; the other languages repeat English.
/// </summary>
public static class Catalogue
{
	/// <summary>
	/// Makes one video address per character, numbered from 0 after the pack number, so the
	/// five-character first pack gets five. Wave is always 1, and Name repeats the character name.
	/// </summary>
	static Product P(string number, string character, Series series, Pack type, string description, params string[] characters)
	{
		string[] videos = new string[characters.Length];
		for (int i = 0; i < videos.Length; i++)
			videos[i] = "https://video.example/" + number + "_" + i + ".mp4";
		return new Product { Number = number, CharacterName = character, Name = character, series = series, PackType = type, Description = description, characters = characters, videoURL = videos, Wave = 1 };
	}

	public static Product[] Products()
	{
		return new[] {
			P("71170", "Star Captain", Series.Ninjago, Pack.Starter, "The starter pack.", "Star Captain", "Night Ranger", "Wild Witch", "Robo Pal", "Star Cruiser"),
			P("71201", "Ghost Hunter", Series.Ghostbusters, Pack.Fun, "A hunter and her car.", "Ghost Hunter", "Ecto Car"),
			P("71202", "Ninja Green", Series.Ninjago, Pack.Fun, "A ninja and his bike.", "Ninja Green", "Dragon Bike"),
			P("71203", "Test Bot", Series.Portal, Pack.Fun, "A robot and its cart.", "Test Bot", "Turret Cart"),
			P("71204", "Caped Guard", Series.DCComics, Pack.Fun, "A guard and his car.", "Caped Guard", "Night Car"),
			P("71205", "Donut Dad", Series.TheSimpsons, Pack.Fun, "A dad and his couch.", "Donut Dad", "Couch Car"),
			P("71206", "Slime Crew", Series.Ghostbusters, Pack.Team, "Two ghosts and a trap.", "Slime Crew", "Slime Ghost", "Ghost Trap"),
			P("71207", "Ninja Duo", Series.Ninjago, Pack.Team, "Two ninjas.", "Ninja Duo", "Ninja Red", "Ninja Blue"),
			P("71208", "Portal Lab", Series.Portal, Pack.Level, "A whole test lab.", "Portal Lab", "Lab Bot", "Companion Box", "Sky Rail"),
		};
	}

	/// <summary>
	/// Optional arguments leave amount at 0, info empty and series at All. The image is loaded from
	/// Resources by the badge name and is null when no such sprite exists.
	/// </summary>
	static Badge B(string id, string name, BadgeType type, int amount = 0, string info = "", Series series = Series.All)
	{
		return new Badge { id = id, Name = name, badgeType = type, amount = amount, additionalInfo = info, series = series, Description = "", badgeImage = Resources.Load<Sprite>("Badges/" + name) };
	}

	/// <summary>
	/// The ids are the array positions written as text. BadgeTexts relies on this: its rows are in
	/// the same order and take their ids from the row index.
	/// </summary>
	public static Badge[] Badges()
	{
		return new[] {
			B("0", "Collector", BadgeType.Collection, 2),
			B("1", "Dreamer", BadgeType.Wishlist, 1),
			B("2", "GhostFan", BadgeType.FanOfSeries, series: Series.Ghostbusters),
			B("3", "Scanner", BadgeType.Scan, 1),
			B("4", "MovieBuff", BadgeType.WatchVideo, info: "Trailer"),
			B("5", "Listener", BadgeType.PushNotification),
			B("6", "Sharer", BadgeType.Share, info: "MY COLLECTION"),
			B("7", "PackSharer", BadgeType.Share, info: "Pack"),
			B("8", "Explorer", BadgeType.ViewPack),
			B("9", "Champion", BadgeType.Complete),
		};
	}

	/// <summary>
	/// Makes one character per product, not per figure. Each is named after the pack's lead
	/// character and uses the pack's first video.
	/// </summary>
	public static Character[] Characters()
	{
		List<Character> characters = new List<Character>();
		foreach (Product product in Products())
			characters.Add(new Character { Name = product.CharacterName, series = product.series, VideoName = product.videoURL[0] });
		return characters.ToArray();
	}

	public static Video[] Videos()
	{
		return new[] {
			new Video { id = "trailer", url = "https://video.example/trailer.mp4", Thumbnail = Resources.Load<Sprite>("Thumbnails/trailer") },
			new Video { id = "behind_the_scenes", url = "https://video.example/behind_the_scenes.mp4", Thumbnail = Resources.Load<Sprite>("Thumbnails/behind_the_scenes") },
		};
	}

	// Translation slot, English, Spanish.
	static readonly string[,] texts = {
		{ "0", "Home", "Inicio" }, { "1", "Badges", "Insignias" }, { "2", "My collection", "Mi colección" },
		{ "3", "Wish list", "Lista de deseos" }, { "4", "Help and legal", "Ayuda y aviso legal" }, { "5", "Explore", "Explorar" },
		{ "6", "How to play", "Cómo jugar" }, { "7", "Packs", "Paquetes" }, { "8", "Level pack", "Paquete de nivel" },
		{ "9", "Fun pack", "Paquete de diversión" }, { "10", "Team pack", "Paquete de equipo" }, { "11", "Starter pack", "Paquete de inicio" },
		{ "12", "Brands", "Marcas" }, { "13", "Where to buy", "Dónde comprar" }, { "14", "Scan", "Escanear" },
		{ "15", "Videos", "Vídeos" }, { "16", "Show all", "Mostrar todo" }, { "17", "Add a [xyz] pack to unlock", "Añade un paquete de [xyz] para desbloquear" },
		{ "18", "Share", "Compartir" }, { "19", "Gallery", "Galería" }, { "20", "Build/Rebuild", "Construye/Reconstruye" },
		{ "21", "You are leaving the app", "Vas a salir de la aplicación" }, { "22", "Continue", "Continuar" }, { "23", "Release waves", "Oleadas" },
		{ "24", "No connection", "Sin conexión" }, { "25", "Loading", "Cargando" }, { "26", "Choose a character", "Elige un personaje" },
		{ "56", "Add to collection", "Añadir a la colección" }, { "57", "Add to wish list", "Añadir a la lista" },
		{ "94", "Remove from collection", "Quitar de la colección" }, { "95", "Remove from wish list", "Quitar de la lista" },
	};

	/// <summary>
	/// Entries are placed by the number in the first column, so the gaps from 27 to 55 and from 58
	/// to 93 stay null. A size of 96 covers the highest slot, 95; a slot above that would throw.
	/// </summary>
	public static string[] Texts(bool spanish)
	{
		string[] list = new string[96];
		for (int i = 0; i < texts.GetLength(0); i++)
			list[int.Parse(texts[i, 0])] = texts[i, spanish ? 2 : 1];
		return list;
	}

	// Badge id order: name and description, English then Spanish.
	static readonly string[,] badgeTexts = {
		{ "Collector", "Collect two packs", "Coleccionista", "Colecciona dos paquetes" },
		{ "Dreamer", "Wish for a pack", "Soñador", "Desea un paquete" },
		{ "Ghost fan", "Collect a Ghostbusters pack", "Fan de fantasmas", "Colecciona un paquete de Ghostbusters" },
		{ "Scanner", "Scan a pack box", "Escáner", "Escanea una caja" },
		{ "Movie buff", "Watch the trailer", "Cinéfilo", "Mira el tráiler" },
		{ "Listener", "Open a notification", "Oyente", "Abre una notificación" },
		{ "Sharer", "Share your collection", "Compartidor", "Comparte tu colección" },
		{ "Pack sharer", "Share a pack", "Compartidor de paquetes", "Comparte un paquete" },
		{ "Explorer", "View a pack", "Explorador", "Mira un paquete" },
		{ "Champion", "Earn every badge", "Campeón", "Gana todas las insignias" },
	};

	/// <summary>
	/// Rows become ids "0", "1" and so on by position. English takes columns 0 and 1, Spanish
	/// columns 2 and 3.
	/// </summary>
	public static BadgeTranslation[] BadgeTexts(bool spanish)
	{
		BadgeTranslation[] list = new BadgeTranslation[badgeTexts.GetLength(0)];
		for (int i = 0; i < list.Length; i++)
			list[i] = new BadgeTranslation { id = "" + i, Name = badgeTexts[i, spanish ? 2 : 0], Description = badgeTexts[i, spanish ? 3 : 1] };
		return list;
	}

	// Pack descriptions, found by the pack's character name.
	public static string[] PackRowNames()
	{
		// Lists each product's character name in product order, the same order PackTexts uses, so
		// an index found here picks that pack's text.
		List<string> list = new List<string>();
		foreach (Product product in Products())
			list.Add(product.CharacterName);
		return list.ToArray();
	}

	public static string[] PackTexts(bool spanish)
	{
		List<string> list = new List<string>();
		foreach (Product product in Products())
			list.Add(spanish ? "Paquete " + product.Number + ": " + product.CharacterName : product.Description);
		return list.ToArray();
	}

	// Character name, Spanish name.
	static readonly string[,] characterTexts = {
		{ "Star Captain", "Capitana Estelar" }, { "Night Ranger", "Guardabosques Nocturno" }, { "Wild Witch", "Bruja Salvaje" },
		{ "Robo Pal", "Robo Amigo" }, { "Star Cruiser", "Crucero Estelar" }, { "Ghost Hunter", "Cazadora de Fantasmas" },
		{ "Ecto Car", "Ecto Coche" }, { "Ninja Green", "Ninja Verde" }, { "Dragon Bike", "Moto Dragón" },
		{ "Test Bot", "Robot de Prueba" }, { "Turret Cart", "Carro Torreta" }, { "Caped Guard", "Guardia con Capa" },
		{ "Night Car", "Coche Nocturno" }, { "Donut Dad", "Papá Rosquilla" }, { "Couch Car", "Coche Sofá" },
		{ "Slime Crew", "Equipo Baba" }, { "Slime Ghost", "Fantasma Baba" }, { "Ghost Trap", "Trampa Fantasma" },
		{ "Ninja Duo", "Dúo Ninja" }, { "Ninja Red", "Ninja Rojo" }, { "Ninja Blue", "Ninja Azul" },
		{ "Portal Lab", "Laboratorio Portal" }, { "Lab Bot", "Robot de Laboratorio" }, { "Companion Box", "Caja Compañera" },
		{ "Sky Rail", "Riel Celeste" },
	};

	/// <summary>
	/// Column 0 is the English name and column 1 the Spanish one.
	/// </summary>
	public static string[] CharacterTexts(int column)
	{
		string[] list = new string[characterTexts.GetLength(0)];
		for (int i = 0; i < list.Length; i++)
			list[i] = characterTexts[i, column];
		return list;
	}

	// Brand names as shown, English then Spanish, in Series order: the series' words, decorated.
	public static string[] BrandTexts(bool spanish)
	{
		// Skips All and inserts a space between a lowercase letter and the capital after it, and
		// before a capital that starts a new word after other capitals. So an enum name like
		// XYZone becomes "XY Zone™".
		List<string> list = new List<string>();
		foreach (Series series in System.Enum.GetValues(typeof(Series)))
			if (series != Series.All)
				list.Add(Regex.Replace(series.ToString(), "(?<=[a-z])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ") + "™");
		// Indexing by (int)Series takes each series' enum value as its position in this list,
		// which holds every value except All. Two series get fixed spellings that the word split
		// would not produce.
		list[(int)Series.Portal] = "Portal®";
		list[(int)Series.ScoobyDoo] = "Scooby-Doo!™";
		// Only the Spanish list renames two more series; every other entry matches English.
		if (spanish)
		{
			list[(int)Series.BackToTheFuture] = "Regreso al Futuro™";
			list[(int)Series.WizardOfOz] = "El Mago de Oz™";
		}
		return list.ToArray();
	}

	// Fills every language of a LanguageController.
	public static void Translations(LanguageController lc)
	{
		lc.english = Texts(false);
		lc.spanish = Texts(true);
		lc.danish = lc.dutch = lc.french = lc.german = lc.english;

		lc.englishBadge = BadgeTexts(false);
		lc.spanishBadge = BadgeTexts(true);
		lc.danishBadge = lc.dutchBadge = lc.frenchBadge = lc.germanBadge = lc.englishBadge;

		// Pack row names locate the pack texts by position, so both must be filled from the same
		// Products order.
		lc.rowNamesPack = PackRowNames();
		lc.englishPack = PackTexts(false);
		lc.spanishPack = PackTexts(true);
		lc.danishPack = lc.dutchPack = lc.frenchPack = lc.germanPack = lc.englishPack;

		// The row names and the English character texts are two separate arrays with equal
		// contents, so editing one leaves the other unchanged.
		lc.rowNamesCharacter = CharacterTexts(0);
		lc.englishCharacter = CharacterTexts(0);
		lc.spanishCharacter = CharacterTexts(1);
		lc.danishCharacter = lc.dutchCharacter = lc.frenchCharacter = lc.germanCharacter = lc.englishCharacter;

		lc.englishBrand = BrandTexts(false);
		lc.spanishBrand = BrandTexts(true);
		lc.danishBrand = lc.dutchBrand = lc.frenchBrand = lc.germanBrand = lc.englishBrand;
	}
}
