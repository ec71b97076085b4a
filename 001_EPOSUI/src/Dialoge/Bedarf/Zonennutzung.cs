using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Wo die Nutzung einer Zone herkommt — die Zeile überm
/// Konditionierungsbaustein und die der Geometrietabelle sagen es auf
/// dieselbe Weise: die Wahl der Zone, der Kalender des Gebäudes, steht
/// das nicht im Raster.
/// </summary>
public static class Zonennutzung
{
	/// <summary>
	/// Die Belange, in denen die Zone keinen eigenen Kalender trägt und
	/// der des Gebäudes rücküber gilt — einem unbeheizten Raum teilen
	/// Heizen und Kühlen kein eigenes Stück zu.
	/// </summary>
	public static IReadOnlyList<KonditionierungGroesse> Geerbt(ZoneDaten zone)
	{
		var liste = new List<KonditionierungGroesse>();
		foreach (var g in KonditionierungDaten.Alle)
		{
			// Heating and cooling count only for a heated zone; every other concern always counts.
			if (!(zone.IstBeheizt
				|| (g != KonditionierungGroesse.Heizen
					&& g != KonditionierungGroesse.Kuehlen)))
				continue;

			var spalte = zone.Konditionierung?.Spalte(g);
			// Inherited when the zone has no column for the concern, its calendar defers to the
			// building, or the calendar is off with every row cell empty; an off calendar with any
			// filled cell counts as the zone's own.
			var geerbt = spalte == null
				|| spalte.Kalender.Zustand == KonditionierungZustand.VomGebaeude
				|| (spalte.Kalender.Zustand == KonditionierungZustand.Aus
					&& Enum.GetValues<KonditionierungZeile>()
						.All(z => spalte.Zelle(z).Leer));
			if (geerbt) liste.Add(g);
		}
		return liste;
	}

	/// <summary>
	/// Ob die Zone in jedem Belang vom Gebäude geerbt — dann steht keiner
	/// im Teilgeerbt-Hinweis.
	/// </summary>
	public static bool GanzGeerbt(ZoneDaten zone)
		=> Geerbt(zone).Count == KonditionierungDaten.Alle
			.Count(g => zone.IstBeheizt
				|| (g != KonditionierungGroesse.Heizen
					&& g != KonditionierungGroesse.Kuehlen));

	/// <summary>Die Zeile: die Nutzung und, wo es zählt, ihre Herkunft.</summary>
	public static string Text(ZoneDaten zone, string vorgabe,
		GebaeudeZonenTexte t, KonditionierungTexte k)
	{
		// An own usage profile wins over the calendar usage; when both are blank the usage comes
		// from the building.
		var nutzung = !string.IsNullOrWhiteSpace(zone.Nutzungsprofil)
			? zone.Nutzungsprofil.Trim()
			: !string.IsNullOrWhiteSpace(zone.Kalendernutzung)
				? k.Nutzungsanzeige(zone.Kalendernutzung) : null;
		var geerbt = Geerbt(zone);
		var teile = new List<string>();
		if (nutzung is null)
		{
			teile.Add(t.NutzungGeerbt);
			if (!string.IsNullOrWhiteSpace(vorgabe))
				teile.Add(string.Format(
					CultureInfo.CurrentCulture, t.NutzungVorgabe, vorgabe.Trim()));
		}
		else
		{
			teile.Add(nutzung);
			// Fully inherited names no single concern; partly inherited lists the inherited ones;
			// nothing inherited adds nothing.
			if (GanzGeerbt(zone)) teile.Add(t.NutzungGeerbt);
			else if (geerbt.Count > 0)
				teile.Add(string.Format(CultureInfo.CurrentCulture, t.NutzungTeilgeerbt,
					string.Join(", ", geerbt.Select(g => Groessenname(g, k)))));
		}
		// The unheated note follows in both branches, last.
		if (!zone.IstBeheizt) teile.Add(t.NutzungUnbeheizt);
		return string.Join(" · ", teile);
	}

	/// <summary>Der belangweise Name der Konditionierung.</summary>
	public static string Groessenname(KonditionierungGroesse g, KonditionierungTexte k)
		=> g switch
		{
			KonditionierungGroesse.Heizen => k.GroesseHeizen,
			KonditionierungGroesse.Kuehlen => k.GroesseKuehlen,
			KonditionierungGroesse.Lueftung => k.GroesseLueftung,
			KonditionierungGroesse.Geraete => k.GroesseGeraete,
			_ => k.GroessePersonen,
		};
}
