/*
 * Renders a Blazor dialog for editing the economic parameters of a project, and writes every edit
 * straight into the `Parameter` object and its two scenario sets, `Best` and `Worst`.
 * `BuildRenderTree` lays out the general values, a scenario matrix, a risk block and an
 * electricity block. A fuel block appears only when `HatBrennstoff` is set, and the BHKW block
 * replaces the company-type choice when `HatBhkw` is set. Derived text lines are recomputed from
 * `Parameter` on every render. Two overlays, the law catalogue and the feed-in scenario editor,
 * are driven by the fields `_katalogOffen`/`_katalogGaben` and `_szenarioGaben`. Saving goes
 * through the `Speichern` delegate, and the result reaches the caller through `Geschlossen`. An AI
 * registration made in `OnInitialized` reads the same live state through delegates, and `Dispose`
 * removes it.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Standards;
using EPOS.UI.Seiten.Simulation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

/// <summary>
/// Wirtschaftlichkeitsparameter eines Vorhabens: Zins, Betrachtungszeitraum,
/// Preissteigerungen, die Szenarien Best und Worst, das Risiko, die
/// Stromseite und – mit Brennstoff – CO₂-Preis, Kraftwerkspark und Bilanz.
/// </summary>
public class WirtschaftlichkeitParameterDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Switches the layout: when true, the BHKW reference group is shown, and the company type and
    /// electricity-tax rows are left out of the electricity group.
    /// </summary>
    [Parameter] public bool HatBhkw { get; set; }
    /// <summary>
    /// When true, the fuel group is rendered with CO₂ price, power plant fleet and balance
    /// settings, and the bottom hint gains the balance sentence.
    /// </summary>
    [Parameter] public bool HatBrennstoff { get; set; }

    /// <summary>Das Vorhaben.</summary>
    [Parameter] public WindowsFormsApplication1.WirtschaftlichkeitParameter Parameter { get; set; } = new();
    /// <summary>Liefert die Gaben des Gesetzeskatalogs; ohne ihn gibt es keinen Katalogknopf.</summary>
    [Parameter] public Func<IReadOnlyDictionary<string, object>>? GesetzeGaben { get; set; }
    /// <summary>Speichert auf dem Vorhaben. Gibt es false zurück, bleibt das Blatt mit einer Fehlermeldung offen.</summary>
    [Parameter] public Func<bool>? Speichern { get; set; }
    /// <summary>Der Stand des Stromsteueranteils zur Unternehmensart.</summary>
    [Parameter] public WindowsFormsApplication1.StromsteueranteilStand Stromsteueranteil { get; set; }
    /// <summary>Wahlweise die Kraftwerksparks der Datenbank.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Bezeichnung)> Kraftwerksparks { get; set; } = Array.Empty<(int, string)>();
    /// <summary>Wahlweise ein Gesetzespaar aus der Datenbank.</summary>
    [Parameter] public Func<string, int, WindowsFormsApplication1.GesetzParameter>? Katalog { get; set; }
    /// <summary>Die Herleitungszeile zum Referenzkessel.</summary>
    [Parameter] public string ReferenzkesselZeile { get; set; } = "";
    /// <summary>Der Prognosebeginn des CO₂-Preispfads.</summary>
    [Parameter] public int Co2PrognoseAb { get; set; } = 2028;
    /// <summary>Der Schlüssel der Hilfe im Kopf.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_WirtschaftlichkeitParameter.btn_Help";
    /// <summary>Ob Titel und Schließkreuz gezeigt werden.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>
    /// Label and message texts for this dialog; every visible string and format pattern comes from
    /// here or from `_sz` and `_bt`.
    /// </summary>
    private readonly WirtschaftlichkeitParameterTexte _t = new();
    /// <summary>
    /// Texts for the feed-in scenario button: its "maintained" label and the warning shown when no
    /// expected value exists.
    /// </summary>
    private readonly SzenariopaarTexte _sz = new();
    /// <summary>Der erste Aufbau setzt den Fokus auf den Dialog.</summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Captured from the root div during rendering; `OnAfterRenderAsync` focuses it so the Escape
    /// key handler receives key presses.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Set only after `Speichern` returns true; `Schliessen` reports it to the caller, so a plain
    /// cancel reports false.
    /// </summary>
    private bool _gespeichert;
    /// <summary>
    /// Registration with the AI service; it is kept so that `Dispose` can end it when the component
    /// is removed.
    /// </summary>
    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
    /// <summary>
    /// Cached AI view, built once by `KiSicht` and then reused for the lifetime of the component.
    /// </summary>
    private WirtschaftlichkeitParameterKiSicht? _kiSicht;
    /// <summary>
    /// Error text shown in the `Warnbanner` above the save bar; an empty string hides the banner.
    /// Each save attempt and each opening of the catalogue clears it.
    /// </summary>
    private string _fehler = "";
    /// <summary>
    /// Title of the scenario overlay, set when that overlay is opened.
    /// </summary>
    private string _szenarioTitel = "";

    /// <summary>Lädt die Auswahllisten und meldet die Maske bei der KI an.</summary>
    protected override void OnInitialized()
    {
        // The choice lists are filled here, before the first render, because the select fields and
        // the AI entry delegates read these fields.
        _methoden = WirtParameterWahlen.Methode(_t);
        _biomasse = WirtParameterWahlen.Biomasse(_t);
        _risikoarten = WirtParameterWahlen.Risiko(_t);
        _ua = BhkwWahlen.Unternehmensart();

        // `KiSicht` is passed as a method group, not called, so the view object is only built when
        // the registration asks for it. The hook object is created right away.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer<WirtschaftlichkeitParameterKiSicht>("Form_WirtschaftlichkeitParameter", KiSicht, KiHaken());
    }

    /// <summary>Das Formbild: Kopf, die Gruppen, die Speicherleiste und die beiden Überlagerungen.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        // The root div has `tabindex` -1, which makes it focusable from code without adding it to
        // the tab order; it also receives every key press for the Escape handler.
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-dialog");
        b.AddAttribute(2, "tabindex", "-1");
        b.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        b.AddElementReferenceCapture(4, r => _wurzel = r);

        b.OpenElement(5, "div");
        // The head always keeps its base class; without a title it gains a modifier class and
        // shows only the help button.
        b.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            b.OpenElement(7, "h1");
            b.AddAttribute(8, "class", "epos-dialog-titel");
            b.AddContent(9, _t.Titel);
            b.CloseElement();
        }
        b.OpenComponent<InfoKnopf>(10);
        b.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        b.CloseComponent();
        if (TitelAnzeigen)
        {
            b.OpenComponent<Schliesskreuz>(12);
            b.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            b.CloseComponent();
        }
        b.CloseElement();

        // Sequence numbers for the groups step by 10 because `Gruppe` uses its number plus three
        // more. Content inside each fragment counts again from 0.
        Gruppe(b, 20, _t.GAllgemein, "∑", g =>
        {
            Raster(g, 0, r =>
            {
                // When the field is cleared to null, `?? Parameter.Zinssatz` keeps the previous
                // rate, so the required values in this group never become empty.
                ZahlenfeldAufbauen(r, 0, _t.Zins, Parameter.Zinssatz, w => Parameter.Zinssatz = w ?? Parameter.Zinssatz, 0, 15, 2, "%");
                GanzzahlfeldAufbauen(r, 10, _t.Jahre, Parameter.Betrachtungszeitraum, w => Parameter.Betrachtungszeitraum = w ?? Parameter.Betrachtungszeitraum, 1, 50, "a");
                ZahlenfeldAufbauen(r, 20, _t.PreisEnergie, Parameter.PreissteigerungEnergie, w => Parameter.PreissteigerungEnergie = w ?? Parameter.PreissteigerungEnergie, -10, 20, 2, "%/a");
                ZahlenfeldAufbauen(r, 30, _t.PreisBetrieb, Parameter.PreissteigerungBetrieb, w => Parameter.PreissteigerungBetrieb = w ?? Parameter.PreissteigerungBetrieb, -10, 20, 2, "%/a");
                // Unlike its neighbours, this setter stores null. `PreisInvestZeile` then picks
                // its second text, and the scenario matrix uses `PreisInvestWirksam` as the base.
                ZahlenfeldAufbauen(r, 40, _t.PreisInvest, Parameter.PreissteigerungInvestition, w => Parameter.PreissteigerungInvestition = w, -10, 20, 2, "%/a");
            });
            // The derivation line is re-read on each render, so it follows the investment field as
            // soon as the value changes.
            HerleitungAufbauen(g, 5, PreisInvestZeile);
        });

        Gruppe(b, 30, _t.GSzenarien, "⚖", g =>
        {
            g.OpenElement(0, "div");
            g.AddAttribute(1, "class", "epos-raster-huelle");
            g.OpenElement(2, "table");
            g.AddAttribute(3, "class", "epos-raster epos-matrix epos-raster--bearbeitbar");
            g.OpenElement(4, "thead");
            g.OpenElement(5, "tr");
            // Header cells step by 4 because `Spaltenkopf` uses three numbers. `tbody` follows at
            // 22 after the last header cell (18 to 20).
            Spaltenkopf(g, 6, _t.SzGroesse);
            Spaltenkopf(g, 10, _t.SzErwartet);
            Spaltenkopf(g, 14, _t.SzBest);
            Spaltenkopf(g, 18, _t.SzWorst);
            g.CloseElement();
            g.CloseElement();
            g.OpenElement(22, "tbody");
            // Each matrix row takes 12 sequence numbers, so the rows start at 30, 42, … 126. The
            // middle column shows the base value as text, for example a rate of 3.5 shown as 3.50
            // %. The two editable cells show the set's effective value computed against that base,
            // and write the raw input into the set.
            MatrixZeile(g, 30, _t.SzZins, Zahl(Parameter.Zinssatz, 2) + " %",
                z => ZahlenfeldAufbauen(z, 0, "", Best.ZinsWirksam(Parameter.Zinssatz), w => Best.Zinssatz = w, 0, 15, 2, "%"),
                z => ZahlenfeldAufbauen(z, 0, "", Worst.ZinsWirksam(Parameter.Zinssatz), w => Worst.Zinssatz = w, 0, 15, 2, "%"));
            MatrixZeile(g, 42, _t.SzPreisE, Zahl(Parameter.PreissteigerungEnergie, 2) + " %/a",
                z => ZahlenfeldAufbauen(z, 0, "", Best.PreisEnergieWirksam(Parameter.PreissteigerungEnergie), w => Best.PreissteigerungEnergie = w, -10, 20, 2, "%/a"),
                z => ZahlenfeldAufbauen(z, 0, "", Worst.PreisEnergieWirksam(Parameter.PreissteigerungEnergie), w => Worst.PreissteigerungEnergie = w, -10, 20, 2, "%/a"));
            MatrixZeile(g, 54, _t.SzPreisB, Zahl(Parameter.PreissteigerungBetrieb, 2) + " %/a",
                z => ZahlenfeldAufbauen(z, 0, "", Best.PreisBetriebWirksam(Parameter.PreissteigerungBetrieb), w => Best.PreissteigerungBetrieb = w, -10, 20, 2, "%/a"),
                z => ZahlenfeldAufbauen(z, 0, "", Worst.PreisBetriebWirksam(Parameter.PreissteigerungBetrieb), w => Worst.PreissteigerungBetrieb = w, -10, 20, 2, "%/a"));
            MatrixZeile(g, 66, _t.SzPreisI, Zahl(Parameter.PreisInvestWirksam, 2) + " %/a",
                z => ZahlenfeldAufbauen(z, 0, "", Best.PreisInvestWirksam(Parameter.PreisInvestWirksam), w => Best.PreissteigerungInvestition = w, -10, 20, 2, "%/a"),
                z => ZahlenfeldAufbauen(z, 0, "", Worst.PreisInvestWirksam(Parameter.PreisInvestWirksam), w => Worst.PreissteigerungInvestition = w, -10, 20, 2, "%/a"));
            // Relative changes have no base value in `Parameter`, so the expected column shows a
            // fixed 0 %. The Best and Worst cells edit the change on each set.
            MatrixZeile(g, 78, _t.SzInvest, "0 %",
                z => ZahlenfeldAufbauen(z, 0, "", Best.InvestWirksam, w => Best.InvestitionAenderung = w, -90, 200, 1, "%"),
                z => ZahlenfeldAufbauen(z, 0, "", Worst.InvestWirksam, w => Worst.InvestitionAenderung = w, -90, 200, 1, "%"));
            MatrixZeile(g, 90, _t.SzErtrag, "0 %",
                z => ZahlenfeldAufbauen(z, 0, "", Best.ErtragWirksam, w => Best.ErtragAenderung = w, -100, 200, 1, "%"),
                z => ZahlenfeldAufbauen(z, 0, "", Worst.ErtragWirksam, w => Worst.ErtragAenderung = w, -100, 200, 1, "%"));
            MatrixZeile(g, 102, _t.SzDauer, "0 a",
                z => ZahlenfeldAufbauen(z, 0, "", Best.DauerWirksam, w => Best.NutzungsdauerAenderung = w, -30, 30, 1, "a"),
                z => ZahlenfeldAufbauen(z, 0, "", Worst.DauerWirksam, w => Worst.NutzungsdauerAenderung = w, -30, 30, 1, "a"));
            // The scenario period uses the base period as placeholder, so an empty cell shows the
            // value that the expected column lists.
            MatrixZeile(g, 114, _t.SzZeitraum, Parameter.Betrachtungszeitraum + " a",
                z => GanzzahlfeldAufbauen(z, 0, "", Best.Zeitraum, w => Best.Zeitraum = w, 1, 50, "a", ZeitraumPlatzhalter),
                z => GanzzahlfeldAufbauen(z, 0, "", Worst.Zeitraum, w => Worst.Zeitraum = w, 1, 50, "a", ZeitraumPlatzhalter));
            // The quantity cells pass "0" as placeholder, so an empty cell reads as no change.
            MatrixZeile(g, 126, _t.SzMenge, "0 %",
                z => ZahlenfeldAufbauen(z, 0, "", Best.Menge, w => Best.Menge = w, -100, 200, 1, "%", "0"),
                z => ZahlenfeldAufbauen(z, 0, "", Worst.Menge, w => Worst.Menge = w, -100, 200, 1, "%", "0"));
            g.CloseElement();
            g.CloseElement();
            g.CloseElement();

            // The button takes sequence numbers 140 to 144, which lie above the last matrix row
            // (126 to 137).
            g.OpenElement(140, "button");
            g.AddAttribute(141, "type", "button");
            g.AddAttribute(142, "class", "epos-knopf");
            g.AddAttribute(143, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorgabenKlick));
            g.AddContent(144, _t.SzVorgaben);
            g.CloseElement();

            // These two lines state for each scenario whether it holds only defaults or maintained
            // values; see `SzenarioZeile`.
            HerleitungAufbauen(g, 150, SzenarioZeileBest);
            HerleitungAufbauen(g, 153, SzenarioZeileWorst);
            HerleitungAufbauen(g, 156, _t.SzHinweis);
        });

        Gruppe(b, 40, _t.GRisiko, "⚠", g =>
        {
            g.OpenElement(0, "div");
            g.AddAttribute(1, "class", "epos-berechnungshilfe");
            g.OpenComponent<InfoKnopf>(2);
            // A separate help key for the risk block, with the group title as short text and
            // without the assistant.
            g.AddComponentParameter(3, "Schluessel", "Form_WirtschaftlichkeitParameter.btn_Help_Risiko");
            g.AddComponentParameter(4, "StandardKurztext", _t.GRisiko);
            g.AddComponentParameter(5, "MitAssistent", false);
            g.CloseComponent();
            g.CloseElement();
            Raster(g, 10, r =>
            {
                // A null risk type is looked up as "". Any selection is normalised by
                // `Risikoart.Normiert` before storing, so `RisikoZinsGewaehlt` and
                // `RisikoAbzugGewaehlt` compare against normalised values.
                AuswahlfeldAufbauen(r, 0, _t.RisikoArt, TarifWahlen.Eintraege(_risikoarten), TarifWahlen.NummerZu(_risikoarten, Parameter.RisikoArt ?? ""),
                    n => Parameter.RisikoArt = WindowsFormsApplication1.Risikoart.Normiert(TarifWahlen.WertZu(_risikoarten, n)));
                // The surcharge field is active only for the normalised type "ZINS". Loss and
                // probability below are active only for "ABZUG", so at most one of the two inputs
                // is editable.
                ZahlenfeldAufbauen(r, 10, _t.RisikoZuschlag, Parameter.RisikoZinszuschlag, w => Parameter.RisikoZinszuschlag = w, 0, 20, 2, "%-Pkt", aktiv: RisikoZinsGewaehlt);
                ZahlenfeldAufbauen(r, 20, _t.RisikoVerlust, Parameter.RisikoVerlust, w => Parameter.RisikoVerlust = w, 0, 100000000, 0, "€", aktiv: RisikoAbzugGewaehlt);
                ZahlenfeldAufbauen(r, 30, _t.RisikoP, Parameter.RisikoWahrscheinlichkeit, w => Parameter.RisikoWahrscheinlichkeit = w, 0, 100, 1, "%", aktiv: RisikoAbzugGewaehlt);
            });
            HerleitungAufbauen(g, 20, RisikoZeile);
        });

        Gruppe(b, 50, _t.GStrom, "⚡", g =>
        {
            // Feed-in tariff ranges from 0 to 2 with 4 decimals. It has no unit, so
            // `ZahlenfeldAufbauen` adds no `Einheit` parameter. Clearing it keeps the old value.
            Raster(g, 0, r => ZahlenfeldAufbauen(r, 0, _t.EinspeisungPv, Parameter.Einspeiseverguetung, w => Parameter.Einspeiseverguetung = w ?? Parameter.Einspeiseverguetung, 0, 2, 4, null));

            g.OpenElement(5, "div");
            g.AddAttribute(6, "class", "epos-szenarioleiste");
            g.OpenComponent<SzenarioKnopf>(7);
            g.AddComponentParameter(8, "Text", _t.SzEinspeisung);
            g.AddComponentParameter(9, "Gepflegt", EinspeisungSzenarioGepflegt);
            g.AddComponentParameter(10, "Kurztext", EinspeisungSzenarioKurztext);
            g.AddComponentParameter(11, "GepflegtText", _sz.Gepflegt);
            g.AddComponentParameter(12, "WarnungText", _sz.OhneErwartetKurz);
            g.AddComponentParameter(13, "Angefordert", EventCallback.Factory.Create(this, EinspeisungSzenarioOeffnen));
            g.CloseComponent();
            g.CloseElement();

            // Hints appear only while scenario values are maintained, and each is shown as a
            // deviating coherence line. The loop reuses sequence 20 for every hint.
            if (EinspeisungSzenarioGepflegt)
            {
                foreach (var hinweis in EinspeisungSzenarioHinweise)
                {
                    g.OpenComponent<Kohaerenzzeile>(20);
                    g.AddComponentParameter(21, "Text", hinweis);
                    g.AddComponentParameter(22, "Zustand", KohaerenzZustand.Abweichend);
                    g.CloseComponent();
                }
            }
            HerleitungAufbauen(g, 25, _t.EinspeisungHinweis);

            // Without a BHKW, the company type and the electricity-tax share are edited here; with
            // one, this block is left out.
            if (!HatBhkw)
            {
                Raster(g, 30, r => AuswahlfeldAufbauen(r, 0, _bt.SUnternehmensart, BhkwWahlen.Eintraege(_ua), BhkwWahlen.NummerZu(_ua, Parameter.Unternehmensart), UnternehmensartGewaehlt));
                g.OpenElement(35, "div");
                g.AddAttribute(36, "class", "epos-stanteil");
                foreach (var zeile in StAnteilZeilen())
                {
                    // Rows that carry a state are drawn as coherence lines with that state; rows
                    // without one become plain derivation lines.
                    if (zeile.Zustand is { } zustand)
                    {
                        g.OpenComponent<Kohaerenzzeile>(40);
                        g.AddComponentParameter(41, "Text", zeile.Text);
                        g.AddComponentParameter(42, "Zustand", zustand);
                        g.CloseComponent();
                    }
                    else
                    {
                        HerleitungAufbauen(g, 45, zeile.Text);
                    }
                }
                g.CloseElement();
                HerleitungAufbauen(g, 50, _t.Unternehmensart9b);
            }
        });

        if (HatBhkw)
        {
            // With a BHKW, this group holds only the reference text that points to where the
            // company type is maintained.
            Gruppe(b, 60, _t.GBhkw, "⚙", g => HerleitungAufbauen(g, 0, _t.BhkwVerweis));
        }

        if (HatBrennstoff)
        {
            Gruppe(b, 70, _t.GBrennstoff, "🔥", g =>
            {
                // A CO₂ price of 0 is allowed, and then `Co2Zeile` describes the price path
                // instead of a fixed price.
                Raster(g, 0, r => ZahlenfeldAufbauen(r, 0, _t.Co2, Parameter.CO2Preis, w => Parameter.CO2Preis = w ?? Parameter.CO2Preis, 0, 500, 0, "€/t"));
                HerleitungAufbauen(g, 5, Co2Zeile);
                // The catalogue button exists only when a supplier for catalogue parameters is
                // given; `KatalogKlick` checks the same condition again.
                if (GesetzeGaben != null)
                {
                    g.OpenElement(10, "button");
                    g.AddAttribute(11, "type", "button");
                    g.AddAttribute(12, "class", "epos-knopf epos-sprung");
                    g.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KatalogKlick));
                    g.AddContent(14, _t.Co2Katalog);
                    g.CloseElement();
                }
                // Clearing the fleet selection stores 0 through `GetValueOrDefault`.
                Raster(g, 20, r => AuswahlfeldAufbauen(r, 0, _t.Park, Kraftwerksparks, Parameter.IdKraftwerkspark, n => Parameter.IdKraftwerkspark = n.GetValueOrDefault()));
                HerleitungAufbauen(g, 25, ReferenzkesselZeile);
                Raster(g, 30, r =>
                {
                    r.OpenComponent<Formulargruppe>(0);
                    r.AddComponentParameter(1, "Titel", _t.GBilanz);
                    // `KindInhalt` is passed as a raw attribute holding a `RenderFragment`, so the
                    // balance fields render inside the `Formulargruppe`.
                    r.AddAttribute(2, "KindInhalt", (RenderFragment)(f =>
                    {
                        // The balance year allows 0. For the electricity-tax rows,
                        // `StAnteilZeilen` then substitutes 2026.
                        GanzzahlfeldAufbauen(f, 0, _t.BilanzJahr, Parameter.BilanzJahr, w => Parameter.BilanzJahr = w ?? Parameter.BilanzJahr, 0, 2100, null);
                        AuswahlfeldAufbauen(f, 10, _t.Methode, TarifWahlen.Eintraege(_methoden), TarifWahlen.NummerZu(_methoden, Parameter.EmissionsMethode),
                            n => Parameter.EmissionsMethode = TarifWahlen.WertZu(_methoden, n));
                        AuswahlfeldAufbauen(f, 20, _t.Biomasse, TarifWahlen.Eintraege(_biomasse), TarifWahlen.NummerZu(_biomasse, Parameter.BiomasseKonvention),
                            n => Parameter.BiomasseKonvention = TarifWahlen.WertZu(_biomasse, n));
                        f.OpenComponent<Schalter>(30);
                        f.AddComponentParameter(31, "Bezeichnung", _t.Nachweis);
                        f.AddComponentParameter(32, "Wert", Parameter.NachhaltigkeitsnachweisBiomasse);
                        f.AddComponentParameter(33, "WertChanged", EventCallback.Factory.Create<bool>(this, w => Parameter.NachhaltigkeitsnachweisBiomasse = w));
                        f.CloseComponent();
                    }));
                    r.CloseComponent();
                });
            });
        }

        // The hint line sits below all groups and grows with the BHKW and fuel flags; see
        // `Hinweis`.
        HerleitungAufbauen(b, 80, Hinweis);
        if (!string.IsNullOrEmpty(_fehler))
        {
            b.OpenComponent<Warnbanner>(85);
            b.AddComponentParameter(86, "Stufe", WarnStufe.Fehler);
            b.AddComponentParameter(87, "Text", _fehler);
            b.CloseComponent();
        }
        // The save bar reports one boolean, true for OK and false for cancel, which `BeiErgebnis`
        // handles.
        b.OpenComponent<SpeichernLeiste>(90);
        b.AddComponentParameter(91, "OkText", _t.BtnSpeichern);
        b.AddComponentParameter(92, "AbbrechenText", _t.BtnAbbrechen);
        b.AddComponentParameter(93, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        b.CloseComponent();

        // The catalogue overlay is always in the tree, and `_katalogOffen` controls its
        // visibility. Closing it through its own cross counts as "not OK".
        b.OpenComponent<Ueberlagerung>(100);
        b.AddComponentParameter(101, "Offen", _katalogOffen);
        b.AddComponentParameter(102, "Titel", _t.Co2Katalog);
        b.AddComponentParameter(103, "Geschlossen", EventCallback.Factory.Create(this, () => KatalogFertigMachen(false)));
        b.AddAttribute(104, "KindInhalt", (RenderFragment)(k =>
        {
            if (_katalogGaben != null)
            {
                k.OpenComponent<GesetzeskatalogDialog>(0);
                // The supplied parameters are spread onto the catalogue dialog. An empty
                // `TitelText` and the close callback are added after them, and the overlay carries
                // the title.
                k.AddMultipleAttributes(1, _katalogGaben);
                k.AddComponentParameter(2, "TitelText", "");
                k.AddComponentParameter(3, "Geschlossen", EventCallback.Factory.Create<bool>(this, KatalogFertigMachen));
                k.CloseComponent();
            }
        }));
        b.CloseComponent();

        b.OpenComponent<Ueberlagerung>(110);
        // This overlay has no flag of its own: it is open exactly while `_szenarioGaben` is not
        // null.
        b.AddComponentParameter(111, "Offen", _szenarioGaben != null);
        b.AddComponentParameter(112, "Titel", _szenarioTitel);
        // Closing through the overlay's cross passes null, so `EinspeisungSzenarioFertig` discards
        // the input.
        b.AddComponentParameter(113, "Geschlossen", EventCallback.Factory.Create(this, () => EinspeisungSzenarioFertig(null)));
        b.AddAttribute(114, "KindInhalt", (RenderFragment)(k =>
        {
            if (_szenarioGaben != null)
            {
                k.OpenComponent<CaseEingabeDialog>(0);
                k.AddMultipleAttributes(1, _szenarioGaben);
                k.AddComponentParameter(2, "TitelText", "");
                k.AddComponentParameter(3, "Geschlossen", EventCallback.Factory.Create<CaseEingabeErgebnis>(this, EinspeisungSzenarioFertig));
                k.CloseComponent();
            }
        }));
        b.CloseComponent();

        b.CloseElement();
    }

    /// <summary>Eine Gruppe mit Kopf, Symbol und Inhalt.</summary>
    private static void Gruppe(RenderTreeBuilder b, int seq, string titel, string symbol, RenderFragment inhalt)
    {
        // Uses four sequence numbers from `seq`, so neighbouring calls in the same builder need a
        // gap of at least 4.
        b.OpenComponent<Gruppenkopf>(seq);
        b.AddComponentParameter(seq + 1, "Titel", titel);
        b.AddComponentParameter(seq + 2, "Symbol", symbol);
        b.AddAttribute(seq + 3, "KindInhalt", inhalt);
        b.CloseComponent();
    }

    /// <summary>Ein Formularraster um den Inhalt.</summary>
    private static void Raster(RenderTreeBuilder b, int seq, RenderFragment inhalt)
    {
        b.OpenComponent<Formularraster>(seq);
        // The content fragment renders inside `Formularraster` and counts its own sequence numbers
        // from 0.
        b.AddAttribute(seq + 1, "KindInhalt", inhalt);
        b.CloseComponent();
    }

    /// <summary>Eine Herleitungszeile.</summary>
    private static void HerleitungAufbauen(RenderTreeBuilder b, int seq, string text)
    {
        b.OpenComponent<Herleitungszeile>(seq);
        b.AddComponentParameter(seq + 1, "Text", text);
        b.CloseComponent();
    }

    /// <summary>Ein Spaltenkopf der Szenariotafel.</summary>
    private static void Spaltenkopf(RenderTreeBuilder b, int seq, string text)
    {
        b.OpenElement(seq, "th");
        b.AddAttribute(seq + 1, "scope", "col");
        b.AddContent(seq + 2, text);
        b.CloseElement();
    }

    /// <summary>Eine Zeile der Szenariotafel: Größe, erwarteter Wert, Best und Worst.</summary>
    private static void MatrixZeile(RenderTreeBuilder b, int seq, string titel, string erwartet, RenderFragment best, RenderFragment worst)
    {
        // Uses `seq` through `seq`+11. The Best and Worst fragments are added as content regions
        // with their own numbering, which is why the cell lambdas start at 0.
        b.OpenElement(seq, "tr");
        b.OpenElement(seq + 1, "th");
        b.AddAttribute(seq + 2, "scope", "row");
        b.AddAttribute(seq + 3, "class", "epos-matrix-titel");
        b.AddContent(seq + 4, titel);
        b.CloseElement();
        b.OpenElement(seq + 5, "td");
        b.AddAttribute(seq + 6, "class", "epos-matrix-zelle");
        b.AddContent(seq + 7, erwartet);
        b.CloseElement();
        b.OpenElement(seq + 8, "td");
        b.AddContent(seq + 9, best);
        b.CloseElement();
        b.OpenElement(seq + 10, "td");
        b.AddContent(seq + 11, worst);
        b.CloseElement();
        b.CloseElement();
    }

    /// <summary>Ein Zahlenfeld; fehlende Angaben bleiben beim Standard des Felds.</summary>
    private void ZahlenfeldAufbauen(RenderTreeBuilder b, int seq, string bezeichnung, double? wert, Action<double?> setzen,
        double min, double max, int? stellen, string? einheit, string? platzhalter = null, bool? aktiv = null)
    {
        // Uses up to 10 sequence numbers. Optional parameters are left out entirely when not
        // given, so the `Zahlenfeld` keeps its own default and is not handed null.
        b.OpenComponent<Zahlenfeld>(seq);
        b.AddComponentParameter(seq + 1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(seq + 2, "Wert", wert);
        b.AddComponentParameter(seq + 3, "WertChanged", EventCallback.Factory.Create(this, setzen));
        // Bounds are passed as nullable values to match the field's parameter type.
        b.AddComponentParameter(seq + 4, "Min", (double?)min);
        b.AddComponentParameter(seq + 5, "Max", (double?)max);
        if (stellen.HasValue)
        {
            b.AddComponentParameter(seq + 6, "Nachkommastellen", stellen);
        }
        if (einheit != null)
        {
            b.AddComponentParameter(seq + 7, "Einheit", einheit);
        }
        if (platzhalter != null)
        {
            b.AddComponentParameter(seq + 8, "Platzhalter", platzhalter);
        }
        // `aktiv` is added only when given. The risk fields use it to lock inputs that the chosen
        // risk type does not use.
        if (aktiv.HasValue)
        {
            b.AddComponentParameter(seq + 9, "Aktiv", aktiv.Value);
        }
        b.CloseComponent();
    }

    /// <summary>Ein Ganzzahlfeld; fehlende Angaben bleiben beim Standard des Felds.</summary>
    private void GanzzahlfeldAufbauen(RenderTreeBuilder b, int seq, string bezeichnung, int? wert, Action<int?> setzen,
        int min, int max, string? einheit, string? platzhalter = null)
    {
        // Same scheme as `ZahlenfeldAufbauen`, with no decimals or active flag, using up to 8
        // sequence numbers.
        b.OpenComponent<Ganzzahlfeld>(seq);
        b.AddComponentParameter(seq + 1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(seq + 2, "Wert", wert);
        b.AddComponentParameter(seq + 3, "WertChanged", EventCallback.Factory.Create(this, setzen));
        b.AddComponentParameter(seq + 4, "Min", (int?)min);
        b.AddComponentParameter(seq + 5, "Max", (int?)max);
        if (einheit != null)
        {
            b.AddComponentParameter(seq + 6, "Einheit", einheit);
        }
        if (platzhalter != null)
        {
            b.AddComponentParameter(seq + 7, "Platzhalter", platzhalter);
        }
        b.CloseComponent();
    }

    /// <summary>Ein Auswahlfeld über nummerierte Einträge.</summary>
    private void AuswahlfeldAufbauen(RenderTreeBuilder b, int seq, string bezeichnung, IReadOnlyList<(int, string)> eintraege, int? auswahl, Action<int?> gewaehlt)
    {
        // The selection is a number from the entry list, or null for no selection; the `gewaehlt`
        // callback maps it back to a stored value.
        b.OpenComponent<Auswahlfeld>(seq);
        b.AddComponentParameter(seq + 1, "Bezeichnung", bezeichnung);
        b.AddComponentParameter(seq + 2, "Eintraege", eintraege);
        b.AddComponentParameter(seq + 3, "Auswahl", auswahl);
        b.AddComponentParameter(seq + 4, "AuswahlChanged", EventCallback.Factory.Create(this, gewaehlt));
        b.CloseComponent();
    }

    /// <summary>Was die KI von der Maske sieht und ihr übernimmt.</summary>
    private WirtschaftlichkeitParameterKiSicht KiSicht() => _kiSicht ??= new WirtschaftlichkeitParameterKiSicht
    {
        ParameterLesen = () => Parameter,
        BestLesen = () => Best,
        WorstLesen = () => Worst,
        ParkEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(Kraftwerksparks, z => z.Item1, z => z.Item2),
        MethodeEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(_methoden, z => z.Wert, z => z.Text),
        BiomasseEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(_biomasse, z => z.Wert, z => z.Text),
        RisikoEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(_risikoarten, z => z.Wert, z => z.Text),
        UnternehmensartEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(_ua, z => z.Wert, z => z.Text),
        UnternehmensartSetzen = UnternehmensartSetzen,
        Nachziehen = () => InvokeAsync(StateHasChanged),
    };

    /// <summary>Was die Anmeldung der Maske zufügt.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
    };

    /// <summary>Meldet die Maske wieder ab.</summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>
    /// Runs once: both the framework's first-render flag and `_ersterAufbau` must be set. Focus
    /// moves to the root with scrolling suppressed, so Escape works without a click first.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }
        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>
    /// Every formatted number and text line in the dialog uses this culture, except the year and
    /// period values, which are formatted invariant.
    /// </summary>
    private static System.Globalization.CultureInfo Kultur => BhwTexte.Kultur;

    /// <summary>Die Herleitung unter dem CO₂-Preis: fester Preis oder Pfad ab der Prognose.</summary>
    public string Co2Zeile =>
        Parameter.CO2Preis > 0
            ? string.Format(Kultur, _t.Co2Konstant, Parameter.CO2Preis.ToString("N0", Kultur))
            : string.Format(Kultur, _t.Co2Pfad, Co2PrognoseAb.ToString(System.Globalization.CultureInfo.InvariantCulture));

    /// <summary>
    /// Die beiden Szenarien; fehlt ein Satz am Vorhaben, wird die Vorgabe angelegt.
    /// </summary>
    public WindowsFormsApplication1.SzenarioSatz Best => Parameter.SatzBest ??= WindowsFormsApplication1.SzenarioSatz.Vorgabe("Best");
    /// <summary>
    /// Reading `Best` or `Worst`, which rendering does, stores a default set on `Parameter` when
    /// none exists, so opening the dialog can add both sets to the project.
    /// </summary>
    public WindowsFormsApplication1.SzenarioSatz Worst => Parameter.SatzWorst ??= WindowsFormsApplication1.SzenarioSatz.Vorgabe("Worst");

    /// <summary>Eine Zahl mit der gegebenen Zahl Nachkommastellen.</summary>
    private static string Zahl(double wert, int stellen) => wert.ToString("N" + stellen.ToString(System.Globalization.CultureInfo.InvariantCulture), Kultur);

    /// <summary>Die Herleitung der Preissteigerung Invest.</summary>
    public string PreisInvestZeile => string.Format(
        Kultur,
        _t.PreisInvestZeile,
        Zahl(Parameter.PreisInvestWirksam, 2),
        Parameter.PreissteigerungInvestition.HasValue ? _t.PreisInvestGepflegt : _t.PreisInvestWieB);

    /// <summary>
    /// Both checks normalise the stored type first and compare ordinally, so a stored null or
    /// differently written value is judged after normalisation.
    /// </summary>
    public bool RisikoZinsGewaehlt => string.Equals(WindowsFormsApplication1.Risikoart.Normiert(Parameter.RisikoArt), "ZINS", StringComparison.Ordinal);
    public bool RisikoAbzugGewaehlt => string.Equals(WindowsFormsApplication1.Risikoart.Normiert(Parameter.RisikoArt), "ABZUG", StringComparison.Ordinal);

    /// <summary>Die Herleitung des Risikos.</summary>
    public string RisikoZeile => WindowsFormsApplication1.RisikoModul.Herleitung(Parameter, Kultur);

    /// <summary>Setzt die Tafeln beider Szenarien auf die Vorgaben zurück.</summary>
    private void VorgabenKlick()
    {
        Best.TafelZuruecksetzen();
        Worst.TafelZuruecksetzen();
    }

    /// <summary>
    /// Formatted invariant, so a period of 20 shows as the plain digits 20 as placeholder.
    /// </summary>
    private string ZeitraumPlatzhalter => Parameter.Betrachtungszeitraum.ToString(System.Globalization.CultureInfo.InvariantCulture);
    /// <summary>
    /// Scenario names come from the matrix column headers, so the text lines and the table use the
    /// same words.
    /// </summary>
    public string SzenarioZeileBest => SzenarioZeile(_t.SzBest, Best);
    public string SzenarioZeileWorst => SzenarioZeile(_t.SzWorst, Worst);

    /// <summary>Die Herkunftszeile eines Szenarios.</summary>
    private string SzenarioZeile(string name, WindowsFormsApplication1.SzenarioSatz satz) => string.Format(
        Kultur,
        satz.NurVorgaben ? _t.SzHerkunftVorgabe : _t.SzHerkunftGepflegt,
        name,
        satz.Nachweis(Parameter, Kultur, true));
    /// <summary>
    /// Used by `Abbrechen` to ignore Escape and the close cross while the scenario editor is open.
    /// </summary>
    public bool SzenarioOffen => _szenarioGaben != null;

    /// <summary>Ob für die Einspeisevergütung Szenariowerte gepflegt sind.</summary>
    public bool EinspeisungSzenarioGepflegt => Szenariopaar.Gepflegt(Best.Einspeiseverguetung, Worst.Einspeiseverguetung, Parameter.Einspeiseverguetung);

    /// <summary>
    /// Short text for the scenario button with unit €/kWh and 4 decimals, matching the feed-in
    /// field above.
    /// </summary>
    private string EinspeisungSzenarioKurztext => Szenariopaar.Kurztext(Best.Einspeiseverguetung, Worst.Einspeiseverguetung, Parameter.Einspeiseverguetung, "€/kWh", 4);

    private void EinspeisungSzenarioOeffnen()
    {
        // Title and parameters are set together. Setting `_szenarioGaben` to a non-null value is
        // what opens the overlay on the next render.
        _szenarioTitel = Szenariopaar.Titel(_t.SzEinspeisung);
        _szenarioGaben = Szenariopaar.Gaben(_t.SzEinspeisung, _t.SzEinspeisung,
            "€/kWh",
            Parameter.Einspeiseverguetung, Best.Einspeiseverguetung, Worst.Einspeiseverguetung,
            4, 2d, EinspeisungSzenarioHinweise, false, false);
    }

    /// <summary>
    /// `_szenarioGaben` is cleared first, so the overlay closes even when `ergebnis` is null; only
    /// a real result writes the Best and Worst tariffs.
    /// </summary>
    private void EinspeisungSzenarioFertig(CaseEingabeErgebnis? ergebnis) { _szenarioGaben = null; if (ergebnis is null) return; Best.Einspeiseverguetung = Szenariopaar.Wert(ergebnis.BestCase); Worst.Einspeiseverguetung = Szenariopaar.Wert(ergebnis.WorstCase); }
    /// <summary>Die Hinweise zum Szenariopaar der Einspeisevergütung.</summary>
    [Parameter] public IReadOnlyList<string> EinspeisungSzenarioHinweise { get; set; } = Array.Empty<string>();
    /// <summary>
    /// Parameter set for the running scenario editor; null means the editor is closed.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _szenarioGaben;

    /// <summary>Die Auswahllisten der Berechnungsmethode und der Biomasse-Konvention.</summary>
    private IReadOnlyList<Steuerwahl> _methoden = Array.Empty<Steuerwahl>();
    /// <summary>
    /// Empty until `OnInitialized` fills it; the render and AI lookups work on these lists.
    /// </summary>
    private IReadOnlyList<Steuerwahl> _biomasse = Array.Empty<Steuerwahl>();

    /// <summary>Die Risikoarten; «Zins» gibt den Zuschlag frei, «Abzug» Verlust und Wahrscheinlichkeit.</summary>
    private IReadOnlyList<Steuerwahl> _risikoarten = Array.Empty<Steuerwahl>();

    /// <summary>Die Texte der Unternehmensart und des Stromsteueranteils.</summary>
    private readonly BhkwWirtschaftlichkeitTexte _bt = new();
    /// <summary>
    /// Company-type choices, filled in `OnInitialized`.
    /// </summary>
    private IReadOnlyList<Steuerwahl> _ua = Array.Empty<Steuerwahl>();

    public bool KatalogOffen => _katalogOffen;
    /// <summary>
    /// Visibility of the catalogue overlay. It is kept apart from `_katalogGaben`, which can be
    /// null when the supplier returns nothing.
    /// </summary>
    private bool _katalogOffen;
    /// <summary>Die Gaben des laufenden Katalog-Dialogs.</summary>
    private IReadOnlyDictionary<string, object>? _katalogGaben;

    /// <summary>Öffnet den Gesetzeskatalog.</summary>
    private void KatalogKlick()
    {
        // Without a supplier there is no catalogue to open, so the click does nothing and the
        // error text stays as it is.
        if (GesetzeGaben is null) return;
        _fehler = "";
        // Parameters are fetched when the click happens, so the catalogue starts from the
        // supplier's current state.
        _katalogGaben = GesetzeGaben();
        _katalogOffen = true;
    }

    private void KatalogFertigMachen(bool ok)
    {
        // Both the OK and cancel outcomes close the overlay and drop its parameters in the same
        // way.
        _katalogOffen = false;
        _katalogGaben = null;
        StateHasChanged();
    }

    /// <summary>
    /// Receives the close result; `Schliessen` sends the save flag in a new `WirtParameterErgebnis`
    /// each time.
    /// </summary>
    [Parameter] public EventCallback<WirtParameterErgebnis> Geschlossen { get; set; }

    /// <summary>
    /// Bei Ok wird gespeichert und geschlossen; schlägt das Speichern fehl,
    /// bleibt der Dialog mit der Fehlermeldung offen.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        // Cancel closes without calling `Speichern`; the edits made so far stay in `Parameter`.
        if (!ok)
        {
            await Schliessen();
            return;
        }
        _fehler = "";

        // A missing delegate is treated like a failed save: the message is set and the dialog
        // stays open.
        if (Speichern is null || !Speichern())
        {
            _fehler = _t.MsgSpeicherfehler;
            return;
        }
        _gespeichert = true;
        await Schliessen();
    }

    /// <summary>
    /// Every close path ends here, so the caller always learns through `_gespeichert` whether a
    /// save succeeded.
    /// </summary>
    private Task Schliessen() => Geschlossen.InvokeAsync(new WirtParameterErgebnis(_gespeichert));

    /// <summary>Übernimmt die gewählte Unternehmensart; ohne Wahl gilt «kein produzierendes Gewerbe».</summary>
    private void UnternehmensartGewaehlt(int? n)
    {
        // An unknown or cleared selection gives an empty value, which is stored as
        // "KEIN_PROD_GEWERBE"; the company type is therefore never stored empty from this field.
        var wert = BhkwWahlen.WertZu(_ua, n);
        Parameter.Unternehmensart = string.IsNullOrEmpty(wert) ? "KEIN_PROD_GEWERBE" : wert;
    }

    /// <summary>
    /// Setzt die Unternehmensart für die KI. Mit BHKW wird sie dort gepflegt,
    /// dann kommt nur der Verweis zurück.
    /// </summary>
    public string UnternehmensartSetzen(string wert)
    {
        // With a BHKW the value is not stored, and the AI gets the reference text back. An empty
        // return string means the value was accepted.
        if (HatBhkw)
        {
            return _t.BhkwVerweis;
        }
        Parameter.Unternehmensart = string.IsNullOrEmpty(wert) ? "KEIN_PROD_GEWERBE" : wert;
        return "";
    }

    /// <summary>
    /// Die Zeilen des Stromsteueranteils zur Unternehmensart und zum Bilanzjahr.
    /// </summary>
    private IReadOnlyList<StromsteueranteilZeile> StAnteilZeilen()
    {
        // Uses the balance year only when it is positive; for 0 the rows are computed for 2026.
        // The `Katalog` delegate may be null.
        return StromsteueranteilAnzeige.Zeilen(
            Stromsteueranteil,
            Parameter.Unternehmensart,
            Parameter.BilanzJahr > 0 ? Parameter.BilanzJahr : 2026,
            Katalog,
            _bt,
            BhwTexte.Kultur);
    }

    /// <summary>Der Hinweis unter dem Formular, mit BHKW und Brennstoff ergänzt.</summary>
    public string Hinweis
    {
        get
        {
            // Starts from the base hint and appends sentences with one space between them;
            // optional texts that are empty are skipped, so no double spaces appear.
            var text = _t.Hinweis;
            if (HatBhkw)
            {
                text = text + " " + _t.HinweisKwkg;
                if (!string.IsNullOrEmpty(_t.HinweisKwkgKatalog))
                {
                    text = text + " " + _t.HinweisKwkgKatalog;
                }
                if (!string.IsNullOrEmpty(_t.HinweisSteuerformulare))
                {
                    text = text + " " + _t.HinweisSteuerformulare;
                }
            }
            // The balance hint is added only with fuel, matching the balance fields that appear
            // only in the fuel group.
            if (HatBrennstoff && !string.IsNullOrEmpty(_t.HinweisBilanz))
            {
                text = text + " " + _t.HinweisBilanz;
            }
            return text;
        }
    }

    /// <summary>⎋ bricht ab.</summary>
    private Task BeiTaste(KeyboardEventArgs e) => e.Key == "Escape" ? Abbrechen() : Task.CompletedTask;

    /// <summary>Bei offenen Überlagerungen schließt der Dialog nicht.</summary>
    private Task Abbrechen() => _katalogOffen || SzenarioOffen ? Task.CompletedTask : Schliessen();
}
