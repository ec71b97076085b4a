using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Nutzungssumme im Gebäude: Profil, Kategorie, Stelle und Anzahl der Zonen.</summary>
public sealed record GebaeudeAnsichtNutzungssumme(
	string Profil,
	string Kategorie,
	int Stelle,
	int Zonen);

/// <summary>
/// Eine Prüfgruppe im Kontext des Gebäudes: zeigt, welche Bauteile und Zonen sie hervorhebt, und baut
/// die Auswahl für die Vorschläge in genau diesen Bauteilen und Zonen der Gruppe.
/// </summary>
public sealed record GebaeudeAnsichtPruefung(Pruefgruppe Gruppe, string Name,
	IReadOnlyList<ModellpruefungBefundzeile> Befunde)
{
	/// <summary>Die Bauteile der Befunde, als Kennungen des Gebäudes.</summary>
	public IReadOnlySet<string> Bauteilkennungen(GebaeudeAnsichtDaten daten)
	{
		// Several findings can name the same component, so the ids are collected into a set first;
		// findings without a component contribute nothing here.
		HashSet<int> ids = [.. Befunde.Where(b => b.IdBauteil != null).Select(b => b.IdBauteil!.Value)];
		// A map entry qualifies when its value is one of the ids; more than one key may map to the
		// same id, and then all those keys are returned.
		return daten.BauteilIds.Where(p => ids.Contains(p.Value)).Select(p => p.Key).ToHashSet(StringComparer.Ordinal);
	}

	/// <summary>Die Zonen ohne Bauteil der Befunde, als Zonenschlüssel des Gebäudes.</summary>
	public IReadOnlySet<string> Zonenschluessel(GebaeudeAnsichtDaten daten)
	{
		// Only findings without a component count as zone findings, so a finding with both a
		// component and a zone highlights the component alone.
		HashSet<int> ids = [.. Befunde.Where(b => b.IdBauteil == null && b.IdZone != null).Select(b => b.IdZone!.Value)];
		return daten.ZonenIds.Where(p => ids.Contains(p.Value)).Select(p => p.Key).ToHashSet(StringComparer.Ordinal);
	}

	/// <summary>
	/// Die betroffenen Räume: Räume der Geschosse über ihren Zonenschlüssel; Körperräume über die
	/// Bauteile ihrer Dreiecke, Kanten und Kantenmarken.
	/// </summary>
	public IReadOnlySet<string> Raeume(GebaeudeAnsichtDaten daten)
	{
		IReadOnlySet<string> bauteile = Bauteilkennungen(daten);
		IReadOnlySet<string> zonen = Zonenschluessel(daten);
		HashSet<string> raeume = new(StringComparer.Ordinal);
		foreach (GebaeudeAnsichtRaum raum in daten.Geschosse.SelectMany(g => g.Raeume))
		{
			if (raum.Zone != null && zonen.Contains(raum.Zone))
			{
				raeume.Add(raum.Kennung);
			}
		}
		// Skipped when there are no components, since no solid room could then be touched.
		if (bauteile.Count > 0)
		{
			foreach (GebaeudeAnsichtKoerperraum kr in daten.Koerperraeume)
			{
				// Triangle and edge lists may be null and may hold null entries; a null list
				// counts as not touching.
				bool beruehrt = kr.Dreiecksbauteile?.Any(b => b != null && bauteile.Contains(b)) == true
					|| kr.Kantenbauteile?.Any(p => p.Any(b => b != null && bauteile.Contains(b))) == true
					|| kr.Kantenmarken.Any(m => bauteile.Contains(m.Bauteil));
				if (beruehrt)
				{
					raeume.Add(kr.Kennung);
				}
			}
		}
		return raeume;
	}

	/// <summary>Ob die Gruppe etwas hervorhebt: Bauteil oder Zone der Befunde im Gebäude bekannt.</summary>
	public bool HebtHervor(GebaeudeAnsichtDaten daten) =>
		Bauteilkennungen(daten).Count > 0 || Zonenschluessel(daten).Count > 0;

	/// <summary>Die Bauteile der Gruppe, für die ein Vorschlag vorliegt.</summary>
	public ModellpruefungAuswahl AuswahlBauteile(GebaeudeAnsichtDaten daten, Func<string, bool> bauteil)
	{
		HashSet<int> ids = [.. Befunde.Where(b => b.HatVorschlag && b.IdBauteil != null).Select(b => b.IdBauteil!.Value)];
		// Distinct is needed because several building keys can share one component id, which would
		// otherwise repeat it in the selection.
		List<int> auswahl = [.. daten.BauteilIds.Where(p => ids.Contains(p.Value) && bauteil(p.Key)).Select(p => p.Value).Distinct()];
		return new(Gruppe, auswahl, Array.Empty<int>());
	}

	/// <summary>Die Zonen der Gruppe, für die ein Vorschlag vorliegt.</summary>
	public ModellpruefungAuswahl AuswahlZonen(GebaeudeAnsichtDaten daten, Func<string, bool> zone)
	{
		HashSet<int> ids = [.. Befunde.Where(b => b.HatVorschlag && b.IdBauteil == null && b.IdZone != null).Select(b => b.IdZone!.Value)];
		List<int> auswahl = [.. daten.ZonenIds.Where(p => ids.Contains(p.Value) && zone(p.Key)).Select(p => p.Value).Distinct()];
		return new(Gruppe, Array.Empty<int>(), auswahl);
	}

	/// <summary>Alle Bauteile und Zonen der Gruppe, für die ein Vorschlag vorliegt.</summary>
	public ModellpruefungAuswahl AuswahlAlle(GebaeudeAnsichtDaten daten) =>
		new(Gruppe, AuswahlBauteile(daten, _ => true).Bauteile, AuswahlZonen(daten, _ => true).Zonen);

	/// <summary>Wie viele Befunde mit Vorschlag die gegebene Auswahl enthält.</summary>
	public int Vorschlaege(ModellpruefungAuswahl auswahl) =>
		Befunde.Count(b => b.HatVorschlag && auswahl.Enthaelt(b.IdZone, b.IdBauteil));
}
