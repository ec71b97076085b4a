/*
 * Edits a TarifParameter in a dialog. OnInitialized copies the tariff into private nullable form
 * fields, and BuildRenderTree draws those fields with callbacks that write each edit straight back
 * into them. The passed Tarif changes only when BeiErgebnis is called with ok true: it runs
 * Uebernehmen and RolleSchreiben, then calls the Speichern delegate. The Bhkw view adds the winter
 * months and the Bezug and Reststrom roles; every view edits the active flag, the start date and
 * the feed-in prices. The AI registration in OnInitialized reads and sets the same form fields
 * through KiSicht, so its changes also wait for saving.
 */
using System.Globalization;
using System.Text.Json.Nodes;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using EPOS.UI.Seiten.Simulation;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

public class TarifstrukturDialog : ComponentBase, IDisposable
{
	/**Der Tarif, den der Kunde ändert.*/
	[Parameter]
	public TarifParameter Tarif { get; set; } = new();

	/**Bestimmt den Titel und ob Bezug und Reststrom bearbeitet werden.*/
	[Parameter]
	public TarifSicht Sicht { get; set; }

	/**Hilfe-Schlüssel für den Infoknopf im Kopf.*/
	[Parameter]
	public string HilfeSchluessel { get; set; } = "Form_Tarifstruktur.btn_Help";

	/**Ausgeführt beim Bestätigen; true, wenn alles übernommen ist.*/
	[Parameter]
	public Func<bool>? Speichern { get; set; }

	/// <summary>
	/// Invoked with false on cancel, Escape or the close cross, and with true only after Speichern
	/// has returned true.
	/// </summary>
	[Parameter]
	public EventCallback<bool> Geschlossen { get; set; }

	/**Ohne Titel zeigt der Kopf weder Überschrift noch Schließkreuz.*/
	[Parameter]
	public bool TitelAnzeigen { get; set; } = true;

	/**Anzahl der Leistungsstufen; die letzte ist die Restmenge.*/
	private const int StufenAnzahl = 4;

	/// <summary>
	/// Supplies every label and message, and is also the source of the power model choices built in
	/// OnInitialized.
	/// </summary>
	private readonly TarifstrukturTexte _t = new();
	private ElementReference _wurzel;
	/// <summary>
	/// Together with firstRender, makes sure the root element is focused only once.
	/// </summary>
	private bool _ersterAufbau = true;

	/// <summary>
	/// Both roles depend on the same view, so in practice they are shown and written together.
	/// </summary>
	private bool MitRolleBezug => Sicht == TarifSicht.Bhkw;
	private bool MitRolleReststrom => Sicht == TarifSicht.Bhkw;

	/// <summary>
	/// Maps between stored power model values and the numbers used by the select field through
	/// TarifWahlen.NummerZu and WertZu.
	/// </summary>
	private IReadOnlyList<Steuerwahl> _leistungswahlen = [];
	private bool _aktiv;
	/// <summary>
	/// In these form fields null means an empty input, which saving treats differently from 0.
	/// </summary>
	private DateOnly? _gueltigAb = null;
	private int? _winterVon;
	private int? _winterBis;
	private double? _einspArbeit;
	private double? _einspGrund;
	private RollenFelder _bezug = new();
	private RollenFelder _rest = new();

	/**Was noch geprüft, aber nicht abgelehnt wird.*/
	private readonly List<string> _warnungen = [];
	/// <summary>
	/// Set on the first confirm that produced warnings; it stays set, so every later confirm saves
	/// despite warnings.
	/// </summary>
	private bool _warnungBestaetigt;
	/// <summary>
	/// An empty string means no error banner; each confirm resets it.
	/// </summary>
	private string _fehler = "";

	protected override void BuildRenderTree(RenderTreeBuilder b)
	{
		b.OpenElement(0, "div");
		b.AddAttribute(1, "class", "epos-dialog");
		// tabindex -1 lets the div take focus from FocusAsync and receive the keydown events that
		// BeiTaste turns into Escape handling.
		b.AddAttribute(2, "tabindex", "-1");
		b.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
		b.AddElementReferenceCapture(4, r => _wurzel = r);

		b.OpenElement(5, "div");
		b.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
		if (TitelAnzeigen)
		{
			b.OpenElement(7, "h1");
			b.AddAttribute(8, "class", "epos-dialog-titel");
			b.AddContent(9, _t.Titel(Sicht));
			b.CloseElement();
		}
		b.OpenComponent<InfoKnopf>(10);
		b.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
		b.CloseComponent();
		if (TitelAnzeigen)
		{
			b.OpenComponent<Schliesskreuz>(12);
			// The close cross cancels just like the cancel button: nothing is written to Tarif.
			b.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, () => BeiErgebnis(false)));
			b.CloseComponent();
		}
		b.CloseElement();

		b.OpenComponent<Formularraster>(14);
		b.AddAttribute(15, "KindInhalt", (RenderFragment)(k =>
		{
			k.OpenComponent<Schalter>(0);
			k.AddComponentParameter(1, "Bezeichnung", _t.Aktiv);
			k.AddComponentParameter(2, "Wert", _aktiv);
			k.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<bool>(this, w => _aktiv = w));
			k.CloseComponent();
			k.OpenComponent<Datumsfeld>(4);
			k.AddComponentParameter(5, "Bezeichnung", _t.GueltigAb);
			k.AddComponentParameter(6, "Wert", _gueltigAb);
			k.AddComponentParameter(7, "WertChanged", EventCallback.Factory.Create<DateOnly?>(this, w => _gueltigAb = w));
			k.CloseComponent();
		}));
		b.CloseComponent();

		b.OpenComponent<Herleitungszeile>(16);
		b.AddComponentParameter(17, "Text", _t.SichtHinweis);
		b.CloseComponent();

		// The winter-month inputs only appear in the Bhkw view and accept months 1 to 12.
		if (MitRolleBezug || MitRolleReststrom)
		{
			b.OpenComponent<Gruppenkopf>(18);
			b.AddComponentParameter(19, "Titel", _t.GZeitzonen);
			b.AddComponentParameter(20, "Symbol", "🕑");
			b.AddAttribute(21, "KindInhalt", (RenderFragment)(g =>
			{
				g.OpenComponent<Formularraster>(0);
				g.AddAttribute(1, "KindInhalt", (RenderFragment)(k =>
				{
					k.OpenComponent<Ganzzahlfeld>(0);
					k.AddComponentParameter(1, "Bezeichnung", _t.WinterVon);
					k.AddComponentParameter(2, "Min", (int?)1);
					k.AddComponentParameter(3, "Max", (int?)12);
					k.AddComponentParameter(4, "Wert", _winterVon);
					k.AddComponentParameter(5, "WertChanged", EventCallback.Factory.Create<int?>(this, w => _winterVon = w));
					k.CloseComponent();
					k.OpenComponent<Ganzzahlfeld>(6);
					k.AddComponentParameter(7, "Bezeichnung", _t.WinterBis);
					k.AddComponentParameter(8, "Min", (int?)1);
					k.AddComponentParameter(9, "Max", (int?)12);
					k.AddComponentParameter(10, "Wert", _winterBis);
					k.AddComponentParameter(11, "WertChanged", EventCallback.Factory.Create<int?>(this, w => _winterBis = w));
					k.CloseComponent();
				}));
				g.CloseComponent();
			}));
			b.CloseComponent();
		}

		b.OpenComponent<Gruppenkopf>(22);
		b.AddComponentParameter(23, "Titel", _t.GRollen);
		b.AddComponentParameter(24, "Symbol", "⇄");
		b.AddAttribute(25, "KindInhalt", (RenderFragment)(g =>
		{
			g.OpenComponent<Formularraster>(0);
			g.AddAttribute(1, "KindInhalt", (RenderFragment)(k =>
			{
				if (MitRolleBezug)
					k.AddContent(0, RollenBlock(_t.RolleBezug, _bezug));
				if (MitRolleReststrom)
					k.AddContent(1, RollenBlock(_t.RolleReststrom, _rest));
				k.OpenComponent<Formulargruppe>(2);
				k.AddComponentParameter(3, "Titel", _t.GEinspeisung);
				k.AddAttribute(4, "KindInhalt", (RenderFragment)(e =>
				{
					// The feed-in price allows 0 to 5 with four decimals; the base price allows 0
					// to 1,000,000 with two.
					ZahlenfeldEinfuegen(e, 0, _t.Einspeisepreis, _einspArbeit, w => _einspArbeit = w, 5, 4);
					ZahlenfeldEinfuegen(e, 1, _t.Grundpreis, _einspGrund, w => _einspGrund = w, 1000000, 2);
				}));
				k.CloseComponent();
			}));
			g.CloseComponent();
			if (MitRolleBezug || MitRolleReststrom)
			{
				g.OpenComponent<Herleitungszeile>(2);
				g.AddComponentParameter(3, "Text", _t.StaffelHinweis);
				g.CloseComponent();
			}
		}));
		b.CloseComponent();

		// All warning banners reuse sequence 26 because they come from one loop position.
		foreach (var warnung in _warnungen)
		{
			b.OpenComponent<Warnbanner>(26);
			b.AddComponentParameter(27, "Stufe", WarnStufe.Warnung);
			b.AddComponentParameter(28, "Text", warnung);
			b.CloseComponent();
		}
		if (!string.IsNullOrEmpty(_fehler))
		{
			b.OpenComponent<Warnbanner>(29);
			b.AddComponentParameter(30, "Stufe", WarnStufe.Fehler);
			b.AddComponentParameter(31, "Text", _fehler);
			b.CloseComponent();
		}

		b.OpenComponent<SpeichernLeiste>(32);
		b.AddComponentParameter(33, "OkText", _t.BtnSpeichern);
		b.AddComponentParameter(34, "AbbrechenText", _t.BtnAbbrechen);
		// The bar reports true for save and false for cancel; both go to BeiErgebnis.
		b.AddComponentParameter(35, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
		b.CloseComponent();
		b.CloseElement();
	}

	protected override void OnInitialized()
	{
		// Must run before RolleLesen, because RolleLesen converts each stored power model into a
		// number by looking it up in this list.
		_leistungswahlen = TarifWahlen.Leistungsmodell(_t);
		// Registers the form under the name Form_Tarifstruktur, passing the KiSicht factory and a
		// hook that rerenders the dialog.
		_kiMaske = KiMaskenanmeldung.Fuer<TarifstrukturKiSicht>(
			"Form_Tarifstruktur", KiSicht, KiHaken());
		// A null Tarif is read as a default tariff; the parameter itself is only replaced later,
		// in Uebernehmen.
		var t = Tarif ?? new TarifParameter();
		_aktiv = t.Aktiv;
		// Only the date part is kept, so a stored time of day comes back as midnight after saving.
		_gueltigAb = t.GueltigAb.HasValue ? DateOnly.FromDateTime(t.GueltigAb.Value) : null;
		_winterVon = t.WinterVonMonat;
		_winterBis = t.WinterBisMonat;
		_bezug = RolleLesen(t.Bezug);
		_rest = RolleLesen(t.Reststrom);
		_einspArbeit = t.Einspeisung.ArbeitspreisEurKWh;
		_einspGrund = t.Einspeisung.GrundpreisEurJahr;
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender && _ersterAufbau)
		{
			_ersterAufbau = false;
			await _wurzel.FocusAsync();
		}
	}

	/**Die Eingabefelder einer Tarifrolle mit ihren Leistungsstufen.*/
	private sealed class RollenFelder
	{
		/// <summary>
		/// Nullable so that an empty input stays distinguishable from 0.
		/// </summary>
		public double? Arbeit, Grund, Monat;
		public int? ModellNr;
		/// <summary>
		/// Always StufenAnzahl entries, however many tiers the role actually stores.
		/// </summary>
		public readonly double?[] Grenze = new double?[StufenAnzahl];
		public readonly double?[] Sommer = new double?[StufenAnzahl];
		public readonly double?[] Winter = new double?[StufenAnzahl];
	}

	private RollenFelder RolleLesen(TarifRolle r)
	{
		var f = new RollenFelder();
		f.Arbeit = r.ArbeitspreisEurKWh;
		f.Grund = r.GrundpreisEurJahr;
		f.Monat = r.MonatspreisEurKWMonat;
		f.ModellNr = TarifWahlen.NummerZu(_leistungswahlen, r.Leistungsmodell);
		for (var i = 0; i < StufenAnzahl; i++)
		{
			// A role with two stored tiers fills indexes 0 and 1 from Stufen and indexes 2 and 3
			// from new LeistungsStufe instances.
			var s = i < r.Stufen.Count ? r.Stufen[i] : new LeistungsStufe();
			f.Grenze[i] = s.ObergrenzeKW;
			f.Sommer[i] = s.PreisSommer;
			f.Winter[i] = s.PreisWinter;
		}
		return f;
	}

	/// <summary>
	/// The returned fragment captures f itself, so every field callback writes into _bezug or _rest
	/// in place.
	/// </summary>
	private RenderFragment RollenBlock(string titel, RollenFelder f) => g =>
	{
		g.OpenComponent<Formulargruppe>(0);
		g.AddComponentParameter(1, "Titel", titel);
		g.AddAttribute(2, "KindInhalt", (RenderFragment)(k =>
		{
			ZahlenfeldEinfuegen(k, 0, _t.Arbeitspreis, f.Arbeit, w => f.Arbeit = w, 5, 4);
			ZahlenfeldEinfuegen(k, 1, _t.Grundpreis, f.Grund, w => f.Grund = w, 1000000, 2);
			k.OpenComponent<Auswahlfeld>(2);
			k.AddComponentParameter(3, "Bezeichnung", _t.Leistungsmodell);
			k.AddComponentParameter(4, "Eintraege", TarifWahlen.Eintraege(_leistungswahlen));
			k.AddComponentParameter(5, "Auswahl", f.ModellNr);
			k.AddComponentParameter(6, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, n => f.ModellNr = n));
			k.CloseComponent();
			ZahlenfeldEinfuegen(k, 7, _t.Monatspreis, f.Monat, w => f.Monat = w, 1000, 3);
			// je Stufe die drei Größen untereinander
			for (var n = 0; n < StufenAnzahl; n++)
			{
				// The copy gives each callback its own index; capturing the shared for-loop
				// variable would leave every callback with n equal to 4, which is past the array
				// end.
				var nr = n;
				// Sequences 8, 9 and 10 repeat for every tier; the region opened in
				// ZahlenfeldEinfuegen keeps the repeats apart.
				ZahlenfeldEinfuegen(k, 8, Stufenfeld(nr, _t.SpObergrenze), f.Grenze[nr], w => f.Grenze[nr] = w, 1000000, 0);
				ZahlenfeldEinfuegen(k, 9, Stufenfeld(nr, _t.SpSommer), f.Sommer[nr], w => f.Sommer[nr] = w, 10000, 2);
				ZahlenfeldEinfuegen(k, 10, Stufenfeld(nr, _t.SpWinter), f.Winter[nr], w => f.Winter[nr] = w, 10000, 2);
			}
		}));
		g.CloseComponent();
	};

	/**Ein Zahlenfeld ab 0 mit Obergrenze und Nachkommastellen.*/
	private void ZahlenfeldEinfuegen(RenderTreeBuilder b, int seq, string bezeichnung, double? wert,
		Action<double?> setzen, double max, int stellen)
	{
		// The region gives each field its own sequence space, so the inner numbers 0 to 6 never
		// collide with the caller's numbers.
		b.OpenRegion(seq);
		b.OpenComponent<Zahlenfeld>(0);
		b.AddComponentParameter(1, "Bezeichnung", bezeichnung);
		b.AddComponentParameter(2, "Wert", wert);
		b.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<double?>(this, setzen));
		// Every number field starts at 0; only the upper bound and the number of decimals vary.
		b.AddComponentParameter(4, "Min", (double?)0d);
		b.AddComponentParameter(5, "Max", (double?)max);
		b.AddComponentParameter(6, "Nachkommastellen", (int?)stellen);
		b.CloseComponent();
		b.CloseRegion();
	}

	/**„Stufe 1 — Obergrenze"; die letzte Stufe ist die Restmenge.*/
	private string Stufenfeld(int index, string spalte) =>
		string.Format(index == StufenAnzahl - 1 ? _t.StufeRest : _t.Stufe, index + 1) +
		" — " + spalte;

	/**Beim zweiten Bestätigen wird trotz Warnung übernommen.*/
	private async Task BeiErgebnis(bool ok)
	{
		// Cancel closes the dialog without touching Tarif.
		if (!ok)
		{
			await Geschlossen.InvokeAsync(false);
			return;
		}
		// Cleared first, so messages from an earlier attempt disappear before the checks run
		// again.
		_fehler = "";
		_warnungen.Clear();
		// Warns only when the tariff is active, the roles are shown and both roles lack a working
		// price.
		if (_aktiv && MitRolleBezug && MitRolleReststrom && _bezug.Arbeit is null && _rest.Arbeit is null)
			_warnungen.Add(_t.MsgOhneArbeitspreis);
		// The first confirm with warnings only shows the banners and returns; the next confirm
		// passes this check because the flag is now set.
		if (_warnungen.Count > 0 && !_warnungBestaetigt)
		{
			_warnungBestaetigt = true;
			return;
		}
		// Writes the form into Tarif before Speichern runs, so Speichern sees the edited values;
		// if it is missing or returns false, the dialog stays open and shows the save error.
		Uebernehmen();
		if (Speichern is null || !Speichern())
		{
			_fehler = _t.MsgSpeicherfehler;
			return;
		}
		await Geschlossen.InvokeAsync(true);
	}

	private void Uebernehmen()
	{
		// When Tarif is null, the new tariff is stored in the parameter property, so Speichern can
		// find it there.
		var t = Tarif ??= new TarifParameter();
		t.Aktiv = _aktiv;
		// Every save sets the mode to ROLLEN, whatever mode the tariff had before.
		t.Modus = "ROLLEN";
		t.GueltigAb = _gueltigAb?.ToDateTime(TimeOnly.MinValue);
		if (MitRolleBezug || MitRolleReststrom)
		{
			// An empty month field keeps the stored month instead of clearing it.
			t.WinterVonMonat = Wert(_winterVon, t.WinterVonMonat);
			t.WinterBisMonat = Wert(_winterBis, t.WinterBisMonat);
		}
		if (MitRolleBezug) RolleSchreiben(_bezug, t.Bezug);
		if (MitRolleReststrom) RolleSchreiben(_rest, t.Reststrom);
		// The feed-in working price is nullable and copied as is, so an empty field clears it; the
		// base price instead falls back to its stored value.
		t.Einspeisung.ArbeitspreisEurKWh = _einspArbeit;
		t.Einspeisung.GrundpreisEurJahr = Wert(_einspGrund, t.Einspeisung.GrundpreisEurJahr);
	}

	private void RolleSchreiben(RollenFelder f, TarifRolle r)
	{
		// The working price is copied as is, so an empty field clears it; the other prices keep
		// their stored values when empty.
		r.ArbeitspreisEurKWh = f.Arbeit;
		r.GrundpreisEurJahr = Wert(f.Grund, r.GrundpreisEurJahr);
		r.MonatspreisEurKWMonat = Wert(f.Monat, r.MonatspreisEurKWMonat);
		// A null ModellNr is passed to WertZu unchanged; the stored value is whatever WertZu
		// returns for it.
		r.Leistungsmodell = TarifWahlen.WertZu(_leistungswahlen, f.ModellNr);
		// Tiers beyond r.Stufen.Count were shown with blank defaults (0) by RolleLesen. They are
		// added to the role up to the last row with a value other than 0.
		for (var i = r.Stufen.Count; i < StufenAnzahl; i++)
			if ((f.Grenze[i] ?? 0) != 0 || (f.Sommer[i] ?? 0) != 0 || (f.Winter[i] ?? 0) != 0)
				while (r.Stufen.Count <= i) r.Stufen.Add(new LeistungsStufe());
		// Only tiers that exist after the step above are updated, and a blank field keeps the
		// tier's stored value.
		for (var i = 0; i < StufenAnzahl && i < r.Stufen.Count; i++)
		{
			r.Stufen[i].ObergrenzeKW = Wert(f.Grenze[i], r.Stufen[i].ObergrenzeKW);
			r.Stufen[i].PreisSommer = Wert(f.Sommer[i], r.Stufen[i].PreisSommer);
			r.Stufen[i].PreisWinter = Wert(f.Winter[i], r.Stufen[i].PreisWinter);
		}
	}

	/// <summary>
	/// Returns the stored value when the field is empty: a null field with a fallback of 12.5 gives
	/// 12.5, while a field of 0 gives 0.
	/// </summary>
	private static double Wert(double? feld, double rueckfall) => feld ?? rueckfall;
	private static int Wert(int? feld, int rueckfall) => feld ?? rueckfall;

	/**Escape wirkt wie Abbrechen, ohne Nachfrage.*/
	private Task BeiTaste(KeyboardEventArgs e) =>
		e.Key == "Escape" ? BeiErgebnis(false) : Task.CompletedTask;

	// ----------------------------------------------------------- KI-Sicht

	/** Was die KI setzt, landet in den Formularfeldern und wird erst beim
	    Speichern in das Tarif-Objekt übernommen. */
	private TarifstrukturKiSicht? _kiSicht;
	/// <summary>
	/// Created in OnInitialized and released in Dispose.
	/// </summary>
	private KiMaskenanmeldung? _kiMaske;

	/** Die Formularfelder für die KI; das Datum als Text. */
	private TarifstrukturKiSicht KiSicht() => _kiSicht ??= new TarifstrukturKiSicht
	{
		AktivLesen = () => _aktiv,
		AktivSetzen = w => _aktiv = w,
		LeistungsmodellEintraege = () => KiMaskenanmeldung.Eintraege(_leistungswahlen, z => z.Wert, z => z.Text),
		GueltigAbLesen = () => _gueltigAb?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? "",
		GueltigAbSetzen = w => _gueltigAb = Tag(w),
		WinterVonLesen = () => _winterVon,
		WinterVonSetzen = w => _winterVon = w,
		WinterBisLesen = () => _winterBis,
		WinterBisSetzen = w => _winterBis = w,
		BezugArbeitLesen = () => _bezug.Arbeit,
		BezugArbeitSetzen = w => _bezug.Arbeit = w,
		BezugGrundLesen = () => _bezug.Grund,
		BezugGrundSetzen = w => _bezug.Grund = w,
		BezugMonatLesen = () => _bezug.Monat,
		BezugMonatSetzen = w => _bezug.Monat = w,
		BezugModellLesen = () => TarifWahlen.WertZu(_leistungswahlen, _bezug.ModellNr),
		BezugModellSetzen = w => _bezug.ModellNr = TarifWahlen.NummerZu(_leistungswahlen, w),
		RestArbeitLesen = () => _rest.Arbeit,
		RestArbeitSetzen = w => _rest.Arbeit = w,
		RestGrundLesen = () => _rest.Grund,
		RestGrundSetzen = w => _rest.Grund = w,
		RestMonatLesen = () => _rest.Monat,
		RestMonatSetzen = w => _rest.Monat = w,
		RestModellLesen = () => TarifWahlen.WertZu(_leistungswahlen, _rest.ModellNr),
		RestModellSetzen = w => _rest.ModellNr = TarifWahlen.NummerZu(_leistungswahlen, w),
		EinspArbeitLesen = () => _einspArbeit,
		EinspArbeitSetzen = w => _einspArbeit = w,
		EinspGrundLesen = () => _einspGrund,
		EinspGrundSetzen = w => _einspGrund = w,
	};

	/** Das Datum wird invariant oder in der aktuellen Kultur gelesen; Leeres
	    oder Ungültiges ist nicht belegt. */
	private static DateOnly? Tag(string wert)
	{
		// Empty or whitespace-only text clears the date.
		if (string.IsNullOrWhiteSpace(wert)) return null;
		// The invariant culture is tried first, so the yyyy-MM-dd text that GueltigAbLesen
		// produces reads back unchanged; if the current culture also fails, the result is null and
		// the date field is cleared.
		return DateOnly.TryParse(wert, CultureInfo.InvariantCulture, out var t)
			|| DateOnly.TryParse(wert, CultureInfo.CurrentCulture, out t) ? t : null;
	}

	/// <summary>
	/// Refreshes the form through InvokeAsync, so values set through KiSicht appear in the inputs.
	/// </summary>
	private KiMaskenhaken KiHaken() => new()
	{
		Auffrischen = () => InvokeAsync(StateHasChanged),
	};

	/// <summary>
	/// Releases the AI registration; nothing happens if OnInitialized never created it.
	/// </summary>
	public void Dispose() => _kiMaske?.Dispose();
}
