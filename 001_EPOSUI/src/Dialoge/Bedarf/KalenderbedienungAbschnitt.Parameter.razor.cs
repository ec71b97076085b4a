/*
 * Code-behind of a Blazor component that shows and edits the calendar of a conditioning edit: the
 * holiday list, the seasons per size, the weekend days, the holiday region and the assignments.
 * Most edits first ask Bearbeitung for a lock reason; if there is one they raise Verweigert with
 * it and stop, otherwise they call the matching Bearbeitung setter and pass its result to Danach.
 * Danach reloads the view and raises Geaendert. Neuladen fills all local state (_ansicht, _ferien,
 * _saison, _jkTage, _gemeinsam) from Bearbeitung, and OnParametersSet calls it only when a key
 * built from the preview key and the size has changed. Day numbers 1 to 365 become dates through
 * Kalendertage, using the weekday of January 1 and the reference year.
 */
namespace EPOS.UI.Dialoge.Bedarf;

using System.Globalization;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

/// <summary styp="klasse">
/// Die Bedienung des Kalenders in der Konditionierung.
///
/// Die Karten arbeiten stets am Stand des Verfahrens, dem Weg: alles, was sie über das Jahr wissen, holen
/// sie sich von dort nach. Fest steht davon nur die Jahresform, 365 Tage. Der Wochentag des 1. Januar ist
/// die eine Größe, die vom Ort der Anlage abhängt und darum vom Weg kommt.
///
/// Der Kalender liest und schreibt den Weg – die Ferienliste, die Saison, das Wochenende, das Feiertagsland
/// und die Zuordnungen –, und er ruft das Verfahren dazu auf.
/// </summary>
public partial class KalenderbedienungAbschnitt : ComponentBase
{
	/// <summary>Die Bearbeitung – aus dem Register, das die anderen Abschnitte ebenso benutzen.</summary>
	[Parameter, EditorRequired]
	public KonditionierungBearbeitung Bearbeitung { get; set; } = null!;

	/// <summary>Das Programm des Tabs.</summary>
	[Parameter] public KonditionierungGroesse Groesse { get; set; }

	/// <summary>Daß der Kalender geändert hat.</summary>
	[Parameter] public EventCallback Geaendert { get; set; }

	/// <summary>Ein Eingriff, den die Konditionierung verweigert, mit der Begründung.</summary>
	[Parameter] public EventCallback<string> Verweigert { get; set; }

	/// <summary>Der Kalender am Einzelort: die Kurzfassung nennt dann nur die Saison des eigenen Programms.</summary>
	[Parameter] public bool Bereichsform { get; set; }

	/// <summary>Die auszuführende Rücknahme. Fehlt sie, nimmt die Bearbeitung selbst zurück.</summary>
	[Parameter] public EventCallback ZuruecknehmenAktion { get; set; }

	/// <summary>Warum für diesen Kalender nichts zurückzunehmen ist; geht dem Stand der Bearbeitung vor.</summary>
	[Parameter] public string? ZuruecknehmenGrund { get; set; }

	/// <summary>Die Beschriftung nach den Tagen. Bleibt sie unbesetzt, zeigt die Auskunft keine Werte.</summary>
	[Parameter] public Func<KonditionierungGroesse, JahreskalenderTag, string?>? Tageswerte { get; set; }

	/// <summary>Was der Tab auf die Karten stellt: das Kopfbild, erklärende Sätze.</summary>
	[Parameter] public RenderFragment? Einzelheiten { get; set; }

	/// <summary>Ob die Einzelheiten offen stehen.</summary>
	[Parameter] public bool EinzelnOffen { get; set; }

	/// <summary>Daß die Einzelheiten auf- oder zugeklappt wurden.</summary>
	[Parameter] public EventCallback<bool> EinzelnOffenChanged { get; set; }

	/// <summary>Die Vorschau hervorheben.</summary>
	[Parameter] public bool VorschauHervor { get; set; }

	/// <summary>Das Übertragen zu einem anderen Programm.</summary>
	[Parameter] public EventCallback<KonditionierungGroesse> Uebertragen { get; set; }

	/// <summary>Die Karten offen zeigen.</summary>
	public void KartenZeigen()
	{
		// Returning early when the cards are already open avoids an extra render.
		if (_kartenOffen)
		{
			return;
		}
		_kartenOffen = true;
		// A call from outside the component does not render it, so the render is requested here.
		StateHasChanged();
	}

	/// <summary>Ob der Kartenblock offen steht.</summary>
	public bool KartenOffen => _kartenOffen;

	/// <summary>Der Tag, den die Auskunft zeigt, wenn einer berührt wurde.</summary>
	public int? Auskunftstag => _auskunft;

	/// <summary>Die Striche der Vorschau.</summary>
	public int Striche
	{
		get
		{
			// The getter also trims the list: marks above the current step count are dropped. If
			// an undo lowers Schrittzahl from 5 to 3, marks 4 and 5 go, so the count follows the
			// undo.
			var n = Bearbeitung.Schrittzahl;
			_strichstaende.RemoveAll(s => s > n);
			return _strichstaende.Count;
		}
	}

	/// <summary>Die Tage dieses Programms, deren Art sich gegen den ersten geladenen Stand geändert hat.</summary>
	public int GeaenderteTage
	{
		get
		{
			// Returns 0 unless a first snapshot exists for _jkGroesse and has as many days as the
			// current grid.
			if (!_ausgang.TryGetValue(_jkGroesse, out var alt) || alt.Count != _jkTage.Count)
			{
				return 0; // noch keine Übersicht geladen oder gegen einen anderen Stand
			}
			// Compares the two grids day by day at the same index. If only days 10 and 11 changed
			// type, the result is 2.
			return _jkTage.Where((t, i) => t.Art != alt[i].Art).Count();
		}
	}

	/// <summary>Die aktuelle Ansicht des Kalenders.</summary>
	public KalenderAnsicht? Ansicht => _ansicht;

	/// <summary>
	/// Falls back to 6 when the path has no weekday for January 1.
	/// </summary>
	private int W0 => Bearbeitung.Weg.WochentagJan1 ?? 6;

	/// <summary>
	/// Kalendertage picks this display year from W0 and the reference year. The date fields of
	/// holidays and seasons are built in this year.
	/// </summary>
	private int Jahr => Kalendertage.Darstellungsjahr(W0, Bearbeitung.Weg.Bezugsjahr);

	private string Tagtext(int tag) => Kalendertage.Anzeige(tag, W0, Bearbeitung.Weg.Bezugsjahr);

	protected override void OnParametersSet()
	{
		// _jkGroesse is taken from the first parameter pass only. A later change of Groesse does
		// not move the day grid, its snapshot or the day tooltip.
		if (!_jkGroesseGesetzt)
		{
			_jkGroesse = Groesse;
			_jkGroesseGesetzt = true;
		}
		// The numeric size is part of the key, so switching sizes reloads even when the preview
		// key stays the same.
		var schluessel = Bearbeitung.Vorschauschluessel(Groesse) + "|" + ((int)Groesse).ToString();
		// Skips the reload when nothing changed and a view is already loaded.
		if (schluessel == _schluessel && _ansicht is not null)
		{
			return;
		}
		_schluessel = schluessel;
		Neuladen();
	}

	private void Neuladen()
	{
		_ansicht = Bearbeitung.Kalenderansicht(Groesse);
		// Without a view the holiday fields become an empty list.
		_ferien = (_ansicht?.Ferien ?? Array.Empty<KalenderFerienzeile>())
			.Select(f => new Ferienfeld(f.Name, Kalendertage.Datum(f.Beginn, Jahr), Kalendertage.Datum(f.Ende, Jahr)))
			.ToList();
		// Season ends are read from Bearbeitung for each season-bearing size, not from the view.
		foreach (var groesse in SaisonGroessen)
		{
			var (von, bis) = Bearbeitung.Zeiten(groesse, KonditionierungZeile.Saison);
			_saison[groesse] = (Kalendertage.Datum(von, Jahr), Kalendertage.Datum(bis, Jahr));
		}
		// When the grid's size differs from the current one, a second view is fetched just for its
		// day types.
		_jkTage = _jkGroesse != Groesse
			? Bearbeitung.Kalenderansicht(_jkGroesse)?.Tagtypen ?? Array.Empty<JahreskalenderTag>()
			: _ansicht?.Tagtypen ?? Array.Empty<JahreskalenderTag>();
		// Only a full 365-day grid becomes the first state. TryAdd keeps the earliest one per
		// size, and GeaenderteTage compares against it.
		if (_jkTage.Count == 365)
		{
			_ausgang.TryAdd(_jkGroesse, _jkTage);
		}
		// Clears the chosen profile when the new view no longer has one with the same rank and
		// week.
		if (_ansicht is not null && !_ansicht.Profile.Any(p => p.Rang == _profilRang && p.IdWoche == _profilWoche))
		{
			_profilRang = null;
			_profilWoche = null;
		}
		// Collects the keys of shared assignments for the current view.
		_gemeinsam = (_ansicht?.Zuordnungen ?? Array.Empty<KalenderZuordnungszeile>())
			.Where(z => z.IstGemeinsam)
			.Select(z => z.Schluessel)
			.ToHashSet();
	}

	private async Task Danach(bool ok)
	{
		Neuladen();
		// The key is stored after reloading, so the parameter pass that follows Geaendert finds it
		// unchanged and does not load a second time.
		_schluessel = Bearbeitung.Vorschauschluessel(Groesse) + "|" + ((int)Groesse).ToString();
		await Geaendert.InvokeAsync();
	}

	/// <summary>
	/// Attributes that mark a control as unavailable and give the reason as its tooltip. A null
	/// reason yields an empty set, so nothing is added.
	/// </summary>
	private static Dictionary<string, object?> Sperre(string? grund) => grund is not null
		? new Dictionary<string, object?> { ["aria-disabled"] = "true", ["title"] = grund, ["data-grund"] = grund }
		: new Dictionary<string, object?>();

	/// <summary>
	/// Null when Bearbeitung offers the action. Otherwise its own lock reason is used, or a general
	/// text if it has none.
	/// </summary>
	private string? Handlungssperre(KonditionierungHandlung h) =>
		Bearbeitung.Bietet(h) ? null : Bearbeitung.Sperrgrund ?? Texte.GrundOhneTabellen;

	private string? Profilsperre => Bearbeitung.Kartensperre(Groesse);

	/// <summary>
	/// When no sizes are created, that reason comes before the action check.
	/// </summary>
	private string? Zuordnungssperre => Bearbeitung.AngelegteGroessen.Count == 0
		? Texte.GrundNichtAngelegt
		: Handlungssperre(KonditionierungHandlung.ZuordnungSetzen);

	private string? FerienSperre => Handlungssperre(KonditionierungHandlung.FerienlisteSetzen);

	/// <summary>
	/// In a zone the weekend is always locked with a hint, whatever Bearbeitung offers.
	/// </summary>
	private string? WochenendSperre => Bearbeitung.IstZone
		? Texte.HinweisKalbWochenendeZone
		: Handlungssperre(KonditionierungHandlung.WochenendeSetzen);

	/// <summary>
	/// The holiday region is likewise locked in a zone.
	/// </summary>
	private string? LandSperre => Bearbeitung.IstZone
		? Texte.HinweisKalbFeiertagslandZone
		: Handlungssperre(KonditionierungHandlung.FeiertagslandSetzen);

	/// <summary>
	/// Checked in order: card lock, then action lock, then a named profile must be chosen.
	/// </summary>
	private string? Wochensperre(KonditionierungHandlung h) =>
		Profilsperre ?? Handlungssperre(h) ?? (Profil?.IstBenannt == true ? null : Texte.GrundKalbWocheWahl);

	/// <summary>
	/// Same order as the week lock, but the last step requires a target place.
	/// </summary>
	private string? Kopiersperre(KonditionierungHandlung h) =>
		Profilsperre ?? Handlungssperre(h) ?? (Zielort is null ? Texte.GrundKalbZiel : null);

	/// <summary>
	/// Returns true after reporting the reason, and every caller then stops.
	/// </summary>
	private async Task<bool> Gesperrt(string? grund)
	{
		if (grund is null)
		{
			return false;
		}
		await Verweigert.InvokeAsync(grund);
		return true;
	}

	/// <summary>
	/// Numbering is 1-based and culture-invariant: n = 0 gives the label followed by " 1".
	/// </summary>
	private string FerienName(int n) => Texte.LabelKalbFerien + " " + (n + 1).ToString(CultureInfo.InvariantCulture);

	private async Task FerienHinzufuegen()
	{
		if (await Gesperrt(FerienSperre))
		{
			return;
		}
		// The new row has no dates, so nothing is written until both of its dates are set.
		_ferien.Add(new Ferienfeld(FerienName(_ferien.Count), null, null));
	}

	private async Task FerienNameSetzen(int n, string? name)
	{
		// An index outside the list is ignored.
		if (n >= _ferien.Count)
		{
			return;
		}
		_ferien[n] = _ferien[n] with { Name = name ?? "" };
		await FerienSchreiben();
	}

	private async Task FerienEntfernen(int n)
	{
		if (await Gesperrt(FerienSperre) || n >= _ferien.Count)
		{
			return;
		}
		_ferien.RemoveAt(n);
		await FerienSchreiben();
	}

	private async Task FerienSchreiben()
	{
		// Nothing is written while locked or while any row lacks a start or end. The local list
		// still keeps the edit for later.
		if (await Gesperrt(FerienSperre) || _ferien.Any(f => f.Von is null || f.Bis is null))
		{
			return;
		}
		// Blank names are replaced by their positional default, other names are trimmed. The
		// null-forgiving accesses rely on the date check above.
		var liste = _ferien
			.Select((f, i) => new KalenderFerienzeile(
				string.IsNullOrWhiteSpace(f.Name) ? FerienName(i) : f.Name.Trim(),
				Kalendertage.Jahrestag(f.Von)!.Value,
				Kalendertage.Jahrestag(f.Bis)!.Value))
			.ToList();
		await Danach(Bearbeitung.FerienlisteSetzen(liste));
	}

	private async Task WochenendtagSchalten(int tag)
	{
		if (await Gesperrt(WochenendSperre) || _ansicht is null)
		{
			return;
		}
		// Toggles one day: removes it if present, otherwise adds it, then writes the sorted list.
		// From [5, 6], toggling 6 gives [5] and toggling 0 gives [0, 5, 6].
		var tage = _ansicht.Wochenendtage.ToList();
		if (!tage.Remove(tag))
		{
			tage.Add(tag);
		}
		tage.Sort();
		await Danach(Bearbeitung.WochenendeSetzen(tage));
	}

	private async Task SaSo()
	{
		if (await Gesperrt(WochenendSperre))
		{
			return;
		}
		// Writes the fixed pair 5 and 6, replacing any other weekend days.
		await Danach(Bearbeitung.WochenendeSetzen(new[] { 5, 6 }));
	}

	private IReadOnlyList<(int rang, string name)> Landeintraege
	{
		get
		{
			var laender = _ansicht?.Feiertagslaender ?? Array.Empty<string>();
			// Display names come from a semicolon-separated text matched by position, and ranks
			// start at 1. With names "A;B" and codes X, Y, Z the entries are "A (X)", "B (Y)" and
			// "Z".
			var namen = (Texte.TextKalbBundeslaender ?? "").Split(';');
			return laender
				.Select((l, i) => (i + 1, i < namen.Length && namen[i].Length > 0 ? namen[i] + " (" + l + ")" : l))
				.ToList();
		}
	}

	private int? Landindex
	{
		get
		{
			var laender = _ansicht?.Feiertagslaender ?? Array.Empty<string>();
			// Returns the 1-based position of the current region, matched exactly with ordinal
			// comparison, or null if none matches.
			for (var i = 0; i < laender.Count; i++)
			{
				if (string.Equals(laender[i], _ansicht?.Feiertagsland, StringComparison.Ordinal))
				{
					return i + 1;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Lists the region's rules when it has any, otherwise gives the "none" text.
	/// </summary>
	private string Landhinweis => _ansicht is { Landesregeln: { Count: > 0 } regeln }
		? string.Format(CultureInfo.CurrentCulture, Texte.TextKalbLandRegeln, string.Join(", ", regeln))
		: Texte.TextKalbLandKeine;

	private async Task LandGewaehlt(int? id)
	{
		if (await Gesperrt(LandSperre) || _ansicht is null)
		{
			return;
		}
		// A null id, or one outside 1 to count, means no region.
		var land = id is int nr && nr >= 1 && nr <= _ansicht.Feiertagslaender.Count ? _ansicht.Feiertagslaender[nr - 1] : null;
		var ok = true;
		// The region is written only when it differs from the current one, so ok stays true on a
		// repeat choice.
		if (!string.Equals(land, _ansicht.Feiertagsland, StringComparison.Ordinal))
		{
			ok = Bearbeitung.FeiertagslandSetzen(land);
		}
		// Clearing the region also deletes every holiday assignment that is not shared. The loop
		// runs over a copied list, and &= keeps ok false once any deletion fails.
		if (ok && id is null)
		{
			foreach (var schluessel in _ansicht.Zuordnungen.Where(z => z.Schluessel.IstFeiertag && !z.IstGemeinsam).Select(z => z.Schluessel).ToList())
			{
				ok &= Bearbeitung.ZuordnungLoeschen(schluessel);
			}
		}
		else if (ok && BundesregelFehlt && Bearbeitung.AngelegteGroessen.Count > 0)
		{
			// After a region is chosen, holidays are loaded for all created sizes, but only when
			// BundesregelFehlt holds and at least one size exists.
			ok = Bearbeitung.FeiertageLaden(Bearbeitung.AngelegteGroessen);
		}
		await Danach(ok);
	}

	private async Task SaisonFeld(KonditionierungGroesse g, DateOnly? d, bool beginn)
	{
		// The changed end is stored locally first, so a half-entered pair survives renders. It is
		// written only once both ends are set.
		var (von, bis) = _saison[g];
		if (beginn)
		{
			von = d;
		}
		else
		{
			bis = d;
		}
		_saison[g] = (von, bis);
		if (von is null || bis is null)
		{
			return;
		}
		// The lock is checked only after the local value is kept.
		if (await Gesperrt(Handlungssperre(KonditionierungHandlung.SaisonSetzen)))
		{
			return;
		}
		await Danach(Bearbeitung.SaisonSetzen(g, Kalendertage.Jahrestag(von), Kalendertage.Jahrestag(bis)));
	}

	private async Task Ganzjaehrig(KonditionierungGroesse g)
	{
		if (await Gesperrt(Handlungssperre(KonditionierungHandlung.SaisonSetzen)))
		{
			return;
		}
		// Two nulls set the season to the whole year.
		await Danach(Bearbeitung.SaisonSetzen(g, null, null));
	}

	private string Saisoninfo(DateOnly? von, DateOnly? bis)
	{
		// A season with no start or no end counts as the whole year.
		if (Kalendertage.Jahrestag(von) is not int beginn || Kalendertage.Jahrestag(bis) is not int ende)
		{
			return Texte.TextJkGanzjaehrig;
		}
		// The count includes both ends and wraps over the year end: 10 to 20 gives 11 days, and
		// 300 to 59 gives 365 - 300 + 59 + 1 = 125.
		var tage = beginn <= ende ? ende - beginn + 1 : 365 - beginn + ende + 1;
		var text = string.Format(CultureInfo.CurrentCulture, Texte.TextJkTage, tage);
		return beginn <= ende ? text : text + " · " + Texte.TextJkJahreswechsel;
	}

	private string Feriensumme
	{
		get
		{
			var ferien = _ansicht?.Ferien ?? Array.Empty<KalenderFerienzeile>();
			// Days are gathered in a set, so overlapping periods are counted once.
			var tage = new HashSet<int>();
			foreach (var f in ferien)
			{
				for (var tag = 1; tag <= 365; tag++)
				{
					if (Enthaelt(f.Beginn, f.Ende, tag))
					{
						tage.Add(tag);
					}
				}
			}
			// A single period uses the singular text, which takes only the day count.
			return ferien.Count == 1
				? string.Format(CultureInfo.CurrentCulture, Texte.TextJkFerienSummeEiner, tage.Count)
				: string.Format(CultureInfo.CurrentCulture, Texte.TextJkFerienSumme, ferien.Count, tage.Count);
		}
	}

	/// <summary>
	/// Short day names in ascending order, or the "none" text when there are no weekend days.
	/// </summary>
	private string Wochenendsumme(KalenderAnsicht a) => a.Wochenendtage.Count == 0
		? Texte.TextJkKeine
		: string.Join(", ", a.Wochenendtage.OrderBy(x => x).Select(x => Tageskurz(x)));

	/// <summary>Der Tag, den eine Felderkarte berührt hat.</summary>
	private void JkBeruehrt(int tag) => _auskunft = tag;

	/// <summary>
	/// In the single-place form with a season-bearing size, only that size's season is shown.
	/// </summary>
	private IEnumerable<KonditionierungGroesse> KartenSaisonGroessen =>
		Bereichsform && SaisonGroessen.Contains(Groesse) ? new[] { Groesse } : SaisonGroessen;

	private string Kartenkurzfassung(KalenderAnsicht a)
	{
		List<string> feld = [];
		foreach (var groesse in KartenSaisonGroessen)
		{
			var (von, bis) = Bearbeitung.Zeiten(groesse, KonditionierungZeile.Saison);
			// Size value 0 is labelled heating and any other value cooling. A missing end shows as
			// whole year.
			feld.Add(($"{((int)groesse == 0 ? Texte.LabelJkHeizperiode : Texte.LabelJkKuehlperiode)} " + (von is null || bis is null ? Texte.TextJkGanzjaehrig : Kalendertage.Kurz(von.Value, Jahr) + "–" + Kalendertage.Kurz(bis.Value, Jahr))));
		}
		feld.Add(Texte.LabelKalbFerien + " " + Feriensumme);
		var fi = FeiertagsindexWert;
		// The holiday entry is looked up by FeiertagsindexWert. A missing name becomes an empty
		// string and is dropped below.
		feld.Add(fi is int fi0 ? Feiertagseintraege.FirstOrDefault(e => e.Key == fi0).Name ?? "" : Texte.PlatzhalterJkKeineFeiertage);
		feld.Add(Wochenendsumme(a));
		// Empty parts are left out so no doubled separators appear.
		return string.Join(" · ", feld.Where(t => t.Length > 0));
	}

	private string Tagtypname(JahreskalenderTagtyp art)
	{
		// Any type not listed falls to the outside-season text.
		var t = Texte.Jahreskalendertexte();
		return art switch
		{
			JahreskalenderTagtyp.Werktag => t.Werktag,
			JahreskalenderTagtyp.Wochenendtag => t.Wochenendtag,
			JahreskalenderTagtyp.Feiertag => t.Feiertag,
			JahreskalenderTagtyp.Ferien => t.Ferien,
			JahreskalenderTagtyp.Ausnahme => t.Ausnahme,
			JahreskalenderTagtyp.WieSamstag => t.PinselWieSamstag,
			JahreskalenderTagtyp.WieSonntag => t.PinselWieSonntag,
			JahreskalenderTagtyp.Aus => t.PinselAus,
			_ => t.AusserhalbSaison,
		};
	}

	/// <summary>Warum nichts zurückzunehmen ist, oder null.</summary>
	private string? ZurueckGrund => ZuruecknehmenGrund
		?? (Bearbeitung.KannZuruecknehmen ? null : Texte.GrundNichtsZurueck);

	private async Task RueckmeldungZuruecknehmen()
	{
		// An existing reason wins: it is reported and nothing is undone.
		if (ZurueckGrund is { } grund)
		{
			await Verweigert.InvokeAsync(grund);
			return;
		}
		// The parent's undo is preferred. Only without one does Bearbeitung undo itself, and in
		// both cases the view is reloaded.
		if (ZuruecknehmenAktion.HasDelegate)
		{
			await ZuruecknehmenAktion.InvokeAsync();
		}
		else
		{
			Bearbeitung.Zuruecknehmen();
		}
		await Danach(true);
	}

	// Die Rückmeldung unter den Karten: die Auskunft links, die Vorschau und das Rückgängigmachen rechts.
	private RenderFragment Rueckmeldezeile => __builder =>
	{
		// Only a touched day within 1 to the grid length gives details. Otherwise the greeting
		// line is shown.
		var auskunft = _auskunft is int t && t >= 1 && t <= _jkTage.Count ? _jkTage[t - 1] : null;
		var tage = GeaenderteTage;
		var striche = Striche;
		var grund = ZurueckGrund;
		__builder.OpenElement(0, "div");
		__builder.AddAttribute(1, "class", "epos-jk-auskunft");
		// These data attributes carry the day, the changed-day count and the stroke count. Blazor
		// leaves out an attribute whose value is null.
		__builder.AddAttribute(2, "data-tag", auskunft?.Tag);
		__builder.AddAttribute(3, "data-tage", tage);
		__builder.AddAttribute(4, "data-striche", striche);
		__builder.OpenElement(5, "div");
		__builder.AddAttribute(6, "class", "epos-jk-auskunft-links");
		__builder.AddAttribute(7, "role", "status");
		__builder.AddAttribute(8, "aria-label", Texte.JkAuskunft);
		if (auskunft is null)
		{
			// Noch kein Tag berührt: der Begrüßungssatz.
			__builder.OpenElement(9, "span");
			__builder.AddAttribute(10, "class", "epos-jk-auskunft-leer");
			__builder.AddContent(11, Texte.TextJkAuskunftLeer);
			__builder.CloseElement();
		}
		else
		{
			__builder.OpenElement(12, "strong");
			__builder.AddAttribute(13, "class", "epos-jk-auskunft-tag");
			__builder.AddContent(14, Tagtext(auskunft.Tag) + " · " + Tagtypname(auskunft.Art));
			__builder.CloseElement();
			// Die Beschriftung nach den Tagen kommt vom Endgebrauch.
			var werte = Tageswerte?.Invoke(_jkGroesse, auskunft);
			if (!string.IsNullOrEmpty(werte))
			{
				__builder.OpenElement(15, "span");
				__builder.AddAttribute(16, "class", "epos-jk-auskunft-werte");
				__builder.AddContent(17, werte);
				__builder.CloseElement();
			}
			__builder.OpenElement(18, "span");
			__builder.AddAttribute(19, "class", "epos-jk-auskunft-woher");
			// An empty source is shown with the grid text.
			__builder.AddContent(20, string.Format(CultureInfo.CurrentCulture, Texte.TextJkAuskunftWoher, string.IsNullOrEmpty(auskunft.Quelle) ? Texte.TextJkAuskunftRaster : auskunft.Quelle));
			__builder.CloseElement();
		}
		__builder.CloseElement();
		__builder.AddMarkupContent(21, "\n");
		__builder.OpenElement(22, "div");
		__builder.AddAttribute(23, "class", "epos-jk-auskunft-rechts");
		__builder.OpenElement(24, "span");
		__builder.AddAttribute(25, "class", "epos-jk-vorschau");
		__builder.AddAttribute(26, "data-ablaufziel", "vorschau");
		// A null value leaves the attribute out when the preview is not highlighted.
		__builder.AddAttribute(27, "data-hervor", VorschauHervor ? "ja" : null);
		// When both counts are zero, the empty text replaces the numbers.
		__builder.AddContent(28, tage == 0 && striche == 0 ? Texte.TextJkVorschauLeer : string.Format(CultureInfo.CurrentCulture, Texte.TextJkVorschau, tage, striche));
		__builder.CloseElement();
		__builder.AddMarkupContent(29, "\n");
		__builder.OpenElement(30, "button");
		__builder.AddAttribute(31, "type", "button");
		__builder.AddAttribute(32, "class", "epos-knopf epos-kond-zuruecknehmen epos-jk-zuruecknehmen");
		// aria-disabled is used instead of disabled so that the click still fires and the handler
		// can report the reason.
		__builder.AddAttribute(33, "aria-disabled", grund is null ? null : "true");
		__builder.AddAttribute(34, "title", grund ?? Texte.HinweisZuruecknehmen);
		__builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RueckmeldungZuruecknehmen));
		__builder.AddContent(36, Texte.KnopfZuruecknehmen);
		__builder.CloseElement();
		__builder.CloseElement();
		__builder.CloseElement();
	};

	/// <summary>Der Prüfanker einer Karte des Kalenders.</summary>
	public static string Kartenpruefanker(string karte) => "nutzung.kalender." + karte;

	/// <summary>
	/// Resolves the card's check anchor through Bearbeitung; the result may be null.
	/// </summary>
	private string? Kartenanker(string karte) => Bearbeitung.Anker(Kartenpruefanker(karte));
}
