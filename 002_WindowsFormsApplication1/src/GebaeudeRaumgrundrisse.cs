/*
 * Collects the floor plans of every room in one building of an image and turns them into check
 * messages. Bilden builds the building's zone geometry once, indexes its room outlines by room
 * identifier, and then handles each room at most once: sqproj images try a direct plan first, and
 * otherwise Raum decides. Raum prefers a boundary outline that fits the room and falls back to the
 * room's body. Ring turns point loops into millimetre rings, and Geschoss fills in missing storey
 * data. Meldungen counts the finished plans by derivation and lists the rooms whose area was
 * flagged.
 */
using System.Globalization;
using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>
/// Führt von einem Gebäude die Grundrisse aller Räume zusammen; jeder Raum liefert den Versuch, sein
/// Grundflächenmaß mit der eigenen Geometrie zu bestätigen. Die Meldungen zählen die Ergebnisse aus.
/// </summary>
internal static class GebaeudeRaumgrundrisse
{
	/// <summary>
	/// Prüfpunkte der Zusammenstellung.
	/// </summary>
	internal const string PROT_FLAECHE = "IMP_GEB_PROT_GRUNDRISS_FLAECHE";
	internal const string PROT_HERLEITUNG = "IMP_GEB_PROT_GRUNDRISS_HERLEITUNG";

	internal static IReadOnlyList<Raumgrundriss> Bilden(GebaeudeAbbild abbild, int index)
	{
		var grundrisse = new List<Raumgrundriss>();
		// An invalid image or index yields an empty list rather than an exception.
		if (abbild == null || index < 0 || index >= abbild.Gebaeude.Count)
			return grundrisse;
		AbbildGebaeude gebaeude = abbild.Gebaeude[index];
		bool ifc = string.Equals(abbild.Format, "IFC", StringComparison.Ordinal);
		// These are the identifiers of all Fachwerk-origin boundaries across the building's
		// components. Raum uses them only for IFC and otherwise receives null.
		var kennungen = new HashSet<string>(gebaeude.Bauteile.SelectMany(
			b => b.Grenzen).Where(
			x => x.Herkunft == Grenzherkunft.Fachwerk && x.Kennung != null).Select(x => x.Kennung),
			StringComparer.Ordinal);
		Zonengeometrie geometrie;
		try
		{
			geometrie = GebaeudeGrundriss.Bilden(abbild, index, null, null);
		}
		catch (Exception)
		{
			// If the geometry cannot be built, the whole building yields no plans, including any
			// sqproj direct plans.
			return grundrisse;
		}
		var nachKennung = new Dictionary<string, Raumumriss>(StringComparer.Ordinal);
		foreach (Raumumriss raum in geometrie.Raeume)
		{
			// When an identifier appears more than once, the first outline wins and later ones are
			// ignored.
			if (raum.RaumKennung != null && !nachKennung.ContainsKey(raum.RaumKennung))
				nachKennung[raum.RaumKennung] = raum;
		}
		var gesehen = new HashSet<string>(StringComparer.Ordinal);
		foreach (AbbildRaum raum in gebaeude.Raeume)
		{
			string quelle = Quellkennung.Kuerzen(raum.Kennung ?? "");
			// Rooms are deduplicated by their shortened identifier, but the outline lookup below
			// still uses the full identifier.
			if (quelle.Length == 0 || !gesehen.Add(quelle))
				continue;
			if (abbild is SqprojGebaeudeAbbild sqproj)
			{
				(string geschossName, double? geschossM) = Geschoss(gebaeude, raum);
				var direkt = SqprojGeometrie.Grundriss(sqproj, raum, geschossName, geschossM);
				if (direkt != null)
				{
					grundrisse.Add(direkt);
					continue;
				}
			}
			nachKennung.TryGetValue(raum.Kennung, out Raumumriss aus);
			Raumgrundriss ergebnis = Raum(gebaeude, raum, aus, ifc ? kennungen : null);
			if (ergebnis != null)
				grundrisse.Add(ergebnis);
		}
		return grundrisse;
	}

	/// <summary>
	/// Das Grundflächenmaß eines Raumes mit der eigenen Geometrie bestätigen – oder <c>null</c>, wenn hier nichts steht.
	/// Zuerst die Umrisse aus den Raumgrenzen, sofern sie zum Raum gehören; trägt das nicht, entscheidet der Körper.
	/// </summary>
	internal static Raumgrundriss Raum(AbbildGebaeude g, AbbildRaum r, Raumumriss u, ISet<string> echteGrenzen)
	{
		if (r == null)
			return null;
		(string geschossName, double? geschossM) = Geschoss(g, r);
		string name = string.IsNullOrWhiteSpace(r.Name) ? null : r.Name;
		bool ohneBeschnitt = r.Koerper != null && r.Koerper.Vermerke.Contains(Koerpervermerk.OhneBeschnitt);
		// The outline counts as paired when no boundary set is given, when the room has no body to
		// fall back on, or when at least one polygon comes from one of those boundaries.
		bool grenzenEchtePaarung = u != null && (echteGrenzen == null || r.Koerper == null
			|| u.Polygone.Any(p => p.Quelle != null && echteGrenzen.Contains(p.Quelle.Kennung)));
		if (u != null && grenzenEchtePaarung && u.Herkunft == Geometrieherkunft.Raumgrenzen && u.Polygone.Count > 0
			&& (u.Herleitung == Umrissherleitung.KoerperBoden || u.Herleitung == Umrissherleitung.Decke))
		{
			var ringe = u.Polygone.Select(p => Ring(p.Punkte)).Where(x => x != null).ToList();
			double? ebene, hoeheEigen;
			// With a body, the floor is its lowest z and the height is its z range. For example, z
			// running from 3.0 to 5.8 gives a floor of 3.0 and a height of 2.8.
			if (r.Koerper != null && r.Koerper.PunkteM.Count > 0)
			{
				ebene = r.Koerper.PunkteM.Min(p => p[2]);
				hoeheEigen = r.Koerper.PunkteM.Max(p => p[2]) - ebene;
			}
			else
			{
				ebene = u.Polygone.Where(p => p.EbeneM.HasValue).Select(p => p.EbeneM).Min();
				hoeheEigen = u.HoeheM;
				// A ceiling-derived level sits on top, so the height is subtracted: 5.8 − 2.8
				// gives 3.0.
				if (ebene.HasValue && u.Herleitung == Umrissherleitung.Decke)
					ebene = ebene - hoeheEigen;
			}
			// This returns null without trying the body path.
			if (ringe.Count == 0 || !ebene.HasValue || !hoeheEigen.HasValue)
				return null;
			return Raumgrundriss.Bilden(r.Kennung, name, geschossName, geschossM, r.FlaecheM2, r.VolumenM3,
				u.Herleitung, ringe, ebene.Value, hoeheEigen.Value, Array.Empty<Grundrissvermerk>(), ohneBeschnitt);
		}
		if (r.Koerper == null)
			return null;
		var herleitung = Koerpergrundriss.Ableiten(r.Koerper);
		if (!herleitung.Traegt)
			return null;
		return Raumgrundriss.Bilden(r.Kennung, name, geschossName, geschossM, r.FlaecheM2, r.VolumenM3,
			herleitung.Herleitung.Value, herleitung.Ringe, herleitung.BodenM, herleitung.HoeheM,
			herleitung.Vermerke, ohneBeschnitt);
	}

	/// <summary>Meldungen zur Zusammenführung – ihre Kennung zusammen mit den Werten, die sie betrifft.</summary>
	internal static IReadOnlyList<PruefMeldung> Meldungen(IReadOnlyList<Raumgrundriss> grundrisse)
	{
		var meldungen = new List<PruefMeldung>();
		if (grundrisse == null || grundrisse.Count == 0)
			return meldungen;
		// Only plans carrying the Flaeche remark are listed here, each by name, or by source
		// identifier when unnamed, together with its deviation.
		var uebrig = grundrisse.Where(g => g.Vermerke.Contains(Grundrissvermerk.Flaeche))
			.Select(g => (g.Raumname ?? g.Quellkennung) + " (" + Prozent(g.Abweichung) + ")")
			.ToList();
		string Zahl(Func<Raumgrundriss, bool> wo) => grundrisse.Count(wo).ToString(CultureInfo.InvariantCulture);
		if (uebrig.Count > 0)
		{
			// The count covers every flagged room, but only five are named. With seven, for
			// example, it reports "7" followed by five entries and ", …".
			meldungen.Add(new PruefMeldung(PruefStufe.Hinweis, PROT_FLAECHE, new[]
			{
				uebrig.Count.ToString(CultureInfo.InvariantCulture),
				uebrig.Count <= 5 ? string.Join(", ", uebrig) : string.Join(", ", uebrig.Take(5)) + ", …"
			}));
		}
		// This message is always added once at least one plan exists. Its three body counts and
		// the boundary count are filtered separately and need not add up to the total.
		meldungen.Add(new PruefMeldung(PruefStufe.Info, PROT_HERLEITUNG, new[]
		{
			grundrisse.Count.ToString(CultureInfo.InvariantCulture),
			Zahl(g => g.Herleitung == Umrissherleitung.KoerperBoden),
			Zahl(g => g.Herleitung == Umrissherleitung.KoerperDecke),
			Zahl(g => g.Herleitung == Umrissherleitung.KoerperHuelle),
			Zahl(g => g.Herkunft == Geometrieherkunft.Raumgrenzen)
		}));
		return meldungen;
	}

	/// <summary>
	/// A deviation of 0.034 rounds to "+3 %" and −0.126 to "-13 %". Math.Round rounds halves to
	/// even, so 0.025 gives "+2 %", and a missing value gives "–".
	/// </summary>
	private static string Prozent(double? abweichung) => abweichung is double a
		? (a >= 0 ? "+" : "") + Math.Round(a * 100).ToString(CultureInfo.InvariantCulture) + " %"
		: "–";

	/// <summary>
	/// Geschoss eines Raumes: Name und Höhe, die der Raum mitnimmt – fehlt eines davon, wird es aus dem
	/// dort geführten Geschoss ergänzt.
	/// </summary>
	private static (string name, double? lageM) Geschoss(AbbildGebaeude g, AbbildRaum r)
	{
		string name = r.GeschossName;
		double? lage = r.GeschossLageM;
		// The storey is only looked up when an identifier exists and the name or the height is
		// missing. The first ordinal match is used.
		if (r.GeschossKennung != null && (name == null || lage == null))
		{
			var geschoss = g.Geschosse.FirstOrDefault(x => string.Equals(x.Kennung, r.GeschossKennung, StringComparison.Ordinal));
			if (geschoss != null)
			{
				name ??= geschoss.Name;
				lage ??= geschoss.LageM;
			}
		}
		return (string.IsNullOrWhiteSpace(name) ? null : name, lage);
	}

	/// <summary>
	/// Eine Kantenschleife auf Millimeter gerastert, gegen den Uhrzeigersinn ausgerichtet und mit ihrem
	/// kleinsten Punkt beginnend; ihre Ebene bleibt beim Aufrufer.
	/// </summary>
	internal static Grundrissring Ring(IReadOnlyList<double[]> punkteM)
	{
		if (punkteM == null)
			return null;
		const double mm = 1000;             // Maße sind in Metern
		var roh = new List<long[]>();
		foreach (double[] p in punkteM)
		{
			// Points are converted to whole millimetres, rounding halves away from zero, so 1.2345
			// m becomes 1235.
			long[] v = { (long)Math.Round(p[0] * mm, MidpointRounding.AwayFromZero),
						 (long)Math.Round(p[1] * mm, MidpointRounding.AwayFromZero) };
			// Consecutive points that land on the same millimetre collapse into one.
			if (roh.Count == 0 || roh[roh.Count - 1][0] != v[0] || roh[roh.Count - 1][1] != v[1])
				roh.Add(v);
		}
		// A closing point that repeats the first is dropped.
		if (roh.Count > 1 && roh[0][0] == roh[roh.Count - 1][0] && roh[0][1] == roh[roh.Count - 1][1])
			roh.RemoveAt(roh.Count - 1);
		if (roh.Count < 3)
			return null;
		// A negative doubled area means the loop runs clockwise. A zero area after this step, for
		// example collinear points, means there is no ring.
		if (Koerpergrundriss.DoppelteFlaeche(roh) < 0)
			roh.Reverse();                        // gegen den Uhrzeigersinn
		if (Koerpergrundriss.DoppelteFlaeche(roh) == 0)
			return null;
		// Starting at the smallest x, then the smallest y, gives the same ring regardless of where
		// the input loop began.
		int start = 0;
		for (int i = 1; i < roh.Count; i++)
		{
			if (roh[i][0] < roh[start][0] || (roh[i][0] == roh[start][0] && roh[i][1] < roh[start][1]))
				start = i;
		}
		return new Grundrissring(roh.Skip(start).Concat(roh.Take(start)).ToList());
	}

}
