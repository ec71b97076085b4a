/*
 * Renders and edits the rows in Stand.Zeilen, each aimed at room cooling, process cooling or a
 * cold store, through a hand-built Blazor render tree. A multi-select maps each row to an entry
 * id: negative for the two cooling targets, the store id for a store. BeiWahl rebuilds the row
 * list from the chosen ids, and the number fields write priority and limit directly into the
 * existing row objects. Every change goes through Melden, which reruns the check delegate from
 * Stand.Gaben and then raises Geaendert. The sorption parameters decide which targets are offered,
 * which hints appear and whether the priority field is shown.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Die Kältesenken eines Erzeugers: Auswahl von Raumkühlung, Prozesskälte und Kältespeichern,
    /// je Speicher mit Ladepriorität und Ladegrenze.
    /// </summary>
    public class KaeltesenkenGruppe : ComponentBase
    {
        /// <summary>
        /// Entry ids for the two non-store targets are negative so they can never clash with store
        /// ids, which the code treats as the positive range (see Gewaehlt and BeiWahl).
        /// </summary>
        public const int EINTRAG_RAUM = -1;
        public const int EINTRAG_PROZESS = -2;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Formulargruppe>(0);
            builder.AddComponentParameter(1, "Titel", Texte.Gruppe);
            builder.AddAttribute(2, "KindInhalt", (RenderFragment)(gruppe =>
            {
                gruppe.OpenElement(3, "div");
                gruppe.AddAttribute(4, "class", "epos-kaeltesenken");
                // When coupled, the binding line replaces the default text; the default text only
                // appears for an uncoupled group with no rows yet.
                if (Gekoppelt)
                {
                    gruppe.OpenComponent<Herleitungszeile>(5);
                    gruppe.AddComponentParameter(6, "Text", string.Format(
                        System.Globalization.CultureInfo.CurrentCulture, Texte.SorptionBindung, BindungText));
                    gruppe.CloseComponent();
                }
                else if (Stand.Zeilen.Count == 0)
                {
                    gruppe.OpenComponent<Herleitungszeile>(7);
                    gruppe.AddComponentParameter(8, "Text", Texte.Vorgabe);
                    gruppe.CloseComponent();
                }

                gruppe.OpenComponent<Mehrfachauswahl>(9);
                gruppe.AddComponentParameter(10, "Bezeichnung", Texte.Wahl);
                gruppe.AddComponentParameter(11, "Eintraege", Eintraege);
                gruppe.AddComponentParameter(12, "Gewaehlt", Gewaehlt);
                gruppe.AddComponentParameter(13, "GewaehltChanged",
                    EventCallback.Factory.Create<IReadOnlyList<int>>(this, BeiWahl));
                gruppe.AddComponentParameter(14, "MitSammelknoepfen", false);
                gruppe.AddComponentParameter(15, "AbsatzNach", 2);
                gruppe.AddComponentParameter(16, "Aktiv", Aktiv);
                gruppe.CloseComponent();

                // Only store rows get their own field block; room and process rows are represented
                // solely by their tick in the multi-select.
                foreach (KaeltesenkeZeile z in Stand.Zeilen.Where(z => z.IstSpeicher))
                {
                    gruppe.OpenElement(17, "div");
                    gruppe.AddAttribute(18, "class", "epos-kaeltesenken-speicher");
                    // Keying the block by store id keeps each store's fields attached to the right
                    // row when rows are added, removed or reordered.
                    gruppe.SetKey(z.SpeicherId);
                    gruppe.OpenComponent<Herleitungszeile>(19);
                    gruppe.AddComponentParameter(20, "Text", SpeicherName(z.SpeicherId));
                    gruppe.CloseComponent();
                    gruppe.AddMarkupContent(21, "\r\n                    ");
                    gruppe.OpenComponent<Formularraster>(22);
                    gruppe.AddAttribute(23, "KindInhalt", (RenderFragment)(raster =>
                    {
                        // A coupled generator shows no priority field, only the charge limit.
                        if (!Gekoppelt)
                        {
                            raster.OpenComponent<Zahlenfeld>(24);
                            raster.AddComponentParameter(25, "Bezeichnung", Texte.LabelLadeprio);
                            raster.AddComponentParameter(26, "Feldname", Texte.LabelLadeprio + " " + SpeicherName(z.SpeicherId));
                            // The row holds an int? priority, and the number field takes double?,
                            // so the value is widened here and rounded back in BeiLadeprio.
                            raster.AddComponentParameter(27, "Wert", (double?)z.Ladeprio);
                            raster.AddComponentParameter(28, "Min", (double?)1);
                            raster.AddComponentParameter(29, "Max", (double?)9);
                            raster.AddComponentParameter(30, "Nachkommastellen", (int?)0);
                            raster.AddComponentParameter(31, "Platzhalter", Texte.PlatzhalterLadeprio);
                            raster.AddComponentParameter(32, "Aktiv", Aktiv);
                            raster.AddComponentParameter(33, "WertChanged",
                                EventCallback.Factory.Create<double?>(this, w => BeiLadeprio(z, w)));
                            raster.CloseComponent();
                        }

                        raster.OpenComponent<Zahlenfeld>(34);
                        raster.AddComponentParameter(35, "Bezeichnung", Texte.LabelLadegrenze);
                        raster.AddComponentParameter(36, "Feldname", Texte.LabelLadegrenze + " " + SpeicherName(z.SpeicherId));
                        raster.AddComponentParameter(37, "Einheit", "%");
                        raster.AddComponentParameter(38, "Wert", z.Ladegrenze);
                        raster.AddComponentParameter(39, "Min", (double?)1);
                        raster.AddComponentParameter(40, "Max", (double?)100);
                        raster.AddComponentParameter(41, "Nachkommastellen", (int?)0);
                        raster.AddComponentParameter(42, "Platzhalter", Texte.PlatzhalterLadegrenze);
                        raster.AddComponentParameter(43, "Aktiv", Aktiv);
                        raster.AddComponentParameter(44, "WertChanged",
                            EventCallback.Factory.Create<double?>(this, w => BeiLadegrenze(z, w)));
                        raster.CloseComponent();
                    }));
                    gruppe.CloseComponent();
                    gruppe.CloseElement();
                }

                if (Stand.Zeilen.Any(z => z.IstSpeicher))
                {
                    gruppe.OpenComponent<Herleitungszeile>(45);
                    gruppe.AddComponentParameter(46, "Text", Gekoppelt ? Texte.HinweisLaderSorption : Texte.HinweisLader);
                    gruppe.CloseComponent();
                }

                foreach (string hinweis in SorptionHinweise)
                {
                    gruppe.OpenComponent<Herleitungszeile>(47);
                    gruppe.AddComponentParameter(48, "Text", hinweis);
                    gruppe.SetKey(hinweis);
                    gruppe.CloseComponent();
                }

                // All errors are joined into a single warning banner, while each warning gets its
                // own line below it.
                if (Meldungen.Fehler.Count > 0)
                {
                    gruppe.OpenComponent<Warnbanner>(49);
                    gruppe.AddComponentParameter(50, "Stufe", WarnStufe.Warnung);
                    gruppe.AddComponentParameter(51, "Text", string.Join(" ", Meldungen.Fehler));
                    gruppe.CloseComponent();
                }

                foreach (string warnung in Meldungen.Warnungen)
                {
                    gruppe.OpenComponent<Herleitungszeile>(52);
                    gruppe.AddComponentParameter(53, "Text", warnung);
                    gruppe.SetKey(warnung);
                    gruppe.CloseComponent();
                }

                gruppe.CloseElement();
            }));
            builder.CloseComponent();
        }

        [Parameter] public string? Kopplungskaelteziel { get; set; }

        [Parameter] public bool Sorption { get; set; }

        [Parameter] public int? SorptionWeg { get; set; }

        [Parameter] public int? SorptionBindung { get; set; }

        /// <summary>Der Erzeuger ist an den Sorptionsspeicher gekoppelt.</summary>
        public bool Gekoppelt => Sorption && SorptionWeg == 1;

        /// <summary>
        /// A binding value of 1 excludes room cooling and 0 excludes process cooling; null or any
        /// other value leaves both allowed, as does a generator without sorption.
        /// </summary>
        public bool BindungRaum => !Sorption || SorptionBindung != 1;

        public bool BindungProzess => !Sorption || SorptionBindung != 0;

        /// <summary>
        /// Lists only the allowed targets, e.g. Sorption with SorptionBindung 1 yields just the
        /// process text, with no separator.
        /// </summary>
        public string BindungText => string.Join(" · ", new[]
        {
            BindungRaum ? Texte.Raum : null, BindungProzess ? Texte.Prozess : null
        }.Where(t => t != null));

        public IReadOnlyList<string> SorptionHinweise
        {
            get
            {
                List<string> hinweise = [];
                // Without sorption there are never any sorption hints.
                if (!Sorption)
                {
                    return hinweise;
                }

                if (Gekoppelt)
                {
                    // When coupled, more than one store row and any row that is not a store each
                    // add one hint, and the exclusion checks below are skipped.
                    if (Stand.Zeilen.Count(z => z.IstSpeicher) > 1)
                    {
                        hinweise.Add(Texte.SorptionMehrdeutig);
                    }

                    if (Stand.Zeilen.Any(z => !z.IstSpeicher))
                    {
                        hinweise.Add(Texte.SorptionKreiszeilen);
                    }

                    return hinweise;
                }

                // Uncoupled: a hint is added for each target that the binding excludes but that a
                // row still uses.
                if (!BindungRaum && Stand.Zeilen.Any(z => z.Ziel == "Raumkuehlung"))
                {
                    hinweise.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        Texte.SorptionAusgeschlossen, Texte.Raum));
                }

                if (!BindungProzess && Stand.Zeilen.Any(z => z.Ziel == "Prozesskaelte"))
                {
                    hinweise.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        Texte.SorptionAusgeschlossen, Texte.Prozess));
                }

                return hinweise;
            }
        }

        [Parameter, EditorRequired] public KaeltesenkenStand Stand { get; set; } = new();
        [Parameter] public KaeltesenkenTexte Texte { get; set; } = new();
        [Parameter] public bool Aktiv { get; set; } = true;

        /// <summary>Meldet der Dialogseite, dass sich die Zeilen geändert haben.</summary>
        [Parameter] public EventCallback Geaendert { get; set; }

        /// <summary>Die Zeilen werden geprüft, sobald sich etwas an ihnen geändert hat.</summary>
        protected override void OnParametersSet()
        {
            Pruefen();
        }

        /// <summary>
        /// Every key contains at least two "|" separators, so this initial value never matches and
        /// the first call always runs the check.
        /// </summary>
        private string _geprueft = "\0";
        public KaeltesenkenMeldungen Meldungen { get; private set; } = KaeltesenkenMeldungen.Keine;

        private void Pruefen()
        {
            string schluessel = Schluessel();
            // OnParametersSet runs on every render of the parent. The check delegate is only
            // called again when the key changes, meaning when the plant, the target, store, priority
            // or limit of a row or the coupling target has changed.
            if (schluessel == _geprueft)
            {
                return;
            }

            _geprueft = schluessel;
            try
            {
                // A missing delegate and a throwing delegate both leave the group with no
                // messages, so a failed check never blocks rendering.
                Meldungen = Stand.Gaben.Pruefen?.Invoke(
                    Stand.IdAnlage, Stand.Zeilen, Kopplungskaelteziel) ?? KaeltesenkenMeldungen.Keine;
            }
            catch
            {
                Meldungen = KaeltesenkenMeldungen.Keine;
            }
        }

        /// <summary>Was die Meldungen ändern kann.</summary>
        private string Schluessel() =>
            Stand.IdAnlage + "|" + Kopplungskaelteziel + "|" + string.Join(";", Stand.Zeilen.Select(z =>
                z.Ziel + "," + z.SpeicherId.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    + "," + z.Ladeprio?.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    + "," + z.Ladegrenze?.ToString(System.Globalization.CultureInfo.InvariantCulture)));

        public IReadOnlyList<(int Id, string Text)> Eintraege
        {
            get
            {
                List<(int Id, string Text)> eintraege = [];
                // When coupled, only stores are offered. Excluded targets stay in the list under a
                // marked label, so an existing row for them can still be seen and cleared.
                if (!Gekoppelt)
                {
                    eintraege.Add((EINTRAG_RAUM, BindungRaum
                        ? Texte.Raum
                        : string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            Texte.SorptionEintragAusgeschlossen, Texte.Raum)));
                    eintraege.Add((EINTRAG_PROZESS, BindungProzess
                        ? Texte.Prozess
                        : string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            Texte.SorptionEintragAusgeschlossen, Texte.Prozess)));
                }

                // Known stores come first in the order given by Stand.Gaben.
                foreach (KaeltespeicherEintrag speicher in Stand.Gaben.Speicher)
                {
                    eintraege.Add((speicher.Id, SpeicherName(speicher.Id)));
                }

                // Eine Zeile zu einem Speicher, der nicht mehr vorliegt, bleibt anwählbar.
                foreach (KaeltesenkeZeile zeile in Stand.Zeilen.Where(z => z.IstSpeicher
                    && Stand.Gaben.Speicher.All(s => s.Id != z.SpeicherId)))
                {
                    eintraege.Add((zeile.SpeicherId, SpeicherName(zeile.SpeicherId)));
                }

                return eintraege;
            }
        }

        /// <summary>
        /// Rows whose target is not recognised map to 0 and are never shown as chosen; when
        /// coupled, room and process rows are hidden from the selection as well.
        /// </summary>
        public IReadOnlyList<int> Gewaehlt => Stand.Zeilen.Select(Eintrag)
            .Where(id => id != 0 && (!Gekoppelt || id > 0)).ToList();

        /// <summary>
        /// Store rows are matched by id regardless of their target text; other rows by their target
        /// string.
        /// </summary>
        private static int Eintrag(KaeltesenkeZeile z) => z.IstSpeicher
            ? z.SpeicherId
            : z.Ziel switch
            {
                "Raumkuehlung" => EINTRAG_RAUM,
                "Prozesskaelte" => EINTRAG_PROZESS,
                _ => 0,
            };

        public string SpeicherName(int id)
        {
            // A store missing from Stand.Gaben is shown by its number, e.g. "#7", inside the same
            // Texte.Speicher pattern.
            string name = Stand.Gaben.Speicher.FirstOrDefault(s => s.Id == id)?.Bezeichner
                ?? "#" + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.Speicher, name);
        }

        /// <summary>
        /// Rows end up in a fixed order: process, room, then stores in the order of Eintraege. A
        /// row whose entry is not in the selection is dropped, as is any row mapping to 0.
        /// </summary>
        internal Task BeiWahl(IReadOnlyList<int> wahl)
        {
            // Die alte Zeile zu einer Wahl behält ihre Felder.
            List<KaeltesenkeZeile> neu = [];
            void Nehmen(int c, Func<KaeltesenkeZeile> anlegen)
            {
                if (!wahl.Contains(c))
                {
                    return;
                }

                // Only the first existing row for an entry is reused; further rows for the same
                // entry are not carried over.
                neu.Add(Stand.Zeilen.FirstOrDefault(z => Eintrag(z) == c) ?? anlegen());
            }

            Nehmen(EINTRAG_PROZESS, () => new KaeltesenkeZeile { Ziel = "Prozesskaelte" });
            Nehmen(EINTRAG_RAUM, () => new KaeltesenkeZeile { Ziel = "Raumkuehlung" });
            // Eintraege is read before Stand.Zeilen is replaced, so stores that only survive
            // through an existing row are still taken over.
            foreach ((int id, _) in Eintraege.Where(e => e.Id > 0))
            {
                int speicher = id;
                Nehmen(speicher, () => new KaeltesenkeZeile { Ziel = "PufferKaelte", SpeicherId = speicher });
            }

            // The list is replaced rather than edited, which changes the key and makes Melden run
            // the check again.
            Stand.Zeilen = neu;
            return Melden();
        }

        private Task BeiLadeprio(KaeltesenkeZeile z, double? wert)
        {
            // Values below 1 or empty clear the priority; others are rounded with Math.Round's
            // default, so 2.6 becomes 3, 2.5 becomes 2 and 3.5 becomes 4.
            z.Ladeprio = wert is >= 1 ? (int)Math.Round(wert.Value) : (int?)null;
            return Melden();
        }

        private Task BeiLadegrenze(KaeltesenkeZeile z, double? wert)
        {
            // Zero, negative or empty input clears the limit; positive values are stored
            // unrounded.
            z.Ladegrenze = wert is > 0 ? wert : null;
            return Melden();
        }

        private Task Melden()
        {
            // Checking before notifying means the messages already match the edited rows when the
            // parent re-renders this component.
            Pruefen();
            return Geaendert.InvokeAsync();
        }
    }
}
