/*
 * Drives the Blazor dialog group that edits the R744 cycle settings held in `Wirt.R744` on a
 * `WaermepumpeStammDaten` record. Field edits go through `Feld`, which writes the value, clears
 * the last message and hints, and raises `Geaendert`. `Erfassen`, `Entfernen` and `Anpassen`
 * create, clear or replace the record, and `TypkennfeldLaden` reports its result through
 * `KatalogGeaendert` instead. All computing and loading is delegated to the functions in `Gaben`;
 * while it is null, `Sichtbar` returns false and these actions return without change. The public
 * static helpers only format data, so they can also fill read-only sheets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using global::EPOS.UI.Bausteine;
using global::EPOS.UI.Dialoge.Erzeuger;
using global::EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// <c>R744-Gruppe</c> -- Eingabe der Vorgaben eines R744-Kreisprozesses (Block
/// Waermepumpendaten): Schalter <c>R744-Kreisprozess</c>, Zahlenfelder fuer
/// Approach, Pinch, Verdampfer, Ueberhitzung, Unterkuehlung, Druecke,
/// Wirkungsgrade und Nennpunkt, Auswahl der Systemvariante, Lesezeilen zu
/// Herkunft und Guete, eine Vorschautafel sowie die Schaltflaechen
/// <c>Erfassen</c>, <c>Anpassen</c>, <c>Typkennfeld</c> und <c>Entfernen</c>.
/// </summary>
public partial class WaermepumpeR744Gruppe : ComponentBase
{
    /// <summary>
    /// Status text from the last `Anpassen` or `TypkennfeldLaden`, with `_meldungFehler` recording
    /// whether it reports a failure; `Feld` and `Entfernen` clear the text.
    /// </summary>
    private string? _meldung;
    private bool _meldungFehler;
    /// <summary>
    /// Key of the inputs behind `_vorschau`; together they form a one-entry cache for `Vorschau`.
    /// </summary>
    private string? _vorschauSignatur;
    private WaermepumpeR744VorschauDaten? _vorschau;
    /// <summary>
    /// Hints from the last `Anpassen`, kept as an empty array rather than null so readers need no
    /// null check.
    /// </summary>
    private IReadOnlyList<string> _hinweise = Array.Empty<string>();

    /// <summary>Sammelkartei, an der die R744-Werte gelesen und geschrieben werden.</summary>
    [Parameter] public WaermepumpeStammDaten Wirt { get; set; } = new();

    /// <summary>Texttraeger der Gruppe.</summary>
    [Parameter] public WaermepumpeR744Texte Texte { get; set; } = new();

    /// <summary>
    /// Ob die Schalter aktiv und die Schaltflaechen sichtbar sind.
    /// </summary>
    [Parameter] public bool Bearbeitbar { get; set; } = true;

    /// <summary>Ereignis nach jeder Eingabe.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Ereignis nach dem erfolgreichen Laden eines Typkennfeldes.</summary>
    [Parameter] public EventCallback KatalogGeaendert { get; set; }

    /// <summary>
    /// Beistaende der Gruppe (Vorgaben, Vorschau, Anpassung, Typkennfeld);
    /// ohne sie ist die Gruppe nicht sichtbar.
    /// </summary>
    [Parameter] public WaermepumpeR744Gaben? Gaben { get; set; }

    /// <summary>
    /// Falls back to `WaermepumpeR744Vorgaben.Standard` when `Gaben` or its `Vorgaben` is null.
    /// </summary>
    private WaermepumpeR744Vorgaben V => Gaben?.Vorgaben ?? WaermepumpeR744Vorgaben.Standard;

    /// <summary>
    /// Null when `Gaben` or the delegate is missing or the delegate returns null; the heat pump
    /// type is the lookup key.
    /// </summary>
    private double? VerdampferVorgabe => Gaben?.VerdampferVorgabe?.Invoke(Wirt.Typ);

    public static bool IstR744Code(string code) => R744Gruppe.IstR744Code(code);

    /// <summary>
    /// A missing `Gaben` hides the group whatever the refrigerant is; a supplied `IstR744` delegate
    /// replaces the built-in code check.
    /// </summary>
    public static bool Sichtbar(WaermepumpeStammDaten d, WaermepumpeR744Gaben? gaben)
    {
        if (gaben is null)
        {
            return false;
        }
        var istR744 = gaben.IstR744;
        return istR744 is null ? IstR744Code(d.Kaeltemittel) : istR744(d.Kaeltemittel);
    }

    /// <summary>
    /// Without the delegate the cycle never counts as active; a null `R744` record is passed on as
    /// `false`, the same as a record with `Kreisprozess` off.
    /// </summary>
    public static bool KreisprozessWirksam(WaermepumpeStammDaten d, WaermepumpeR744Gaben? gaben)
    {
        var wirksam = gaben?.KreisprozessWirksam;
        if (wirksam is null)
        {
            return false;
        }
        return wirksam(d.Kaeltemittel, d.R744 is { Kreisprozess: true });
    }

    /// <summary>
    /// Parses the selected option value with the invariant culture; null, empty or non-numeric text
    /// falls back to the single-stage variant, e.g. "2" gives 2 and "" gives `V.SystemEinstufig`.
    /// </summary>
    private int Platz(string? text) =>
        int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var platz)
            ? platz
            : V.SystemEinstufig;

    /// <summary>
    /// A null index yields an empty string.
    /// </summary>
    private static string Platztext(int? w) => w?.ToString(CultureInfo.InvariantCulture) ?? "";

    /// <summary>
    /// Up to four decimals in the current culture, e.g. 0.123456 gives "0.1235" and 2.5 gives "2,5"
    /// under German culture.
    /// </summary>
    private static string Z(double v) => v.ToString("0.####", CultureInfo.CurrentCulture);

    /// <summary>
    /// Pairs each text with its position, so a list index becomes the option value that `Platz`
    /// parses back.
    /// </summary>
    private static IReadOnlyList<(int, string)> Eintraege(IReadOnlyList<string> texte) =>
        texte.Select((t, i) => (i, t)).ToList();

    private string? Hinweis() => Gaben?.Hinweis?.Invoke(Wirt);

    /// <summary>
    /// A null or out-of-range index yields an empty name instead of throwing.
    /// </summary>
    private string Variantenname(WaermepumpeR744Daten r) =>
        r.SystemvarianteIndex is int platz && platz >= 0 && platz < Texte.Systemvarianten.Count
            ? Texte.Systemvarianten[platz]
            : "";

    /// <summary>
    /// Adds each line only when its data is present: the origin needs an in-range index, and the
    /// volumetric line needs both lambda values.
    /// </summary>
    public static IReadOnlyList<string> Lesezeilen(WaermepumpeR744Daten r, WaermepumpeR744Texte t)
    {
        var zeilen = new List<string>();
        if (r.HerkunftIndex is int herkunft && herkunft >= 0 && herkunft < t.Herkuenfte.Count)
        {
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, t.Herkunft, t.Herkuenfte[herkunft]));
        }
        if (r.Guete is double guete)
        {
            zeilen.Add(string.Format(CultureInfo.CurrentCulture, t.Guete, guete.ToString("0.0##", CultureInfo.CurrentCulture)));
        }
        if (r.LambdaVA is double lambdaA && r.LambdaVB is double lambdaB)
        {
            zeilen.Add(string.Format(
                CultureInfo.CurrentCulture,
                t.LambdaV,
                lambdaA.ToString("0.###", CultureInfo.CurrentCulture),
                lambdaB.ToString("0.###", CultureInfo.CurrentCulture)));
        }
        return zeilen;
    }

    /// <summary>
    /// Null without the delegate; a count of zero or less gives the complete text, otherwise the
    /// missing count is put into `TypkennfeldFehlen`.
    /// </summary>
    private string? Typkennfeldzeile()
    {
        if (Gaben?.TypkennfeldFehlend is null)
        {
            return null;
        }
        var fehlend = Gaben.TypkennfeldFehlend();
        return fehlend <= 0
            ? Texte.TypkennfeldVoll
            : string.Format(CultureInfo.CurrentCulture, Texte.TypkennfeldFehlen, fehlend);
    }

    /// <summary>
    /// Vorschau auf COP und Heizleistung; neu gerechnet nur, wenn sich einer
    /// der eingehenden Werte geaendert hat.
    /// </summary>
    private WaermepumpeR744VorschauDaten? Vorschau(WaermepumpeR744Daten r)
    {
        if (Gaben?.Vorschau is null)
        {
            return null;
        }
        // The invariant culture keeps the key unchanged when the UI culture changes, and null
        // values become empty strings. Only the listed values trigger a new calculation, so a
        // change to, say, `Guete` alone reuses the old preview.
        var signatur = string.Join("|", new object?[]
        {
            r.Kreisprozess, r.Approach, r.Pinch, r.VerdampferGraedigkeit, r.Ueberhitzung,
            r.Unterkuehlung, r.HochdruckMax, r.EtaIsA, r.EtaIsB, r.DruckverhaeltnisMax,
            r.NennQuelle, r.NennVorlauf, r.NennRuecklauf, r.GuetegradMax, r.Variantenfaktor,
            r.LambdaVA, r.LambdaVB, Wirt.Nennleistung, Wirt.Typ, Wirt.Kaeltemittel,
            r.SystemvarianteIndex, r.EjektorWirkungsgrad, r.MitteldruckBar, r.MitteldruckMaxBar,
            r.EjektorNurTranskritisch,
        }.Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)));
        // On the first call `_vorschauSignatur` is still null, so the preview is always computed
        // once.
        if (signatur != _vorschauSignatur)
        {
            _vorschauSignatur = signatur;
            _vorschau = Gaben.Vorschau(Wirt);
        }
        return _vorschau;
    }

    /// <summary>
    /// Zelltext aus COP und Heizleistung; <c>*</c> markiert einen nicht
    /// erreichbaren, <c>°</c> einen Randpunkt.
    /// </summary>
    public static string Zelle(WaermepumpeR744Vorschauzelle z, out string titel, WaermepumpeR744Texte t)
    {
        // Example: COP 3.456, heat output 12.34 kW on an edge point gives "3.46 / 12.3 °"; a NaN
        // heat output drops the "/" part.
        var text = z.Cop.ToString("0.00", CultureInfo.CurrentCulture);
        if (!double.IsNaN(z.HeizleistungKw))
        {
            text = text + " / " + z.HeizleistungKw.ToString("0.0", CultureInfo.CurrentCulture);
        }
        if (z.NichtErreichbar)
        {
            text += " *";
        }
        if (z.Rand)
        {
            text += " °";
        }
        // The tooltip is filled only for unreachable points; edge points get none.
        titel = z.NichtErreichbar ? t.NichtErreichbar : "";
        return text;
    }

    public static IReadOnlyList<Stammblattwert> Werte(WaermepumpeR744Daten? r, WaermepumpeR744Texte t)
    {
        static string Zahl(double? v) => v?.ToString("0.####", CultureInfo.CurrentCulture) ?? "";

        static string L(IReadOnlyList<string> liste, int? i) =>
            i is int platz && platz >= 0 && platz < liste.Count ? liste[platz] : "";

        // Without data the sheet shows a single row of group label and "no data" text.
        if (r is null)
        {
            return new[] { new Stammblattwert(t.Gruppe, t.OhneDaten, "") };
        }

        var werte = new List<Stammblattwert>
        {
            new(t.Rechenweg, r.Kreisprozess ? t.RechenwegKreisprozess : t.RechenwegKennlinie, ""),
            new(t.LabelApproach, Zahl(r.Approach), t.EinheitK),
            new(t.LabelPinch, Zahl(r.Pinch), t.EinheitK),
            new(t.LabelVerdampfer, Zahl(r.VerdampferGraedigkeit), t.EinheitK),
            new(t.LabelUeberhitzung, Zahl(r.Ueberhitzung), t.EinheitK),
            new(t.LabelUnterkuehlung, Zahl(r.Unterkuehlung), t.EinheitK),
            new(t.LabelHochdruck, Zahl(r.HochdruckMax), t.EinheitBar),
            new(t.LabelDruckverhaeltnis, Zahl(r.DruckverhaeltnisMax), ""),
            new(t.LabelEtaIsA, Zahl(r.EtaIsA), ""),
            new(t.LabelEtaIsB, Zahl(r.EtaIsB), ""),
            new(t.LabelNennQuelle, Zahl(r.NennQuelle), t.EinheitGradC),
            new(t.LabelNennVorlauf, Zahl(r.NennVorlauf), t.EinheitGradC),
            new(t.LabelNennRuecklauf, Zahl(r.NennRuecklauf), t.EinheitGradC),
            new(t.LabelGuetegrad, Zahl(r.GuetegradMax), ""),
            new(t.LabelSystemvariante, L(t.Systemvarianten, r.SystemvarianteIndex), ""),
            new(t.LabelVariantenfaktor, Zahl(r.Variantenfaktor), ""),
        };
        // Ejector and medium-pressure rows appear only for variants that have the matching
        // component.
        if (R744Variantenplatz.MitEjektor(r.SystemvarianteIndex))
        {
            werte.Add(new Stammblattwert(t.LabelEjektorWirkungsgrad, Zahl(r.EjektorWirkungsgrad), ""));
            // A missing value is shown as yes, matching `GetValueOrDefault(true)`.
            werte.Add(new Stammblattwert(t.LabelEjektorNurTranskritisch, r.EjektorNurTranskritisch.GetValueOrDefault(true) ? t.Ja : t.Nein, ""));
        }
        if (R744Variantenplatz.MitParallelverdichter(r.SystemvarianteIndex))
        {
            werte.Add(new Stammblattwert(t.LabelMitteldruck, Zahl(r.MitteldruckBar), t.EinheitBar));
            werte.Add(new Stammblattwert(t.LabelMitteldruckMax, Zahl(r.MitteldruckMaxBar), t.EinheitBar));
        }
        return werte;
    }

    private Task Feld(Action schreiben)
    {
        // The write comes first so that `Geaendert` listeners already see the new value; message
        // and hints are cleared because they described the earlier state.
        schreiben();
        _meldung = null;
        _hinweise = Array.Empty<string>();
        return Geaendert.InvokeAsync();
    }

    private Task Erfassen()
    {
        // Replaces any existing record with a fresh one in cycle mode and single-stage variant.
        Wirt.R744 = new WaermepumpeR744Daten { Kreisprozess = true, SystemvarianteIndex = V.SystemEinstufig };
        // Undoes a pending removal from an earlier `Entfernen`.
        Wirt.R744Entfernen = false;
        return Geaendert.InvokeAsync();
    }

    private Task Entfernen()
    {
        Wirt.R744 = null;
        // The flag marks an explicit removal, which a plain null record could not tell apart from
        // "never entered".
        Wirt.R744Entfernen = true;
        _meldung = null;
        _hinweise = Array.Empty<string>();
        return Geaendert.InvokeAsync();
    }

    /// <summary>
    /// `Anpassen` has four outcomes: no delegate does nothing; a null result marks an error with no
    /// text; a result without `R744` shows its hints and message as an error; a full result
    /// replaces the record and reports success. Only the last raises `Geaendert`.
    /// </summary>
    private Task Anpassen()
    {
        if (Gaben?.Anpassen is null)
        {
            return Task.CompletedTask;
        }
        var anpassung = Gaben.Anpassen(Wirt);
        if (anpassung is null)
        {
            _hinweise = Array.Empty<string>();
            _meldung = null;
            _meldungFehler = true;
            return Task.CompletedTask;
        }
        var hinweise = new List<string>();
        // The nominal point line, when given, comes before the other hints.
        if (!string.IsNullOrEmpty(anpassung.Nennpunkt))
        {
            hinweise.Add(anpassung.Nennpunkt);
        }
        hinweise.AddRange(anpassung.Hinweise);
        _hinweise = hinweise;
        if (anpassung.R744 is null)
        {
            _meldung = anpassung.Meldung;
            _meldungFehler = true;
            return Task.CompletedTask;
        }
        Wirt.R744 = anpassung.R744;
        _meldung = string.Format(
            CultureInfo.CurrentCulture,
            Texte.AnpassenOk,
            anpassung.Punkte,
            anpassung.R744.Guete.GetValueOrDefault().ToString("0.0##", CultureInfo.CurrentCulture));
        _meldungFehler = false;
        return Geaendert.InvokeAsync();
    }

    private async Task TypkennfeldLaden()
    {
        if (Gaben?.TypkennfeldLaden is null)
        {
            return;
        }
        // The message is shown on success and on failure alike; only a successful load raises
        // `KatalogGeaendert`, and `Geaendert` is never raised here.
        var (geladen, meldung) = Gaben.TypkennfeldLaden();
        _meldung = meldung;
        _meldungFehler = !geladen;
        if (geladen)
        {
            await KatalogGeaendert.InvokeAsync();
        }
    }
}
