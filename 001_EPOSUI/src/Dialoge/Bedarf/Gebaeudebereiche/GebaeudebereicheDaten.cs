using System;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
	/// <summary>Eine Randmarke der Gebäudeschau mit Art und Wortlaut.</summary>
	public sealed record GebaeudebereichMarke(Markenart Art, string Text)
	{
		/// <summary>
		/// Shared empty marker with kind Ohne and empty text.
		/// </summary>
		public static readonly GebaeudebereichMarke Keine = new(Markenart.Ohne, "");
	}

	/// <summary>Ein Bereich des Verfeinerungstellers.</summary>
	public sealed record Gebaeudebereich(string Schluessel, string Titel, int Reihenfolge);

	/// <summary>Eine Meldung zu einem Bereich.</summary>
	public sealed record GebaeudeMeldung
		(string Kennung, string Bereich, Markenart Schwere, string Was, string Wo, Meldungsquelle Woher, string Erwartet, string Anker, bool Bestaetigbar = false)
	{
		/// <summary>
		/// Defaults to an empty string, not null, when not set.
		/// </summary>
		public string Sachstand { get; init; } = "";
		/// <summary>
		/// Stays null when the message has no zone or component.
		/// </summary>
		public int? IdZone { get; init; }
		public int? IdBauteil { get; init; }

		/// <summary>Eine Meldung ist eine Lücke, wenn sie ein Hinweis aus der Rechnung oder dem
		/// Datenkern ist.</summary>
		public bool IstLuecke => Schwere == Markenart.Hinweis
			&& (Woher == Meldungsquelle.Rechnet || Woher == Meldungsquelle.Datenkern);

		/// <summary>Ziel des Heranfahrens, bestimmt aus dem Anker.</summary>
		public Meldungsziel Ziel => ZielAus(Anker);

		/// <summary>Ohne Anker ist der Bereich das Ziel. <c>huelle.kennwerte.</c>-Anker treffen ein Feld,
		/// alle übrigen Hüllenanker sowie Zonen- und Raumanker die Ansicht; jeder andere Anker
		/// trifft ein Feld.</summary>
		public static Meldungsziel ZielAus(string anker)
		{
			// Null and empty anchors both target the section itself.
			if (string.IsNullOrEmpty(anker)) return Meldungsziel.Bereich;
			if (anker == "huelle.luecke") return Meldungsziel.Ansicht;
			// Ordinal comparison is case-sensitive, so an anchor like "Huelle.x" skips this branch
			// and ends up targeting a field.
			if (anker.StartsWith("huelle.", StringComparison.Ordinal))
				return anker.StartsWith("huelle.kennwerte.", StringComparison.Ordinal)
					? Meldungsziel.Feld : Meldungsziel.Ansicht;
			// Zonen- und Raumanker führen in die Ansicht, nicht auf ein Feld.
			if (anker.StartsWith("geometrie.zone", StringComparison.Ordinal)
				|| anker.StartsWith("geometrie.raum", StringComparison.Ordinal))
				return Meldungsziel.Ansicht;
			// Any anchor with an unknown prefix targets a field, so a new view anchor needs its
			// own prefix check above.
			return Meldungsziel.Feld;
		}
	}

	/// <summary>Ein Sprunganker einer Bereichsschau mit seiner Nummer.</summary>
	public sealed record GebaeudeSprung(string Anker, int Nummer);

	/// <summary>Ein Rücksprung ins Gesamtbild: Bereich und Anker.</summary>
	public sealed record GebaeudeBereichssprung(string Bereich, string Anker);

	/// <summary>Die Kopfzeile des Gesamtbildes.</summary>
	public sealed record GebaeudeSteckbrief
		(string Gebaeudeart, string Baujahr, string Baualtersklasse, string Energiestandard, string Verwendung);
}
