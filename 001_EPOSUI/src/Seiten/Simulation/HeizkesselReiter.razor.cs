/*
 * Renders the boiler tab of a simulation result as a Blazor component whose render tree is built
 * by hand. When Daten is null, BuildRenderTree shows only a no-data paragraph. Otherwise it lays
 * out the key-figure tiles from Kacheln, one info banner per efficiency placeholder, an energy
 * balance card and collapsible groups for modules, fuel and operation. The card and the groups
 * receive private render methods as RenderFragments, and these read Daten with the null-forgiving
 * operator, so they rely on being handed out only in the branch where Daten is set. Numbers are
 * formatted in the current culture through Zahl, Ganz or fixed format strings, and each helper
 * takes a block of sequence numbers starting at the base it is given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Blattreiter HEIZKESSEL des Simulationsergebnisses.
    ///
    /// Oben die Kacheln für Auslegung und Betrieb, darunter die Energiebilanz
    /// (Wärme mit Herleitung der Nutzwärme, Strom) und die einklappbaren
    /// Blöcke: Module, Brennstoff, Betrieb.
    /// </summary>
    public class HeizkesselReiter : Ergebnisblattwirt
    {
        /// <summary>
        /// Shared unit and placeholder: MWH labels the annual energy rows, and STRICH fills the
        /// module cells for which a module has no curve data, so each row still has as many cells
        /// as the header.
        /// </summary>
        private const string MWH = "MWh/a";
        private const string STRICH = "–";

        /// <summary>Die Ergebnisdaten des Heizkessels — null, wenn keine vorliegen.</summary>
        [Parameter] public SimulationErgebnisCtrl.HeizkesselErgebnis? Daten { get; set; }

        /// <summary>Gesetzt, wenn ein Brennstoff definiert ist; bestimmt den Hinweis ohne sichtbare Brennstoffzeilen.</summary>
        [Parameter] public bool BrennstoffDefiniert { get; set; }

        /// <summary>Die Zeichenmodelle der Seite.</summary>
        [Parameter] public Func<Bildauftrag, Zeichenmodell>? Modell { get; set; }

        /// <summary>Die CSV-Ausgabe der Seite.</summary>
        [Parameter] public EventCallback Csv { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals so that Blazor's diff can match frames across
        /// renders. The gaps between them leave room for the helpers, which use their base plus
        /// two, three or four more numbers. For example, the banner at 8 takes 8 to 10, so the card
        /// starts at 11.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-schema");
            // Without result data only the no-data paragraph is rendered, and none of the
            // fragments that dereference Daten are handed to child components.
            if (Daten is null)
            {
                builder.OpenElement(2, "p");
                builder.AddAttribute(3, "class", "epos-simerg-hinweis");
                builder.AddContent(4, MyResource.Resource.SIM_MSG_KEINE_DATEN_HEIZKESSEL);
                builder.CloseElement();
            }
            else
            {
                // Kacheln is read here, inside the branch where Daten is set, so it yields all six
                // tiles rather than its empty fallback.
                builder.OpenComponent<Kennzahlkachelzeile>(5);
                builder.AddComponentParameter(6, "Kacheln", Kacheln);
                builder.AddComponentParameter(7, "Bezeichnung", MyResource.Resource.SIM_ERZEUGERNAME_HEIZKESSEL);
                builder.CloseComponent();

                // One info banner is rendered per placeholder entry. Reusing sequence 8 on every
                // iteration is the usual Blazor pattern inside a loop, and an empty list renders
                // no banner at all.
                foreach (string platzhalter in Daten.NutzungsgradPlatzhalter)
                    Hinweisbanner(builder, 8, WarnStufe.Hinweis,
                        string.Format(Kultur, MyResource.Resource.SIMERG_HINWEIS_KESSEL_NUTZUNGSGRAD_PLATZHALTER, platzhalter));

                builder.OpenComponent<Energiebilanzkarte>(11);
                builder.AddComponentParameter(12, "Titel", MyResource.Resource.SIMERG_GRP_ENERGIEBILANZ);
                // The card's sum line shows the covered useful heat, the same value that the
                // useful-heat rows of the balance show, formatted with two decimals by Zahl.
                builder.AddComponentParameter(13, "Summe", string.Format(Kultur, MyResource.Resource.SIMERG_SUMME_NUTZWAERME, Zahl(Daten.GedecktMwh)));
                builder.AddComponentParameter(14, "Merkschluessel", "Simulation.Heizkessel.Energiebilanz");
                builder.AddComponentParameter(15, "Bilder", Bilanzbilder);
                // Passed as a RenderFragment through AddAttribute, so the card renders it in its
                // own tree, and its sequence numbers from 17 upward do not clash with the ones in
                // this method.
                builder.AddAttribute(16, "Werte", (RenderFragment)Energiebilanzwerte);
                builder.CloseComponent();

                // The module group is left out entirely when the module list is empty, while the
                // fuel and operation groups below are always rendered.
                if (Daten.Module.Count > 0)
                    Klappgruppe(builder, 58, MyResource.Resource.SIMERG_GRP_MODULE, "Simulation.Heizkessel.Module", Modultafel);

                // Klappgruppe uses its base through base+3, so these two groups take 174 to 177
                // and 188 to 191. Their content methods render inside the group component.
                Klappgruppe(builder, 174, MyResource.Resource.SIMERG_GRP_BRENNSTOFF, "Simulation.Heizkessel.Brennstoff", Brennstoffwerte);
                Klappgruppe(builder, 188, MyResource.Resource.SIMERG_GRP_BETRIEB, "Simulation.Heizkessel.Betrieb", Betriebswerte);
            }
            builder.CloseElement();
        }

        /// <summary>Eine einklappbare Gruppe mit Titel, Merkschlüssel und Inhalt.</summary>
        private static void Klappgruppe(RenderTreeBuilder builder, int sequenz, string titel, string merkschluessel, RenderFragment inhalt)
        {
            // Four consecutive sequence numbers from the given base are used, so callers must
            // space their bases at least four apart.
            builder.OpenComponent<Blattklappgruppe>(sequenz);
            builder.AddComponentParameter(sequenz + 1, "Titel", titel);
            builder.AddComponentParameter(sequenz + 2, "Merkschluessel", merkschluessel);
            builder.AddAttribute(sequenz + 3, "ChildContent", inhalt);
            builder.CloseComponent();
        }

        /// <summary>Ein Warnbanner der angegebenen Stufe.</summary>
        private static void Hinweisbanner(RenderTreeBuilder builder, int sequenz, WarnStufe stufe, string text)
        {
            // Uses three sequence numbers from the base. Brennstoffwerte places its two
            // alternative banners at 178 and 181 so that each keeps its own range.
            builder.OpenComponent<Warnbanner>(sequenz);
            builder.AddComponentParameter(sequenz + 1, "Stufe", stufe);
            builder.AddComponentParameter(sequenz + 2, "Text", text);
            builder.CloseComponent();
        }

        /// <summary>Der Titel eines Energiebilanzblocks.</summary>
        private static void Blocktitel(RenderTreeBuilder builder, int sequenz, string titel)
        {
            // Uses base through base+2. The callers start their next element at base+4, as in 19
            // to 23 and 49 to 53.
            builder.OpenElement(sequenz, "h3");
            builder.AddAttribute(sequenz + 1, "class", "epos-energiebilanz-blocktitel");
            builder.AddContent(sequenz + 2, titel);
            builder.CloseElement();
        }

        /// <summary>Ein Spaltenkopf der Modultafel.</summary>
        private static void Spaltenkopf(RenderTreeBuilder builder, int sequenz, string text, string? klasse = "epos-simerg-zahl", string? titel = null)
        {
            // Uses five sequence numbers from the base, which is why header bases step by five
            // (74, 79, 84 and so on). A null klasse or titel leaves that attribute out, because
            // Blazor omits attributes whose value is null. So the name column gets no number
            // class, and headers without a titel get no tooltip.
            builder.OpenElement(sequenz, "th");
            builder.AddAttribute(sequenz + 1, "scope", "col");
            builder.AddAttribute(sequenz + 2, "class", klasse);
            builder.AddAttribute(sequenz + 3, "title", titel);
            builder.AddContent(sequenz + 4, text);
            builder.CloseElement();
        }

        /// <summary>Eine Zelle der Modultafel.</summary>
        private static void Zelle(RenderTreeBuilder builder, int sequenz, string text, string? klasse = "epos-simerg-zahl")
        {
            // Uses three sequence numbers from the base, so cell bases step by three. Numeric
            // cells keep the default class, and the name cell passes null to drop it.
            builder.OpenElement(sequenz, "td");
            builder.AddAttribute(sequenz + 1, "class", klasse);
            builder.AddContent(sequenz + 2, text);
            builder.CloseElement();
        }

        /// <summary>Die Wärme- und Strombilanz der Energiebilanzkarte.</summary>
        private void Energiebilanzwerte(RenderTreeBuilder builder)
        {
            // Daten is non-null here because this fragment is only passed to the card from the
            // branch of BuildRenderTree that checked Daten.
            var daten = Daten!;

            builder.OpenElement(17, "section");
            builder.AddAttribute(18, "class", "epos-simerg-block");
            Blocktitel(builder, 19, MyResource.Resource.SIMERG_GRP_WAERME);
            builder.OpenElement(23, "dl");
            builder.AddAttribute(24, "class", "epos-simerg-werte");
            // Without demand the coverage shows the literal "0" instead of a formatted value,
            // which matches the coverage tile in Kacheln.
            builder.AddContent(25, Wertzeile(MyResource.Resource.SIMERG_LBL_WAERMEBEDARFSDECKUNG,
                BedarfVorhanden ? Zahl(daten.DeckungProzent) : "0", "%"));
            // The label depends on StufeneingangIstGesamtbedarf. When it is set, the stage input
            // is labelled as total heat demand, otherwise as residual demand at the stage input.
            // The tooltip is the same in both cases.
            builder.AddContent(27, Wertzeile(daten.StufeneingangIstGesamtbedarf
                    ? MyResource.Resource.SIMERG_LBL_GESAMTWAERMEBEDARF
                    : MyResource.Resource.SIMERG_LBL_RESTWAERMEBEDARF_STUFENEINGANG,
                Zahl(daten.StufeneingangMwh), MWH, hinweis: MyResource.Resource.SIMERG_TIP_RESTWAERMEBEDARF_STUFENEINGANG));
            builder.AddContent(29, Wertzeile(MyResource.Resource.SIMERG_LBL_NUTZWAERME_SPK, Zahl(daten.GedecktMwh), MWH,
                hinweis: MyResource.Resource.SIMERG_TIP_GEDECKT));
            // Each (channel, MWh) pair that Kanalzeilen.Davon returns for the covered heat per
            // channel becomes its own row, and all of them share sequence 30.
            foreach (var (kanal, mwh) in Kanalzeilen.Davon(daten.GedecktKanalMwh))
                builder.AddContent(30, Wertzeile(kanal, Zahl(mwh), MWH));
            // The residual heat after the boiler is emphasised through betont, which
            // Zeilenstufen.Klasse turns into the row's CSS classes.
            builder.AddContent(31, Wertzeile(MyResource.Resource.SIMERG_LBL_RESTWAERMEBEDARF_NACH_KESSEL, Zahl(daten.RestwaermeMwh), MWH, betont: true));
            builder.AddContent(33, Wertzeile(MyResource.Resource.SIMERG_LBL_DAVON_PUFFER_ANDERE, Zahl(daten.AusPufferAndereMwh), MWH));
            // The source-heat row is only rendered when MitKaskade is set.
            if (daten.MitKaskade)
                builder.AddContent(34, Wertzeile(MyResource.Resource.SIM_KESSEL_QUELLWAERME, Zahl(daten.QuellwaermeMwh), MWH));

            // A div with role heading and aria-level 4 acts as a sub-heading inside the definition
            // list, so assistive technology announces the derivation part as a level-4 heading.
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "epos-simerg-zwischenkopf");
            builder.AddAttribute(37, "role", "heading");
            builder.AddAttribute(38, "aria-level", "4");
            builder.AddContent(39, MyResource.Resource.SIMERG_GRP_HERLEITUNG_NUTZWAERME);
            builder.CloseElement();
            // The derivation shows production, then the deducted storage losses, then useful heat
            // again as the result row. The Herleitung and Ergebnis levels style these rows apart
            // from the normal rows above.
            builder.AddContent(41, Wertzeile(MyResource.Resource.SIMERG_LBL_WAERMEPRODUKTION_SPK, Zahl(daten.WaermeproduktionMwh), MWH,
                stufe: Zeilenstufe.Herleitung));
            builder.AddContent(43, Wertzeile(MyResource.Resource.SIMERG_LBL_ABZUEGLICH_SPEICHERVERLUSTE, Zahl(daten.SpeicherverlusteMwh), MWH,
                hinweis: MyResource.Resource.SIMERG_TIP_SPEICHERVERLUSTE_SPK, stufe: Zeilenstufe.Herleitung));
            builder.AddContent(45, Wertzeile(MyResource.Resource.SIMERG_LBL_NUTZWAERME_SPK, Zahl(daten.GedecktMwh), MWH,
                hinweis: MyResource.Resource.SIMERG_TIP_GEDECKT, stufe: Zeilenstufe.Ergebnis));
            // Closes the dl first and then the heat section, mirroring the order in which they
            // were opened.
            builder.CloseElement();
            builder.CloseElement();

            // The electricity block repeats the section, h3 and dl layout using its own sequence
            // range, 47 to 57.
            builder.OpenElement(47, "section");
            builder.AddAttribute(48, "class", "epos-simerg-block");
            Blocktitel(builder, 49, MyResource.Resource.SIMERG_GRP_STROM);
            builder.OpenElement(53, "dl");
            builder.AddAttribute(54, "class", "epos-simerg-werte");
            builder.AddContent(55, Wertzeile(MyResource.Resource.SIMERG_LBL_STROMBEDARF, Zahl(daten.StrombedarfMwh), MWH));
            builder.AddContent(57, Wertzeile(MyResource.Resource.SIMERG_LBL_RESTSTROMBEDARF, Zahl(daten.ReststrombedarfMwh), MWH, betont: true));
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Die Tafel der Kesselmodule mit den Kennlinien- und Brennwertspalten, soweit vorhanden.</summary>
        private void Modultafel(RenderTreeBuilder builder)
        {
            // Same precondition as the balance. This method is only reached from the non-null
            // branch, and only when Module has entries.
            var daten = Daten!;

            // The template-field button is placed in its own row above the table, pointing to the
            // boiler table field at similarity level Aehnlich.
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "epos-vorlagenfeld-zeile epos-vorlagenfeld-zeile--rechts");
            builder.OpenComponent<Vorlagenfeldknopf>(64);
            builder.AddComponentParameter(65, "Vorlagenfeld", "stand.tabelle.heizkessel");
            builder.AddComponentParameter(66, "Stufe", Vorlagenfeldstufe.Aehnlich);
            builder.AddComponentParameter(67, "StufenHinweis", MyResource.Resource.VF_ORT_KESSELTAFEL);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(69, "table");
            builder.AddAttribute(70, "class", "epos-raster epos-simerg-tabelle");
            builder.AddAttribute(71, "aria-label", MyResource.Resource.SIMERG_GRP_MODULE_SPK);
            builder.OpenElement(72, "thead");
            builder.OpenElement(73, "tr");
            Spaltenkopf(builder, 74, MyResource.Resource.SIM_ERZEUGERNAME_HEIZKESSEL);
            Spaltenkopf(builder, 79, MyResource.Resource.SIM_SPALTE_NAME, klasse: null);
            Spaltenkopf(builder, 84, MyResource.Resource.SIM_SPALTE_BRENNSTOFFE);
            Spaltenkopf(builder, 89, MyResource.Resource.SIM_SPALTE_OEL);
            Spaltenkopf(builder, 94, MyResource.Resource.SIM_SPALTE_JAHRESNUTZUNGSGRAD);
            Spaltenkopf(builder, 99, MyResource.Resource.SIM_SPALTE_STARTS, titel: BetriebHinweis);
            // Curve columns go into the header when the result as a whole has curve data. Each row
            // then checks its own module flag, so a module without a curve fills these columns
            // with a dash and every row keeps the header's cell count.
            if (daten.MitKennlinie)
            {
                Spaltenkopf(builder, 104, MyResource.Resource.SIM_SPALTE_ETA30, titel: MyResource.Resource.SIMERG_TIP_KENNLINIE_SPK);
                Spaltenkopf(builder, 109, MyResource.Resource.SIM_SPALTE_WIRKUNGSGRAD_BETRIEB, titel: MyResource.Resource.SIMERG_TIP_KENNLINIE_SPK);
                Spaltenkopf(builder, 114, MyResource.Resource.SIM_SPALTE_LASTSTUFE, titel: MyResource.Resource.SIMERG_TIP_KENNLINIE_SPK);
            }
            // The condensing columns follow the same pattern as the curve columns: the header
            // depends on the result, and each cell depends on the module.
            if (daten.MitBrennwertkennlinie)
            {
                Spaltenkopf(builder, 119, MyResource.Resource.SIM_SPALTE_RUECKLAUF_MITTEL, titel: MyResource.Resource.SIMERG_TIP_BRENNWERT_SPK);
                Spaltenkopf(builder, 124, MyResource.Resource.SIM_SPALTE_BRENNWERTANTEIL, titel: MyResource.Resource.SIMERG_TIP_BRENNWERT_SPK);
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(129, "tbody");
            // Rows are numbered from 1 for display, so the module at index 0 shows "1".
            for (int nummer = 0; nummer < daten.Module.Count; nummer++)
            {
                SimulationErgebnisCtrl.KesselModulZeile modul = daten.Module[nummer];
                builder.OpenElement(130, "tr");
                Zelle(builder, 131, (nummer + 1).ToString(Kultur));
                Zelle(builder, 134, modul.Name, klasse: null);
                // Energies use Zahl, with two decimals and grouping, while the annual efficiency
                // uses F1 without grouping. For example, 92.36 becomes "92.4".
                Zelle(builder, 137, Zahl(modul.GasMwh));
                Zelle(builder, 140, Zahl(modul.OelMwh));
                Zelle(builder, 143, modul.JahresnutzungsgradProzent.ToString("F1", Kultur));
                // Starts are whole numbers with grouping. Under en-US, 1234 becomes "1,234".
                Zelle(builder, 146, Ganz(modul.Starts));
                if (daten.MitKennlinie)
                {
                    // Eta30Text marks preset part-load values. Load stage uses F0, so 37.6 becomes
                    // "38".
                    Zelle(builder, 149, modul.MitKennlinie ? Eta30Text(modul) : STRICH);
                    Zelle(builder, 152, modul.MitKennlinie ? modul.WirkungsgradBetriebProzent.ToString("F1", Kultur) : STRICH);
                    Zelle(builder, 155, modul.MitKennlinie ? modul.LaststufeProzent.ToString("F0", Kultur) : STRICH);
                }
                if (daten.MitBrennwertkennlinie)
                {
                    Zelle(builder, 158, modul.MitBrennwertkennlinie ? modul.RuecklaufMittelC.ToString("F1", Kultur) : STRICH);
                    Zelle(builder, 161, modul.MitBrennwertkennlinie ? modul.BrennwertStundenProzent.ToString("F0", Kultur) : STRICH);
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Die sichtbaren Brennstoffzeilen oder, ohne solche, der passende Hinweis.</summary>
        private void Brennstoffwerte(RenderTreeBuilder builder)
        {
            // With no visible fuel rows, a banner replaces the list. A defined fuel means the
            // boiler did not run, which is an info notice, while a missing fuel raises a warning.
            // The return keeps an empty dl from being rendered.
            if (SichtbareBrennstoffe == 0)
            {
                if (BrennstoffDefiniert)
                    Hinweisbanner(builder, 178, WarnStufe.Hinweis, MyResource.Resource.SIM_MSG_KESSEL_NICHT_GELAUFEN);
                else
                    Hinweisbanner(builder, 181, WarnStufe.Warnung, MyResource.Resource.SIM_MSG_KEIN_BRENNSTOFF_SPK);
                return;
            }

            builder.OpenElement(184, "dl");
            builder.AddAttribute(185, "class", "epos-simerg-werte");
            builder.AddAttribute(186, "aria-label", MyResource.Resource.SIMERG_GRP_BRENNSTOFF_SPK);
            // Only visible rows are written, all at sequence 187. SichtbareBrennstoffe counted the
            // same flag, so at least one row appears here.
            foreach (var b in Brennstoffe)
                if (b.Sichtbar)
                    builder.AddContent(187, Wertzeile(b.Bezeichnung, Zahl(b.Wert), MWH));
            builder.CloseElement();
        }

        /// <summary>Die Betriebswerte, ergänzt um Kennlinien- und Brennwertwerte, soweit vorhanden.</summary>
        private void Betriebswerte(RenderTreeBuilder builder)
        {
            // Same non-null precondition as the other fragments handed out by BuildRenderTree.
            var daten = Daten!;

            builder.OpenElement(192, "dl");
            builder.AddAttribute(193, "class", "epos-simerg-werte");
            // The four basic operating values always appear and share the heating-limit tooltip
            // from BetriebHinweis. Hours and starts are whole numbers via Ganz, and the standby
            // loss is shown in kWh with two decimals.
            builder.AddContent(194, Wertzeile(MyResource.Resource.SIMERG_LBL_BETRIEBSSTUNDEN, Ganz(daten.Laufstunden), "h/a", hinweis: BetriebHinweis));
            builder.AddContent(196, Wertzeile(MyResource.Resource.SIMERG_LBL_STARTS, Ganz(daten.Starts), "1/a", hinweis: BetriebHinweis));
            builder.AddContent(198, Wertzeile(MyResource.Resource.SIMERG_LBL_BEREITSCHAFTSSTUNDEN, Ganz(daten.Bereitschaftsstunden), "h/a", hinweis: BetriebHinweis));
            builder.AddContent(200, Wertzeile(MyResource.Resource.SIMERG_LBL_BEREITSCHAFTSVERLUST, Zahl(daten.BereitschaftsverlustKwh), "kWh/a", hinweis: BetriebHinweis));
            // The efficiency, part-load extra fuel, cycling hours and start-up loss rows only make
            // sense with a curve, so they are added only when MitKennlinie is set.
            if (daten.MitKennlinie)
            {
                builder.AddContent(201, Wertzeile(MyResource.Resource.SIMERG_LBL_WIRKUNGSGRAD_BETRIEB, Zahl(daten.WirkungsgradBetriebProzent), "%",
                    hinweis: MyResource.Resource.SIMERG_TIP_KENNLINIE_SPK));
                builder.AddContent(202, Wertzeile(MyResource.Resource.SIMERG_LBL_TEILLAST_MEHRBRENNSTOFF, Zahl(daten.TeillastMehrbrennstoffKwh), "kWh/a",
                    hinweis: MyResource.Resource.SIMERG_TIP_KENNLINIE_SPK));
                builder.AddContent(203, Wertzeile(MyResource.Resource.SIMERG_LBL_TAKTSTUNDEN, Ganz(daten.Taktstunden), "h/a",
                    hinweis: MyResource.Resource.SIMERG_TIP_TAKTEN_SPK));
                builder.AddContent(204, Wertzeile(MyResource.Resource.SIMERG_LBL_ANFAHRVERLUST, Zahl(daten.AnfahrverlustKwh), "kWh/a",
                    hinweis: MyResource.Resource.SIMERG_TIP_TAKTEN_SPK));
            }
            // The condensing rows use F1 for the mean return temperature and F0 for the two
            // shares, so 37.6 percent becomes "38".
            if (daten.MitBrennwertkennlinie)
            {
                builder.AddContent(205, Wertzeile(MyResource.Resource.SIMERG_LBL_RUECKLAUF_MITTEL, daten.RuecklaufMittelC.ToString("F1", Kultur), "°C",
                    hinweis: MyResource.Resource.SIMERG_TIP_BRENNWERT_SPK));
                builder.AddContent(206, Wertzeile(MyResource.Resource.SIMERG_LBL_BRENNWERT_STUNDENANTEIL, daten.BrennwertStundenProzent.ToString("F0", Kultur), "%",
                    hinweis: MyResource.Resource.SIMERG_TIP_BRENNWERT_SPK));
                builder.AddContent(207, Wertzeile(MyResource.Resource.SIMERG_LBL_BRENNWERT_WAERMEANTEIL, daten.BrennwertWaermeProzent.ToString("F0", Kultur), "%",
                    hinweis: MyResource.Resource.SIMERG_TIP_BRENNWERT_SPK));
                builder.AddContent(208, Wertzeile(MyResource.Resource.SIMERG_LBL_BRENNWERT_MEHRBRENNSTOFF, Zahl(daten.BrennwertMehrbrennstoffKwh), "kWh/a",
                    hinweis: MyResource.Resource.SIMERG_TIP_BRENNWERT_SPK));
            }
            builder.CloseElement();
        }

        /// <summary>Die Bilder der Energiebilanzkarte: Bilanz, Brennstoff, Herleitung und Monate.</summary>
        private IReadOnlyList<Bilanzbild> Bilanzbilder => new[]
        {   Bilanzbild.Mit("simerg-heizkessel-bilanz", "KESSEL_BILANZ", Bild("KESSEL_BILANZ"),
                MyResource.Resource.SIMERG_BILD_GESAMTWAERMEBEDARF),
            Bilanzbild.Mit("simerg-heizkessel-brennstoff", "KESSEL_BRENNSTOFF", Bild("KESSEL_BRENNSTOFF"),
                MyResource.Resource.SIMERG_BILD_BRENNSTOFF_KESSEL),
            Bilanzbild.Mit("simerg-heizkessel-herleitung", "KESSEL_HERLEITUNG", Bild("KESSEL_HERLEITUNG"),
                MyResource.Resource.SIMERG_GRP_HERLEITUNG_NUTZWAERME),
            Bilanzbild.Mit("simerg-heizkessel-monate", "KESSEL_MONATE", Bild("KESSEL_MONATE"),
                MyResource.Resource.SIMERG_BILD_MONATE, true, null, KesselGroessen,
                w => Modell?.Invoke(Bildauftrag.Aus("KESSEL_MONATE", w)), Csv)
        };

        /// <summary>Die Bildgrößen der Monatstafel: Wärmebedarfsdeckung und, falls vorhanden, Energiebezug.</summary>
        public IReadOnlyList<Bildgroesse> KesselGroessen
        {
            get
            {
                // Without data there are no chart sizes, so the monthly chart receives an empty
                // list.
                if (Daten is null)
                    return Array.Empty<Bildgroesse>();
                // A single outside-temperature series instance is appended to both sizes, so the
                // same object is shared by them. Its two flags are the reverse of those on the bar
                // series.
                var reihenA = new Bildreihe("AUSSENTEMPERATUR",
                    MyResource.Resource.CHART_SERIE_AUSSENTEMPERATUR, false, true);
                var bedarf = new List<Bildgroesse>
                {
                    new("DECKUNG", MyResource.Resource.SIMERG_GROESSE_WAERMEBEDARFSDECKUNG, new List<Bildreihe>
                    {
                        new("ERZEUGER", MyResource.Resource.SIM_ERZEUGERNAME_HEIZKESSEL, true, false),
                        new("ZWEITER", MyResource.Resource.CHART_LEGENDE_PUFFER_ANDERE, true, false),
                        new("REST", MyResource.Resource.SIMERG_SEGMENT_UNGEDECKT, true, false),
                        new("SUMME", MyResource.Resource.CHART_LEGENDE_WAERMEBEDARF_GESAMT, true, false),
                        reihenA
                    }, "stand.bild.heizkessel", Vorlagenfeldstufe.Aehnlich, MyResource.Resource.VF_ORT_ERGEBNISBILD)
                };
                // The energy-supply posts decide whether a second size exists. With no posts, only
                // the coverage size is returned.
                var posten = Simulationsbilder.EnergiebezugPosten(Daten.Energiebezug);
                if (posten.Count > 0)
                {
                    var reihenL = new List<Bildreihe>();
                    // Each post gets a series keyed "POSTEN:" plus its index, and a total series
                    // is added only for two or more posts. For example, three posts yield
                    // POSTEN:0, POSTEN:1, POSTEN:2, SUMME and the temperature series, while one
                    // post yields only POSTEN:0 and the temperature series.
                    for (int n = 0; n < posten.Count; n++)
                        reihenL.Add(new("POSTEN:" + n, posten[n].Name, true, false));
                    if (posten.Count >= 2)
                        reihenL.Add(new("SUMME", MyResource.Resource.SIMERG_REIHE_ENERGIEBEZUG_GESAMT, true, false));
                    reihenL.Add(reihenA);
                    // The title of the supply size comes from Simulationsbilder in display
                    // language, based on the same Energiebezug data.
                    bedarf.Add(new("BEZUG", Simulationsbilder.EnergiebezugGroesse(Simulationsbildsprache.Anzeige, Daten.Energiebezug), reihenL));
                }
                return bedarf;
            }
        }

        /// <summary>Das Zeichenmodell eines Bildes der Seite.</summary>
        private Zeichenmodell? Bild(string bild) =>
            Modell?.Invoke(new Bildauftrag(bild, false, -1, null, 0d, false, ""));

        /// <summary>
        /// Two decimals with group separators in the current culture. For example, 1234.5 becomes
        /// "1,234.50" under en-US and "1.234,50" under de-DE.
        /// </summary>
        private static string Zahl(double wert) => wert.ToString("N2", Kultur);

        /// <summary>
        /// Whole numbers with group separators. For example, 8760 becomes "8,760" under en-US.
        /// </summary>
        private static string Ganz(int wert) => wert.ToString("N0", Kultur);

        /// <summary>
        /// The boiler tab offers no display switches of its own.
        /// </summary>
        protected override IReadOnlyList<Anzeigeschalter> Blattschalter() => Array.Empty<Anzeigeschalter>();

        /// <summary>Die Brennstoffzeilen; angezeigt werden nur die sichtbaren.</summary>
        [Parameter] public IReadOnlyList<Brennstoffzeile> Brennstoffe { get; set; } = Array.Empty<Brennstoffzeile>();

        /// <summary>Nicht gesetzt zeigt der Deckungsanteil statt eines Zahlenwerts `0`.</summary>
        [Parameter] public bool BedarfVorhanden { get; set; } = true;

        /// <summary>Wie viele Brennstoffzeilen sichtbar sind.</summary>
        private int SichtbareBrennstoffe
        {
            get
            {
                // Counts the rows whose Sichtbar flag is set, walking the list anew on each
                // access. Brennstoffwerte uses a count of zero to show a banner instead of the
                // list.
                int n = 0;
                foreach (var b in Brennstoffe)
                    if (b.Sichtbar)
                        n++;
                return n;
            }
        }

        /// <summary>Die Kacheln für den Heizkessel: Wärmeleistung und Brennstoffspitze in der
        /// Auslegung, Deckungsanteil / Betriebsstunden / Starts / Wirkungsgrad im Betrieb.</summary>
        public IReadOnlyList<Kennzahlkachelwert> Kacheln
        {
            get
            {
                // Without data there are no tiles. BuildRenderTree only reads this property when
                // data is present.
                if (Daten is null)
                    return Array.Empty<Kennzahlkachelwert>();
                // Two tiles fall under the design heading and four under operation. The efficiency
                // tile shows an empty value instead of a number when the result has no curve, and
                // uses N1, which gives one decimal with grouping.
                string ausl = MyResource.Resource.SIMERG_RUBRIK_AUSLEGUNG;
                string betr = MyResource.Resource.SIMERG_RUBRIK_BETRIEB;
                return new[]
                {
                    new Kennzahlkachelwert(ausl, Zahl(Daten.MaxKesselleistungKw), "kW", MyResource.Resource.SIMERG_KACHEL_WAERMELEISTUNG, Auslegung: true, Stufe: Vorlagenfeldstufe.Entspricht, StufenHinweis: MyResource.Resource.SIMERG_LBL_GESAMTLEISTUNG_KESSEL),
                    new Kennzahlkachelwert(ausl, Zahl(Daten.GasspitzeKw), "kW", MyResource.Resource.SIMERG_KACHEL_BRENNSTOFF_SPITZE, Auslegung: true, Stufe: Vorlagenfeldstufe.Entspricht, StufenHinweis: MyResource.Resource.SIMERG_TIP_MAX_BRENNSTOFFLEISTUNG_GAS),
                    new Kennzahlkachelwert(betr, BedarfVorhanden ? Zahl(Daten.DeckungProzent) : "0", "%", MyResource.Resource.SIMERG_KACHEL_DECKUNGSANTEIL, Stufe: Vorlagenfeldstufe.Entspricht),
                    new Kennzahlkachelwert(betr, Ganz(Daten.Laufstunden), "h/a", MyResource.Resource.SIMERG_KACHEL_BETRIEBSSTUNDEN, Stufe: Vorlagenfeldstufe.Entspricht, StufenHinweis: BetriebHinweis),
                    new Kennzahlkachelwert(betr, Ganz(Daten.Starts), "1/a", MyResource.Resource.SIMERG_LBL_STARTS, Stufe: Vorlagenfeldstufe.Entspricht, StufenHinweis: BetriebHinweis),
                    new Kennzahlkachelwert(betr, Daten.MitKennlinie ? Daten.WirkungsgradBetriebProzent.ToString("N1", Kultur) : "", "%", MyResource.Resource.SIMERG_KACHEL_WIRKUNGSGRAD, Stufe: Vorlagenfeldstufe.Entspricht, StufenHinweis: MyResource.Resource.SIMERG_TIP_KENNLINIE_SPK)
                };
            }
        }

        /// <summary>Der Betriebshinweis mit der Heizgrenze (ohne Daten 15).</summary>
        private string BetriebHinweis => string.Format(Kultur, MyResource.Resource.SIMERG_TIP_BETRIEB_SPK,
            Daten?.HeizgrenzeC.ToString("0.#", Kultur) ?? "15");

        /// <summary>Eine Wertzeile: Bezeichnung, Wert, Einheit.</summary>
        private RenderFragment Wertzeile(string text, string wert, string einheit, bool betont = false, string? hinweis = null, Zeilenstufe stufe = Zeilenstufe.Normal) => builder =>
        {
            // The returned fragment is added with AddContent, which wraps it in its own region, so
            // its sequence numbers restart at 0 wherever the row is placed. Each row yields a dt
            // for the label and two dd elements, one for the value and one for the unit.
            builder.OpenElement(0, "dt");
            // Zeilenstufen.Klasse gets true for the label cell and false for the value cell, so
            // the two can be styled differently at the same emphasis and level.
            builder.AddAttribute(1, "class", Zeilenstufen.Klasse(betont, stufe, true));
            // A null hint leaves the title attribute out, so the label then has no tooltip.
            builder.AddAttribute(2, "title", hinweis);
            builder.AddContent(3, text);
            builder.CloseElement();
            builder.OpenElement(4, "dd");
            builder.AddAttribute(5, "class", Zeilenstufen.Klasse(betont, stufe, false));
            builder.AddContent(6, wert);
            builder.CloseElement();
            builder.OpenElement(7, "dd");
            builder.AddAttribute(8, "class", Zeilenstufen.Einheitsklasse(betont, stufe));
            builder.AddContent(9, einheit);
            builder.CloseElement();
        };

        /// <summary>
        /// The culture is read on every call, so formatting follows whichever culture is current
        /// while rendering.
        /// </summary>
        private static System.Globalization.CultureInfo Kultur => System.Globalization.CultureInfo.CurrentCulture;

        /// <summary>Der Teillastwirkungsgrad eines Moduls; als Vorgabe gekennzeichnet, wenn er vorgegeben ist.</summary>
        private static string Eta30Text(SimulationErgebnisCtrl.KesselModulZeile m)
        {
            // The percentage is shown with one decimal. When the part-load efficiency is a preset,
            // the number is placed into the SIMERG_ETA30_VORGABE format to mark it; otherwise it
            // is returned as is.
            string zahl = m.TeillastwirkungsgradProzent.ToString("F1", Kultur);
            return m.TeillastVorgabe
                ? string.Format(Kultur, MyResource.Resource.SIMERG_ETA30_VORGABE, zahl)
                : zahl;
        }
    }
}
