/*
 * Builds the Normlauf proof as a Word page. Vorlage turns the row sequence Bausteintext into a
 * .docx byte array that holds localized labels and "{{normlauf4108.<feld>}}" placeholders.
 * Erzeugen wraps a successful run result in BerichtsDaten with a single stem variant. It then
 * passes that data and either the given template or a freshly generated one to
 * WordVorlagenfueller, which fills the placeholders and writes the target file. All labels are
 * looked up through Text, in the language from BerichtTexte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace WindowsFormsApplication1
{
    // ---------------------------------------------------------------
    // Der Normlauf-Nachweis als Word-Seite.
    //
    // Die Vorlage ist eine Beschriftungs/Wert-Zeilenfolge mit den
    // Platzhaltern "{{normlauf4108.<feld>}}". Die Beschriftungen sind
    // Schluessel der bestehenden Ressource; fehlt ein Text, steht der
    // Schluessel selbst auf dem Blatt.
    // ---------------------------------------------------------------
    public static class Normlauf4108Nachweisblatt
    {
        /// <summary>
        /// A null Beschriftungsschluessel gives a row with only a value, and a null Feld gives a
        /// row with only a label. Vorlage never reads Feld on a heading row, and every heading row
        /// here has a null Feld.
        /// </summary>
        internal readonly record struct Zeile(
            bool Ueberschrift, string Beschriftungsschluessel, string Feld);

        /// Zeilenfolge der Vorlage.
        internal static IReadOnlyList<Zeile> Bausteintext { get; } = new[]
        {
            new Zeile(true, "NL4108_BLATT_TITEL", null),
            new Zeile(false, "NL4108_BLATT_GEBAEUDE", "gebaeude"),
            new Zeile(false, "NL4108_BLATT_ZONE", "zone"),
            new Zeile(false, "NL4108_BLATT_VERWENDUNG", "verwendung"),
            new Zeile(false, "NL4108_BLATT_REGION", "sommerklimaregion"),
            new Zeile(false, "NL4108_BLATT_NORMKLIMA", "normklimaregion"),
            new Zeile(false, "NL4108_BLATT_FLAECHE", "flaeche"),
            new Zeile(false, "NL4108_BLATT_VOLUMEN", "volumen"),
            new Zeile(true, "NL4108_BLATT_RANDBEDINGUNGEN", null),
            new Zeile(false, null, "randbedingungen"),
            new Zeile(true, "NL4108_BLATT_LUFTWECHSEL", null),
            new Zeile(false, "NL4108_BLATT_GRUNDLUFTWECHSEL", "luftwechsel_grund"),
            new Zeile(false, "NL4108_BLATT_NACHTLUEFTUNG", "nachtlueftung"),
            new Zeile(false, "NL4108_BLATT_TAGESPROFIL", null),
            new Zeile(false, null, "luftwechsel_tag"),
            new Zeile(false, "NL4108_BLATT_WOCHENPROFIL", null),
            new Zeile(false, null, "luftwechsel_woche"),
            new Zeile(true, "NL4108_BLATT_FENSTER", null),
            new Zeile(false, null, "fenster"),
            new Zeile(true, "NL4108_BLATT_ERGEBNIS", null),
            new Zeile(false, "NL4108_BLATT_KH", "kh"),
            new Zeile(false, "NL4108_BLATT_GRENZWERT", "grenzwert_kh"),
            new Zeile(false, "NL4108_BLATT_BEZUGSWERT", "bezugswert"),
            new Zeile(false, "NL4108_BLATT_STUNDEN_0", "stunden_0"),
            new Zeile(false, "NL4108_BLATT_STUNDEN_2", "stunden_2"),
            new Zeile(false, "NL4108_BLATT_STUNDEN_4", "stunden_4"),
            new Zeile(false, "NL4108_BLATT_AMPEL", "ampel"),
            new Zeile(true, "NL4108_BLATT_ABWEICHUNGEN", null),
            new Zeile(false, null, "abweichungen"),
            new Zeile(false, "NL4108_BLATT_SCHWELLEN", null),
            new Zeile(false, null, "schwellen"),
            new Zeile(true, "NL4108_BLATT_PROGRAMM", null),
            new Zeile(false, "NL4108_BLATT_FASSUNG", "programmfassung"),
            new Zeile(false, "NL4108_BLATT_ZEITSTEMPEL", "zeitstempel"),
        };

        /// <summary>
        /// Resolves a resource key in the culture for the chosen language. A null key yields an
        /// empty string.
        /// </summary>
        private static string Text(string schluessel, bool englisch)
        {
            if (schluessel == null) return "";
            return MyResource.Resource.ResourceManager.GetString(schluessel, BerichtTexte.KulturFuer(englisch))
                ?? schluessel;
        }

        /// ---------------------------------------------------------------
        /// Erzeugt die Container-Vorlage. Je Zeile steht die Beschriftung
        /// vor dem Platzhalter des Werts; Ueberschriften sind fett.
        /// ---------------------------------------------------------------
        public static byte[] Vorlage(bool englisch)
        {
            // The inner using block has to close before ms.ToArray. The document package is
            // written to the stream when it is disposed, so reading the stream earlier would give
            // an incomplete file.
            using var ms = new MemoryStream();
            using (var dok = WordprocessingDocument.Create(ms, WordprocessingDocumentType.Document))
            {
                var teil = dok.AddMainDocumentPart();
                var koerper = new W.Body();
                foreach (var zeile in Bausteintext)
                {
                    var absatz = new W.Paragraph();
                    if (zeile.Ueberschrift)
                    {
                        // In OOXML the FontSize value is given in half-points, so "28" sets
                        // headings to 14 pt.
                        absatz.Append(new W.Run(
                            new W.RunProperties(new W.Bold(), new W.FontSize { Val = "28" }),
                            new W.Text(Text(zeile.Beschriftungsschluessel, englisch))
                                { Space = SpaceProcessingModeValues.Preserve }));
                    }
                    else
                    {
                        // A trailing space is added only when a placeholder follows, for example
                        // "Zone {{normlauf4108.zone}}". Preserve keeps Word from dropping that
                        // space.
                        if (zeile.Beschriftungsschluessel != null)
                            absatz.Append(new W.Run(new W.Text(
                                Text(zeile.Beschriftungsschluessel, englisch)
                                + (zeile.Feld == null ? "" : " "))
                                { Space = SpaceProcessingModeValues.Preserve }));
                        if (zeile.Feld != null)
                            absatz.Append(new W.Run(new W.Text("{{normlauf4108." + zeile.Feld + "}}")));
                    }
                    koerper.Append(absatz);
                }
                // The section properties are appended as the last child of the body, after every
                // paragraph.
                koerper.Append(new W.SectionProperties());
                teil.Document = new W.Document(koerper);
                // Saves the main document part into the package before the block's disposal writes
                // the package into ms.
                teil.Document.Save();
            }
            return ms.ToArray();
        }

        /// ---------------------------------------------------------------
        /// Fuellt den Nachweis zum Lauf und schreibt ihn in zielDatei.
        /// Gibt es keine Vorlage (vorlage == null), wird die fest im Code
        /// gefuehrte Standardvorlage genutzt.
        /// ---------------------------------------------------------------
        public static Fuellergebnis Erzeugen(Normlauf4108Ergebnis ergebnis,
                                             string projektname, string zielDatei,
                                             byte[] vorlage = null)
        {
            // The run must be present, marked successful and carry a row; otherwise the message is
            // taken from the resource key in the current report language.
            if (ergebnis == null || !ergebnis.Erfolgreich || ergebnis.Zeile == null)
                throw new ArgumentException(Text("NL4108_BLATT_OHNE_LAUF", BerichtTexte.Englisch), "ergebnis");

            // The project id from the result row becomes both the stem id and the id of the only
            // variant, so the page describes one project.
            int id = ergebnis.Zeile.IdProjekt;
            var daten = new BerichtsDaten
            {
                IdStamm = id,
                Stammprojektname = projektname ?? "",
                Normlauf4108 = ergebnis,
            };
            daten.Varianten.Add(new VariantenDaten
                { IdProjekt = id, Projektname = projektname ?? "", IstStamm = true });

            // When no template is passed in, the default template is built in the same report
            // language that is used for the message above. The filler gets a default
            // BerichtsKonfiguration and null as its fourth argument.
            return new WordVorlagenfueller().Fuelle(
                vorlage ?? Vorlage(BerichtTexte.Englisch), daten,
                new BerichtsKonfiguration(), null, zielDatei);
        }
    }
}
