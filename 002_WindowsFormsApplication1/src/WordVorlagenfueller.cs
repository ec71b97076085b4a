using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace WindowsFormsApplication1
{
    /// <summary>Wie eine Berichtsvorlage gefüllt wird: die Kultur der Zahlen und was für einen fehlenden Wert steht.</summary>
    public sealed class BerichtsKonfiguration
    {
        /// <summary>Die Kultur, in der Zahlen und Texte eingesetzt werden; ohne Angabe die des Berichts.</summary>
        public CultureInfo Kultur { get; init; } = BerichtTexte.Kultur;

        /// <summary>Was für eine fehlende oder nicht endliche Zahl eingesetzt wird.</summary>
        public string Leerwert { get; init; } = "—";
    }

    /// <summary>
    /// Das Ergebnis des Füllens: das gefüllte Dokument, die Datei, in die es geschrieben wurde
    /// (<c>null</c> ohne Ziel), wie viele Platzhalter ersetzt wurden und die Schlüssel der
    /// Platzhalter ohne Wert (sie bleiben im Dokument stehen).
    /// </summary>
    public sealed record Fuellergebnis(byte[] Dokument, string Zieldatei, int Ersetzt, IReadOnlyList<string> OhneWert);

    /// <summary>
    /// Füllt eine Word-Vorlage: jeder Platzhalter <c>{{schluessel}}</c> im Dokumentkörper, in den
    /// Kopf- und Fußzeilen wird durch seinen Wert ersetzt, auch wenn Word ihn über mehrere Läufe
    /// verteilt hat. Zeilenumbrüche im Wert werden Zeilenumbrüche im Dokument.
    /// </summary>
    public sealed class WordVorlagenfueller
    {
        private static readonly Regex PLATZHALTER = new(@"\{\{\s*([^{}]+?)\s*\}\}", RegexOptions.CultureInvariant);

        /// <summary>
        /// Füllt <paramref name="vorlage"/> mit den Feldern der Berichtsdaten; Einträge von
        /// <paramref name="zusatzfelder"/> gehen ihnen vor. Mit <paramref name="zielDatei"/> wird das
        /// Ergebnis dorthin geschrieben.
        /// </summary>
        public Fuellergebnis Fuelle(byte[] vorlage, BerichtsDaten daten, BerichtsKonfiguration konfiguration,
                                    IReadOnlyDictionary<string, string> zusatzfelder, string zielDatei)
        {
            if (vorlage == null) throw new ArgumentNullException(nameof(vorlage));
            konfiguration ??= new BerichtsKonfiguration();
            var felder = new Dictionary<string, string>(Felder(daten, konfiguration), StringComparer.Ordinal);
            if (zusatzfelder != null)
                foreach (var f in zusatzfelder) felder[f.Key] = f.Value;

            var ohneWert = new List<string>();
            int ersetzt = 0;
            using var ms = new MemoryStream();
            ms.Write(vorlage, 0, vorlage.Length);
            ms.Position = 0;
            using (var dok = WordprocessingDocument.Open(ms, true))
            {
                var teil = dok.MainDocumentPart ?? throw new ArgumentException("Die Vorlage hat keinen Dokumentteil.", nameof(vorlage));
                var wurzeln = new List<OpenXmlPartRootElement>();
                if (teil.Document != null) wurzeln.Add(teil.Document);
                wurzeln.AddRange(teil.HeaderParts.Select(h => (OpenXmlPartRootElement)h.Header).Where(h => h != null));
                wurzeln.AddRange(teil.FooterParts.Select(f => (OpenXmlPartRootElement)f.Footer).Where(f => f != null));
                foreach (var w in wurzeln)
                {
                    ersetzt += Ersetzen(w, s => felder.TryGetValue(s, out var v) ? v : null, ohneWert);
                    w.Save();
                }
            }
            byte[] bytes = ms.ToArray();
            if (!string.IsNullOrEmpty(zielDatei))
                File.WriteAllBytes(zielDatei, bytes);
            return new Fuellergebnis(bytes, string.IsNullOrEmpty(zielDatei) ? null : zielDatei, ersetzt, ohneWert);
        }

        /// <summary>
        /// Ersetzt die Platzhalter in jedem Absatz unter <paramref name="wurzel"/>. Ein Platzhalter,
        /// zu dem <paramref name="wert"/> <c>null</c> gibt, bleibt stehen; sein Schlüssel kommt
        /// (einmal) in <paramref name="ohneWert"/>. Gibt die Zahl der ersetzten Platzhalter.
        /// </summary>
        internal static int Ersetzen(OpenXmlElement wurzel, Func<string, string> wert, List<string> ohneWert)
        {
            int ersetzt = 0;
            foreach (var absatz in wurzel.Descendants<W.Paragraph>().ToList())
            {
                var texte = absatz.Descendants<W.Text>().ToList();
                if (texte.Count == 0) continue;
                string ganz = string.Concat(texte.Select(t => t.Text));
                if (!ganz.Contains("{{", StringComparison.Ordinal)) continue;
                // Start offset of every text element in the joined paragraph text.
                var anfang = new int[texte.Count];
                for (int i = 1; i < texte.Count; i++) anfang[i] = anfang[i - 1] + texte[i - 1].Text.Length;
                // Right to left, so the offsets of earlier placeholders stay valid.
                foreach (Match m in PLATZHALTER.Matches(ganz).Cast<Match>().Reverse())
                {
                    string schluessel = m.Groups[1].Value;
                    string w = wert(schluessel);
                    if (w == null)
                    {
                        if (!ohneWert.Contains(schluessel)) ohneWert.Add(schluessel);
                        continue;
                    }
                    int s = Element(anfang, m.Index), e = Element(anfang, m.Index + m.Length - 1);
                    string vor = texte[s].Text.Substring(0, m.Index - anfang[s]);
                    string nach = texte[e].Text.Substring(m.Index + m.Length - anfang[e]);
                    // The elements between start and end lose their share of the placeholder.
                    for (int i = s + 1; i < e; i++) texte[i].Text = "";
                    if (e != s) { texte[e].Text = nach; nach = ""; }
                    Einsetzen(texte[s], vor, w, nach);
                    ersetzt++;
                }
            }
            return ersetzt;
        }

        /// <summary>Der Index des Textelements, in dem das Zeichen an <paramref name="stelle"/> steht.</summary>
        private static int Element(int[] anfang, int stelle)
        {
            int i = anfang.Length - 1;
            while (i > 0 && anfang[i] > stelle) i--;
            // Empty elements share their start with the next one; the character lies in the last
            // element that starts at or before it.
            return i;
        }

        /// <summary>Setzt vor + Wert + nach in das Textelement; jede weitere Zeile des Werts folgt nach einem Umbruch im selben Lauf.</summary>
        private static void Einsetzen(W.Text text, string vor, string wert, string nach)
        {
            string[] zeilen = wert.Replace("\r\n", "\n").Split('\n');
            text.Space = SpaceProcessingModeValues.Preserve;
            if (zeilen.Length == 1)
            {
                text.Text = vor + zeilen[0] + nach;
                return;
            }
            text.Text = vor + zeilen[0];
            OpenXmlElement letzt = text;
            for (int i = 1; i < zeilen.Length; i++)
            {
                letzt = letzt.InsertAfterSelf(new W.Break());
                letzt = letzt.InsertAfterSelf(new W.Text(zeilen[i] + (i == zeilen.Length - 1 ? nach : ""))
                    { Space = SpaceProcessingModeValues.Preserve });
            }
        }

        /// <summary>
        /// Die Felder der Berichtsdaten unter ihren Schlüsseln; bisher die des Normlaufs
        /// (<c>normlauf4108.*</c>), wenn er erfolgreich gerechnet ist.
        /// </summary>
        internal static IReadOnlyDictionary<string, string> Felder(BerichtsDaten daten, BerichtsKonfiguration konfiguration)
        {
            var felder = new Dictionary<string, string>(StringComparer.Ordinal);
            var e = daten?.Normlauf4108;
            if (e == null || !e.Erfolgreich || e.Zeile == null) return felder;
            CultureInfo k = konfiguration.Kultur ?? CultureInfo.CurrentCulture;
            string Zahl(double w, string format) => double.IsFinite(w) ? w.ToString(format, k) : konfiguration.Leerwert;
            string T(string schluessel) => MyResource.Resource.ResourceManager.GetString(schluessel, k) ?? schluessel;
            var z = e.Zeile;
            void F(string feld, string w) => felder["normlauf4108." + feld] = w ?? "";

            F("gebaeude", e.Gebaeudename);
            F("zone", e.Zonenname);
            F("verwendung", e.Eingabe?.Verwendung ?? (e.Nichtwohnen ? "NICHTWOHNEN" : "WOHNEN"));
            F("sommerklimaregion", z.Sommerklimaregion ?? e.Region);
            F("normklimaregion", e.IdKlimaregionNorm.ToString(CultureInfo.InvariantCulture));
            F("flaeche", Zahl(e.FlaecheM2, "0.0") + " m²");
            F("volumen", Zahl(e.VolumenM3, "0.0") + " m³");
            // The boundary conditions are the fixed norm texts A to M; B depends on the use.
            var rb = new List<string> { T("NL4108_RB_A"), T(e.Nichtwohnen ? "NL4108_RB_B_NICHTWOHNEN" : "NL4108_RB_B_WOHNEN") };
            foreach (char c in "CDEFGHIJKLM") rb.Add(T("NL4108_RB_" + c));
            F("randbedingungen", string.Join("\n", rb));
            F("luftwechsel_grund", Zahl(z.LuftwechselGrundH, "0.00") + " 1/h");
            F("nachtlueftung", T(Vorlagenfeldkatalog.Nachtlueftungsschluessel(e.Nachtlueftung))
                + (e.NachtluftwechselH is double n ? " (" + Zahl(n, "0.00") + " 1/h)" : ""));
            var woche = e.Lueftungswoche ?? Array.Empty<double>();
            // The day profile is the first day of the week; the week profile the mean of each day.
            F("luftwechsel_tag", string.Join(" ", woche.Take(24).Select(w => Zahl(w, "0.00"))));
            F("luftwechsel_woche", string.Join(" ", Enumerable.Range(0, woche.Count / 24)
                .Select(t => Zahl(woche.Skip(t * 24).Take(24).Average(), "0.00"))));
            F("fenster", e.Fenster.Count == 0 ? konfiguration.Leerwert : string.Join("\n", e.Fenster.Select(f =>
                f.Bezeichnung + ": " + Zahl(f.FlaecheM2, "0.00") + " m², " + f.Himmelsrichtung + ", g = " + Zahl(f.GWert, "0.00")
                + ", Fc = " + (f.FcDirekt is double d ? Zahl(d, "0.00") + "/" + Zahl(f.FcDiffus ?? d, "0.00") : konfiguration.Leerwert)
                + ", " + T(f.Steuerung switch { "DAUERND" => "NL4108_STEUERUNG_DAUERND", "STRAHLUNG" => "NL4108_STEUERUNG_STRAHLUNG", _ => "NL4108_STEUERUNG_OHNE" })
                + ", Fs = " + Zahl(f.VerschattungsfaktorFs, "0.00"))));
            F("kh", Zahl(z.UebertemperaturKh, "0") + " Kh/a");
            F("grenzwert_kh", Zahl(z.GrenzwertKh, "0") + " Kh/a");
            F("bezugswert", Zahl(z.BezugswertC, "0.0") + " °C");
            F("stunden_0", z.Stunden0H.ToString(k) + " h");
            F("stunden_2", z.Stunden2H.ToString(k) + " h");
            F("stunden_4", z.Stunden4H.ToString(k) + " h");
            F("ampel", T(z.Bestanden ? "NL4108_AMPEL_EINGEHALTEN" : "NL4108_AMPEL_UEBERSCHRITTEN"));
            // A successful run carries no red finding; the remaining ones are the deviations.
            F("abweichungen", e.Befunde.Count == 0 ? konfiguration.Leerwert : string.Join("\n", e.Befunde.Select(b => b.Text)));
            var schwellen = e.Fenster.Where(f => f.SchwelleWm2.HasValue).ToList();
            F("schwellen", schwellen.Count == 0 ? konfiguration.Leerwert : string.Join("\n", schwellen.Select(f =>
                f.Bezeichnung + ": " + Zahl(f.SchwelleWm2.Value, "0") + " W/m²" + (f.SchwelleGesetzt ? " (" + T("NL4108_SCHWELLE_GESETZT") + ")" : ""))));
            F("programmfassung", z.Programmfassung);
            F("zeitstempel", z.Zeitstempel);
            return felder;
        }
    }
}
