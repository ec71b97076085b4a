/*
 * Adds to each building-master catalog filter row a KONDKALENDER number, looked up by the row's Id
 * in a per-catalog calendar map.
 */
namespace WindowsFormsApplication1;

/// <summary>
/// Ergänzt Katalogfilterzeilen der Gebäudestamm-Ansicht um die Spalte <c>KONDKALENDER</c>.
/// </summary>
public static class GebaeudeKatalogkalender
{
	public static IReadOnlyList<Katalogfilterzeile> Katalogfilterzeilen()
	{
		return Ergaenzen(GebaeudeStammCtrl.Katalogfilterzeilen());
	}

	public static IReadOnlyList<Katalogfilterzeile> Ergaenzen(IReadOnlyList<Katalogfilterzeile> zeilen)
	{
		// Null or empty input is returned unchanged, and the map is then never fetched.
		if (zeilen == null || zeilen.Count == 0)
			return zeilen;
		var karte = Konditionierungdatenweg.KalenderJeKatalogbau();
		foreach (var z in zeilen)
		{
			// Rows without a map entry get 0.
			var aktiv = karte.TryGetValue(z.Id, out var n) ? n : 0;
			z.MitZahl("KONDKALENDER", aktiv, 0);
		}
		return zeilen;
	}
}
