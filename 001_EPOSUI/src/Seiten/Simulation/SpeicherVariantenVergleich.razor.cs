/*
 * Renders a comparison of storage variants from the `Daten` parameter and lets the user adopt one
 * of them after a confirmation. `BuildRenderTree` always draws the title, the progress component
 * and the confirmation dialog. Status, table, protocol, error banner and buttons appear only while
 * `Laeuft` is false. A row reaches `AktivFragen` through the footer button or a double click,
 * which stores the pending row in `_frage` and opens `Rueckfrage`. `FrageBeantwortet` closes it
 * again and, on a yes, hands the row's `IdEnergieanlage` to `AktivSetzen`; the component itself
 * never changes which row is active.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;

using System.Collections.Generic;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Zeigt die zur Auswahl stehenden Speichervarianten gemeinsam in einer
    /// Tabelle, jede mit ihren Kennzahlen. Der Aufrufer lädt die Zeilen,
    /// hier bleibt die Darstellung und das Übernehmen der gewählten
    /// Speicheranlage. Während die Rechnung läuft, ist nur der
    /// Fortschritt zu sehen.
    /// </summary>
    public class SpeicherVariantenVergleich : ComponentBase
    {
        /// <summary>
        /// The helper methods each run inside their own `OpenRegion`, which gives them a separate
        /// sequence-number scope, so they can start again at 0 without colliding with the numbers
        /// used here.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-simerg-block");

            builder.OpenRegion(2);
            KopfZeichnen(builder);
            builder.CloseRegion();

            // The progress component is always emitted and only its `Sichtbar` parameter follows
            // `Laeuft`, so it stays in the tree when a run starts or ends.
            builder.OpenComponent<Fortschritt>(3);
            builder.AddComponentParameter(4, "Sichtbar", Laeuft);
            builder.AddComponentParameter(5, "Anteil", Anteil);
            builder.AddComponentParameter(6, "Text", FortschrittText);
            builder.CloseComponent();

            // During a run the table and all buttons are left out, so nothing can be marked or
            // adopted while the numbers are still being computed.
            if (!Laeuft)
            {
                builder.OpenElement(7, "p");
                // A status flagged as a warning gets the extra warn class on top of the normal
                // status class.
                builder.AddAttribute(8, "class", Daten.StatusWarnung
                    ? "epos-simerg-status epos-simerg-warn"
                    : "epos-simerg-status");
                builder.AddContent(9, Daten.Status);
                builder.CloseElement();

                // With no rows the table, legend and no-active hint are skipped entirely; the
                // footer buttons that need rows are disabled instead.
                if (Daten.Zeilen.Count > 0)
                {
                    builder.OpenRegion(10);
                    TabelleZeichnen(builder);
                    builder.CloseRegion();
                }

                // The protocol is shown read-only, six lines high and in fixed width, and only
                // when it has text.
                if (!string.IsNullOrEmpty(Daten.Protokoll))
                {
                    builder.OpenComponent<Textfeld>(11);
                    builder.AddComponentParameter(12, "Bezeichnung", MyResource.Resource.VAR_VGL_PROTOKOLL);
                    builder.AddComponentParameter(13, "Wert", Daten.Protokoll);
                    builder.AddComponentParameter(14, "Mehrzeilig", true);
                    builder.AddComponentParameter(15, "Zeilen", 6);
                    builder.AddComponentParameter(16, "NurLesen", true);
                    builder.AddComponentParameter(17, "Festbreite", true);
                    builder.CloseComponent();
                }

                // `_meldung` is only set by `AktivKnopf` when no row is marked, and that method
                // clears it on each click.
                if (!string.IsNullOrEmpty(_meldung))
                {
                    builder.OpenComponent<Warnbanner>(18);
                    builder.AddComponentParameter(19, "Stufe", WarnStufe.Fehler);
                    builder.AddComponentParameter(20, "Text", _meldung);
                    builder.CloseComponent();
                }

                builder.OpenRegion(21);
                FussZeichnen(builder);
                builder.CloseRegion();
            }

            // The dialog sits outside the `Laeuft` branch, so an open question survives the start
            // of a run; it is open exactly while `_frage` holds a row index, and -1 means closed.
            builder.OpenComponent<Rueckfrage>(22);
            builder.AddComponentParameter(23, "Offen", _frage >= 0);
            builder.AddComponentParameter(24, "TitelText", MyResource.Resource.VAR_VGL_TITEL);
            builder.AddComponentParameter(25, "Frage", _frageText);
            builder.AddComponentParameter(26, "Beantwortet",
                EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>Titel mit Infoknopf.</summary>
        private void KopfZeichnen(RenderTreeBuilder b)
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-simerg-kopf");
            b.OpenElement(2, "span");
            b.AddAttribute(3, "class", "epos-simerg-titel");
            b.AddContent(4, MyResource.Resource.VAR_VGL_TITEL);
            b.CloseElement();
            b.AddMarkupContent(5, " ");
            b.OpenComponent<InfoKnopf>(6);
            b.AddComponentParameter(7, "Schluessel", HilfeSchluessel);
            b.CloseComponent();
            b.CloseElement();
        }

        /// <summary>Vergleichstabelle mit Legende und Hinweis.</summary>
        private void TabelleZeichnen(RenderTreeBuilder b)
        {
            (string Text, bool Zahl)[] spalten =
            {
                (MyResource.Resource.VAR_VGL_SP_AKTIV, false),
                (MyResource.Resource.VAR_VGL_SP_BEZEICHNUNG, false),
                (MyResource.Resource.VAR_VGL_SP_BETRIEBSART, false),
                (MyResource.Resource.VAR_VGL_SP_BERECHNUNGSART, false),
                (MyResource.Resource.VAR_VGL_SP_KAPAZITAET, true),
                (MyResource.Resource.VAR_VGL_SP_LEISTUNG, true),
                (MyResource.Resource.VAR_VGL_SP_INVESTITION, true),
                (MyResource.Resource.VAR_VGL_SP_ERTRAG, true),
                (MyResource.Resource.VAR_VGL_SP_DELTAJ, true),
                (MyResource.Resource.VAR_VGL_SP_AMORTISATION, false),
                (MyResource.Resource.VAR_VGL_SP_NPV, true),
                (MyResource.Resource.VAR_VGL_SP_VOLLZYKLEN, true),
            };

            // The twelve header columns must line up with `ZeileZeichnen`: four text columns
            // (active, name, operating mode, calculation mode) followed by the eight values in the
            // same order as its `werte` array.
            b.OpenElement(0, "table");
            b.AddAttribute(1, "class", "epos-simerg-vergleich");

            b.OpenElement(2, "thead");
            b.OpenElement(3, "tr");
            // Every header cell reuses sequence numbers 4 to 7, since they come from the same
            // source position in each pass of the loop.
            foreach (var spalte in spalten)
            {
                b.OpenElement(4, "th");
                b.AddAttribute(5, "scope", "col");
                if (spalte.Zahl)
                    b.AddAttribute(6, "class", "epos-simerg-zahl");
                b.AddContent(7, spalte.Text);
                b.CloseElement();
            }
            b.CloseElement();
            b.CloseElement();

            b.OpenElement(8, "tbody");
            // Each row gets its own region so that `ZeileZeichnen` can number from 0 for every
            // row; the index is passed by value and captured there by the click handlers.
            for (int i = 0; i < Daten.Zeilen.Count; i++)
            {
                int index = i;
                Vergleichszeile z = Daten.Zeilen[index];
                b.OpenRegion(9);
                ZeileZeichnen(b, index, z);
                b.CloseRegion();
            }
            b.CloseElement();

            b.CloseElement();

            b.OpenElement(10, "p");
            b.AddAttribute(11, "class", "epos-simerg-hinweis");
            b.AddContent(12, MyResource.Resource.VAR_VGL_LEGENDE);
            b.CloseElement();

            // Shown when the data reports that no variant is currently active, as a warning below
            // the legend.
            if (Daten.HinweisKeineAktive)
            {
                b.OpenComponent<Warnbanner>(13);
                b.AddComponentParameter(14, "Stufe", WarnStufe.Warnung);
                b.AddComponentParameter(15, "Text", MyResource.Resource.VAR_VGL_HINWEIS_KEINE_AKTIVE);
                b.CloseComponent();
            }
        }

        /// <summary>Eine Tabellenzeile; nicht gerechnete Zeilen zeigen nur den Fehlertext.</summary>
        private void ZeileZeichnen(RenderTreeBuilder b, int index, Vergleichszeile z)
        {
            b.OpenElement(0, "tr");
            b.AddAttribute(1, "class", Zeilenklasse(index, z));
            // Only rows that could not be computed carry their hint as a tooltip; computed rows
            // are given null here.
            b.AddAttribute(2, "title", z.Gerechnet ? null : z.Hinweis);
            // A double click asks directly through `AktivFragen`, which also marks the row; the
            // check box in the first cell only marks it.
            b.AddAttribute(3, "ondblclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => AktivFragen(index)));

            b.OpenElement(4, "td");
            b.OpenComponent<Zeilenwahl>(5);
            // The row counts as selected when `_markiert` equals its index, and its callback
            // changes only the marking and asks nothing.
            b.AddComponentParameter(6, "Gewaehlt", _markiert == index);
            b.AddComponentParameter(7, "Kurztext", MyResource.Resource.VAR_VGL_SP_AKTIV);
            b.AddComponentParameter(8, "Gewaehltwerden",
                EventCallback.Factory.Create(this, () => { _markiert = index; }));
            b.CloseComponent();
            if (z.Aktiv)
            {
                b.OpenElement(9, "span");
                b.AddContent(10, MyResource.Resource.VAR_VGL_MARKER_AKTIV);
                b.CloseElement();
            }
            b.CloseElement();

            b.OpenElement(11, "td");
            b.AddContent(12, z.Bezeichnung);
            b.CloseElement();
            b.OpenElement(13, "td");
            b.AddContent(14, z.Betriebsart);
            b.CloseElement();
            b.OpenElement(15, "td");
            b.AddContent(16, z.Berechnungsart);
            b.CloseElement();

            // The eight values follow the order of the last eight header columns; amortisation is
            // the only one not aligned as a number, matching its header.
            if (z.Gerechnet)
            {
                (object Wert, bool Zahl)[] werte =
                {
                    (z.Kapazitaet, true),
                    (z.Leistung, true),
                    (z.Investition, true),
                    (z.Ertrag, true),
                    (z.DeltaJ, true),
                    (z.Amortisation, false),
                    (z.Kapitalwert, true),
                    (z.Vollzyklen, true),
                };
                foreach (var wert in werte)
                {
                    b.OpenElement(17, "td");
                    if (wert.Zahl)
                        b.AddAttribute(18, "class", "epos-simerg-zahl");
                    b.AddContent(19, wert.Wert);
                    b.CloseElement();
                }
            }
            else
            {
                // A failed row still gets eight cells so it spans all twelve columns, and the
                // error text goes into `spalte` 4. Counting from Kapazität at 0, that is the
                // DeltaJ column, the ninth of twelve.
                for (int spalte = 0; spalte < 8; spalte++)
                {
                    b.OpenElement(20, "td");
                    if (spalte == 4)
                        b.AddContent(21, MyResource.Resource.VAR_VGL_FEHLER_ZEILE);
                    b.CloseElement();
                }
            }

            b.CloseElement();
        }

        /// <summary>Knöpfe unter der Tabelle.</summary>
        private void FussZeichnen(RenderTreeBuilder b)
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "epos-simerg-fuss");

            b.OpenElement(2, "button");
            b.AddAttribute(3, "type", "button");
            b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AktivKnopf));
            // Adopting needs at least one row; with an empty list the button is disabled rather
            // than hidden.
            b.AddAttribute(5, "disabled", Daten.Zeilen.Count == 0);
            b.AddContent(6, MyResource.Resource.VAR_VGL_BTN_AKTIV);
            b.CloseElement();

            // The CSV button exists only when the caller has bound `Csv`.
            if (Csv.HasDelegate)
            {
                b.OpenElement(7, "button");
                b.AddAttribute(8, "type", "button");
                b.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Csv));
                b.AddAttribute(10, "disabled", Daten.Zeilen.Count == 0);
                b.AddContent(11, MyResource.Resource.OPT_BTN_CSV);
                b.CloseElement();
            }

            b.OpenElement(12, "button");
            b.AddAttribute(13, "type", "button");
            // Closing does nothing here beyond raising `Geschlossen`; what closes is up to the
            // caller.
            b.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Geschlossen));
            b.AddContent(15, MyResource.Resource.OPT_BTN_SCHLIESSEN);
            b.CloseElement();

            b.CloseElement();
        }

        /// <summary>Rechnung läuft.</summary>
        [Parameter] public bool Laeuft { get; set; }

        /// <summary>Bereits erledigter Anteil zwischen 0 und 1.</summary>
        [Parameter] public double? Anteil { get; set; }

        /// <summary>
        /// Nach der Rückfrage das Übernehmen einer Speicheranlage; erhält
        /// deren Id.
        /// </summary>
        [Parameter] public EventCallback<int> AktivSetzen { get; set; }

        /// <summary>CSV-Export anbieten, wenn angegeben.</summary>
        [Parameter] public EventCallback Csv { get; set; }

        /// <summary>
        /// Wird vom Schließen-Knopf ausgelöst. Wer den Vergleich in ein
        /// eigenes Fenster legt, löst so dessen Schließen aus.
        /// </summary>
        [Parameter] public EventCallback Geschlossen { get; set; }

        /// <summary>Die ausgewählte Zeile.</summary>
        public int Markiert => _markiert;

        /// <summary>Optische Hervorhebung der Zeile.</summary>
        private string Zeilenklasse(int index, Vergleichszeile z)
        {
            // Classes add up: a row that is both best and active gets "epos-simerg-beste
            // epos-simerg-aktiv", and a computed, ordinary row gets an empty string. Only the row
            // whose index equals `Daten.BesteZeile` is highlighted as best.
            List<string> klassen = new List<string>();
            if (index == Daten.BesteZeile)
                klassen.Add("epos-simerg-beste");
            if (z.Aktiv)
                klassen.Add("epos-simerg-aktiv");
            if (!z.Gerechnet)
                klassen.Add("epos-simerg-fehler");
            return string.Join(" ", klassen);
        }

        private void AktivKnopf()
        {
            // Clearing first means an old "nothing selected" message vanishes as soon as a marked
            // row is adopted.
            _meldung = "";
            // -1 is the "nothing marked" value that `_markiert` starts with.
            if (_markiert < 0)
            {
                _meldung = MyResource.Resource.VAR_VGL_MSG_KEINE_AUSWAHL;
                return;
            }
            AktivFragen(_markiert);
        }

        /// <summary>Fragt, bevor die Auswahl umgeschrieben wird.</summary>
        private void AktivFragen(int index)
        {
            // Indices outside the current rows are ignored, for example a `_markiert` of 5 after
            // `Daten` has been replaced with three rows.
            if (index < 0 || index >= Daten.Zeilen.Count)
                return;
            if (Daten.Zeilen[index].Aktiv)
                return; // schon die gültige Variante, kein Umschreiben nötig

            // The marking moves only for rows that will actually be asked about, so a double click
            // on the already active row leaves it where it was.
            _markiert = index;
            // The resource text is a format string whose placeholder receives the variant's name.
            _frageText = string.Format(
                MyResource.Resource.VAR_MSG_AKTIV_FRAGE,
                Daten.Zeilen[index].Bezeichnung);
            // Setting `_frage` to the row index is what opens the dialog on the next render.
            _frage = index;
        }

        private async Task FrageBeantwortet(bool? antwort)
        {
            // The pending index is taken and reset before anything else, so the dialog closes on
            // any answer, including false or null.
            int zu = _frage;
            _frage = -1;
            // Only an explicit yes proceeds, and the index is checked again because `Daten` may
            // have been replaced while the dialog was open.
            if (antwort != true || zu < 0 || zu >= Daten.Zeilen.Count)
                return;

            // The caller receives the plant id, not the row index; the active marker only changes
            // once the caller supplies new `Daten`.
            await AktivSetzen.InvokeAsync(Daten.Zeilen[zu].IdEnergieanlage);
        }

        /// <summary>Hilfeschlüssel des Fensters für den Infoknopf.</summary>
        [Parameter] public string HilfeSchluessel { get; set; } =
            "Form_SpeicherVariantenVergleich.btn_Help";


        /// <summary>Zeilen und der Hinweis.</summary>
        [Parameter] public VergleichDaten Daten { get; set; } =
            new VergleichDaten();

        /// <summary>Text neben dem Fortschrittsbalken.</summary>
        [Parameter] public string FortschrittText { get; set; } = "";

        // Zustand
        private int _markiert = -1;
        /// <summary>
        /// Index of the row awaiting confirmation, or -1 while no question is open; `_markiert`
        /// above uses the same -1 convention for no selection.
        /// </summary>
        private int _frage = -1;
        /// <summary>
        /// Question text built by `AktivFragen`, kept after closing until the next question
        /// overwrites it.
        /// </summary>
        private string _frageText = "";
        /// <summary>
        /// Error text for the banner, empty when there is nothing to report.
        /// </summary>
        private string _meldung = "";
    }
}
