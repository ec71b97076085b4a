/*
 * Decides how series become drawing paths. A series with at most ROH_BIS_STUETZSTELLEN values is
 * drawn raw. Longer ones are thinned per pixel column (Gebuendelt, GebuendelteKante) or grouped
 * into steps. For steps, Rasterbreite picks the step width, Stufen builds index ranges with
 * fractional x extents, and Mittelwerte, Hoechstwerte and Kleinstwerte aggregate each step.
 * Stufenstuecke then splits the steps into runs of finite values and Treppe turns them into a
 * staircase path. The time grid exists only for year-long hourly or quarter-hourly series.
 * Spannenband derives band legend names from the series that can carry a band.
 */
using System.Globalization;

namespace WindowsFormsApplication1.Zeichnung;

public static class Spannenband
{
	/// <summary>
	/// A null line name is formatted as an empty string.
	/// </summary>
	public static string Name(string linie) =>
		string.Format(CultureInfo.CurrentCulture, MyResource.Resource.CHART_LEGENDE_SPANNE_REIHE, linie ?? "");

	/// <summary>
	/// Returns distinct names in model order for series with an active band that can carry one. A
	/// null model yields an empty list.
	/// </summary>
	public static IReadOnlyList<string> Linien(Zeichenmodell modell)
	{
		List<string> ergebnis = [];
		if (modell == null)
		{
			return ergebnis;
		}

		foreach (Datenreihe reihe in modell.Reihen)
		{
			if (reihe == null || !reihe.MitBand || !TraegtBand(reihe))
			{
				continue;
			}

			string linie = reihe.Name ?? "";
			if (!ergebnis.Contains(linie))
			{
				ergebnis.Add(linie);
			}
		}

		return ergebnis;
	}

	/// <summary>
	/// Plain lines qualify, and so do areas without lower values. Stacked layers have lower values
	/// and cannot carry a band.
	/// </summary>
	public static bool TraegtBand(Datenreihe reihe) =>
		reihe != null && (reihe.Art == Reihenart.Linie
			|| (reihe.Art == Reihenart.Flaeche && reihe.Unten == null));

	public static IReadOnlyList<string> Baender(Zeichenmodell modell)
	{
		List<string> ergebnis = [];
		foreach (string linie in Linien(modell))
		{
			ergebnis.Add(Name(linie));
		}

		return ergebnis;
	}
}

public static class Pfadregel
{
	/// <summary>
	/// 8760 is one value per hour over 365 days. Series at or below this count are drawn point by
	/// point.
	/// </summary>
	public const int ROH_BIS_STUETZSTELLEN = 365 * 24;

	/// <summary>
	/// Used by Stufengrenze: with 800 columns, at most 1200 steps are allowed.
	/// </summary>
	public const double STUFEN_JE_SPALTE_MAX = 1.5;

	public static bool Roh(int stuetzstellen) => stuetzstellen <= ROH_BIS_STUETZSTELLEN;

	/// <summary>
	/// Example: 35040 values across 800 pixels gives every 43rd value. A width below 1 counts as 1.
	/// </summary>
	public static int Schrittweite(int stuetzstellen, float breite) =>
		Roh(stuetzstellen) ? 1 : Math.Max(1, stuetzstellen / Math.Max(1, (int)breite));

	/// <summary>
	/// Splits the values into spalten buckets of nearly equal size and keeps each bucket's lowest
	/// and highest value in index order, so peaks stay visible. With 10 values and 4 columns the
	/// bucket ends are 2, 5, 7 and 10. The long cast keeps s times the length from overflowing.
	/// Empty buckets, which occur when there are more columns than values, are skipped.
	/// </summary>
	public static IReadOnlyList<Punkt> Gebuendelt(double[]? werte, int spalten)
	{
		List<Punkt> punkte = [];
		if (werte == null || werte.Length == 0)
		{
			return punkte;
		}

		if (spalten < 1)
		{
			spalten = 1;
		}

		int ab = 0;
		for (int s = 1; s <= spalten; s++)
		{
			int bis = (int)((long)s * werte.Length / spalten);
			if (bis <= ab)
			{
				continue;
			}

			int nie = ab;
			int hoe = ab;
			for (int i = ab + 1; i < bis; i++)
			{
				if (werte[i] < werte[nie])
				{
					nie = i;
				}

				if (werte[i] > werte[hoe])
				{
					hoe = i;
				}
			}

			// All values in the bucket are equal, or the bucket holds one value, so one point is
			// enough.
			if (nie == hoe)
			{
				punkte.Add(new Punkt(nie, (float)werte[nie]));
			}
			else if (nie < hoe)
			{
				punkte.Add(new Punkt(nie, (float)werte[nie]));
				punkte.Add(new Punkt(hoe, (float)werte[hoe]));
			}
			else
			{
				punkte.Add(new Punkt(hoe, (float)werte[hoe]));
				punkte.Add(new Punkt(nie, (float)werte[nie]));
			}

			ab = bis;
		}

		return punkte;
	}

	/// <summary>
	/// Like Gebuendelt, but keeps only the maximum or the minimum of each bucket. On ties the first
	/// index wins.
	/// </summary>
	public static IReadOnlyList<Punkt> GebuendelteKante(double[]? werte, int spalten, bool hoechstwert)
	{
		List<Punkt> punkte = [];
		if (werte == null || werte.Length == 0)
		{
			return punkte;
		}

		if (spalten < 1)
		{
			spalten = 1;
		}

		int ab = 0;
		for (int s = 1; s <= spalten; s++)
		{
			int bis = (int)((long)s * werte.Length / spalten);
			if (bis <= ab)
			{
				continue;
			}

			int kante = ab;
			for (int i = ab + 1; i < bis; i++)
			{
				if (hoechstwert ? werte[i] > werte[kante] : werte[i] < werte[kante])
				{
					kante = i;
				}
			}

			punkte.Add(new Punkt(kante, (float)werte[kante]));
			ab = bis;
		}

		return punkte;
	}

	/// <summary>
	/// Only the exact lengths of a hourly or quarter-hourly 365-day year give a time grid. Every
	/// other length returns 0, meaning no grid.
	/// </summary>
	public static int WerteJeTag(int gesamt)
	{
		switch (gesamt)
		{
			case 365 * 24 * 4:
				return 4 * 24;
			case 365 * 24:
				return 24;
			default:
				return 0;
		}
	}

	public static bool IstStapelschicht(Datenreihe? reihe) =>
		reihe != null && reihe.Art == Reihenart.Flaeche && reihe.Unten != null;

	/// <summary>
	/// Only stacked layers, hull series and band series without explicit X values can be drawn
	/// step-wise. Whether they are depends on Gestuft for the visible range.
	/// </summary>
	public static bool Spaltenweise(Datenreihe? reihe, int ab, int laenge, int spalten)
	{
		if (reihe == null)
		{
			return false;
		}

		if (!(IstStapelschicht(reihe) || reihe.Huelle || reihe.Band))
		{
			return false;
		}

		if (reihe.XWerte != null || spalten < 1)
		{
			return false;
		}

		return Gestuft(ab, laenge, reihe.Werte?.Length ?? 0, spalten);
	}

	public static bool Spaltenweise(Datenreihe? reihe, int stuetzstellen, int spalten) =>
		Spaltenweise(reihe, 0, stuetzstellen, spalten);

	/// <summary>
	/// True when the time grid groups more than one value per step. Without a grid, it is true when
	/// there are more values than columns and too many values to draw raw.
	/// </summary>
	public static bool Gestuft(int ab, int laenge, int gesamt, int spalten)
	{
		int breite = Rasterbreite(ab, laenge, gesamt, spalten);
		return breite > 1 || (breite == 0 && laenge > spalten && !Roh(laenge));
	}

	/// <summary>
	/// Returns 0 without a time grid and 1 when each value can be its own step. Otherwise it
	/// returns the first STUFENSTUNDEN width, in values, whose step count stays within
	/// Stufengrenze, with one day as the fallback. Example: 8760 hourly values and 800 columns give
	/// a limit of 1200. Widths of 1, 2, 3, 4 and 6 hours give 8760, 4380, 2920, 2190 and 1460
	/// steps, so the result is 8.
	/// </summary>
	public static int Rasterbreite(int ab, int laenge, int gesamt, int spalten)
	{
		int jeTag = WerteJeTag(gesamt);
		if (jeTag == 0)
		{
			return 0;
		}

		if (laenge <= 0)
		{
			return 1;
		}

		int jeStunde = jeTag / 24;
		int grenze = Stufengrenze(spalten);
		if (Stufenzahl(ab, laenge, 1) <= grenze)
		{
			return 1;
		}

		foreach (int stunden in STUFENSTUNDEN)
		{
			if (Stufenzahl(ab, laenge, stunden * jeStunde) <= grenze)
			{
				return stunden * jeStunde;
			}
		}

		return jeTag;
	}

	public static int Stufengrenze(int spalten) => Math.Max(1, (int)Math.Floor(STUFEN_JE_SPALTE_MAX * Math.Max(1, spalten)));

	/// <summary>
	/// Counts the k-aligned blocks touched by the range, including partial ones at either end.
	/// Example: ab 5, length 10, k 4 gives 14/4 - 5/4 + 1 = 3.
	/// </summary>
	private static int Stufenzahl(int ab, int laenge, int k) =>
		k > 1 ? (ab + laenge - 1) / k - ab / k + 1 : laenge;

	public static Stufenart Art(int ab, int laenge, int gesamt, int spalten)
	{
		if (!Gestuft(ab, laenge, gesamt, spalten))
		{
			return Stufenart.Keine;
		}

		int breite = Rasterbreite(ab, laenge, gesamt, spalten);
		// Converts the width in values back to hours. Example: 32 quarter-hour values times 24,
		// divided by 96, gives 8.
		return breite == 0 ? Stufenart.Spalte : Stufenart.JeStunden(breite * 24 / WerteJeTag(gesamt));
	}

	/// <summary>
	/// Null series and point series are always drawn raw. A step-wise series never is.
	/// </summary>
	public static bool VollpfadRoh(Datenreihe? reihe, int spalten)
	{
		if (reihe == null || reihe.Art == Reihenart.Punkte)
		{
			return true;
		}

		int n = reihe.Werte == null ? 0 : reihe.Werte.Length;
		if (Spaltenweise(reihe, n, spalten))
		{
			return false;
		}

		return Roh(n);
	}

	/// <summary>
	/// Divides by n-1 so the last index maps to spalten, which is then clamped to the last column.
	/// Example: n 5, spalten 2 maps indices 0 to 4 onto columns 0, 0, 1, 1, 1.
	/// </summary>
	public static int Spalte(int i, int n, int spalten)
	{
		if (n <= 1 || spalten <= 1)
		{
			return 0;
		}

		long s = (long)i * spalten / (n - 1);
		if (s >= spalten)
		{
			return spalten - 1;
		}

		return s < 0 ? 0 : (int)s;
	}

	/// <summary>
	/// Groups consecutive indices that share a column. This relies on Spalte never decreasing as
	/// the index grows. Links and Rechts are the column's edges as fractions of the width.
	/// </summary>
	public static IReadOnlyList<Stufe> Stufen(int laenge, int spalten)
	{
		List<Stufe> stufen = [];
		if (laenge <= 0)
		{
			return stufen;
		}

		if (laenge == 1 || spalten < 1)
		{
			stufen.Add(new Stufe(0, laenge - 1, 0, 1));
			return stufen;
		}

		int ab = 0;
		while (ab < laenge)
		{
			int spalte = Spalte(ab, laenge, spalten);
			int bis = ab;
			while (bis + 1 < laenge && Spalte(bis + 1, laenge, spalten) == spalte)
			{
				bis++;
			}

			stufen.Add(new Stufe(ab, bis, (double)spalte / spalten, (double)(spalte + 1) / spalten));
			ab = bis + 1;
		}

		return stufen;
	}

	/// <summary>
	/// Step ends are aligned to multiples of breite on the absolute index ab+i, so steps match hour
	/// boundaries even when the range starts inside a block. Example: ab 5, length 10, breite 4
	/// gives steps 0-2, 3-6 and 7-9. Their edges are 0, 3/9 and 7/9, and the last right edge of
	/// 10/9 is clamped to 1.
	/// </summary>
	public static IReadOnlyList<Stufe> Stufen(int ab, int laenge, int gesamt, int spalten)
	{
		int breite = Rasterbreite(ab, laenge, gesamt, spalten);
		if (breite == 0)
		{
			return Stufen(laenge, spalten);
		}

		List<Stufe> stufen = [];
		if (laenge <= 0)
		{
			return stufen;
		}

		if (laenge == 1)
		{
			stufen.Add(new Stufe(0, 0, 0, 1));
			return stufen;
		}

		double nenner = laenge - 1;
		int i = 0;
		while (i < laenge)
		{
			int bis = breite <= 1 ? i : Math.Min(laenge - 1, ((ab + i) / breite + 1) * breite - 1 - ab);
			double links = i / nenner;
			double rechts = Math.Min(1, (bis + 1) / nenner);
			stufen.Add(new Stufe(i, bis, links, rechts));
			i = bis + 1;
		}

		return stufen;
	}

	public static double[] Mittelwerte(double[]? werte, IReadOnlyList<Stufe>? stufen) =>
		Stufenwerte(werte, stufen, 0);

	public static double[] Hoechstwerte(double[]? werte, IReadOnlyList<Stufe>? stufen) =>
		Stufenwerte(werte, stufen, 1);

	public static double[] Kleinstwerte(double[]? werte, IReadOnlyList<Stufe>? stufen) =>
		Stufenwerte(werte, stufen, -1);

	/// <summary>
	/// Skips NaN and infinite values, as well as indices beyond the array. A step with no finite
	/// value gets NaN, and a null werte makes every step NaN. art above 0 takes the maximum, below
	/// 0 the minimum and 0 the mean.
	/// </summary>
	private static double[] Stufenwerte(double[]? werte, IReadOnlyList<Stufe>? stufen, int art)
	{
		if (stufen == null)
		{
			return Array.Empty<double>();
		}

		double[] ergebnis = new double[stufen.Count];
		for (int s = 0; s < stufen.Count; s++)
		{
			double summe = 0;
			double hoch = double.NegativeInfinity;
			double tief = double.PositiveInfinity;
			int anzahl = 0;
			for (int i = stufen[s].Von; i <= stufen[s].Bis && werte != null && i < werte.Length; i++)
			{
				double wert = werte[i];
				if (double.IsNaN(wert) || double.IsInfinity(wert))
				{
					continue;
				}

				summe += wert;
				if (wert > hoch)
				{
					hoch = wert;
				}

				if (wert < tief)
				{
					tief = wert;
				}

				anzahl++;
			}

			ergebnis[s] = anzahl == 0 ? double.NaN : art > 0 ? hoch : art < 0 ? tief : summe / anzahl;
		}

		return ergebnis;
	}

	/// <summary>
	/// Works over the shortest array, and a null array yields no pieces. Returns the maximal step
	/// ranges where every array is finite. Example: 1, NaN, 2, 3 gives (0,0) and (2,3).
	/// </summary>
	public static IReadOnlyList<(int Von, int Bis)> Stufenstuecke(params double[][] stufenwerte)
	{
		List<(int Von, int Bis)> stuecke = [];
		if (stufenwerte == null || stufenwerte.Length == 0)
		{
			return stuecke;
		}

		int stufen = int.MaxValue;
		foreach (double[] werte in stufenwerte)
		{
			stufen = Math.Min(stufen, werte == null ? 0 : werte.Length);
		}

		for (int s = 0; s < stufen;)
		{
			while (s < stufen && !AlleEndlich(stufenwerte, s))
			{
				s++;
			}

			if (s >= stufen)
			{
				break;
			}

			int ab = s;
			while (s < stufen && AlleEndlich(stufenwerte, s))
			{
				s++;
			}

			stuecke.Add((ab, s - 1));
		}

		return stuecke;
	}

	private static bool AlleEndlich(double[][] reihen, int s)
	{
		foreach (double[] reihe in reihen)
		{
			if (double.IsNaN(reihe[s]) || double.IsInfinity(reihe[s]))
			{
				return false;
			}
		}

		return true;
	}

	public static IReadOnlyList<(double X, double Y)> Treppe(IReadOnlyList<Stufe>? stufen, double[]? stufenwerte) =>
		Treppe(stufen, stufenwerte, 0, stufen == null ? -1 : stufen.Count - 1);

	/// <summary>
	/// The range is clamped to the valid steps. Equal neighbouring values are merged, and a change
	/// adds a vertical jump at the step's left edge. Example: values 2, 2, 5 with left edges 0,
	/// 0.3, 0.6 give (0,2), (0.6,2), (0.6,5), (1,5).
	/// </summary>
	public static IReadOnlyList<(double X, double Y)> Treppe(IReadOnlyList<Stufe>? stufen, double[]? stufenwerte, int von, int bis)
	{
		List<(double X, double Y)> pfad = [];
		if (stufen == null || stufenwerte == null || stufen.Count == 0 || stufenwerte.Length < stufen.Count)
		{
			return pfad;
		}

		if (von < 0)
		{
			von = 0;
		}

		if (bis > stufen.Count - 1)
		{
			bis = stufen.Count - 1;
		}

		if (bis < von)
		{
			return pfad;
		}

		pfad.Add((stufen[von].Links, stufenwerte[von]));
		for (int s = von + 1; s <= bis; s++)
		{
			if (stufenwerte[s].Equals(stufenwerte[s - 1]))
			{
				continue;
			}

			pfad.Add((stufen[s].Links, stufenwerte[s - 1]));
			pfad.Add((stufen[s].Links, stufenwerte[s]));
		}

		pfad.Add((stufen[bis].Rechts, stufenwerte[bis]));
		return pfad;
	}

	/// <summary>
	/// Candidate step widths in hours, tried from smallest to largest. Each one divides 24.
	/// </summary>
	public static readonly IReadOnlyList<int> STUFENSTUNDEN = [1, 2, 3, 4, 6, 8, 12, 24];

	/// <summary>
	/// Returns null outside the series or without a time grid. Each index adds 15 or 60 minutes to
	/// a fixed base time, so quarter-hour index 100 lies 1500 minutes after it.
	/// </summary>
	public static DateTime? Zeitpunkt(int index, int gesamt)
	{
		int jeTag = WerteJeTag(gesamt);
		if (jeTag == 0 || index < 0 || index >= gesamt)
		{
			return null;
		}

		return new DateTime(2001, 1, 1).AddMinutes(index * (24 * 60 / jeTag));
	}
}
