/*
 * Connects the buffer-sizing page to an external assistant and renders its class, loader and
 * result sections. KiSicht builds one object of lambdas that read and write the page's input model
 * through string keys. Writes go through Schalten, Zahl or LadefensterSetzen; values outside the
 * allowed lists are dropped. The render fragments use RenderTreeBuilder with fixed sequence
 * numbers and read D, _eingabe and Grundklasse while they render. Kurvenmodell keeps the last
 * curve model in _kurvenmodell, keyed by the identity of the point list it was built from.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Pufferspeicher;

public partial class PufferAuslegungSeite : ComponentBase, IDisposable
{
    /// <summary>
    /// Built once and cached in _kiSicht by ??=. Each lambda captures this and reads _eingabe when
    /// it is called, not when it is built, so the shared instance always sees the current inputs.
    /// Any key that no switch arm matches falls through to the process class or to
    /// DeckungszielProzent.
    /// </summary>
    private PufferAuslegungKiSicht KiSicht() => _kiSicht ??= new PufferAuslegungKiSicht
    {
        KlasseLesen = feld => feld switch
        {
            "heizung" => _eingabe.KlasseHeizung,
            "brauchwasser" => _eingabe.KlasseBrauchwasser,
            _ => _eingabe.KlasseProzess,
        },
        KlasseSetzen = (feld, wert) => Schalten(() =>
        {
            // This mirrors KlasseLesen: any key other than "heizung" or "brauchwasser" writes
            // KlasseProzess.
            if (feld == "heizung") _eingabe.KlasseHeizung = wert;
            else if (feld == "brauchwasser") _eingabe.KlasseBrauchwasser = wert;
            else _eingabe.KlasseProzess = wert;
        }),
        VorlageLesen = () => _eingabe.Vorlage,
        VorlageSetzen = wert =>
        {
            // Only keys found in D.Vorlagen are passed on. Any other value is ignored and nothing
            // is reported back.
            if (D.Vorlagen.Any(v => v.Schluessel == wert)) VorlageWaehlen(wert);
        },
        VorlageEintraege = () => KiMaskenanmeldung.Eintraege(D.Vorlagen, v => v.Schluessel, v => v.Titel + " " + v.Untertitel),
        GeregeltLesen = () => _eingabe.WpGeregelt,
        GeregeltSetzen = w => Schalten(() => _eingabe.WpGeregelt = w),
        ZweiterzeugerFreiLesen = () => _eingabe.ZweiterzeugerFrei,
        ZweiterzeugerFreiSetzen = w => Schalten(() => _eingabe.ZweiterzeugerFrei = w),
        UebergabeartLesen = () => _eingabe.Uebergabeart ?? "",
        UebergabeartSetzen = wert =>
        {
            // Null is treated as "" both in the membership check and in the stored value, so the
            // check and the stored value always agree.
            if (D.Uebergabearten.Any(u => u.Wert == (wert ?? "")))
                Schalten(() => _eingabe.Uebergabeart = wert ?? "");
        },
        UebergabeartEintraege = () => KiMaskenanmeldung.Eintraege(D.Uebergabearten, u => u.Wert, u => u.Text),
        SperrprofilLesen = () => _eingabe.Sperrprofil,
        SperrprofilSetzen = wert =>
        {
            // Profiles outside PufferSperrprofilWert.Alle are ignored.
            if (PufferSperrprofilWert.Alle.Contains(wert)) Schalten(() => _eingabe.Sperrprofil = wert);
        },
        SperrprofilEintraege = () => KiMaskenanmeldung.Eintraege(PufferSperrprofilWert.Alle, p => p, p => Texte.SperrprofilText(p)),
        KlassenwahlLesen = () => D.KlasseGewaehlt ?? "",
        KlassenwahlSetzen = wert =>
        {
            // A choice is applied only when the class may be overridden and the value is one of
            // KLASSENWERTE. Otherwise the call does nothing.
            if (D.KlasseUebersteuerbar && KLASSENWERTE.Contains(wert ?? "")) KlasseWaehlen(wert);
        },
        KlassenwahlEintraege = () => KiMaskenanmeldung.Eintraege(Enumerable.Range(0, KLASSENWERTE.Length).ToList(),
            i => KLASSENWERTE[i], i => Klasseneintraege[i].Item2),
        NachrangLesen = () => _nachrangschwelle,
        NachrangSetzen = w => _nachrangschwelle = w,
        ZahlLesen = feld => feld switch
        {
            "erzeugerleistung" => _eingabe.ProzessErzeugerleistungKw,
            "ladefenster_von" => (double?)_ladefensterVon,
            "ladefenster_bis" => (double?)_ladefensterBis,
            "heizgrenze" => _eingabe.HeizgrenzeC,
            "anlagenvolumen" => _eingabe.AnlagenvolumenL,
            "startziel" => _eingabe.StartzielJeTag,
            "mindestlaufzeit" => _eingabe.MindestlaufzeitMin,
            _ => _eingabe.DeckungszielProzent,
        },
        ZahlSetzen = (feld, wert) =>
        {
            // The window ends go through Stunde and LadefensterSetzen, which keeps the other end
            // unchanged. The return stops this key from also reaching the Zahl branch.
            if (feld == "ladefenster_von") { LadefensterSetzen(Stunde(wert), _ladefensterBis); return; }
            if (feld == "ladefenster_bis") { LadefensterSetzen(_ladefensterVon, Stunde(wert)); return; }
            // Unknown keys end up in DeckungszielProzent, the same default that ZahlLesen uses.
            Zahl(() =>
            {
                // This is the same path as the erzeugerleistung input in Klassenfelder, so typed
                // and assistant-set values are handled alike.
                if (feld == "erzeugerleistung") _eingabe.ProzessErzeugerleistungKw = wert;
                else if (feld == "heizgrenze") _eingabe.HeizgrenzeC = wert;
                else if (feld == "anlagenvolumen") _eingabe.AnlagenvolumenL = wert;
                else if (feld == "startziel") _eingabe.StartzielJeTag = wert;
                else if (feld == "mindestlaufzeit") _eingabe.MindestlaufzeitMin = wert;
                else _eingabe.DeckungszielProzent = wert;
            });
        },
    };

    /// <summary>
    /// A new hook is created on each call. InvokeAsync runs StateHasChanged on the component's
    /// dispatcher, so callers on other threads can request a rerender.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
    };

    /// <summary>
    /// Uses the current culture. With the default "N0" and en-US, 1234.4 becomes "1,234".
    /// </summary>
    private static string Z(double wert, string format = "N0") => wert.ToString(format, CultureInfo.CurrentCulture);
    private static string Format(string muster, params object[] werte)
    {
        // A malformed pattern, or one that asks for more arguments than it is given, throws
        // FormatException. In that case the raw pattern is returned instead. For example,
        // "{0}/{1}" with one value comes back unchanged, and a null pattern gives "".
        try { return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte); }
        catch (FormatException) { return muster ?? ""; }
    }

    /// <summary>
    /// This is null until a result exists, which hides the Nachrang switch in
    /// KlassenfelderErgebnis.
    /// </summary>
    private double? NachrangschwelleVorschlag => _ergebnis?.Kennzahlen.NachrangschwelleVorschlagProzent;

    public bool NachrangschwelleUebernehmen => _nachrangschwelle;

    /// <summary>
    /// Null shows a dash. Otherwise the value is rounded to whole degrees, so 55.4 gives "55 °C".
    /// </summary>
    private static string Grad(double? c) => c is { } v ? v.ToString("N0", CultureInfo.CurrentCulture) + " °C" : "—";
    /// <summary>
    /// One decimal place, so 12.34 gives "12.3 kW".
    /// </summary>
    private static string Kw(double? kw) => kw is { } v ? v.ToString("N1", CultureInfo.CurrentCulture) + " kW" : "—";
    private static string Lit(double? l) => l is { } v ? v.ToString("N0", CultureInfo.CurrentCulture) + " l" : "—";

    /// <summary>
    /// D.Ladersatzzeilen is used when it has rows. Otherwise each entry of D.Ladersaetze is wrapped
    /// with both flags false. The fallback builds a new list on every read, and KlasseUndLader
    /// reads this property twice.
    /// </summary>
    private IReadOnlyList<PufferLadersatzDaten> Ladersatzzeilen =>
        D.Ladersatzzeilen.Count > 0
            ? D.Ladersatzzeilen
            : D.Ladersaetze.Select(z => new PufferLadersatzDaten(z, false, false)).ToList();

    /// <summary>
    /// With Bemessend true and Pruefzeile false, this gives "epos-pausl-ladersatz
    /// epos-pausl-ladersatz--bemessend".
    /// </summary>
    private static string LadersatzKlasse(PufferLadersatzDaten s) =>
        "epos-pausl-ladersatz" + (s.Bemessend ? " epos-pausl-ladersatz--bemessend" : "")
        + (s.Pruefzeile ? " epos-pausl-ladersatz--pruefung" : "");

    /// <summary>
    /// The sequence numbers are local to this fragment, so it can be nested anywhere. The data-feld
    /// attribute carries the given key on the row.
    /// </summary>
    private RenderFragment Wertzeile(string titel, string wert, string feld) => __b =>
    {
        __b.OpenElement(0, "div");
        __b.AddAttribute(1, "class", "epos-pausl-zeile");
        __b.AddAttribute(2, "data-feld", feld);
        __b.OpenElement(3, "span");
        __b.AddAttribute(4, "class", "epos-pausl-beschriftung");
        __b.AddContent(5, titel);
        __b.CloseElement();
        __b.AddMarkupContent(6, " ");
        __b.OpenElement(7, "strong");
        __b.AddContent(8, wert);
        __b.CloseElement();
        __b.CloseElement();
    };

    /// <summary>
    /// Every source position keeps its own fixed sequence number, including positions inside
    /// branches and loops. This lets the renderer diff the conditional parts correctly.
    /// </summary>
    private RenderFragment KlasseUndLader => __b =>
    {
        __b.OpenComponent<Gruppenkopf>(0);
        __b.AddComponentParameter(1, "Titel", Texte.GruppeKlasseLader);
        __b.AddAttribute(2, "KindInhalt", (RenderFragment)(__k =>
        {
            __k.OpenElement(3, "div");
            __k.AddAttribute(4, "class", "epos-pausl-zeile epos-pausl-klasse");
            __k.AddAttribute(5, "data-klasse", D.Klasse);
            __k.OpenElement(6, "span");
            __k.AddAttribute(7, "class", "epos-pausl-beschriftung");
            __k.AddContent(8, Texte.KlasseBeschriftung);
            __k.CloseElement();
            __k.AddMarkupContent(9, " ");
            __k.OpenElement(10, "strong");
            __k.AddContent(11, D.KlasseAnzeige);
            __k.CloseElement();
            __k.CloseElement();

            // The picker needs both an overridable class and a KlasseSetzen service. If the class
            // is overridable but there is no setter, neither the picker nor the fixed note is
            // shown.
            if (D.KlasseUebersteuerbar && Dienste?.KlasseSetzen != null)
            {
                __k.OpenElement(12, "div");
                __k.AddAttribute(13, "class", "epos-pausl-klassenwahl");
                __k.OpenComponent<Auswahlfeld>(14);
                __k.AddComponentParameter(15, "Bezeichnung", Texte.KlasseWahl);
                __k.AddComponentParameter(16, "Eintraege", Klasseneintraege);
                __k.AddComponentParameter(17, "Auswahl", KlassenIndex);
                __k.AddComponentParameter(18, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, KlasseGewaehltIndex));
                __k.CloseComponent();
                // The line with the derived class appears only after a class has been chosen by
                // hand.
                if (D.KlasseGewaehlt is not null)
                {
                    __k.OpenElement(19, "span");
                    __k.AddAttribute(20, "class", "epos-leisezeile epos-pausl-klasse-abgeleitet");
                    __k.AddContent(21, Format(Texte.KlasseAbgeleitetZeile, D.KlasseAbgeleitet));
                    __k.CloseElement();
                }
                __k.CloseElement();
            }
            else if (!D.KlasseUebersteuerbar)
            {
                __k.OpenElement(22, "p");
                __k.AddAttribute(23, "class", "epos-leisezeile epos-pausl-klasse-fest");
                __k.AddContent(24, Texte.KlasseFest);
                __k.CloseElement();
            }

            __k.OpenElement(25, "h4");
            __k.AddAttribute(26, "class", "epos-pausl-unterkopf");
            __k.AddContent(27, Texte.LaderTitel);
            __k.CloseElement();
            // When there are no loaders, the KeineLader text replaces an empty list.
            if (D.Lader.Count == 0)
            {
                __k.OpenElement(28, "p");
                __k.AddAttribute(29, "class", "epos-leisezeile");
                __k.AddContent(30, Texte.KeineLader);
                __k.CloseElement();
            }
            else
            {
                __k.OpenElement(31, "ul");
                __k.AddAttribute(32, "class", "epos-pausl-lader");
                foreach (var lader in D.Lader)
                {
                    __k.OpenElement(33, "li");
                    __k.AddContent(34, lader);
                    __k.CloseElement();
                }
                __k.CloseElement();
            }

            // The whole loader-set subsection is left out when there are no rows.
            if (Ladersatzzeilen.Count > 0)
            {
                __k.OpenElement(35, "h4");
                __k.AddAttribute(36, "class", "epos-pausl-unterkopf");
                __k.AddContent(37, Texte.LadersaetzeTitel);
                __k.CloseElement();
                __k.OpenElement(38, "ul");
                __k.AddAttribute(39, "class", "epos-pausl-ladersaetze");
                foreach (var satz in Ladersatzzeilen)
                {
                    __k.OpenElement(40, "li");
                    __k.AddAttribute(41, "class", LadersatzKlasse(satz));
                    // Blazor leaves out attributes whose value is null, so data-pruefzeile="ja"
                    // appears only on check rows.
                    __k.AddAttribute(42, "data-pruefzeile", satz.Pruefzeile ? "ja" : null);
                    __k.AddContent(43, satz.Text);
                    __k.CloseElement();
                }
                __k.CloseElement();
            }
        }));
        __b.CloseComponent();
    };

    /// <summary>
    /// The value is true for base class T or K, for solar charging, or when the process class is
    /// on. Klassenfelder still renders its empty wrapper div when the value is false.
    /// </summary>
    private bool HatKlassenfelder =>
        Grundklasse is "T" or "K" || D.Solarladung || _eingabe.KlasseProzess;

    private RenderFragment Klassenfelder => __b =>
    {
        __b.OpenElement(0, "div");
        __b.AddAttribute(1, "class", "epos-pausl-klassenfelder");
        if (HatKlassenfelder)
        {
            __b.OpenComponent<Gruppenkopf>(2);
            __b.AddComponentParameter(3, "Titel", Texte.GruppeKlassenfelder);
            __b.AddAttribute(4, "KindInhalt", (RenderFragment)(__k =>
            {
                // T and K exclude each other because Grundklasse has a single value. The solar and
                // process blocks can appear alongside either one.
                if (Grundklasse == "T")
                {
                    __k.AddContent(5, Wertzeile(Texte.KfHaltetemperatur, Grad(D.HaltetemperaturC), "HaltetemperaturC"));
                    __k.AddContent(6, Marke("HaltetemperaturC"));
                    // A missing temperature shows the KfNichtGepflegt text rather than the dash
                    // from Grad.
                    __k.AddContent(7, Wertzeile(Texte.KfZapftemperatur, D.ZapftemperaturC is not null ? Grad(D.ZapftemperaturC) : Texte.KfNichtGepflegt, "ZapftemperaturC"));
                    __k.AddContent(8, Marke("ZapftemperaturC"));
                    __k.AddContent(9, Wertzeile(Texte.KfLaderVorlauf, D.LaderVorlaufC is not null ? Grad(D.LaderVorlaufC) : Texte.KfNichtGepflegt, "LaderVorlaufC"));
                    __k.AddContent(10, Wertzeile(Texte.KfLaderleistung, Kw(D.LaderLeistungKw), "LaderLeistungKw"));
                }
                if (Grundklasse == "K")
                {
                    __k.AddContent(11, Wertzeile(Texte.KfNutztemperatur, D.ZapftemperaturC is not null ? Grad(D.ZapftemperaturC) : Texte.KfNichtGepflegt, "ZapftemperaturC"));
                    __k.AddContent(12, Marke("ZapftemperaturC"));
                }
                if (D.Solarladung)
                {
                    // The area is formatted directly with one decimal place, so 12.5 gives "12.5
                    // m²".
                    __k.AddContent(13, Wertzeile(Texte.KfKollektorflaeche, D.SolarKollektorflaecheM2.ToString("N1", CultureInfo.CurrentCulture) + " m²", "SolarKollektorflaecheM2"));
                    __k.AddContent(14, Marke("SolarKollektorflaecheM2"));
                }
                // The editable process field, with a minimum of 0. Its change callback writes
                // through Zahl.
                if (_eingabe.KlasseProzess)
                {
                    __k.OpenElement(15, "div");
                    __k.AddAttribute(16, "data-feld", "ProzessErzeugerleistungKw");
                    __k.OpenComponent<Formularraster>(17);
                    __k.AddAttribute(18, "KindInhalt", (RenderFragment)(__f =>
                    {
                        __f.OpenComponent<Zahlenfeld>(19);
                        __f.AddComponentParameter(20, "Bezeichnung", Texte.KfErzeugerleistung);
                        __f.AddComponentParameter(21, "Einheit", "kW");
                        __f.AddComponentParameter(22, "Wert", _eingabe.ProzessErzeugerleistungKw);
                        __f.AddComponentParameter(23, "Platzhalter", Texte.KfErzeugerleistungLeer);
                        __f.AddComponentParameter(24, "Min", (double?)0d);
                        __f.AddComponentParameter(25, "WertChanged", EventCallback.Factory.Create<double?>(this,
                            (double? w) => { Zahl(() => _eingabe.ProzessErzeugerleistungKw = w); }));
                        __f.CloseComponent();
                    }));
                    __k.CloseComponent();
                    __k.CloseElement();
                }
            }));
            __b.CloseComponent();
        }
        __b.CloseElement();
    };

    /// <summary>
    /// Die abgeleiteten Klassenfelder des Ergebnisses: bei T Ladeleistung und
    /// Haltetemperatur, bei K die Nutztemperatur.
    /// </summary>
    private RenderFragment KlassenfelderErgebnis(PufferAuslegungErgebnisDaten e) => __b =>
    {
        __b.OpenElement(0, "div");
        __b.AddAttribute(1, "class", "epos-pausl-klassenergebnis");
        // Base class T always shows this group. Base class K shows it only when the result reports
        // a maintained tap temperature.
        if (Grundklasse == "T" || (Grundklasse == "K" && e.Kennzahlen.ZapftemperaturGepflegt))
        {
            __b.OpenComponent<Gruppenkopf>(2);
            __b.AddComponentParameter(3, "Titel", Texte.GruppeUebernahmefelder);
            __b.AddAttribute(4, "KindInhalt", (RenderFragment)(__k =>
            {
                if (Grundklasse == "T")
                {
                    __k.AddContent(5, Wertzeile(Texte.KfLadeleistung, Kw(e.Kennzahlen.LadeleistungKw), "Ladeleistung_Max"));
                    __k.AddContent(6, Wertzeile(Texte.KfHaltetemperatur, Grad(e.Kennzahlen.HaltetemperaturC), "Vorlauf"));
                    if (e.Kennzahlen.ZapftemperaturGepflegt)
                    {
                        __k.AddContent(7, Wertzeile(Texte.KfZapftemperatur, Grad(e.Kennzahlen.ZapftemperaturC), "T_Nutz_BW"));
                    }
                    // At least 10 layers are shown. A SchichtenMindest of 7 shows "10", and 14
                    // shows "14".
                    __k.AddContent(8, Wertzeile(Texte.KfSchichten, Math.Max(10, e.Kennzahlen.SchichtenMindest).ToString(CultureInfo.CurrentCulture), "Schichten_Anzahl"));
                }
                else
                {
                    __k.AddContent(9, Wertzeile(Texte.KfNutztemperatur, Grad(e.Kennzahlen.ZapftemperaturC), "T_Nutz_BW"));
                }
            }));
            __b.CloseComponent();
        }
        // The switch appears only when the result proposes a threshold. The label rounds it, so
        // 42.6 appears as "43".
        if (NachrangschwelleVorschlag is { } schwelle)
        {
            __b.OpenElement(10, "div");
            __b.AddAttribute(11, "class", "epos-pausl-nachrang");
            // This overload adds the attribute with no value, as a boolean marker.
            __b.AddAttribute(12, "data-nachrangschwelle");
            __b.OpenComponent<Schalter>(13);
            __b.AddComponentParameter(14, "Bezeichnung", Format(Texte.NachrangUebernehmen, Z(schwelle, "N0")));
            __b.AddComponentParameter(15, "Wert", _nachrangschwelle);
            __b.AddComponentParameter(16, "WertChanged", EventCallback.Factory.Create<bool>(this,
                (bool w) => { _nachrangschwelle = w; }));
            __b.CloseComponent();
            __b.CloseElement();
        }
        // At least two points are needed, and Kurvenmodell checks again after dropping non-finite
        // points.
        if (e.Kennzahlen.ProzessKurve.Count > 1)
        {
            __b.OpenComponent<Gruppenkopf>(17);
            __b.AddComponentParameter(18, "Titel", Texte.KurveProzessTitel);
            __b.AddAttribute(19, "KindInhalt", (RenderFragment)(__k =>
            {
                __k.OpenElement(20, "div");
                __k.AddAttribute(21, "class", "epos-pausl-kurvenbild");
                __k.AddAttribute(22, "data-kurve", "prozess");
                __k.OpenComponent<DiagrammSvg>(23);
                __k.AddComponentParameter(24, "Modell", Kurvenmodell(e.Kennzahlen.ProzessKurve, Texte.KurveProzessTitel, Texte.KurveAchseLeistung));
                __k.AddComponentParameter(25, "Kennung", "pausl-prozesskurve");
                __k.AddComponentParameter(26, "Bezeichnung", Texte.KurveProzessTitel);
                __k.AddComponentParameter(27, "OhneZoom", true);
                __k.AddComponentParameter(28, "OhneLeiste", true);
                __k.CloseComponent();
                __k.CloseElement();
            }));
            __b.CloseComponent();
        }
        __b.CloseElement();
    };

    /// <summary>
    /// Points with a non-finite power or volume are dropped. With fewer than two left, null is
    /// returned before the cache is checked. The cache hits only when the same list instance is
    /// passed again, so an equal but new list rebuilds the model.
    /// </summary>
    private Zeichenmodell? Kurvenmodell(IReadOnlyList<PufferKurvenpunktDaten> punkte, string titel, string xTitel)
    {
        var gut = punkte.Where(q => double.IsFinite(q.LeistungKw) && double.IsFinite(q.VolumenL)).ToList();
        if (gut.Count < 2) return null;
        if (ReferenceEquals(_kurvenquelle, punkte) && _kurvenmodell != null) return _kurvenmodell;
        // The key is the unfiltered list passed in, which matches the reference check above.
        _kurvenquelle = punkte;
        // The working point is the middle valid point. With 5 points it is index 2, and with 4
        // points it is also index 2.
        var arbeit = gut[gut.Count / 2];
        return _kurvenmodell = ChartRenderer.SchnittkurveModell(titel, xTitel, Texte.KurveAchseVolumen,
            gut.Select(q => q.LeistungKw).ToList(), gut.Select(q => q.VolumenL).ToList(),
            arbeit.LeistungKw, arbeit.VolumenL);
    }
}
