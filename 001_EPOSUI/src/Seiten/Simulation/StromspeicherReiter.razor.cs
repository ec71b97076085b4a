/*
 * Renders the battery-storage result sheet of a simulation as a Blazor render tree built by hand
 * from the bound result data. The sheet can show an origin or status header, a peak-target line
 * and a stale-fleet warning. It then shows either the single-run view or the fleet view, depending
 * on whether a fleet result is present. The single-run view has the balance tiles, an optional
 * self-sufficiency explanation, an energy-balance card and a collapsible table of key figures. An
 * optional block for variant parameters and an optional generation-hint banner follow. The private
 * helpers turn the result data into formatted numbers, CSS class strings, tiles and chart
 * definitions, and the fleet CSV export keeps its last message in two fields that the fleet block
 * reads on the next render.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Strom;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace EPOS.UI.Seiten.Simulation;

public class StromspeicherReiter : Ergebnisblattwirt
{
    private const string MWH = "MWh/a";

    /// <summary>
    /// Minimum gap between the demand share of the discharge and the self-sufficiency gain before
    /// the explanation text is shown. It is compared in the same unit as those two percentages, so
    /// it is 0.05 percentage points, not 5 %.
    /// </summary>
    private const double AUTARKIE_ABSTAND_MIN = 0.05;

    [Parameter] public SpeicherErgebnisDaten Daten { get; set; } = new();

    [Parameter] public SpeicherParameterDaten Parameter { get; set; } = new();

    [Parameter] public SimulationErgebnisDienste Dienste { get; set; }

    [Parameter] public bool Gesperrt { get; set; }

    [Parameter] public EventCallback KonfigurationOeffnen { get; set; }

    [Parameter] public string KonfigVerweisText { get; set; } = MyResource.Resource.SIM_SP_KONFIG_VERWEIS;

    [Parameter] public string KonfigVerweisTip { get; set; } = MyResource.Resource.SIM_SP_KONFIG_VERWEIS_TIP;

    [Parameter] public Func<Bildauftrag, Zeichenmodell> Modell { get; set; }

    [Parameter] public EventCallback Csv { get; set; }

    [Parameter] public EventCallback Vergleich { get; set; }

    /// <summary>Breite der Kennzahlentabelle: mit Vergleichsspalte vier Spalten.</summary>
    private int Spalten => Daten.MitVergleich ? 4 : 3;

    /// <summary>
    /// Fixed group keys; this order sets the order of the tbody sections in the key-figure table.
    /// Rows whose Gruppe matches none of these keys are never rendered.
    /// </summary>
    private static readonly string[] GRUPPEN = { "ENERGIE", "SPEICHER", "WIRTSCHAFT" };

    /// <summary>
    /// Blazor sequence numbers must stay constant per source position for diffing. Each nested
    /// RenderFragment lambda gets its own builder and so restarts at 0, while the top level counts
    /// up across all branches.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-schema");

        // With an active fleet the header shows its origin line and an optional button that opens
        // the configuration. Without one it shows Daten.Kopf, styled as a warning when no run
        // exists yet.
        var flotte = Daten.AktiveFlotte;
        if (flotte is not null)
        {
            builder.OpenElement(2, "p");
            builder.AddAttribute(3, "class", "epos-simerg-status epos-simerg-herkunft");
            builder.OpenElement(4, "strong");
            builder.AddContent(5, Herkunftszeile(flotte));
            builder.CloseElement();
            // The button is only emitted when a parent actually bound KonfigurationOeffnen;
            // otherwise the origin line stands alone.
            if (KonfigurationOeffnen.HasDelegate)
            {
                builder.OpenElement(6, "button");
                builder.AddAttribute(7, "type", "button");
                builder.AddAttribute(8, "class", "epos-simerg-verweis");
                builder.AddAttribute(9, "title", KonfigVerweisTip);
                builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KonfigurationOeffnen));
                builder.AddContent(11, KonfigVerweisText);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(12, "p");
            builder.AddAttribute(13, "class", Daten.LaufVorhanden ? "epos-simerg-status" : "epos-simerg-status epos-simerg-warn");
            builder.AddContent(14, Daten.Kopf);
            builder.CloseElement();
        }

        // The peak-target line needs both the kW value and its origin. If either nullable is
        // missing, the whole paragraph is skipped.
        if (Daten.PeakZielKw is { } peakZiel && Daten.PeakZielHerkunft is { } herkunft)
        {
            builder.OpenElement(15, "p");
            builder.AddAttribute(16, "class", "epos-simerg-status epos-simerg-peakherkunft");
            builder.AddAttribute(17, "data-herkunft", herkunft);
            builder.AddContent(18, PeakZielZeile(peakZiel, herkunft));
            builder.CloseElement();
        }

        // Shown in both views, because results on screen may belong to a run made before the fleet
        // changed.
        if (Daten.FlottenAenderungOhneNeuenLauf)
        {
            builder.OpenComponent<Warnbanner>(19);
            builder.AddComponentParameter(20, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(21, "Text",
                "Flotte geändert: Projektsimulation neu berechnen. Angezeigte Ergebnisse gehören noch zum vorherigen Lauf.");
            builder.CloseComponent();
        }

        // Single-run view: only when a run exists and there is no fleet result. The fleet view
        // below uses the opposite condition on Flottenergebnis, so at most one of the two appears.
        if (Daten.LaufVorhanden && Daten.Flottenergebnis == null)
        {
            if (Daten.MitBilanz)
            {
                builder.OpenComponent<Kennzahlkachelzeile>(22);
                builder.AddComponentParameter(23, "Kacheln", Kacheln);
                builder.AddComponentParameter(24, "Bezeichnung", MyResource.Resource.SIM_STROMSPEICHER);
                builder.CloseComponent();
                // The explanation property returns an empty string whenever its conditions fail,
                // so an empty value means no paragraph.
                if (AutarkieErlaeuterung.Length > 0)
                {
                    builder.OpenElement(25, "p");
                    builder.AddAttribute(26, "class", "epos-simerg-hinweis epos-simerg-autarkie-erl");
                    builder.AddContent(27, AutarkieErlaeuterung);
                    builder.CloseElement();
                }
            }

            builder.OpenComponent<Energiebilanzkarte>(28);
            builder.AddComponentParameter(29, "Titel", MyResource.Resource.SIMERG_GRP_ENERGIEBILANZ);
            // Without a balance the card gets an empty sum, and its Werte fragment below renders
            // nothing, leaving only the images.
            builder.AddComponentParameter(30, "Summe", Daten.MitBilanz
                ? string.Format(Kultur, MyResource.Resource.SIMERG_SUMME_SPEICHER, Zahl(Daten.EntladungMwh))
                : "");
            builder.AddComponentParameter(31, "Merkschluessel", "Simulation.Stromspeicher.Energiebilanz");
            builder.AddComponentParameter(32, "Bilder", Bilanzbilder);
            builder.AddComponentParameter(33, "Werte", (RenderFragment)(werte =>
            {
                if (!Daten.MitBilanz) return;
                werte.OpenElement(0, "section");
                werte.AddAttribute(1, "class", "epos-simerg-block");
                werte.OpenElement(2, "h3");
                werte.AddAttribute(3, "class", "epos-energiebilanz-blocktitel");
                werte.AddContent(4, Gruppentitel("ENERGIE"));
                werte.CloseElement();
                werte.OpenElement(5, "dl");
                werte.AddAttribute(6, "class", "epos-simerg-werte");
                // Charge, losses and discharge are rendered as dt/dd triplets. Only the discharge
                // row is emphasised as the closing value.
                werte.AddContent(7, Wertzeile(MyResource.Resource.SP_ERG_LADUNG_GESAMT, Zahl(Daten.LadungMwh), MWH));
                werte.AddContent(8, Wertzeile(MyResource.Resource.SP_ERG_VERLUSTE, Zahl(Daten.VerlusteMwh), MWH));
                werte.AddContent(9, Wertzeile(MyResource.Resource.SP_ERG_ENTLADUNG, Zahl(Daten.EntladungMwh), MWH, true));
                werte.CloseElement();
                werte.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Blattklappgruppe>(34);
            builder.AddComponentParameter(35, "Titel", MyResource.Resource.SIMERG_GRP_KENNWERTE_LAUF);
            builder.AddComponentParameter(36, "Merkschluessel", "Simulation.Stromspeicher.Kennwerte");
            builder.AddComponentParameter(37, "ChildContent", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Kachelraster>(0);
                inhalt.AddComponentParameter(1, "KindInhalt", (RenderFragment)(raster =>
                {
                    // An index loop rather than foreach, because tile i is paired with template
                    // field i from Daten.KachelFelder through KachelFeld(i).
                    for (var i = 0; i < Daten.Kacheln.Count; i++)
                    {
                        var (titel, wert) = Daten.Kacheln[i];
                        raster.OpenComponent<Kennzahlkachel>(0);
                        raster.AddComponentParameter(1, "Titel", titel);
                        raster.AddComponentParameter(2, "Wert", wert);
                        raster.AddComponentParameter(3, "Vorlagenfeld", KachelFeld(i));
                        raster.AddComponentParameter(4, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
                        raster.AddComponentParameter(5, "VorlagenfeldHinweis", MyResource.Resource.VF_ORT_SPEICHERLAUF);
                        raster.CloseComponent();
                    }
                }));
                inhalt.CloseComponent();

                inhalt.OpenElement(2, "section");
                inhalt.AddAttribute(3, "class", "epos-simerg-block epos-simerg-kennzahlenzeile");
                inhalt.OpenElement(4, "table");
                inhalt.AddAttribute(5, "class", "epos-simerg-kennzahlen");

                inhalt.OpenElement(6, "thead");
                inhalt.OpenElement(7, "tr");
                inhalt.OpenElement(8, "th");
                inhalt.AddAttribute(9, "scope", "col");
                inhalt.AddContent(10, MyResource.Resource.SP_ERG_SPALTE_KENNZAHL);
                inhalt.CloseElement();
                inhalt.OpenElement(11, "th");
                inhalt.AddAttribute(12, "scope", "col");
                inhalt.AddAttribute(13, "class", "epos-simerg-zahl");
                inhalt.AddContent(14, MyResource.Resource.SP_ERG_SPALTE_WERT);
                inhalt.CloseElement();
                // The header gets a comparison column only with MitVergleich. Spalten switches
                // between 3 and 4 on the same flag, so the colspan of group and subgroup rows
                // still covers the full width.
                if (Daten.MitVergleich)
                {
                    inhalt.OpenElement(15, "th");
                    inhalt.AddAttribute(16, "scope", "col");
                    inhalt.AddAttribute(17, "class", "epos-simerg-zahl");
                    inhalt.AddAttribute(18, "title", MyResource.Resource.NACHT_ERG_VERGLEICH_HINWEIS);
                    inhalt.AddContent(19, MyResource.Resource.NACHT_ERG_SPALTE_VERGLEICH);
                    inhalt.CloseElement();
                }
                inhalt.OpenElement(20, "th");
                inhalt.AddAttribute(21, "scope", "col");
                inhalt.AddContent(22, MyResource.Resource.SP_ERG_SPALTE_EINHEIT);
                inhalt.CloseElement();
                inhalt.CloseElement();
                inhalt.CloseElement();

                // One tbody per group: a header row spanning all columns, then the group's rows in
                // data order, then for SPEICHER the traffic-light row when one exists.
                foreach (var gruppe in GRUPPEN)
                {
                    inhalt.OpenElement(23, "tbody");
                    inhalt.OpenElement(24, "tr");
                    inhalt.AddAttribute(25, "class", "epos-simerg-gruppenkopf");
                    inhalt.OpenElement(26, "th");
                    inhalt.AddAttribute(27, "colspan", Spalten);
                    inhalt.AddAttribute(28, "scope", "colgroup");
                    inhalt.AddContent(29, Gruppentitel(gruppe));
                    inhalt.CloseElement();
                    inhalt.CloseElement();

                    foreach (var (untertitel, zeile) in Gegliedert(gruppe))
                    {
                        // Gegliedert returns a non-empty subtitle only when the subgroup changes,
                        // so a run of rows with the same subgroup gets a single subtitle row above
                        // its first row.
                        if (untertitel.Length > 0)
                        {
                            inhalt.OpenElement(30, "tr");
                            inhalt.AddAttribute(31, "class", "epos-simerg-untergruppe");
                            inhalt.OpenElement(32, "th");
                            inhalt.AddAttribute(33, "colspan", Spalten);
                            inhalt.AddAttribute(34, "scope", "colgroup");
                            inhalt.AddContent(35, untertitel);
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                        }
                        inhalt.OpenElement(36, "tr");
                        // Both helpers return null when they have nothing to add. Blazor omits
                        // attributes with a null value, so such rows carry no empty class or
                        // title.
                        inhalt.AddAttribute(37, "class", Zeilenklasse(zeile));
                        inhalt.AddAttribute(38, "title", Werkzeugtipp(zeile));
                        inhalt.OpenElement(39, "td");
                        inhalt.AddContent(40, zeile.Bezeichnung);
                        inhalt.CloseElement();
                        inhalt.OpenElement(41, "td");
                        inhalt.AddAttribute(42, "class", "epos-simerg-zahl");
                        inhalt.AddContent(43, zeile.Wert);
                        inhalt.CloseElement();
                        if (Daten.MitVergleich)
                        {
                            inhalt.OpenElement(44, "td");
                            inhalt.AddAttribute(45, "class", "epos-simerg-zahl");
                            inhalt.AddContent(46, zeile.Vergleich);
                            inhalt.CloseElement();
                        }
                        inhalt.OpenElement(47, "td");
                        inhalt.AddAttribute(48, "class", "epos-simerg-einheit");
                        inhalt.AddContent(49, zeile.Einheit);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }

                    if (Ampelgruppe(gruppe))
                    {
                        inhalt.OpenElement(50, "tr");
                        inhalt.AddAttribute(51, "class", "epos-simerg-ampelzeile");
                        inhalt.OpenElement(52, "td");
                        inhalt.AddAttribute(53, "colspan", Spalten);
                        // The traffic-light row gets the warning class only when
                        // Daten.AmpelWarnung is set; its text always comes from Daten.Ampel.
                        inhalt.AddAttribute(54, "class", Daten.AmpelWarnung ? "epos-simerg-hinweis epos-simerg-warn" : "epos-simerg-hinweis");
                        inhalt.AddContent(55, Daten.Ampel);
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                }

                inhalt.CloseElement();
                inhalt.CloseElement();
            }));
            builder.CloseComponent();
        }

        // Fleet view: the whole result goes to the dedicated fleet component, and this sheet adds
        // only the CSV status banner beneath it.
        if (Daten.Flottenergebnis != null)
        {
            builder.OpenComponent<Blattklappgruppe>(38);
            builder.AddComponentParameter(39, "Titel", MyResource.Resource.SIMERG_GRP_FLOTTE);
            builder.AddComponentParameter(40, "Merkschluessel", "Simulation.Stromspeicher.Flotte");
            builder.AddComponentParameter(41, "ChildContent", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<SpeicherFlottenErgebnisAnsicht>(0);
                inhalt.AddComponentParameter(1, "Ergebnis", Daten.Flottenergebnis);
                inhalt.AddComponentParameter(2, "Veraltet", Daten.FlottenAenderungOhneNeuenLauf);
                // Tells the fleet component whether the origin line is already shown in this
                // sheet's header, which is the case exactly when an active fleet exists.
                inhalt.AddComponentParameter(3, "HerkunftGenannt", Daten.AktiveFlotte is not null);
                inhalt.AddComponentParameter(4, "DeckungOhneSpeicherProzent", Daten.DeckungOhneSpeicherProzent);
                inhalt.AddComponentParameter(5, "DeckungMitSpeicherProzent", Daten.DeckungMitSpeicherProzent);
                inhalt.AddComponentParameter(6, "VergleichMerkschluessel", "Simulation.Stromspeicher.Vergleich");
                // The CSV callback is only wired when the optimisation CSV service exists.
                // Otherwise the default EventCallback<string> is passed, and its HasDelegate is
                // false.
                inhalt.AddComponentParameter(7, "Csv", Dienste?.OptimierungCsv != null
                    ? EventCallback.Factory.Create<string>(this, FlottenCsv)
                    : default(EventCallback<string>));
                inhalt.CloseComponent();
                // _csvMeldung is filled by FlottenCsv after an export. An empty message means no
                // export has reported yet, and a failed export switches the banner to error level.
                if (_csvMeldung.Length > 0)
                {
                    inhalt.OpenComponent<Warnbanner>(8);
                    inhalt.AddComponentParameter(9, "Stufe", _csvFehler ? WarnStufe.Fehler : WarnStufe.Info);
                    inhalt.AddComponentParameter(10, "Text", _csvMeldung);
                    inhalt.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        // The group opens when either the compare button or the single-system parameters apply.
        // Each part inside checks its own condition again, so the group can hold just the button
        // or just the parameter block.
        if (VariantenParameterSichtbar)
        {
            builder.OpenComponent<Blattklappgruppe>(42);
            builder.AddComponentParameter(43, "Titel", MyResource.Resource.SIMERG_GRP_VARIANTEN_PARAMETER);
            builder.AddComponentParameter(44, "Merkschluessel", "Simulation.Stromspeicher.Parameter");
            builder.AddComponentParameter(45, "ChildContent", (RenderFragment)(inhalt =>
            {
                inhalt.OpenElement(0, "div");
                inhalt.AddAttribute(1, "class", "epos-simerg-schalter epos-simerg-vergleich");
                if (VergleichSichtbar)
                {
                    inhalt.OpenElement(2, "button");
                    inhalt.AddAttribute(3, "type", "button");
                    inhalt.AddAttribute(4, "class", "epos-simerg-knopf");
                    inhalt.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Vergleich));
                    inhalt.AddAttribute(6, "title", MyResource.Resource.VAR_VGL_TOOLTIP_OEFFNEN);
                    inhalt.AddContent(7, MyResource.Resource.VAR_VGL_BTN_OEFFNEN);
                    inhalt.CloseElement();
                }
                inhalt.CloseElement();

                // The single-system storage parameters are only editable here when no fleet is
                // active in the project.
                if (!Daten.FlotteImProjektAktiv)
                {
                    inhalt.OpenElement(8, "section");
                    inhalt.AddAttribute(9, "class", "epos-simerg-block");
                    inhalt.AddAttribute(10, "aria-labelledby", "speicher-einzelanlage-titel");
                    inhalt.OpenElement(11, "h3");
                    inhalt.AddAttribute(12, "id", "speicher-einzelanlage-titel");
                    inhalt.AddAttribute(13, "class", "epos-simerg-untertitel");
                    inhalt.AddContent(14, MyResource.Resource.SP_GRP_EINZELANLAGE);
                    inhalt.CloseElement();
                    inhalt.OpenComponent<SpeicherParameterBlock>(15);
                    inhalt.AddComponentParameter(16, "Daten", Parameter);
                    inhalt.AddComponentParameter(17, "Dienste", Dienste);
                    inhalt.AddComponentParameter(18, "Gesperrt", Gesperrt);
                    inhalt.CloseComponent();
                    inhalt.CloseElement();
                }
            }));
            builder.CloseComponent();
        }

        // The generation hint belongs to the single-run view and uses the same run/no-fleet
        // condition, but it is placed last so it appears below the tables.
        if (Daten.LaufVorhanden && Daten.Flottenergebnis == null && !string.IsNullOrEmpty(Daten.Erzeugungshinweis))
        {
            builder.OpenComponent<Warnbanner>(46);
            builder.AddComponentParameter(47, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(48, "Text", Daten.Erzeugungshinweis);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    /// <summary>Die Zeilen einer Gruppe in der gebauten Reihenfolge, mit ihren Untertiteln.</summary>
    private IEnumerable<(string Untergruppe, SpeicherKennzahlenBlock.Zeile Zeile)> Gegliedert(string gruppe)
    {
        // zuletzt starts empty on every call, so each group shows its first non-empty subgroup
        // title again even if the previous group ended with the same subgroup.
        var zuletzt = "";
        foreach (var z in Daten.Kennzahlen)
        {
            if (!string.Equals(z.Gruppe, gruppe, StringComparison.Ordinal)) continue;
            var untertitel = "";
            // Rows with an empty subgroup get no subtitle and do not reset zuletzt. Example:
            // subgroups X, X, Y, "", X give the subtitles X, "", Y, "", X.
            if (z.Untergruppe.Length > 0 && !string.Equals(z.Untergruppe, zuletzt, StringComparison.Ordinal))
            {
                untertitel = z.Untergruppe;
                zuletzt = z.Untergruppe;
            }
            yield return (untertitel, z);
        }
    }

    /// <summary>Die Ampelzeile steht unter der Gruppe SPEICHER, sobald eine Ampel vorliegt.</summary>
    private bool Ampelgruppe(string gruppe) =>
        !string.IsNullOrEmpty(Daten.Ampel) && string.Equals(gruppe, "SPEICHER", StringComparison.Ordinal);

    /// <summary>Der Gruppenkopf der Tabelle.</summary>
    private static string Gruppentitel(string gruppe) => gruppe switch
    {
        "ENERGIE" => MyResource.Resource.SP_ERG_GRUPPE_ENERGIE,
        "SPEICHER" => MyResource.Resource.SP_ERG_GRUPPE_SPEICHER,
        "WIRTSCHAFT" => MyResource.Resource.SP_ERG_GRUPPE_WIRTSCHAFT,
        _ => gruppe,
    };

    /// <summary>Stufenklasse einer Kennzahlenzeile.</summary>
    private static string Stufenklasse(KennzahlStufe stufe) => stufe switch
    {
        KennzahlStufe.UeberschrittenProtokoll => "epos-stufe-ueberschritten",
        KennzahlStufe.KnappProtokoll => "epos-stufe-knapp",
        KennzahlStufe.OkProtokoll => "epos-stufe-ok",
        _ => "",
    };

    /// <summary>Inhaltsart: Zwischensumme, Ergebnis oder nachrichtlich.</summary>
    private static string Artklasse(KennzahlArt art) => art switch
    {
        KennzahlArt.Summe => "epos-simerg-summe",
        KennzahlArt.Ergebnis => "epos-simerg-ergebnis",
        KennzahlArt.Nachrichtlich => "epos-simerg-nachrichtlich",
        _ => "",
    };

    /// <summary>Die Zeilenklassen einer Kennzahl: Stufe und Art nebeneinander.</summary>
    private static string Zeilenklasse(SpeicherKennzahlenBlock.Zeile z)
    {
        // Joins the two classes and trims the outer space when one is empty. Example: stage Ok
        // with an unknown kind gives "epos-stufe-ok ", which trims to "epos-stufe-ok"; two empty
        // parts give null.
        var v = (Stufenklasse(z.Stufe) + " " + Artklasse(z.Art)).Trim();
        return v.Length > 0 ? v : null;
    }

    /// <summary>Der Werkzeugtipp einer Kennzahlenzeile; ohne Hinweis kein Tipp.</summary>
    private static string Werkzeugtipp(SpeicherKennzahlenBlock.Zeile z) =>
        z.Hinweis.Length > 0 ? z.Hinweis : null;

    /// <summary>Die Kacheln der Bilanz: Kapazität, Ladung, Entladung, Vollzyklen,
    /// Autarkiegewinn und Verluste.</summary>
    public IReadOnlyList<Kennzahlkachelwert> Kacheln
    {
        get
        {
            // Without a balance there are no tiles, and the tile row is not rendered at all in
            // that case.
            if (!Daten.MitBilanz) return Array.Empty<Kennzahlkachelwert>();
            var auslegung = MyResource.Resource.SIMERG_RUBRIK_AUSLEGUNG;
            var betrieb = MyResource.Resource.SIMERG_RUBRIK_BETRIEB;
            // Six tiles in fixed order. A missing capacity or self-sufficiency gain shows as an
            // empty value rather than zero, while charge, discharge and losses always show a
            // number with two decimals.
            return new[]
            {
                new Kennzahlkachelwert(auslegung, Daten.KapazitaetKwh is { } kap ? kap.ToString("N1", Kultur) : "",
                    "kWh", MyResource.Resource.SIMERG_KACHEL_KAPAZITAET, true),
                new Kennzahlkachelwert(betrieb, Zahl(Daten.LadungMwh), MWH, MyResource.Resource.SIMERG_KACHEL_LADUNG),
                new Kennzahlkachelwert(betrieb, Zahl(Daten.EntladungMwh), MWH, MyResource.Resource.SIMERG_KACHEL_ENTLADUNG),
                new Kennzahlkachelwert(betrieb, Daten.Vollzyklen.ToString("N1", Kultur), "1/a",
                    MyResource.Resource.SIMERG_KACHEL_VOLLZYKLEN),
                new Kennzahlkachelwert(betrieb, Daten.AutarkiegewinnProzent is { } au ? au.ToString("N1", Kultur) : "",
                    "%", MyResource.Resource.SIMERG_KACHEL_AUTARKIEGEWINN, false, "",
                    Vorlagenfeldstufe.Entspricht, "",
                    MyResource.Resource.SIMERG_TIP_AUTARKIEGEWINN),
                new Kennzahlkachelwert(betrieb, Zahl(Daten.VerlusteMwh), MWH, MyResource.Resource.SIMERG_KACHEL_VERLUSTE),
            };
        }
    }

    /// <summary>Die Erläuterung zum Autarkiegewinn. Sie steht nur, wenn der Bedarfsanteil
    /// der Entladung den Autarkiegewinn um mindestens <see cref="AUTARKIE_ABSTAND_MIN"/>
    /// übertrifft und ein positiver Eigenverbrauch bleibt.</summary>
    private string AutarkieErlaeuterung
    {
        get
        {
            // All three nullable inputs must be present and a balance must exist; otherwise there
            // is no explanation.
            if (!Daten.MitBilanz || Daten.AutarkiegewinnProzent is not { } prozent ||
                Daten.NetzbezugsminderungMwh is not { } netzbezug ||
                Daten.EntladungBedarfsanteilProzent is not { } anteil)
                return "";
            // eigen is the part of the discharge that did not reduce grid purchase. Example:
            // discharge 50 MWh, grid reduction 30 MWh gives eigen 20 MWh. With demand share 20 %
            // and gain 12 % the gap is 8 ≥ 0.05, so the text appears.
            var eigen = Daten.EntladungMwh - netzbezug;
            if (anteil - prozent < AUTARKIE_ABSTAND_MIN || eigen <= 0) return "";
            // The resource template receives, in this order: gain %, grid reduction, demand share
            // %, discharge and own consumption. Percentages use one decimal and energies use two.
            return string.Format(Kultur, MyResource.Resource.SIMERG_TXT_AUTARKIEGEWINN_ERL,
                prozent.ToString("N1", Kultur), Zahl(netzbezug), anteil.ToString("N1", Kultur),
                Zahl(Daten.EntladungMwh), Zahl(eigen));
        }
    }

    /// <summary>
    /// Builds a new list on each read. The monthly chart also gets selectable series, a model
    /// factory for the chosen selection and the yearly CSV callback.
    /// </summary>
    private IReadOnlyList<Bilanzbild> Bilanzbilder =>
        new[]
        {
            Bilanzbild.Mit("simerg-speicher-bedarf-bilanz", "SPEICHER_BEDARF_BILANZ",
                Bild("SPEICHER_BEDARF_BILANZ"), MyResource.Resource.SIMUEB_LBL_STROMBEDARF),
            Bilanzbild.Mit("simerg-speicher-herleitung", "SPEICHER_HERLEITUNG",
                Bild("SPEICHER_HERLEITUNG"), MyResource.Resource.SIMERG_BILD_SPEICHER_HERLEITUNG),
            Bilanzbild.Mit("simerg-speicher-monate", "SPEICHER_MONATE",
                Bild("SPEICHER_MONATE"), MyResource.Resource.SIMERG_BILD_SPEICHER_MONATE,
                LegendeSchaltbar: true, Groessen: SpeicherGroessen,
                Wahlmodell: w => Modell?.Invoke(Bildauftrag.Aus("SPEICHER_MONATE", w)), CsvJahr: Csv),
        };

    /// <summary>
    /// Without a bound Modell this yields null, so the image has no model.
    /// </summary>
    private Zeichenmodell Bild(string bild) =>
        Modell?.Invoke(new Bildauftrag(bild, false));

    /// <summary>Schlüssel der Standby-Reihe in der Strombedarfsdeckung; erscheint nur mit Standby.</summary>
    public const string REIHE_STANDBY = "SPEICHER_STANDBY";

    /// <summary>
    /// Chart series for the demand-coverage view, in order: discharge and charge as areas, lines
    /// without and with storage, the standby line only when Daten.MitStandby is true, and finally
    /// the storage fill level as an area with CSV export. That makes five or six series.
    /// </summary>
    public IReadOnlyList<Bildgroesse> SpeicherGroessen => new[]
    {
        new Bildgroesse("DECKUNG", MyResource.Resource.SIMERG_GROESSE_STROMBEDARFSDECKUNG, new Bildreihe[]
        {
            new("ERZEUGER", MyResource.Resource.SIMERG_SEGMENT_ENTLADUNG, Flaeche: true),
            new("SUMME", MyResource.Resource.SIMERG_SEGMENT_LADUNG, Flaeche: true),
            new("OHNE_SPEICHER", MyResource.Resource.OPT_BETRIEB_R_OHNE, Flaeche: false),
            new("MIT_SPEICHER", MyResource.Resource.OPT_BETRIEB_R_MIT, Flaeche: false),
        }.Concat(Daten?.MitStandby ?? false
            ? new[] { new Bildreihe(REIHE_STANDBY, MyResource.Resource.CHART_LEGENDE_SPEICHER_STANDBY, Flaeche: false) }
            : Array.Empty<Bildreihe>())
        .Append(new Bildreihe("SPEICHERFUELLSTAND",
            MyResource.Resource.PSP_CHECKBOX_SPEICHERFUELLSTAND, Flaeche: true, MitCsv: true))
        .ToList(), "stand.bild.speicherverlauf", Vorlagenfeldstufe.Aehnlich,
            MyResource.Resource.VF_ORT_SPEICHERVERLAUF),
    };

    /// <summary>Schalter im Blattkopf — der Stromspeicher trägt keinen.</summary>
    protected override IReadOnlyList<Anzeigeschalter> Blattschalter() => Array.Empty<Anzeigeschalter>();

    /// <summary>Der Vergleichsknopf erscheint nach einem Lauf ohne Flottenergebnis,
    /// bei mehreren Varianten und mit gebundenem Vergleich.</summary>
    private bool VergleichSichtbar =>
        Daten.LaufVorhanden && Daten.Flottenergebnis == null && Daten.MehrereVarianten && Vergleich.HasDelegate;

    /// <summary>Die Variantenparameter erscheinen mit dem Vergleichsknopf oder ohne
    /// aktive Flotte im Projekt.</summary>
    private bool VariantenParameterSichtbar => VergleichSichtbar || !Daten.FlotteImProjektAktiv;

    /// <summary>Das Vorlagenfeld einer Kennwertkachel; leer, wenn keines vorliegt.</summary>
    private string KachelFeld(int i)
    {
        // Guards a null Daten, an index outside KachelFelder and null entries, returning "" in
        // each case. A tile beyond the end of the field list simply has no template field.
        if (Daten == null || i < 0 || i >= Daten.KachelFelder.Count) return "";
        return Daten.KachelFelder[i] ?? "";
    }

    /// <summary>
    /// Two decimals with the current culture's group and decimal separators. Example: 1234.5
    /// becomes "1,234.50" under en-US and "1.234,50" under de-DE.
    /// </summary>
    private static string Zahl(double wert) => wert.ToString("N2", Kultur);

    /// <summary>
    /// Read on every call, so formatting follows the culture current at render time.
    /// </summary>
    private static CultureInfo Kultur => CultureInfo.CurrentCulture;

    /// <summary>
    /// Returns a fragment rendered as one term plus two descriptions (value, unit) inside the
    /// caller's dl. When betont is false, the null class attributes on dt and the value dd are
    /// omitted.
    /// </summary>
    private RenderFragment Wertzeile(string text, string wert, string einheit, bool betont = false) => builder =>
    {
        builder.OpenElement(0, "dt");
        builder.AddAttribute(1, "class", betont ? "epos-simerg-abschluss" : null);
        builder.AddContent(2, text);
        builder.CloseElement();
        builder.OpenElement(3, "dd");
        builder.AddAttribute(4, "class", betont ? "epos-simerg-abschluss" : null);
        builder.AddContent(5, wert);
        builder.CloseElement();
        builder.OpenElement(6, "dd");
        builder.AddAttribute(7, "class", betont ? "epos-simerg-einheit epos-simerg-abschluss" : "epos-simerg-einheit");
        builder.AddContent(8, einheit);
        builder.CloseElement();
    };

    /// <summary>Die Herkunftszeile der aktiven Flotte über dem Blatt.</summary>
    public string Herkunftszeile(SpeicherEngine.FlottenStudieKonfiguration flotte) =>
        SpeicherAnzeigeCtrl.FlottenKontextText(flotte, MyResource.Resource.SIM_SP_HERKUNFT);

    /// <summary>Die Spitzenzielvorgabe und die Herkunft dieser Vorgabe.</summary>
    public static string PeakZielZeile(double peakZielKw, FlottenPeakZielHerkunft herkunft)
    {
        var kultur = CultureInfo.CurrentCulture;
        // Lastgang and Gespeichert have their own wording. Every other origin value falls back to
        // the fallback text.
        var dimension = herkunft switch
        {
            FlottenPeakZielHerkunft.Lastgang => MyResource.Resource.SIMERG_SP_PEAKZIEL_LASTGANG,
            FlottenPeakZielHerkunft.Gespeichert => MyResource.Resource.SIMERG_SP_PEAKZIEL_GESPEICHERT,
            _ => MyResource.Resource.SIMERG_SP_PEAKZIEL_RUECKFALL,
        };
        // Example: 250 kW with origin Lastgang becomes the line template filled with "250.0"
        // (en-US) and the load-profile wording.
        return string.Format(kultur, MyResource.Resource.SIMERG_SP_PEAKZIEL_ZEILE,
            peakZielKw.ToString("N1", kultur), dimension);
    }

    /// <summary>
    /// Last CSV export message and its error flag. They are written only by FlottenCsv and read
    /// while the fleet block renders.
    /// </summary>
    private string _csvMeldung = "";
    private bool _csvFehler;

    private async Task FlottenCsv(string csv)
    {
        // Checked again at call time, because Dienste is a parameter and may have changed since
        // the callback was wired.
        if (Dienste?.OptimierungCsv == null) return;
        // The service returns a result with a text and a success flag. A failure is stored as an
        // error so the banner uses the error level.
        var ergebnis = await Dienste.OptimierungCsv(csv);
        _csvMeldung = ergebnis.Text;
        _csvFehler = !ergebnis.Erfolg;
    }
}
