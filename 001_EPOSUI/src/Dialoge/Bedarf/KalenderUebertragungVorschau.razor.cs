/*
 * Renders the preview of a calendar transfer as a table with one row per target, or a single
 * empty-state line when there are no rows. BuildRenderTree walks the rows and fills each one's
 * four cells through Zielname, Befundtext, Aenderung and Bleibt, which turn a row's outcome,
 * reason, location and size into display text from Texte. An optional status line below the table
 * counts the rows that change and the rows that are blocked. The component keeps no state of its
 * own between renders; everything comes from its parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Vorschau einer Kalenderübertragung: eine Tabelle aus den Zielen, ihrer Wirkung, der Änderung und dem,
    /// was unangetastet bleibt — je Ziel eine Reihe.
    /// </summary>
    public class KalenderUebertragungVorschau : ComponentBase
    {
        /// <summary>
        /// Defaults to an empty array so that the Count check in BuildRenderTree works even when no
        /// rows are passed.
        /// </summary>
        [Parameter] public IReadOnlyList<KalenderUebertragungszeile> Zeilen { get; set; } = Array.Empty<KalenderUebertragungszeile>();

        /// <summary>Die Texte der Vorschau.</summary>
        [Parameter] public KalenderUebertragenTexte Texte { get; set; } = new KalenderUebertragenTexte();

        /// <summary>
        /// When true, a status line with the change and block counts follows the table.
        /// </summary>
        [Parameter] public bool MitSumme { get; set; } = true;

        /// <summary>Der Name einer Größe, hinter jedem Ziel angezeigt.</summary>
        [Parameter] public Func<KonditionierungGroesse, string> Groessenname { get; set; } = static g => g.ToString();

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // With no rows, only the empty-state paragraph is rendered and the method returns
            // early, so there is no table and no summary line.
            if (Zeilen.Count == 0)
            {
                __builder.OpenElement(0, "p");
                __builder.AddAttribute(1, "class", "epos-leisezeile epos-kue-leer");
                __builder.AddContent(2, Texte.TxtLeer);
                __builder.CloseElement();
                return;
            }

            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "epos-raster-huelle epos-kue-vorschau");
            __builder.OpenElement(5, "table");
            __builder.AddAttribute(6, "class", "epos-raster epos-kue-tabelle");
            // The four col classes set the widths of the target, effect, change and unchanged
            // columns, in the same order as the header cells below.
            __builder.AddMarkupContent(7, "<colgroup><col class=\"epos-kue-sp-ziel\"><col class=\"epos-kue-sp-wirkung\"><col class=\"epos-kue-sp-aenderung\"><col class=\"epos-kue-sp-bleibt\"></colgroup>");

            __builder.OpenElement(8, "thead");
            __builder.OpenElement(9, "tr");
            // The header order here has to match the order of the td cells written for each row.
            foreach (string kopf in new[] { Texte.SpZiel, Texte.SpWirkung, Texte.SpAenderung, Texte.SpBleibt })
            {
                __builder.OpenElement(10, "th");
                __builder.AddAttribute(11, "scope", "col");
                __builder.AddContent(12, kopf);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.OpenElement(13, "tbody");
            foreach (KalenderUebertragungszeile z in Zeilen)
            {
                // The lower-cased outcome name becomes a CSS modifier; for example Gesperrt gives
                // "epos-kue-zeile--gesperrt" on the row and "epos-kue-befund--gesperrt" on the
                // badge.
                string befund = z.Befund.ToString().ToLowerInvariant();

                __builder.OpenElement(14, "tr");
                __builder.AddAttribute(15, "class", "epos-kue-zeile epos-kue-zeile--" + befund);
                // The raw outcome and block reason are also put on the row as data attributes,
                // separate from the visible text.
                __builder.AddAttribute(16, "data-befund", z.Befund);
                __builder.AddAttribute(17, "data-grund", z.Grund);

                __builder.OpenElement(18, "td");
                __builder.AddAttribute(19, "class", "epos-kue-ziel");
                __builder.AddContent(20, Zielname(z));
                __builder.CloseElement();

                __builder.OpenElement(21, "td");
                __builder.AddAttribute(22, "class", "epos-kue-wirkung");
                __builder.OpenElement(23, "span");
                __builder.AddAttribute(24, "class", "epos-kue-befund epos-kue-befund--" + befund);
                __builder.AddContent(25, Befundtext(z.Befund));
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(26, "td");
                __builder.AddAttribute(27, "class", "epos-kue-aenderung");
                __builder.AddContent(28, Aenderung(z));
                __builder.CloseElement();

                __builder.OpenElement(29, "td");
                __builder.AddAttribute(30, "class", "epos-kue-bleibt");
                __builder.AddContent(31, Bleibt(z));
                __builder.CloseElement();

                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();

            if (MitSumme)
            {
                __builder.OpenElement(32, "p");
                __builder.AddAttribute(33, "class", "epos-leisezeile epos-kue-summe");
                __builder.AddAttribute(34, "role", "status");
                // TxtSumme gets the number of changing rows as argument 0 and the number of
                // blocked rows as argument 1; with five rows, two of them changing and one
                // blocked, the arguments are 2 and 1.
                __builder.AddContent(35, string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.TxtSumme,
                    Zeilen.Count(z => z.Aendert), Zeilen.Count(z => z.Befund == KalenderUebertragungsbefund.Gesperrt)));
                __builder.CloseElement();
            }
        }

        private string Zielname(KalenderUebertragungszeile z)
        {
            // With no location the target is a profile; with a location and a non-empty name it is
            // a zone; with a location and an empty name the building label is used instead.
            string rumpf = z.Ort == null
                ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.TxtProfil, z.Zielname)
                : (z.Zielname.Length > 0
                    ? string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.TxtZone, z.Zielname)
                    : Texte.LblGebaeude);
            // The size name comes from the Groessenname delegate, which by default is the enum's
            // ToString, and is joined with " · ".
            return rumpf + " · " + Groessenname(z.Groesse);
        }

        /// <summary>
        /// Ersetzt and Replaziert share one text, and so do Ergaenzt and Neu; every other value,
        /// Gesperrt included, falls to the blocked text.
        /// </summary>
        private string Befundtext(KalenderUebertragungsbefund b)
            => b switch
            {
                KalenderUebertragungsbefund.Ersetzt or KalenderUebertragungsbefund.Replaziert => Texte.BefundErsetzt,
                KalenderUebertragungsbefund.Ergaenzt or KalenderUebertragungsbefund.Neu => Texte.BefundErgaenzt,
                KalenderUebertragungsbefund.Unveraendert => Texte.BefundUnveraendert,
                _ => Texte.BefundGesperrt,
            };

        /// <summary>Der Text eines Sperrgrunds.</summary>
        public static string Sperrtext(KalenderUebertragenTexte t, KalenderSperrgrund g)
            => g switch
            {
                KalenderSperrgrund.ZielIstQuelle => t.SperreZielIstQuelle,
                KalenderSperrgrund.ZoneFehlt => t.SperreZoneFehlt,
                KalenderSperrgrund.UnbeheizteZone => t.SperreUnbeheizt,
                KalenderSperrgrund.OhneKuehlbetrieb => t.SperreOhneKuehlbetrieb,
                KalenderSperrgrund.WerteFehlen => t.SperreWerteFehlen,
                KalenderSperrgrund.AusgeliefertesProfil => t.SperreAusgeliefert,
                KalenderSperrgrund.Rueckfrage => t.SperreRueckfrage,
                KalenderSperrgrund.Abgelehnt => t.SperreAbgelehnt,
                _ => "",
            };

        /// <summary>Die Änderung als ein Satz — die Tage, die Stunden und der Weg.</summary>
        private string Aenderung(KalenderUebertragungszeile z)
        {
            // A blocked row shows only its reason text, with the row's message appended when that
            // message is non-empty and not identical to the reason text, so the same sentence is
            // never shown twice.
            if (z.Befund == KalenderUebertragungsbefund.Gesperrt)
            {
                string s = Sperrtext(Texte, z.Grund);
                return z.Meldung.Length > 0 && z.Meldung != s ? s + " " + z.Meldung : s;
            }

            List<string> teile = new List<string>();
            // For a profile target, only Ergaenzt adds the new-profile sentence, and the write
            // note is added only when the row changes; a zone target that changes gets the days
            // and hours sentence instead.
            if (z.Ort == null)
            {
                if (z.Befund == KalenderUebertragungsbefund.Ergaenzt)
                {
                    teile.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.TxtNeuesProfil, z.Zielname));
                }
                if (z.Aendert) teile.Add(Texte.TxtProfilSchreiben);
            }
            else if (z.Aendert)
            {
                teile.Add(string.Format(System.Globalization.CultureInfo.CurrentCulture, Texte.TxtAenderung, z.Tage, z.Stunden));
            }
            // The path text follows the other parts only for changing rows, so a row that neither
            // changes nor is Ergaenzt ends with an empty cell.
            if (z.Aendert) teile.Add(Wegtext(z.Weg));
            // Empty texts are dropped before joining, so a blank resource never leaves a stray ";
            // " separator.
            return string.Join("; ", teile.Where(t => t.Length > 0));
        }

        /// <summary>Was unangetastet bleibt — die nicht berührten Angaben, aufgezählt.</summary>
        private string Bleibt(KalenderUebertragungszeile z)
        {
            // A blocked row leaves everything untouched, so its list is replaced by the single
            // "all stays" text.
            if (z.Befund == KalenderUebertragungsbefund.Gesperrt) return Texte.TxtBleibtAlles;
            // The row's own list is copied first, so adding the night-line and holiday notes does
            // not change the row's collection.
            List<string> teile = new List<string>(z.Bleibt);
            if (z.NachtzeileBleibt) teile.Add(Texte.TxtNachtzeileBleibt);
            if (z.FerienAbgelehnt) teile.Add(Texte.TxtFerienBleiben);
            // When nothing is listed, a dash is shown instead of an empty cell.
            return teile.Count == 0 ? "—" : string.Join("; ", teile);
        }

        /// <summary>
        /// Any path value not named here falls back to the structure-only text.
        /// </summary>
        private string Wegtext(KalenderUebertragungsweg w)
            => w switch
            {
                KalenderUebertragungsweg.GleicheGroesse => Texte.WegGleich,
                KalenderUebertragungsweg.HeizenZuKuehlen => Texte.WegHeizenKuehlen,
                KalenderUebertragungsweg.KuehlenZuHeizen => Texte.WegKuehlenHeizen,
                KalenderUebertragungsweg.GeraetePersonen => Texte.WegGeraetePersonen,
                KalenderUebertragungsweg.Zeitstruktur => Texte.WegZeitstruktur,
                _ => Texte.WegNurStruktur,
            };
    }
}
