using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die Meldungen eines Gebäudebereichs an einem Tag, getrennt in offene und bestätigte.
/// </summary>
public sealed record GebaeudeMeldungsliste(
	IReadOnlyList<GebaeudeMeldung> Offen,
	IReadOnlyList<GebaeudeMeldung> Bestaetigt)
{
	/// <summary>Der leere Tag: weder offen noch bestätigt gemeldet.</summary>
	public static readonly GebaeudeMeldungsliste Leer =
		new(System.Array.Empty<GebaeudeMeldung>(), System.Array.Empty<GebaeudeMeldung>());
}

/// <summary>
/// Ein Meldungsbündel für die Zeilenansicht – gruppierte Berichte als eine Zeile.
/// </summary>
public sealed record GebaeudeMeldungsbuendel(
	string Schluessel,
	IReadOnlyList<GebaeudeMeldung> Glieder)
{
	/// <summary>Erstglied des Bündels.</summary>
	public GebaeudeMeldung Erste => Glieder[0];

	/// <summary>Mehr als ein Bericht je Zeile.</summary>
	public bool IstBuendel => Glieder.Count > 1;

	/// <summary>Die Bauteile der Glieder in erster Reihenfolge, ohne Dopplung.</summary>
	public IReadOnlyList<int> Bauteile =>
		Glieder.Where(m => m.IdBauteil is > 0)
			.Select(m => m.IdBauteil!.Value)
			.Distinct()
			.ToList();

	/// <summary>Anzahl der verschiedenen Zonen unter den Gliedern; ohne Zone zählt der Ort.</summary>
	public int Zonen =>
		Glieder.Select(m => m.IdZone?.ToString(System.Globalization.CultureInfo.InvariantCulture)
			?? "wo:" + m.Wo)
			.Distinct(System.StringComparer.Ordinal)
			.Count();

	/// <summary>Der eine Berichttext, getragen vom Erstglied.</summary>
	public string Text
	{
		get
		{
			// Glieder must not be empty, since Erste indexes element zero.
			var erster = Erste.Was ?? "";
			// A null text compares equal to the empty first text, so all-null members yield "".
			if (Glieder.All(m => string.Equals(m.Was, erster, System.StringComparison.Ordinal)))
				return erster;
			// Alle mit gleichem Rest nach dem Zonennamen? Sonst nur den Erstbericht zeigen.
			var rest = Rest(erster);
			// An empty rest never counts as shared, so reports without ": " fall back to the first
			// text instead of showing an empty string.
			if (rest.Length > 0 && Glieder.All(m => string.Equals(Rest(m.Was), rest, System.StringComparison.Ordinal)))
				return rest;
			return erster;
		}
	}

	/// <summary>Teil des Berichts hinter dem ersten ": ", sonst leer.</summary>
	internal static string Rest(string? t)
	{
		// Ordinal search keeps the split independent of the current culture.
		var i = (t ?? "").IndexOf(": ", System.StringComparison.Ordinal);
		// The index comes from the null-coalesced string, so it is non-negative only when t is
		// non-null and the "!" holds; "+ 2" skips the colon and space, e.g. "Zone A: leak" gives
		// "leak".
		return i >= 0 ? t![(i + 2)..] : "";
	}

	/// <summary>Die bestätigbaren Glieder, ohne solche der Schwere Fehler.</summary>
	public IReadOnlyList<GebaeudeMeldung> Bestaetigbare =>
		Glieder.Where(m => m.Bestaetigbar && m.Schwere != Markenart.Fehler).ToList();
}
