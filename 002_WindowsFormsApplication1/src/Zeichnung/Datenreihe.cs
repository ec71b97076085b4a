/*
 * Describes one data series to draw: its style, its values and optional extras such as lower
 * boundary values, explicit X values, axis side and band flags. Gleicht compares two series field
 * by field and compares the arrays by their contents. The record's generated equality compares
 * array fields by reference, so two series with equal contents would not match under it.
 */
namespace WindowsFormsApplication1.Zeichnung;

public sealed record Datenreihe(
	string Name,
	Farbton Ton,
	float Staerke,
	Strichmuster Muster,
	double[] Werte,
	Datenfenster? Fenster = null,
	Reihenart Art = Reihenart.Linie,
	double[]? Unten = null,
	Farbton? Randton = null,
	double[]? XWerte = null,
	string? Einheit = null,
	Achsenseite Achsenseite = Achsenseite.Links,
	bool Huelle = false,
	Reihenrolle Reihenrolle = Reihenrolle.Unbestimmt,
	float VolleStaerke = 0f,
	bool Band = false,
	bool BandAus = false)
{
	/// <summary>
	/// The legend name of the band is built from this series' own name through Spannenband.Name.
	/// </summary>
	public string? Bandname => Spannenband.Name(Name);
	public Farbton? Bandton => Ton?.Spanne();
	/// <summary>
	/// A band is drawn only when Band is set and BandAus has not switched it off.
	/// </summary>
	public bool MitBand => Band && !BandAus;

	/// <summary>
	/// Returns false for null and stops at the first field that differs. The arrays are checked
	/// last, since they cost the most to compare.
	/// </summary>
	public bool Gleicht(Datenreihe? andere)
	{
		if (andere == null)
		{
			return false;
		}

		if (!string.Equals(Name, andere.Name, StringComparison.Ordinal))
		{
			return false;
		}

		if (!Equals(Ton, andere.Ton) || Staerke != andere.Staerke)
		{
			return false;
		}

		if (!Equals(Muster, andere.Muster))
		{
			return false;
		}

		if (!Equals(Fenster, andere.Fenster))
		{
			return false;
		}

		if (Art != andere.Art)
		{
			return false;
		}

		if (!Equals(Randton, andere.Randton))
		{
			return false;
		}

		if (!string.Equals(Einheit, andere.Einheit, StringComparison.Ordinal))
		{
			return false;
		}

		if (Achsenseite != andere.Achsenseite)
		{
			return false;
		}

		if (Huelle != andere.Huelle)
		{
			return false;
		}

		if (Reihenrolle != andere.Reihenrolle)
		{
			return false;
		}

		if (VolleStaerke != andere.VolleStaerke)
		{
			return false;
		}

		if (Band != andere.Band)
		{
			return false;
		}

		if (BandAus != andere.BandAus)
		{
			return false;
		}

		if (!Werteliste(Werte, andere.Werte))
		{
			return false;
		}

		if (!Werteliste(XWerte, andere.XWerte))
		{
			return false;
		}

		return Werteliste(Unten, andere.Unten);
	}

	/// <summary>
	/// A null array equals only another null array. Elements are compared with double.Equals, so
	/// NaN matches NaN and two series with gaps in the same places count as equal.
	/// </summary>
	private static bool Werteliste(double[]? a, double[]? b)
	{
		if (a == null || b == null)
		{
			return a == b;
		}

		if (a.Length != b.Length)
		{
			return false;
		}

		for (int i = 0; i < a.Length; i++)
		{
			if (!a[i].Equals(b[i]))
			{
				return false;
			}
		}

		return true;
	}
}
