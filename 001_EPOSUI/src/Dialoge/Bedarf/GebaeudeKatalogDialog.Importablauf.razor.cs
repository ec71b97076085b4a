using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using SpeicherEngine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Import;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Der Katalog des Gebäudemodells, genau ein geprüfter Parameterkatalog wie der Umsetzungskatalog.</summary>
public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
{
	/// <summary>Der Schlusshinweis am Sperrbalken, bei offenen Fehlern mit deren Anzahl.</summary>
	private string Schlusshinweis
	{
		get
		{
			// Only errors are counted; hints and warnings do not change the closing hint.
			int fehler = PruefMeldungen.Offen.Count(m => m.Schwere == Markenart.Fehler);
			string basis = IstImportzustand
				? Resource.GIMPZ_HINWEIS_SCHRITT3
				: Resource.GEBG_SCHLUSS_HINWEIS;
			return fehler <= 0
				? basis
				: basis + " · " + string.Format(CultureInfo.CurrentCulture,
					  Resource.GEBG_SCHLUSS_FEHLER, fehler);
		}
	}

	// --- Datei erneut lesen ---

	/// <summary>Der Zusatz am Speichern: die Zonenzeile im Projekt oder die Katalogzeile, soweit Zonen
	/// geladen sind; sonst leer.</summary>
	private string SpeichernUnterZusatz
	{
		get
		{
			// In project mode, or in the catalogue, without loaded zones, the extra text stays
			// empty.
			if (Modus == GebaeudeKatalogModus.Projekt && _arbeit.Zonen.Count > 0)
				return SpeichernUnterZonenzeile;
			if (Zonen?.Katalog == true && _arbeit.Zonen.Count > 0)
				return SpeichernUnterKatalogzeile;
			return "";
		}
	}

	/// <summary>Schließt das Mehr-Menü und öffnet das erneute Lesen der Datei.</summary>
	private Task MehrDateiErneutLesen()
	{
		_mehrOffen = false;
		return DateiErneutLesenOeffnen();
	}

	/// <summary>"Datei erneut lesen" im Werkzeug: gesperrt meldet es den Grund; ohne Mehrzonensperre das
	/// eigene Blatt, sonst die Zeile des Eigentümers.</summary>
	private async Task DateiErneutLesenOeffnen()
	{
		if (ImportGesperrt is { } g)
		{
			Melden(g, WarnStufe.Hinweis);
			return;
		}
		// Without a multi-zone lock this dialog opens its own sheet. If BeiMehrzonen gives no
		// data, the flag is reset so no empty sheet stays set.
		if (MehrzonenSperre == null)
		{
			_neuLesenBlatt = true;
			await BeiMehrzonen();
			if (_mehrzonenGaben == null) _neuLesenBlatt = false;
		}
		else if (!DateiErneutLesen.HasDelegate)
		{
			Melden(MehrzonenSperre, WarnStufe.Hinweis);
		}
		else
		{
			await DateiErneutLesen.InvokeAsync();
		}
	}

	/// <summary>Ob das Blatt zum erneuten Lesen gerade offen steht.</summary>
	public bool NeuLesenBlattOffen => _neuLesenBlatt && _mehrzonenGaben != null;

	// --- Der Importschritt ---

	/// <summary>Das Plan-Gespräch, solange es offen steht; Null ohne Import.</summary>
	[Parameter] public RenderFragment? Importschritt { get; set; }

	/// <summary>Der Stand der Schrittzeile über dem Gespräch.</summary>
	[Parameter] public GebaeudeImportband? Importband { get; set; }

	/// <summary>Ob der Dialog im Importzustand steht: gesetzt, vorbelegt oder mit aufgezogenem Importschritt.</summary>
	public bool IstImportzustand => Importzustand || !string.IsNullOrEmpty(Vorbelegung) || Importschritt != null;

	/// <summary>Die Fassung des Importstands: steigt sie, wird der Stand neu übernommen.</summary>
	[Parameter] public int ImportFassung { get; set; }

	/// <summary>Übernimmt den Import; die Antwort ist eine Meldung oder Null.</summary>
	[Parameter] public Func<Task<string?>>? ImportUebernehmen { get; set; }

	/// <summary>Meldet einen Planschritt an den Eigentümer; die Antwort ist eine Meldung oder Null.</summary>
	[Parameter] public Func<GebaeudePlanschritt, string?>? ImportPlanschritt { get; set; }

	/// <summary>Der Weg zur Schnellzuordnung der Aufbauten; Null ohne Planlauf.</summary>
	[Parameter] public Func<AufbauSchnellzuordnungWeg?>? ImportSchnellzuordnung { get; set; }

	/// <summary>Der Weg zu den fehlenden Bauteilen; Null ohne Planlauf.</summary>
	[Parameter] public Func<FehlendeBauteileWeg?>? ImportFehlendeBauteile { get; set; }

	/// <summary>Ob der Planlauf und mit ihm die fehlenden Bauteile tragen.</summary>
	private bool ImportFehlendWeg => ImportPlanweg && ImportFehlendeBauteile != null;

	/// <summary>Die Zuordnungen von Flächen eines Raums zu Bauteilen.</summary>
	[Parameter] public Func<IReadOnlyList<Flaechenzuordnung>>? ImportFlaechenzuordnungen { get; set; }

	/// <summary>Die Kennung des Bauteils an einer Fläche eines Raums; Null ohne Zuordnung.</summary>
	private string? ImportBauteilAnFlaeche(string raum, int dreieck)
	{
		var zuordnung = ImportFlaechenzuordnungen?.Invoke()
			?.FirstOrDefault(z => z.Raum == raum && z.Dreiecke.Contains(dreieck));
		if (zuordnung == null) return null;
		// The identifier is made from the zone position and the component position, not from the
		// component Id; if the order changes, it changes too.
		for (int z = 0; z < _arbeit.Zonen.Count; z++)
		{
			var bauteile = _arbeit.Zonen[z].Bauteile;
			for (int b = 0; b < bauteile.Count; b++)
				if (bauteile[b].Id == zuordnung.IdBauteil)
					return GebaeudebereichDaten.Kennung(z, b);
		}
		return null;
	}

	/// <summary>Öffnet das Blatt B mit der Schnellzuordnung, sofern der Planlauf sie liefert.</summary>
	public void ImportBlattBOeffnen()
	{
		if (!ImportPlanweg || ImportSchnellzuordnung?.Invoke() is not { } weg) return;
		_meldung = "";
		_blattB = weg;
		StateHasChanged();
	}

	// --- Zonen und Profile: das Blatt A ---

	/// <summary>Der Weg zur Mehrzonenregel und zu den Zonenprofilen.</summary>
	[Parameter] public Func<GebaeudeZonenProfilWeg?>? ImportZonenProfile { get; set; }

	/// <summary>Die fünf Stationen des Ablaufs.</summary>
	private static System.Collections.Generic.IReadOnlyList<string> Ablaufschritte => new[]
	{
		Resource.GEBG_ABLAUF_1,
		Resource.GEBG_ABLAUF_2,
		Resource.GEBG_ABLAUF_3,
		Resource.GEBG_ABLAUF_4,
		Resource.GEBG_ABLAUF_5
	};

	/// <summary>Die aktive Station: die gewählte, sonst 2 bei offenen Lücken im Importband, sonst 3.</summary>
	public int AblaufAktiv => _ablaufSchritt ?? (((Importband?.Luecken ?? 0) > 0) ? 2 : 3);

	/// <summary>Rückt eine Station weiter und springt zum zugehörigen Bereich.</summary>
	private void AblaufWeiter()
	{
		// The step is capped at the number of stations (five), so at the end a further Weiter
		// stays on 5 and jumps to nothing.
		int neu = Math.Min(AblaufAktiv + 1, Ablaufschritte.Count);
		_ablaufSchritt = neu;
		switch (neu)
		{
			// Stations 1 and 5 cannot be reached as a target here, so they have no jump.
			case 2: SprungSetzen(new GebaeudeBereichssprung("huelle", ANKER_ZONENEBENE)); break;
			case 3:
			case 4: SprungSetzen(new GebaeudeBereichssprung("huelle", ANKER_BAUTEILEBENE)); break;
		}
	}

	/// <summary>Ob das Blatt A gerade vor der Arbeitsfläche steht.</summary>
	public bool BlattAOffen => _blattA;

	/// <summary>Der Weg zur Mehrzonenregel; Null ohne Planlauf.</summary>
	private GebaeudeZonenProfilWeg? ZonenProfilWeg =>
		ImportPlanweg ? ImportZonenProfile?.Invoke() : null;

	/// <summary>"Zonen und Profile" öffnet das Blatt A.</summary>
	private void ZonenProfileOeffnen()
	{
		_meldung = "";
		_blattA = true;
	}

	/// <summary>Vom Blatt A zum Nutzungsprofilkatalog.</summary>
	private async Task BlattAProfilkatalog()
	{
		_blattA = false;
		await NutzungsprofileOeffnen();
	}

	/// <summary>Vom Blatt A zum Profil einer Zone.</summary>
	private void BlattAZone(int id)
	{
		_blattA = false;
		SpringeZu(new("huelle", "huelle.zone" + id.ToString(CultureInfo.InvariantCulture) + ".profil"));
	}

	/// <summary>Der Text der gewählten Regel; Null ohne Wahl.</summary>
	private string? ZonenregelText
	{
		get
		{
			var weg = ZonenProfilWeg;
			// The chosen position is checked against the list, because the rule list may have
			// become shorter since the choice was made.
			if (weg is not { } w || w.Regelstelle() is not { } stelle) return null;
			var regeln = w.Regeln();
			return regeln != null && stelle < regeln.Count ? regeln[stelle].Item2 : null;
		}
	}

	/// <summary>Die Regelzeilen je mit ihrer Stelle; Null ohne Weg.</summary>
	private System.Collections.Generic.IReadOnlyList<(int Stelle, string Text)>? ZonenregelListe =>
		ZonenProfilWeg?.Regeln();

	/// <summary>Die Rest-Aktion am Kopf; leer, wenn kein Rest ansteht.</summary>
	private Microsoft.AspNetCore.Components.EventCallback RestAusKopfWeg =>
		ZonenProfilWeg?.Rest() != null
			? Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, RestAusKopf)
			: default;

	/// <summary>Eine Regel gewählt: gefährdet sie Zonen, wird erst nachgefragt.</summary>
	private void ZonenregelAusKopf(int stelle)
	{
		if (ZonenProfilWeg is not { } w) return;
		var T = new GebaeudeImportTexte();
		int gefaehrdet = w.RegelGefaehrdet();
		// With at risk zones, the step is only kept as a question; RegelWaehlen runs only after a
		// Yes in RegelkopfBeantwortet.
		if (gefaehrdet > 0)
			_regelkopfFrage = new Regelkopffrage(T.RegelFrageTitel,
				string.Format(CultureInfo.CurrentCulture, T.RegelFrage, gefaehrdet),
				() => w.RegelWaehlen(stelle));
		else
			Planantwort(w.RegelWaehlen(stelle));
	}

	/// <summary>Ein Trennzeichen für die Erkennung gewählt.</summary>
	private void TrennzeichenAusKopf(char zeichen)
	{
		var wahl = ZonenProfilWeg?.TrennzeichenWaehlen;
		if (wahl != null) Planantwort(wahl(zeichen));
	}

	/// <summary>Die Rest-Zeile des Kopfes: bildet der Rest die Profile neu und gefährdet Zuordnungen,
	/// wird erst nachgefragt.</summary>
	private void RestAusKopf()
	{
		if (ZonenProfilWeg is not { } w || w.Rest() is not { } rest) return;
		var T = new GebaeudeProfilzuordnungTexte();
		// Assignments count as at risk only when the rest really rebuilds the profiles.
		int gefaehrdet = w.Profilzuordnung()?.RestBildetNeu == true ? w.ProfilGefaehrdet() : 0;
		if (gefaehrdet > 0)
			_regelkopfFrage = new Regelkopffrage(T.FrageTitel,
				string.Format(CultureInfo.CurrentCulture, T.Frage, gefaehrdet),
				() => w.Schritt(rest));
		else
			Planantwort(w.Schritt(rest));
	}

	/// <summary>Die Antwort auf die Nachfrage am Kopf: nur ein Ja führt die Aktion aus.</summary>
	private void RegelkopfBeantwortet(bool? antwort)
	{
		// The question is cleared before it is evaluated, so it counts only once, whatever the
		// answer is; a null answer counts as No.
		var frage = _regelkopfFrage;
		_regelkopfFrage = null;
		if (!antwort.GetValueOrDefault() || frage == null) return;
		Planantwort(frage.Ja());
	}

	// --- Planschritte ---

	/// <summary>Nach einer Änderung der Hülle: jede im Planlauf umbenannte Zone wird einmal als
	/// Umbenennung gemeldet.</summary>
	private void HuelleGeaendert()
	{
		// Only outside a running plan run, or without a loaded base, is nothing reported; the
		// redraw still always takes place.
		if (ImportPlanweg && _importZonenGeladen != null)
		{
			foreach (var zone in _arbeit.Zonen.ToList())
			{
				var vorher = _importZonenGeladen.FirstOrDefault(z => z.Id == zone.Id);
				string name = (zone.Bezeichner ?? "").Trim();
				// A blank name counts as no renaming. A zone with no counterpart in the base is
				// new and is not reported.
				if (vorher == null || name.Length == 0 ||
					string.Equals(name, vorher.Bezeichner, StringComparison.Ordinal)) continue;
				// Dieselbe Umbenennung wird nicht ein zweites Mal gemeldet.
				if (_umbenannt.TryGetValue(zone.Id, out var bisher) && bisher == name) continue;
				// Without a plan key the zone is not marked as reported, so the renaming is
				// reported as soon as a key exists.
				if (ImportZonenschluessel?.Invoke(zone.Id) is not { } schluessel) continue;
				_umbenannt[zone.Id] = name;
				ImportSchritt(new GebaeudePlanschritt("UMBENENNEN", null, schluessel, null, name));
			}
		}
		StateHasChanged();
	}

	/// <summary>Ein Profil für eine Zone gewählt: mit Zonenschlüssel an den Planlauf, sonst die Meldung,
	/// dass die Zone keine Räume trägt; ohne Weg "nicht gelesen".</summary>
	private void ImportProfilGewaehlt((int Zone, long Profil) wahl)
	{
		_meldung = "";
		string? g;
		if (ZonenProfilWeg?.ZoneProfil is { } zonenprofil)
		{
			// Without a zone key the zone has no rooms in the plan, so a warning is given in place
			// of a plan step.
			if (ImportZonenschluessel?.Invoke(wahl.Zone) is { } schluessel)
				g = zonenprofil(schluessel, wahl.Profil);
			else
				g = string.Format(CultureInfo.CurrentCulture, Resource.GIMPZ_PROFIL_OHNE_RAEUME,
					_arbeit.ZoneMitId(wahl.Zone)?.Bezeichner ?? "");
		}
		else
			g = Resource.GIMP_DLG_NICHT_GELESEN;
		if (g != null) Melden(g, WarnStufe.Warnung);
	}

	/// <summary>Meldet die Antwort eines Planschritts als Warnung, sofern es eine gibt.</summary>
	private void Planantwort(string? grund)
	{
		_meldung = "";
		if (grund != null) Melden(grund, WarnStufe.Warnung);
	}

	/// <summary>Der Schlüssel, unter dem die Zone im Plan geführt ist; Null ohne.</summary>
	[Parameter] public Func<int, string?>? ImportZonenschluessel { get; set; }

	/// <summary>Ob der Planlauf trägt: gelesen und mit Planschritten.</summary>
	private bool ImportPlanweg => ImportGelesen && ImportPlanschritt != null;

	/// <summary>Meldet einen Planschritt; die Antwort fällt als Warnung auf die Seite.</summary>
	private void ImportSchritt(GebaeudePlanschritt schritt)
	{
		_meldung = "";
		if (ImportPlanschritt?.Invoke(schritt) is { } meldung) Melden(meldung, WarnStufe.Warnung);
	}

	/// <summary>Meldet, dass eine Struktur beim Übernehmen nachgetragen wird.</summary>
	private void ImportStrukturMelden(string? name)
	{
		Melden(string.Format(CultureInfo.CurrentCulture, Resource.GIMPZ_MSG_STRUKTUR, name ?? ""),
			WarnStufe.Hinweis);
	}

	/// <summary>Lädt die Zonen aus dem Importstand neu in den Arbeitsstand; bereits bearbeitete Zonen
	/// werden übertragen. Eine vorgemerkte Aufbauzuordnung wird danach behoben.</summary>
	private void ImportzonenNachfuehren()
	{
		var vorher = Zonen?.Zonen ?? Array.Empty<ZoneDaten>();
		var raeumeNeu = Zonen?.Raeume?.Invoke();
		// Zones are carried over only when a loaded import state exists and the user has changed
		// zones or a conditioning (Fassung above zero). With no change, the zones are simply
		// loaded again.
		var uebertragen = _importZonenGeladen == null ||
			(!_arbeit.ZonenGeaendert && !_arbeit.Zonen.Any(z => (z.Konditionierung?.Fassung ?? 0) > 0))
			? null
			: ImportArbeitsstandAbgleich.Uebertragen(_importZonenGeladen!, _arbeit.Zonen, vorher,
				_importRaeumeGeladen, raeumeNeu);
		// Loading replaces the working zones, so the carried-over zones have to be put back in
		// afterwards, one by one.
		_arbeit.ZonenLaden(vorher, Zonen != null, Zonen?.Luftstroeme, true);
		foreach (var zone in uebertragen ?? [])
			_arbeit.ZoneErsetzen(zone);
		// The copies are the comparison base for HuelleGeaendert and for the next carry-over;
		// plain references would follow later edits.
		_importZonenGeladen = vorher.Select(z => z.Kopie()).ToList();
		_importRaeumeGeladen = raeumeNeu;
		// After a reload, every renaming counts again against the new base.
		_umbenannt.Clear();
		_projektaufbauten = Zonen?.Projektaufbauten?.ToList() ?? [];
		_raumzuordnung.Verwerfen();
		AnsichtBilden();
		// A pending structure assignment is resolved only now, because the component identifiers
		// can only be found once the new zones are loaded.
		if (_importAufbauNach is { } nach)
		{
			_importAufbauNach = null;
			// Several triangles can point to the same component, so the identifiers are made
			// unique; triangles without an assignment drop out.
			var kennungen = nach.Item2.Select(t => ImportBauteilAnFlaeche(nach.Item1, t))
				.OfType<string>().Distinct().ToArray();
			if (kennungen.Length > 0)
				HuelleBeheben(new("aufbau", kennungen, nach.Item3, null));
		}
	}

	/// <summary>Liefert den Bereich der nächsten offenen Lücke.</summary>
	[Parameter] public Func<string?>? ImportNaechsteLuecke { get; set; }

	/// <summary>Springt zu dem Bereich, in dem die nächste Lücke bearbeitet wird.</summary>
	private void NaechsteLueckeZeigen()
	{
		// Unknown or null areas give no jump; the view stays where it is.
		GebaeudeBereichssprung? sprung = ImportNaechsteLuecke?.Invoke() switch
		{
			"raum" => new GebaeudeBereichssprung("huelle", ANKER_ZONENEBENE),
			"zone" => new GebaeudeBereichssprung("nutzung", ""),
			"gebaeudeart" => new GebaeudeBereichssprung("uebersicht", ""),
			"bauteil" => new GebaeudeBereichssprung("huelle", ""),
			_ => null
		};
		if (sprung != null) SprungSetzen(sprung);
	}

	/// <summary>Ob der aufgezogene Import gelesen ist und einen Stand trägt.</summary>
	public bool ImportGelesen
		=> Importschritt != null && ImportFassung > 0 && Importband is { Gelesen: true };

	/// <summary>Die Bereiche sind sichtbar ohne Import oder sobald er gelesen ist.</summary>
	public bool BereicheSichtbar => Importschritt == null || ImportGelesen;

	/// <summary>Übernimmt einen neuen Importstand: bei gleicher Lesung werden nur die Zonen nachgeführt
	/// (der Stand nur, wenn der Arbeitsstand unverändert ist), sonst werden Listen, Stand und Zonen neu
	/// geladen.</summary>
	private void ImportstandUebernehmen()
	{
		// ImportFassung at zero or below means no import state exists yet; an unchanged value
		// means this state was already taken over, so a repeated render does nothing.
		if (ImportFassung <= 0 || ImportFassung == _importFassungGeladen) return;
		_importFassungGeladen = ImportFassung;
		// The same reading came in again, perhaps after a plan step: lists and catalogues stay as
		// they are, and only the zones are carried forward, so the user's work is kept.
		if (_importLesungGeladen > 0 && Importband?.Lesung == _importLesungGeladen)
		{
			// The state is replaced only if the working state still matches the set loaded last;
			// otherwise the user is told, and the edits stay in place.
			if (_arbeit.Abweichungen(_importSatzGeladen) == 0)
			{
				StandSetzen(Daten ?? new());
				_importSatzGeladen = Daten;
			}
			else
				Melden(Resource.GIMPZ_HINWEIS_ARBEITSSTAND_VOR, WarnStufe.Hinweis);
			ImportzonenNachfuehren();
			return;
		}
		// From here on this is a new reading: everything loaded from the earlier file is thrown
		// away and built up again.
		_importLesungGeladen = Importband?.Lesung ?? 0;
		_importSatzGeladen = Daten;
		_typen = Katalogladung.Lesen(Gebaeudetypen, LabelGebaeudetyp.TrimEnd(' ', ':'), out _listeFehler);
		_arten = Katalogladung.Lesen(Gebaeudearten, LabelGebaeudeart.TrimEnd(' ', ':'), out var artenFehler);
		// Only one list error is kept: the one from the types wins, and the one from the kinds
		// shows only when the types were read without an error.
		if (_listeFehler.Length == 0) _listeFehler = artenFehler;
		StandSetzen(Daten ?? new());
		_neuAngelegt = false;
		_arbeit.ZonenLaden(Zonen?.Zonen, Zonen != null, Zonen?.Luftstroeme, true);
		_importZonenGeladen = (Zonen?.Zonen ?? []).Select(z => z.Kopie()).ToList();
		_importRaeumeGeladen = Zonen?.Raeume?.Invoke();
		_projektaufbauten = Zonen?.Projektaufbauten?.ToList() ?? [];
		_raumzuordnung.Verwerfen();
		AnsichtBilden();
		_bereich = Zonenstart();
		_rollAnfang = true;
	}

	// --- Die Schrittzeile des Imports ---

	/// <summary>Der aktive Schritt: 1 solange nicht gelesen, 2 bei offenen Lücken, sonst 3.</summary>
	public int ImportbandAktiv =>
		// Ohne Importschritt gilt das Band als am Ende.
		Importschritt == null ? 3 :
			Importband is { Gelesen: true } ? (Importband.Luecken > 0 ? 2 : 3) : 1;

	/// <summary>Die Detailzeile zur gelesenen Datei; leer, solange nicht gelesen.</summary>
	public string ImportbandDateiDetail
	{
		get => Importband is { Gelesen: true } b
			? string.Format(CultureInfo.CurrentCulture, Resource.GIMPZ_SCHRITT_DATEI_DETAIL,
				b.Datei, b.Raeume, b.Flaechen)
			: "";
	}

	/// <summary>Der Titel zur gelesenen Datei; Null, solange nicht gelesen.</summary>
	private string? ImportbandDateiTitel
	{
		get => Importband is { Gelesen: true } b
			? string.Format(CultureInfo.CurrentCulture, Resource.GIMPZ_SCHRITT_DATEI_GELESEN,
				b.Datei, b.Raeume, b.Flaechen)
			: (string?)null;
	}

	/// <summary>Die drei Importschritte mit Nummer, Zustand und Titel.</summary>
	public IReadOnlyList<(int Richtwert, string Zustand, string Titel)> Importbandschritte
	{
		get
		{
			int aktiv = ImportbandAktiv;
			// Example: with active step 2, step 1 reads "fertig", step 2 "offen" and step 3
			// "wartend".
			string Stand(int nr) => nr < aktiv ? "fertig" : nr == aktiv ? "offen" : "wartend";
			var k = CultureInfo.CurrentCulture;
			return
			[
				(1, Stand(1), Importband is { Gelesen: true }
					? Resource.GIMPZ_SCHRITT_DATEI_FERTIG : Resource.GIMPZ_SCHRITT_DATEI),
				(2, Stand(2), Importband is { Luecken: > 0 } lz
					? string.Format(k, Resource.GIMPZ_SCHRITT_ZUORDNUNG_LUECKEN, lz.Luecken)
					: Resource.GIMPZ_SCHRITT_ZUORDNUNG),
				(3, Stand(3), Resource.GIMPZ_SCHRITT_UEBERNEHMEN)
			];
		}
	}

	/// <summary>Ob der Dialog im Importzustand geöffnet ist.</summary>
	[Parameter] public bool Importzustand { get; set; }

	/// <summary>
	/// Escape works in steps. An open More menu is closed first. During a running import, Escape is
	/// swallowed. The dialog closes only when no sheet, question or selection is open, and in the
	/// shell a large view that is open is closed first.
	/// </summary>
	private Task BeiTaste(KeyboardEventArgs e) =>
		e.Key == "Escape" && _mehrOffen
			? (_mehrOffen = false, Task.CompletedTask).Item2
		: e.Key == "Escape" && Importschritt != null && Importband is { Laeuft: true }
			? Task.CompletedTask
		: e.Key == "Escape" && _brauchwasserGaben == null && _anteileGaben == null && _vorschlag == null && _entfernId == null && !_speichernUnterFrage && _nachFrage == null && !_luftOffen && _kond.OffeneFrage == null && _vorlagenBlatt == null && !_nutzungsblatt && _baustoffzuordnungenGaben == null && !_vorgabenOffen && !_zonenwahlOffen && _regelkopfFrage == null && !_blattA && _blattB == null && _blattC == null && _blattD == null
			? _bereich == "huelle" && _huelleBereich is { } h && h.GrossSchliessen() ? Task.CompletedTask : Abbrechen()
		: Task.CompletedTask;

	/// <summary>Übernimmt das Sollwertprofil in den Kalender; Heizen rückt nach vorn und wird aufgeklappt.</summary>
	private void InDenKalenderUebernehmen()
	{
		_kond.SollwertprofilUebernehmen();
		_kondVorn = KonditionierungGroesse.Heizen;
		_kondAufgeklappt = KonditionierungGroesse.Heizen;
		NutzungNeuOeffnen();
	}

	// --- Die Baustoff-Zuordnung ---

	/// <summary>Die Gaben für die Baustoff-Zuordnungen; Null ohne diese.</summary>
	[Parameter] public Func<IReadOnlyDictionary<string, object>>? BaustoffzuordnungenGaben { get; set; }

	/// <summary>Ob die Baustoff-Zuordnungen offen stehen.</summary>
	public bool BaustoffzuordnungenOffen => _baustoffzuordnungenGaben != null;

	/// <summary>Die Zuordnungen öffnen.</summary>
	private void BeiBaustoffzuordnungen()
	{
		if (BaustoffzuordnungenGaben == null) return;
		_baustoffzuordnungenGaben = BaustoffzuordnungenGaben();
	}

	/// <summary>Schließt die Zuordnungen und meldet die Anzahl entfernter Einträge.</summary>
	private void BaustoffzuordnungenFertig(int? entfernt)
	{
		_baustoffzuordnungenGaben = null;
		// Zero removed entries give no message.
		if (entfernt is { } n && n > 0)
			Melden(string.Format(CultureInfo.CurrentCulture,
				Resource.GEB_MSG_BAUSTOFFZUORDNUNGEN_ENTFERNT, n), WarnStufe.Hinweis);
	}

	// --- Die Modellprüfung ---

	/// <summary>Liest den Stand der Modellprüfung.</summary>
	[Parameter] public Func<ModellpruefungStand>? ModellpruefungLesen { get; set; }

	/// <summary>Öffnet die Gruppe, die eine Prüfmeldung verlangt.</summary>
	[Parameter] public EventCallback<Pruefgruppe> PruefgruppeOeffnen { get; set; }

	/// <summary>Die Fassung der Prüfung: steigt sie, wird neu geprüft.</summary>
	[Parameter] public int PruefFassung { get; set; }

	/// <summary>Die Zone, mit der der Dialog startet; Null ohne.</summary>
	[Parameter] public int? StartZone { get; set; }

	/// <summary>Liest die Gebäudedaten neu.</summary>
	[Parameter] public Func<GebaeudeKatalogDaten>? GebaeudeNeulesen { get; set; }

	/// <summary>Ob sich prüfrelevante Felder geändert haben: Feiertagsland oder Konditionierung.</summary>
	public bool PrueffelderGeaendert
		=> !string.Equals(_stand.Feiertagsland ?? "", _feiertagslandGelesen ?? "", StringComparison.Ordinal) ||
		   (_stand.Konditionierung?.Fassung ?? 0) > 0;

	/// <summary>Ob die Zonendaten ungespeichert geändert sind.</summary>
	public bool ZonenUngespeichert => _arbeit.ZonenGeaendert;

	/// <summary>Der Grund, warum die Prüfleiste gesperrt ist; Null ohne Sperre.</summary>
	private string? Leistensperre => !_arbeit.ZonenGeaendert
		? (PrueffelderGeaendert ? Resource.GEB_SPERRE_PRUEFFELDER : null)
		: Resource.GEB_SPERRE_ZONENNUTZUNG;

	/// <summary>Der zuletzt gelesene Prüfstand.</summary>
	public ModellpruefungStand? Pruefstand => _pruefstand;

	/// <summary>Die Prüfleiste erscheint nur mit Prüfung, Gruppenaufruf und gelesenem Stand.</summary>
	private bool PruefleisteSichtbar =>
		ModellpruefungLesen != null && PruefgruppeOeffnen.HasDelegate && _pruefstand != null;

	/// <summary>Das Ergebnis der Prüfung lesen; ohne Prüfung oder bei einem Fehler bleibt kein Stand.</summary>
	private void PruefstandLesen()
	{
		if (ModellpruefungLesen == null)
		{
			_pruefstand = null;
			return;
		}
		try
		{
			_pruefstand = ModellpruefungLesen();
		}
		catch (Exception ex) when (ex is not OutOfMemoryException)
		{
			_pruefstand = null;
		}
	}
}
