/*
 * Renders a refrigerant maintenance dialog by hand in BuildRenderTree: the catalogue table, a form
 * for the selected record, a save bar and a yes/no prompt. Edits land in _arbeit, which is always
 * a copy of a list row. Every input goes through Feld, which refuses changes while the dialog is
 * read-only and sets _geaendert. Saving, deleting and locking are done by the delegate parameters.
 * After each success the list is refreshed through Neuladen, the record is shown again by its id,
 * and _geschrieben is set; Geschlossen receives that flag. The same record is offered to the KI
 * layer through KaeltemittelKiSicht and KiMaskenhaken, which are registered in OnInitialized and
 * released in Dispose.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using KiKern;
using WindowsFormsApplication1;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Res = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>
/// Die Kältemittelmaske: die Liste der Kältemittel und der Stammsatz dazu.
///
/// Der Katalog wird beim Aufruf gegeben und nach einer Änderung frisch geholt,
/// damit die Liste stimmt. Schreiben tut die Maske selbst nicht: sie meldet
/// beim Verlassen, ob geschrieben wurde.
/// </summary>
public class KaeltemittelDialog : ComponentBase, System.IDisposable
{
	/// <summary>
	/// Makes sure the focus is set only once, even if firstRender is reported again.
	/// </summary>
	private bool _ersterAufbau = true;
	private ElementReference _wurzel;
	/// <summary>
	/// Set by the reference capture in BuildRenderTree. It is used with ?. because Zeigen already
	/// runs in OnInitialized, before any render.
	/// </summary>
	private SpeichernLeiste _leiste = null!;
	/// <summary>
	/// A local copy of the catalogue. Only Nachladen replaces it.
	/// </summary>
	private List<KaeltemittelZeile> _liste = new();
	/// <summary>
	/// Always a copy made by Zeigen, so edits do not reach the table rows until a save and reload.
	/// </summary>
	private KaeltemittelZeile _arbeit = new();
	/// <summary>
	/// True once a field has changed since the last Zeigen. It decides whether OK saves and whether
	/// the KI save does anything.
	/// </summary>
	private bool _geaendert;
	/// <summary>
	/// Stays true once any save, delete or lock change has succeeded, and is reported to
	/// Geschlossen.
	/// </summary>
	private bool _geschrieben;
	private string _meldung = "";
	private WarnStufe _meldungStufe = WarnStufe.Hinweis;
	/// <summary>
	/// A non-empty text means the prompt is open. _frageJa holds the action that runs on yes.
	/// </summary>
	private string _frage = "";
	private string _frageTitel = "";
	private Katalogschloss? _katalogschloss;
	/// <summary>
	/// Null for a record that has not been saved yet, so the lock has no row to act on.
	/// </summary>
	private Katalogfilterzeile? _schlossZeile;
	private System.Action? _frageJa;
	private KiMaskenanmeldung? _kiMaske;

	// --- Parameter ---

	[Parameter] public IReadOnlyList<KaeltemittelZeile> Zeilen { get; set; } = System.Array.Empty<KaeltemittelZeile>();
	/// <summary>Holt den Katalog frisch; ohne diese Angabe bleibt die Liste wie übergeben.</summary>
	[Parameter] public System.Func<IReadOnlyList<KaeltemittelZeile>>? Neuladen { get; set; }
	/// <summary>Der Prüfschritt: Fehlertext oder leer.</summary>
	[Parameter] public System.Func<KaeltemittelZeile, string>? Pruefen { get; set; }
	/// <summary>Ohne diese Angabe gibt es keinen Schreibknopf.</summary>
	[Parameter] public System.Func<KaeltemittelZeile, KaeltemittelAntwort>? Speichern { get; set; }
	/// <summary>Löscht den Satz; ohne diese Angabe gibt es keinen Löschknopf.</summary>
	[Parameter] public System.Func<int, KaeltemittelAntwort>? Loeschen { get; set; }
	/// <summary>Der Weg des Katalogschlosses.</summary>
	[Parameter] public Schlossweg? Schloss { get; set; }
	/// <summary>
	/// Disables New, Delete and the lock, and through NurLesen it also disables every field.
	/// </summary>
	[Parameter] public bool Lesemodus { get; set; }
	/// <summary>Die Auswahlsätze der Listenfelder.</summary>
	[Parameter] public IReadOnlyList<KaeltemittelWahl> Gruppen { get; set; } = System.Array.Empty<KaeltemittelWahl>();
	[Parameter] public IReadOnlyList<KaeltemittelWahl> Sicherheitsgruppen { get; set; } = System.Array.Empty<KaeltemittelWahl>();
	[Parameter] public IReadOnlyList<KaeltemittelWahl> PfasWerte { get; set; } = System.Array.Empty<KaeltemittelWahl>();
	[Parameter] public IReadOnlyList<KaeltemittelWahl> Statuswerte { get; set; } = System.Array.Empty<KaeltemittelWahl>();
	/// <summary>Der Schlüssel der Infotaste im Kopf.</summary>
	[Parameter] public string HilfeSchluessel { get; set; } = "Kaeltemittel.btn_Help";
	/// <summary>
	/// Receives _geschrieben when the dialog closes, whether by OK, Cancel, the cross or Escape.
	/// </summary>
	[Parameter] public EventCallback<bool> Geschlossen { get; set; }

	/// <summary>Der Satz vor Augen.</summary>
	public KaeltemittelZeile Arbeit => _arbeit;
	public string Meldung => _meldung;
	public string OffeneFrage => _frage;
	public bool Geschrieben => _geschrieben;

	/// <summary>Die Ja/Nein-Sätze.</summary>
	private IReadOnlyList<KaeltemittelWahl> SchalterWerte =>
		new[]
		{
			new KaeltemittelWahl("1", Res.KMT_JA),
			new KaeltemittelWahl("0", Res.KMT_NEIN),
		};

	/// <summary>Gesperrter Satz, Lesemodus oder kein Schreibweg: alles nur lesen.</summary>
	private bool NurLesen => _arbeit.Gesperrt || Lesemodus || Speichern == null;

	/// <summary>Die Verwendung zieht den Code fest.</summary>
	private bool CodeFest => _arbeit.Id > 0 && _arbeit.Verwendung > 0;

	/// <summary>
	/// Empty means deletion is allowed. The order of checks is: unsaved record, then locked, then
	/// in use. Example: a record with Id 5, not locked and Verwendung 3 gives the in-use text with
	/// its code and 3.
	/// </summary>
	private string LoeschGrund
	{
		get
		{
			if (_arbeit.Id <= 0)
				return Res.KMT_MSG_SATZ_FEHLT;
			if (_arbeit.Gesperrt)
				return Res.ADM_SCHLOSS_ERST_AUFHEBEN;
			return _arbeit.Verwendung > 0
				? string.Format(CultureInfo.CurrentCulture, Res.KMT_MSG_VERWENDET, _arbeit.Code, _arbeit.Verwendung)
				: "";
		}
	}

	/// <summary>
	/// A null Zeilen becomes an empty list. An empty catalogue shows a blank new record. KiSicht is
	/// passed as a factory, so the view is built only when first needed.
	/// </summary>
	protected override void OnInitialized()
	{
		_liste = new List<KaeltemittelZeile>(Zeilen ?? System.Array.Empty<KaeltemittelZeile>());
		Zeigen(_liste.FirstOrDefault() ?? new KaeltemittelZeile());
		_kiMaske = KiMaskenanmeldung.Fuer(
			"Kaeltemittel",
			() => KiSicht(), KiHaken());
	}

	/// <summary>
	/// Runs only for the first render while the flag is still set, then clears the flag before the
	/// await.
	/// </summary>
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (!firstRender || !_ersterAufbau)
			return;
		_ersterAufbau = false;
		// Der Fokus liegt auf der Maske, damit die Escape-Taste ankommt.
		await _wurzel.FocusAsync(true);
	}

	// ------------------------------------------------------------------
	// Aufbau
	// ------------------------------------------------------------------

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// tabindex -1 lets the div take the focus that is set in OnAfterRenderAsync, so its
		// keydown handler sees Escape.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "epos-dialog epos-kaeltemittel");
		builder.AddAttribute(2, "tabindex", "-1");
		builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
		builder.AddElementReferenceCapture(4, r => _wurzel = r);

		// Kopf mit Titel, Infotaste und Schließkreuz
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "epos-dialog-kopf");
		builder.OpenElement(7, "h1");
		builder.AddAttribute(8, "class", "epos-dialog-titel");
		builder.AddContent(9, Res.KMT_TITEL);
		builder.CloseElement();
		builder.OpenComponent<InfoKnopf>(10);
		builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
		builder.AddComponentParameter(12, "Dialogname", Res.KMT_TITEL);
		builder.CloseComponent();
		builder.OpenComponent<Schliesskreuz>(13);
		// The cross closes like Cancel: unsaved changes are dropped.
		builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, () => Beenden(false)));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(15, "p");
		builder.AddAttribute(16, "class", "epos-kontextzeile");
		builder.AddContent(17, Res.KMT_EINLEITUNG);
		builder.CloseElement();

		// A banner appears only while a message is set. Feld, Waehlen and Neu clear it.
		if (_meldung.Length > 0)
		{
			builder.OpenComponent<Warnbanner>(18);
			builder.AddComponentParameter(19, "Stufe", _meldungStufe);
			builder.AddComponentParameter(20, "Text", _meldung);
			builder.CloseComponent();
		}

		// Each helper gets its own region, so its sequence numbers start again at 0 without
		// clashing with the ones here.
		KontextleisteZeichnen(builder, 21);
		ListeZeichnen(builder, 22);

		builder.OpenElement(23, "h2");
		builder.AddAttribute(24, "class", "epos-formulargruppe-titel epos-kmt-satzkopf");
		// A saved record is titled by its code, and an unsaved one gets the new-record label.
		builder.AddContent(25, _arbeit.Id > 0 ? _arbeit.Code : Res.KMT_SATZ_NEU);
		if (_arbeit.Gesperrt)
		{
			builder.OpenComponent<Kennzeichen>(26);
			builder.AddComponentParameter(27, "Kurztext", Res.ADM_SCHLOSS_ERST_AUFHEBEN);
			builder.CloseComponent();
		}
		builder.CloseElement();

		builder.OpenComponent<Formularraster>(28);
		// The form is passed as a RenderFragment, so Formularraster decides where the fields go.
		builder.AddComponentParameter(29, "KindInhalt", (RenderFragment)FormularZeichnen);
		builder.CloseComponent();

		// Fundstellen, immer lesbar
		builder.OpenElement(30, "dl");
		// These two texts are always shown here as plain text. Lesetext puts a placeholder in for
		// blank values. Their input fields appear in the form only while it is writable.
		builder.AddAttribute(31, "class", "epos-kmt-fundstellen");
		builder.AddAttribute(32, "aria-label", Res.KMT_FUNDSTELLEN);
		builder.OpenElement(33, "dt");
		builder.AddContent(34, Res.KMT_SP_GWP_QUELLE);
		builder.CloseElement();
		builder.OpenElement(35, "dd");
		builder.AddAttribute(36, "class", "epos-kmt-gwp-quelle");
		builder.AddContent(37, Lesetext(_arbeit.GwpQuelle));
		builder.CloseElement();
		builder.OpenElement(38, "dt");
		builder.AddContent(39, Res.KMT_SP_QUELLE);
		builder.CloseElement();
		builder.OpenElement(40, "dd");
		builder.AddAttribute(41, "class", "epos-kmt-quelle");
		builder.AddContent(42, Lesetext(_arbeit.Quelle));
		builder.CloseElement();
		builder.CloseElement();

		// The usage line exists only for saved records: a count when the record is in use,
		// otherwise the unused text.
		if (_arbeit.Id > 0)
		{
			var verwendung = _arbeit.Verwendung > 0
				? string.Format(CultureInfo.CurrentCulture, Res.KMT_VERWENDUNG, _arbeit.Verwendung)
				: Res.KMT_UNBENUTZT;
			builder.OpenComponent<Herleitungszeile>(43);
			builder.AddComponentParameter(44, "Text", verwendung);
			builder.CloseComponent();
		}
		if (Lesemodus)
		{
			builder.OpenComponent<Herleitungszeile>(45);
			builder.AddComponentParameter(46, "Text", Res.KMT_LESEMODUS);
			builder.CloseComponent();
		}

		builder.OpenComponent<SpeichernLeiste>(47);
		// The save button appears only when a save delegate exists and the record is writable.
		builder.AddComponentParameter(48, "MitSpeichern", Speichern != null && !NurLesen);
		builder.AddComponentParameter(49, "SatzMarkiert", true);
		builder.AddComponentParameter(50, "Geaendert", _geaendert);
		// The bool returned by SpeichernKlick is ignored here. The save bar shows the outcome
		// through Gespeichert or Fehler.
		builder.AddComponentParameter(51, "Gespeichertwerden", EventCallback.Factory.Create(this, () => { SpeichernKlick(); }));
		builder.AddComponentParameter(52, "OkText", Res.ALLG_BTN_OK);
		builder.AddComponentParameter(53, "AbbrechenText", Res.ALLG_BTN_ABBRECHEN);
		// The bar's result goes to Beenden: true saves pending changes first, false discards them.
		builder.AddComponentParameter(54, "Ergebnis", EventCallback.Factory.Create<bool>(this, Beenden));
		builder.AddComponentReferenceCapture(55, r => _leiste = (SpeichernLeiste)r);
		builder.CloseComponent();

		builder.OpenComponent<Rueckfrage>(56);
		// The prompt is open while _frage is non-empty, and No is the default answer.
		builder.AddComponentParameter(57, "Offen", _frage.Length > 0);
		builder.AddComponentParameter(58, "Frage", _frage);
		builder.AddComponentParameter(59, "TitelText", _frageTitel);
		builder.AddComponentParameter(60, "VorgabeNein", true);
		builder.AddComponentParameter(61, "JaText", Res.ALLG_BTN_JA);
		builder.AddComponentParameter(62, "NeinText", Res.ALLG_BTN_NEIN);
		builder.AddComponentParameter(63, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
		builder.CloseComponent();

		builder.CloseElement();
	}

	/// <summary>Die Knöpfe Neu und Löschen mit dem Katalogschloss dazwischen.</summary>
	private void KontextleisteZeichnen(RenderTreeBuilder builder, int region)
	{
		builder.OpenRegion(region);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "epos-kontextleiste");
		// New appears only when a save delegate exists. It is disabled in Lesemodus but not for a
		// locked record, so a blank record can still be started.
		if (Speichern != null)
		{
			builder.OpenElement(2, "button");
			builder.AddAttribute(3, "type", "button");
			builder.AddAttribute(4, "class", "epos-knopf epos-kmt-neu");
			builder.AddAttribute(5, "disabled", Lesemodus);
			builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Neu));
			builder.AddContent(7, Res.KMT_NEU);
			builder.CloseElement();
		}

		// The lock gets the row of the shown record, or null for a new one. It is also told
		// whether unsaved changes exist.
		builder.OpenComponent<Katalogschloss>(8);
		builder.AddComponentParameter(9, "Weg", Schloss);
		builder.AddComponentParameter(10, "Zeile", _schlossZeile);
		builder.AddComponentParameter(11, "Ungespeichert", _geaendert);
		builder.AddComponentParameter(12, "NurLesen", Lesemodus);
		builder.AddComponentParameter(13, "JaText", Res.ALLG_BTN_JA);
		builder.AddComponentParameter(14, "NeinText", Res.ALLG_BTN_NEIN);
		builder.AddComponentParameter(15, "Geschaltet", EventCallback.Factory.Create<string>(this, BeiSchlossGeschaltet));
		builder.AddComponentParameter(16, "Abgelehnt", EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt));
		builder.AddComponentReferenceCapture(17, r => _katalogschloss = (Katalogschloss)r);
		builder.CloseComponent();

		if (Loeschen != null)
		{
			// The button is disabled only in Lesemodus. When a reason blocks deletion, it stays
			// clickable but is marked aria-disabled, shows the reason as its title, and a click
			// reports the reason.
			var grund = LoeschGrund;
			builder.OpenElement(18, "button");
			builder.AddAttribute(19, "type", "button");
			builder.AddAttribute(20, "class", "epos-knopf epos-kmt-loeschen");
			builder.AddAttribute(21, "disabled", Lesemodus);
			builder.AddAttribute(22, "aria-disabled", grund.Length > 0 ? "true" : null);
			builder.AddAttribute(23, "title", grund);
			builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoeschenFragen));
			builder.AddContent(25, Res.KMT_LOESCHEN);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>Die Tabelle der Kältemittel oder der Leerhinweis.</summary>
	private void ListeZeichnen(RenderTreeBuilder builder, int region)
	{
		builder.OpenRegion(region);
		// The region is closed before the early return so that opens and closes stay balanced.
		if (_liste.Count == 0)
		{
			builder.OpenElement(0, "p");
			builder.AddAttribute(1, "class", "epos-leerzustand");
			builder.AddContent(2, Res.KMT_LEER);
			builder.CloseElement();
			builder.CloseRegion();
			return;
		}

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "epos-raster-huelle");
		builder.OpenElement(5, "table");
		builder.AddAttribute(6, "class", "epos-raster epos-kmt-liste");

		builder.OpenElement(7, "thead");
		builder.OpenElement(8, "tr");
		// The header order must match the code cell followed by the eight cells in zellen.
		var koepfe = new[]
		{
			Res.KMT_SP_CODE, Res.KMT_SP_BEZEICHNUNG, Res.KMT_SP_GRUPPE, Res.KMT_SP_GWP, Res.KMT_SP_FGAS,
			Res.KMT_SP_NATUERLICH, Res.KMT_SP_SICHERHEIT, Res.KMT_SP_PFAS, Res.KMT_SP_STATUS,
		};
		foreach (var kopf in koepfe)
		{
			builder.OpenElement(9, "th");
			builder.AddContent(10, kopf);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(11, "tbody");
		foreach (var z in _liste)
		{
			// The selected row is found by comparing Ids with the record being edited.
			var gewaehlt = z.Id == _arbeit.Id;
			builder.OpenElement(12, "tr");
			builder.AddAttribute(13, "class", gewaehlt ? "epos-zeile--gewaehlt" : null);
			builder.AddAttribute(14, "aria-selected", gewaehlt ? "true" : "false");
			builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(z.Id)));
			// The key lets Blazor keep rows apart across reloads. Blazor throws if two rows share
			// an Id.
			builder.SetKey(z.Id);

			builder.OpenElement(16, "td");
			builder.AddAttribute(17, "class", "epos-kmt-code");
			builder.AddContent(18, z.Code);
			// A lock marker follows the code of a locked row.
			if (z.Gesperrt)
			{
				builder.OpenComponent<Kennzeichen>(19);
				builder.CloseComponent();
			}
			builder.CloseElement();

			// GWP is shown with up to three decimals in the current culture. Flags show as yes or
			// no, and as blank when null.
			var zellen = new[]
			{
				z.Bezeichnung, z.GruppeText, Zahl(z.Gwp), JaNein(z.FGas), JaNein(z.Natuerlich),
				z.Sicherheitsgruppe, z.PfasText, z.StatusText,
			};
			foreach (var zelle in zellen)
			{
				builder.OpenElement(20, "td");
				builder.AddContent(21, zelle);
				builder.CloseElement();
			}
			builder.CloseElement();
		}
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>Die Eingabefelder des Satzes.</summary>
	private void FormularZeichnen(RenderTreeBuilder builder)
	{
		// Code is limited to 20 characters. It is also read-only for a saved record that is in
		// use, as CodeFest decides.
		builder.OpenComponent<Textfeld>(0);
		builder.AddComponentParameter(1, "Bezeichnung", Res.KMT_SP_CODE);
		builder.AddComponentParameter(2, "Wert", _arbeit.Code);
		builder.AddComponentParameter(3, "Hoechstlaenge", (int?)20);
		builder.AddComponentParameter(4, "Kurz", true);
		builder.AddComponentParameter(5, "NurLesen", NurLesen || CodeFest);
		builder.AddComponentParameter(6, "WertChanged", EventCallback.Factory.Create<string>(this, w => Feld(z => z.Code = w ?? "")));
		builder.CloseComponent();

		builder.OpenComponent<Textfeld>(7);
		builder.AddComponentParameter(8, "Bezeichnung", Res.KMT_SP_BEZEICHNUNG);
		builder.AddComponentParameter(9, "Wert", _arbeit.Bezeichnung);
		builder.AddComponentParameter(10, "Hoechstlaenge", (int?)120);
		builder.AddComponentParameter(11, "NurLesen", NurLesen);
		builder.AddComponentParameter(12, "WertChanged", EventCallback.Factory.Create<string>(this, w => Feld(z => z.Bezeichnung = w ?? "")));
		builder.CloseComponent();

		// Each choice field gets its own region number, because the helper restarts at sequence 0.
		AuswahlfeldZeichnen(builder, 13, Res.KMT_SP_GRUPPE, Gruppen, _arbeit.Gruppe, (z, w) => z.Gruppe = w);

		builder.OpenComponent<Zahlenfeld>(14);
		builder.AddComponentParameter(15, "Bezeichnung", Res.KMT_SP_GWP);
		builder.AddComponentParameter(16, "Feldname", "gwp");
		// The number field does not accept GWP values below 0.
		builder.AddComponentParameter(17, "Min", (double?)0d);
		builder.AddComponentParameter(18, "Wert", _arbeit.Gwp);
		builder.AddComponentParameter(19, "Aktiv", !NurLesen);
		builder.AddComponentParameter(20, "WertChanged", EventCallback.Factory.Create<double?>(this, w => Feld(z => z.Gwp = w)));
		builder.CloseComponent();

		// The nullable flags are turned into "1"/"0" so they can use the same choice field with
		// SchalterWerte, and are turned back into bool? on change.
		AuswahlfeldZeichnen(builder, 21, Res.KMT_SP_FGAS, SchalterWerte, Schalter(_arbeit.FGas), (z, w) => z.FGas = Schalter(w));
		AuswahlfeldZeichnen(builder, 22, Res.KMT_SP_NATUERLICH, SchalterWerte, Schalter(_arbeit.Natuerlich), (z, w) => z.Natuerlich = Schalter(w));
		AuswahlfeldZeichnen(builder, 23, Res.KMT_SP_SICHERHEIT, Sicherheitsgruppen, _arbeit.Sicherheitsgruppe, (z, w) => z.Sicherheitsgruppe = w);
		AuswahlfeldZeichnen(builder, 24, Res.KMT_SP_PFAS, PfasWerte, _arbeit.PfasStatus, (z, w) => z.PfasStatus = w);
		AuswahlfeldZeichnen(builder, 25, Res.KMT_SP_STATUS, Statuswerte, _arbeit.Status, (z, w) => z.Status = w);

		builder.OpenComponent<Zahlenfeld>(26);
		builder.AddComponentParameter(27, "Bezeichnung", Res.KMT_SP_SORTIERUNG);
		builder.AddComponentParameter(28, "Feldname", "sortierung");
		builder.AddComponentParameter(29, "Nachkommastellen", (int?)0);
		builder.AddComponentParameter(30, "Wert", (double?)_arbeit.Sortierung);
		builder.AddComponentParameter(31, "Aktiv", !NurLesen);
		// The value is rounded with Math.Round's default midpoint rule, where 2.5 gives 2 and 4.6
		// gives 5. An empty field gives null.
		builder.AddComponentParameter(32, "WertChanged", EventCallback.Factory.Create<double?>(this,
			w => Feld(z => z.Sortierung = w.HasValue ? (int?)(int)System.Math.Round(w.Value) : null)));
		builder.CloseComponent();

		// The source fields can be edited only while the form is writable. Otherwise they show
		// only in the read-only list below.
		if (!NurLesen)
		{
			builder.OpenComponent<Textfeld>(33);
			builder.AddComponentParameter(34, "Bezeichnung", Res.KMT_SP_GWP_QUELLE);
			builder.AddComponentParameter(35, "Wert", _arbeit.GwpQuelle);
			builder.AddComponentParameter(36, "Hoechstlaenge", (int?)120);
			builder.AddComponentParameter(37, "WertChanged", EventCallback.Factory.Create<string>(this, w => Feld(z => z.GwpQuelle = w ?? "")));
			builder.CloseComponent();

			builder.OpenComponent<Textfeld>(38);
			builder.AddComponentParameter(39, "Bezeichnung", Res.KMT_SP_QUELLE);
			builder.AddComponentParameter(40, "Wert", _arbeit.Quelle);
			builder.AddComponentParameter(41, "Hoechstlaenge", (int?)120);
			builder.AddComponentParameter(42, "WertChanged", EventCallback.Factory.Create<string>(this, w => Feld(z => z.Quelle = w ?? "")));
			builder.CloseComponent();
		}
	}

	/// <summary>Ein Auswahlfeld über einem Wahlsatz; die Wahl geht über <see cref="Feld"/> in den Satz.</summary>
	private void AuswahlfeldZeichnen(RenderTreeBuilder builder, int region, string bezeichnung,
		IReadOnlyList<KaeltemittelWahl> menge, string wert, System.Action<KaeltemittelZeile, string> setzen)
	{
		builder.OpenRegion(region);
		builder.OpenComponent<Auswahlfeld>(0);
		builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
		// Slot 0 is always "unknown", so each entry's index is its position in the set plus 1.
		builder.AddComponentParameter(2, "Eintraege", Eintraege(menge));
		builder.AddComponentParameter(3, "Aktiv", !NurLesen);
		// A stored value that is not in the set, including "", selects slot 0.
		builder.AddComponentParameter(4, "Auswahl", (int?)Platz(menge, wert));
		// Slot 0, null or an index past the end turns into "" in the record.
		builder.AddComponentParameter(5, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => Feld(z => setzen(z, Wert(menge, i)))));
		builder.CloseComponent();
		builder.CloseRegion();
	}

	// ------------------------------------------------------------------
	// KI-Anmeldung
	// ------------------------------------------------------------------

	/// <summary>Das Bild der Maske für die KI, einmal gebaut.</summary>
	private KaeltemittelKiSicht? _kiSicht;

	public void Dispose() => _kiMaske?.Dispose();

	/// <summary>
	/// Built once and cached. Each delegate reads the fields at call time, so the cached view
	/// follows record changes. A new record reads as "". Text that is not an integer is ignored.
	/// ArbeitLesen gives null while read-only, so KI reads then return empty values.
	/// </summary>
	private KaeltemittelKiSicht KiSicht() => _kiSicht ??= new KaeltemittelKiSicht
	{
		SatzLesen = () => _arbeit.Id <= 0 ? "" : _arbeit.Id.ToString(CultureInfo.InvariantCulture),
		SatzSetzen = s =>
		{ if (int.TryParse(s, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) Waehlen(i); },
		SatzEintraege = () => KiMaskenanmeldung.Eintraege(_liste, z => z.Id.ToString(CultureInfo.InvariantCulture), z => z.Code),
		ArbeitLesen = () => NurLesen ? null : _arbeit,
		Setzen = Feld,
		Gruppen = () => Gruppen,
		Sicherheitsgruppen = () => Sicherheitsgruppen,
		PfasWerte = () => PfasWerte,
		Statuswerte = () => Statuswerte,
		Schalterwerte = () => SchalterWerte,
	};

	/// <summary>
	/// Auffrischen uses InvokeAsync so a re-render can be requested from outside the render
	/// context. Pruefen checks a copy, and Speichern wraps the synchronous save in a finished task.
	/// </summary>
	private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
	{
		Auffrischen = () => InvokeAsync(StateHasChanged),
		Schreibgeschuetzt = () => NurLesen,
		Schreibschutzgrund = () => Lesemodus ? Res.KMT_LESEMODUS : Res.ADM_SCHLOSS_ERST_AUFHEBEN,
		Pruefen = () => Pruefen?.Invoke(_arbeit.Kopie()) ?? "",
		Speichern = () => Task.FromResult(KiSpeichern()),
	};

	/// <summary>
	/// Returns Ok with 0 when there is nothing to save and 1 after a successful save. A failed save
	/// is rejected with the message that SpeichernKlick set.
	/// </summary>
	private KiErgebnis KiSpeichern()
	{
		if (Speichern == null)
			return KiErgebnis.Abgelehnt(Res.KI_AKTION_SPEICHERN_KEIN_WEG.Replace("{0}", Res.KMT_TITEL));
		if (NurLesen)
			return KiErgebnis.Abgelehnt(Res.ADM_SCHLOSS_ERST_AUFHEBEN);
		if (!_geaendert)
			return KiErgebnis.Ok(_arbeit.Code, null, 0);
		return SpeichernKlick() ? KiErgebnis.Ok(_arbeit.Code, null, 1) : KiErgebnis.Abgelehnt(_meldung);
	}

	// ------------------------------------------------------------------
	// Anzeige und Auswahlfelder
	// ------------------------------------------------------------------

	private static string Zahl(double? wert) =>
		wert?.ToString("0.###", CultureInfo.CurrentCulture) ?? "";

	/// <summary>
	/// Null shows as blank, not as No.
	/// </summary>
	private static string JaNein(bool? wert) =>
		wert == null ? "" : (wert.Value ? Res.KMT_JA : Res.KMT_NEIN);

	/// <summary>
	/// Null, empty or whitespace-only text is replaced by the no-entry placeholder.
	/// </summary>
	private static string Lesetext(string? text) =>
		string.IsNullOrWhiteSpace(text) ? Res.KMT_KEINE_ANGABE : text!;

	/// <summary>Sätze für die Leiste: Platz 0 bleibt fürs „unbekannt“.</summary>
	private static IReadOnlyList<(int Platz, string Text)> Eintraege(IReadOnlyList<KaeltemittelWahl> menge)
	{
		// Example: a set of A and B gives (0, unknown), (1, A), (2, B).
		var liste = new List<(int, string)> { (0, Res.KMT_UNBEKANNT) };
		for (var i = 0; i < menge.Count; i++)
			liste.Add((i + 1, menge[i].Text));
		return liste;
	}

	/// <summary>
	/// Compares ordinally and returns the 1-based slot, or 0 if the value is not found.
	/// </summary>
	private static int Platz(IReadOnlyList<KaeltemittelWahl> menge, string wert)
	{
		for (var i = 0; i < menge.Count; i++)
			if (string.Equals(menge[i].Wert, wert, System.StringComparison.Ordinal))
				return i + 1;
		return 0;
	}

	/// <summary>
	/// Example with two entries: slot 2 gives the second value, while 0, 3 or null give "".
	/// </summary>
	private static string Wert(IReadOnlyList<KaeltemittelWahl> menge, int? platz) =>
		platz is >= 1 and var i && i <= menge.Count ? menge[i - 1].Wert : "";

	/// <summary>
	/// Null gives "", true gives "1" and false gives "0". This is the inverse of the method below.
	/// </summary>
	private static string Schalter(bool? wert) => wert == null ? "" : (wert.Value ? "1" : "0");

	private static bool? Schalter(string wert) => wert switch
	{
		"1" => true,
		"0" => false,
		_ => null,
	};

	/// <summary>Jede Erfassung merkt die Änderung und räumt eine stehende Meldung und die Speichern-Anzeige weg.</summary>
	private void Feld(System.Action<KaeltemittelZeile> setzen)
	{
		// Read-only state silently drops the change. This covers form input and KI writes, which
		// both arrive here through Setzen.
		if (NurLesen)
			return;
		setzen(_arbeit);
		_geaendert = true;
		_meldung = "";
		_leiste?.Leeren();
	}

	// ------------------------------------------------------------------
	// Auswahl
	// ------------------------------------------------------------------

	private void Waehlen(int id)
	{
		// Ids not in the list are ignored. Selecting another record replaces _arbeit, so unsaved
		// edits are dropped without asking.
		if (_liste.FirstOrDefault(x => x.Id == id) is { } zeile)
		{
			Zeigen(zeile);
			_meldung = "";
		}
	}

	private void Neu()
	{
		// New is allowed only when saving is possible and the dialog is not in Lesemodus.
		if (Speichern == null || Lesemodus)
			return;
		Zeigen(new KaeltemittelZeile());
		_meldung = "";
	}

	private void Zeigen(KaeltemittelZeile z)
	{
		// Makes a copy so that edits never touch the list row. It resets the changed flag and the
		// save bar, but leaves the message to the callers.
		_arbeit = z.Kopie();
		_schlossZeile = z.Id > 0
			? new Katalogfilterzeile(z.Id, z.Code, null) { Geschuetzt = z.Gesperrt }
			: null;
		_geaendert = false;
		_leiste?.Leeren();
	}

	/// <summary>
	/// Without Neuladen the old list stays, so it does not show what was just saved. The record
	/// with the given id is shown, or else the first row, or else a blank record.
	/// </summary>
	private void Nachladen(int auswahl)
	{
		if (Neuladen != null)
			_liste = new List<KaeltemittelZeile>(Neuladen());
		var zeile = _liste.FirstOrDefault(x => x.Id == auswahl) ?? _liste.FirstOrDefault();
		Zeigen(zeile ?? new KaeltemittelZeile());
	}

	// ------------------------------------------------------------------
	// Speichern / Löschen / Beenden
	// ------------------------------------------------------------------

	private bool SpeichernKlick()
	{
		// Validates a copy. A null Pruefen or an empty result counts as valid. On success, the Id
		// from the answer selects the saved record after the reload, so a new record appears with
		// its assigned Id.
		if (Speichern == null || NurLesen)
			return false;
		var satz = _arbeit.Kopie();
		var fehler = Pruefen?.Invoke(satz);
		if (string.IsNullOrEmpty(fehler))
		{
			var antwort = Speichern(satz);
			if (antwort.Ok)
			{
				_geschrieben = true;
				Nachladen(antwort.Id);
				Melden(antwort.Meldung, WarnStufe.Hinweis);
				_leiste?.Gespeichert();
				return true;	// im Dialog bleiben
			}
			// A rejected save reports the delegate's message through the same warning path as a
			// validation error.
			fehler = antwort.Meldung;
		}
		Melden(fehler ?? "", WarnStufe.Warnung);
		_leiste?.Fehler();
		return false;
	}

	/// <summary>Mit Rückfrage; steht ein Grund dagegen, wird er gemeldet.</summary>
	private void LoeschenFragen()
	{
		// Id and code are captured before asking, because Nachladen replaces _arbeit before the
		// success message uses the code.
		if (Loeschen == null || Lesemodus)
			return;
		if (LoeschGrund.Length > 0)
		{
			Melden(LoeschGrund, WarnStufe.Hinweis);
			return;
		}
		var id = _arbeit.Id;
		var code = _arbeit.Code;
		Fragen(Res.KMT_TITEL,
			string.Format(CultureInfo.CurrentCulture, Res.KMT_FRAGE_LOESCHEN, code), () =>
			{
				var antwort = Loeschen(id);
				if (!antwort.Ok)
				{
					Melden(antwort.Meldung, WarnStufe.Warnung);
					return;
				}
				_geschrieben = true;
				// Reloading with 0 shows the first remaining row, or a blank record if the list is
				// empty.
				Nachladen(0);
				Melden(string.Format(CultureInfo.CurrentCulture, Res.KMT_GELOESCHT, code), WarnStufe.Hinweis);
			});
	}

	/// <summary>
	/// A lock change counts as written. Reloading the same id brings the new locked state into the
	/// form and the lock row.
	/// </summary>
	private void BeiSchlossGeschaltet(string status)
	{
		_geschrieben = true;
		Nachladen(_arbeit.Id);
		Melden(status ?? "", WarnStufe.Hinweis);
	}

	private void BeiSchlossAbgelehnt(string grund)
	{
		Melden(grund ?? "", WarnStufe.Warnung);
	}

	/// <summary>
	/// There is only one prompt slot, so a new question replaces any open one.
	/// </summary>
	private void Fragen(string titel, string frage, System.Action ja)
	{
		_frageTitel = titel;
		_frage = frage;
		_frageJa = ja;
	}

	private void FrageBeantwortet(bool? antwort)
	{
		// The action is taken and the prompt cleared before it runs. No or null runs nothing.
		var ja = _frageJa;
		_frage = "";
		_frageJa = null;
		if (antwort == true)
			ja?.Invoke();
	}

	/// <summary>
	/// Null text is stored as "", which hides the banner.
	/// </summary>
	private void Melden(string text, WarnStufe stufe)
	{
		_meldung = text ?? "";
		_meldungStufe = stufe;
	}

	/// <summary>Ohne OK wird verworfen; mit OK erst gespeichert, und misslingt das, bleibt man im Dialog.</summary>
	private async Task Beenden(bool ok)
	{
		// OK without changes closes at once. OK with changes closes only if the save succeeds.
		if (ok && _geaendert && !SpeichernKlick())
			return;
		await Geschlossen.InvokeAsync(_geschrieben);
	}

	/// <summary>
	/// Escape first closes this dialog's own prompt. It does nothing while the lock's question is
	/// open, and otherwise closes without saving.
	/// </summary>
	private async Task BeiTaste(KeyboardEventArgs e)
	{
		if (e.Key != "Escape")
			return;
		if (_frage.Length > 0)
		{
			_frage = "";
			_frageJa = null;
			return;
		}
		if (_katalogschloss?.FrageOffen == true)
			return;
		await Beenden(false);
	}
}
