using System.Linq;
using static WindowsFormsApplication1.GebaeudeBilanz;

namespace WindowsFormsApplication1 {
/// <summary>Drei Beispieltage eines Jahres, gewählt nach dem Tagesmittel der Außentemperatur.</summary>
/// <param name="Kaeltester">Der Tag des Jahres, an dem die Außenluft im Mittel am kältesten ist.</param>
/// <param name="Normaler">Der Tag, der in der Rangfolge nach dem Tagesmittel mittig landet (Rang 183).</param>
/// <param name="Waermster">Der Tag des Jahres, an dem die Außenluft im Mittel am wärmsten ist.</param>
public sealed record GebaeudeTyptage(GebaeudeTyptag Kaeltester, GebaeudeTyptag Normaler, GebaeudeTyptag Waermster) {
	/// <summary>Der Rang des mittleren Tages in der Rangfolge nach dem Tagesmittel.</summary>
	public const int RANG_MEDIAN = 183;

	/// <summary>Wählt die drei Beispieltage aus mindestens 8760 Stundenwerten; bei weniger Werten gibt es null. Tage mit gleichem Tagesmittel
	/// werden nach dem Tag geordnet, so bleibt die Wahl reproduzierbar.</summary>
	public static GebaeudeTyptage Bilden(System.Collections.Generic.IReadOnlyList<double> aussenC) {
		// A series of 8759 values or fewer returns null, so callers must handle a missing result.
		if (aussenC == null || aussenC.Count < 8760) return null;

		// The year is always taken as 365 days, so a leap day is never a candidate.
		GebaeudeTyptag[] je_tag = new GebaeudeTyptag[365];
		for (int i = 0; i < 365; i++) {
			double summe = 0;
			// Day i covers hours i*24 to i*24+23, so only the first 8760 values are read and any
			// further hours are ignored.
			for (int s = 0; s < 24; s++) summe += aussenC[i * 24 + s];
			je_tag[i] = new GebaeudeTyptag(i, summe / 24);
		}

		// Nach dem Mittelwert sortieren, bei Gleichstand nach dem Tag: zwei gleiche Tage kommen dann in festgelegter Reihenfolge.
		GebaeudeTyptag[] nach_mittel = je_tag.OrderBy(t => t.MittelC).ThenBy(t => t.Tag).ToArray();

		GebaeudeTyptag warmster = je_tag[0];
		// Strict greater-than keeps the earliest day when several share the highest mean, which
		// matches the tie order of the sort.
		foreach (GebaeudeTyptag t in je_tag) if (t.MittelC > warmster.MittelC) warmster = t;

		// Index 0 of the sorted array is the coldest day and index 182 the day at rank 183. The
		// warmest day comes from the scan above, not from the last sorted entry.
		return new GebaeudeTyptage(nach_mittel[0], nach_mittel[182], warmster);
	}
}

/// <summary>Ein aufgelöstes Gebäude: die Reihen mit ihrer Art, ihrer Gruppe und der Zone, dazu die Flächen der Zonen.</summary>
public sealed class GebaeudeReihensatz {
	public string Gebaeude = "";
	public System.Collections.Generic.List<string> Zonen = new();

	/// <summary>Die Nutzfläche je Zone in m².</summary>
	public System.Collections.Generic.List<double> ZonenflaechenM2 = new();
	public double NutzflaecheM2;
	public GebaeudeTyptage Typtage;

	/// <summary>Die Fläche der Zone am Ort, sofern sie bekannt und größer als 0 ist; sonst die Nutzfläche des Gebäudes.</summary>
	public double FlaecheM2(int ort) => ort >= 0 && ort < ZonenflaechenM2.Count && ZonenflaechenM2[ort] > 0 ? ZonenflaechenM2[ort] : NutzflaecheM2;

	public System.Collections.Generic.List<GebaeudeReihe> Reihen = new();

	/// <summary>
	/// Keys are compared ordinally, and only the first match is returned if a key occurs more than
	/// once.
	/// </summary>
	public GebaeudeReihe Reihe(string schluessel) => Reihen.FirstOrDefault(r => string.Equals(r.Schluessel, schluessel, System.StringComparison.Ordinal));
	/// <summary>
	/// Series with zone int.MinValue belong to every zone and are included whichever zone is asked
	/// for.
	/// </summary>
	public System.Collections.Generic.IEnumerable<GebaeudeReihe> Gruppe(GebaeudeReihengruppe gruppe, int zone) => Reihen.Where(r => r.Gruppe == gruppe && (r.Zone == zone || r.Zone == int.MinValue));

	/// <summary>Die Lastreihen der Zone. Aufgefächert sind es die Posten außer dem Solarposten und die übrigen Reihen, deren Art mit „bil.“ beginnt;
	/// sonst alle Reihen, die keine Posten sind.</summary>
	public System.Collections.Generic.List<GebaeudeReihe> Lastschichten(int zone, bool aufgefaechert) {
		string solar = GebaeudeZeitreihenCtrl.Postenart(Posten.Solar);
		// Fanned out, posted series other than solar are kept, and unposted ones only if their
		// kind starts with "bil."; otherwise only unposted series are kept.
		return Gruppe(GebaeudeReihengruppe.Lasten, zone).Where(r => aufgefaechert ? (r.Posten ? !string.Equals(r.Art, solar, System.StringComparison.Ordinal) : r.Art.StartsWith("bil.", System.StringComparison.Ordinal)) : !r.Posten).ToList();
	}

	/// <summary>Wieviel die Werte der Reihen im Speicher tragen, 8 Byte je Wert.</summary>
	public long Bytes => Reihen.Sum(r => 8L * (r.Werte?.Length ?? 0));
}

/// <summary>Was die Grafik frei wählt: welche Gruppe (<see cref="GebaeudeReihengruppe"/>), welche Reihen darin, ob man auffächert.</summary>
public sealed record GebaeudeZeitreihenBildwahl(GebaeudeReihengruppe Gruppe, System.Collections.Generic.IReadOnlyList<int> Orte, System.Collections.Generic.IReadOnlyCollection<string> Arten,
	bool Tagesmittel, bool JeFlaeche, bool Aufgefaechert = false, bool Kartenform = false, bool Sortiert = false, int Von = 0, int Bis = 0) {
	/// <summary>
	/// Returns false when no kinds are selected at all.
	/// </summary>
	public bool Hat(string art) => Arten != null && Arten.Contains(art);
}

/// <summary>Ein durchgehender Zeitraum derselben Art im Jahreslauf.</summary>
public readonly record struct GebaeudeZustandsabschnitt(GebaeudeZustandsart Art, int Von, int Bis);
}
