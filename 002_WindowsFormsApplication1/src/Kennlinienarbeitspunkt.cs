using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
/// Ein Kennlinienarbeitspunkt einer Waermepumpe: Quellkennung, Quelltemperatur,
/// Vorlauf, Heizleistung und COP.
public sealed record KennlinienArbeitspunkt(
	char Quellkennung, int Quelltemperatur, int Vorlauf, double Heizleistung, double Cop)
{
	public string Normpunkt
	{
		// Example: 'B', 0 and 35 give "B0/W35"; the invariant culture keeps the digits independent
		// of the current locale.
		get { return Quellkennung + Quelltemperatur.ToString(System.Globalization.CultureInfo.InvariantCulture) + "/W" + Vorlauf.ToString(System.Globalization.CultureInfo.InvariantCulture); }
	}
}

/// Kennlinienarbeitspunkt: COP und Heizleistung aus den gewaehlten Kennlinien
/// einer WP am Normpunkt der Quelle. Der Vorlauf wird zwischen zwei
/// Kurvennachbarn interpoliert oder auf einer Kurve ausgewertet.
/// Ungemessene Typen: NULL.
public static class Kennlinienarbeitspunkt
{
	/// <summary>Quellkennung + Normtemperatur: Luft A2, Sole/Erdreich B0,
	/// Wasser W10; Typname beginnt mit "Luft" bzw. "Sole"/"Erd"/"Wasser",
	/// sonst NULL</summary>
	public static (char Kennung, int Quelle)? Normpunkt(string typ)
	{
		string t = (typ ?? "").Trim();
		if (t.StartsWith("Luft", StringComparison.OrdinalIgnoreCase))
			return ('A', 2);
		if (t.StartsWith("Sole", StringComparison.OrdinalIgnoreCase)
			|| t.StartsWith("Erd", StringComparison.OrdinalIgnoreCase))
			return ('B', 0);
		if (t.StartsWith("Wasser", StringComparison.OrdinalIgnoreCase))
			return ('W', 10);
		return null;
	}

	public static KennlinienArbeitspunkt Rechnen(int idWp, int vorlauf, string typ)
	{
		// A non-positive id or flow temperature yields null before any curves are loaded.
		if (idWp <= 0 || vorlauf <= 0) return null;
		char kennung;
		int quelle;
		var np = Normpunkt(typ);
		// A type without a recognised prefix has no norm point and is reported as unmeasured.
		if (np.HasValue) { kennung = np.Value.Kennung; quelle = np.Value.Quelle; }
		else return null;
		return Auswerten(SimulationWaermepumpe.KennlinienwahlLaden(idWp, null),
			vorlauf, kennung, quelle);
	}

	/// <summary>Kern der Auswertung: die Kennlinienwahl liefert fuer den
	/// Vorlauf eine Kurve oder ein Kurvenpaar mit Interpolationsanteil.
	/// Die Kurve(n) muessen die Quelltemperatur ueberdecken; sonst null.
	/// Reine Rechenstelle.</summary>
	internal static KennlinienArbeitspunkt Auswerten(
		SimulationWaermepumpe.Kennlinienwahl wahl, int vorlauf,
		char kennung, int quelle)
	{
		if (wahl == null || wahl.Kurven == null
			|| wahl.Kurven.Length == 0) return null;
		int iA, iB;
		double q;
		if (wahl.Abfragen(vorlauf, false,
			out iA, out iB, out q) != SimulationWaermepumpe.WaehlAbruf.Geboten)
			return null;
		var wp = new SimulationWaermepumpe();
		double[] dat;
		// A non-negative iB selects the neighbouring pair Kurven[iB] and Kurven[iB + 1], blended
		// with share q; otherwise only curve iA is evaluated.
		if (iB >= 0)
		{
			var a = wahl.Kurven[iB];
			var b = wahl.Kurven[iB + 1];
			// Both curves must cover the source temperature, so nothing is extrapolated.
			if (!Umfasst(a, quelle) || !Umfasst(b, quelle)) return null;
			dat = wp.KennlinieInterpoliertAuswerten(quelle, null, a, b, q,
				-1);
		}
		else
		{
			var k = wahl.Kurven[iA];
			if (!Umfasst(k, quelle)) return null;
			dat = wp.berechne_wptherm(quelle, null, k, -1);
		}
		// A zero first value or a NaN output means there is no usable point; dat[1] becomes the
		// COP and dat[2] the heating output.
		if (dat == null || dat[0] == 0 || double.IsNaN(dat[1])
			|| double.IsNaN(dat[2])) return null;
		return new KennlinienArbeitspunkt(
			kennung, quelle, vorlauf, dat[2], dat[1]);
	}

	/// <summary>Ueberdeckt die Kurve den gewaehlten Quellenwert?</summary>
	private static bool Umfasst(SimulationWaermepumpe._Kenndaten k,
		double quelle)
	{
		// The range is the min and max over the first anz points, so the order of the points does
		// not matter.
		if (k == null || k.dat == null || k.anz < 1) return false;
		double lo = double.PositiveInfinity, hi = double.NegativeInfinity;
		for (int i = 0; i < k.anz; i++)
		{
			lo = Math.Min(lo, k.dat[i].Temperatur);
			hi = Math.Max(hi, k.dat[i].Temperatur);
		}
		return quelle >= lo && quelle <= hi;
	}
}
}
