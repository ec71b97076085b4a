/*
 * Checks the pages of the reports-and-costs tab through the delegate dictionaries that
 * ProjektDatenquelle hands out, with no rendering. Every test seeds a database with root project 5
 * and its variant 6, each holding economics settings, an investment and a heat-demand result. It
 * then picks a page's dictionary, casts entries to their delegate types and calls them in the
 * order a page would. The checks cover own report templates down to the Word file, the version
 * comparison and balance, the economics view with reference, pair and Excel course, and renaming a
 * variant. The static Dienste services are shared state, so MitDiensten saves and restores them
 * around every test.
 */
using System.Globalization;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using EPOS.UI.Dialoge.Berichte;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Seiten.Simulation;
using Microsoft.AspNetCore.Components;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Seiten des Reiters „Berichte und Kosten“ aus den Gaben der Projektquelle: eigene
/// Berichtsvorlagen bis in den erstellten Bericht, der Versionsvergleich mit Bilanz und die
/// Wirtschaftlichkeit mit Referenz, Paar, Wirkungen und Verlauf nach Excel; dazu das Umbenennen
/// einer Variante der Startseite.
/// </summary>
[Collection("Datenbank")]
public class BerichteVorlagenVergleichGabenTests
{
    /// <summary>
    /// Answers every open, save and folder question with the one path given to the constructor, so
    /// the Excel export writes to a path the test then opens.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// BerichteKostenGaben yields a dictionary whose "SeitenGaben" entry maps a page name to that
    /// page's own dictionary; a wrong delegate type fails here with InvalidCastException.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite(ProjektDatenquelle quelle, int id, string seite) =>
        ((Func<string, IReadOnlyDictionary<string, object>>)quelle.BerichteKostenGaben(id)!["SeitenGaben"]!)(seite);

    /// <summary>
    /// Formats with N0 in the current culture, so expected and actual amounts agree whatever
    /// culture runs the tests, e.g. -6000 becomes "-6.000 €" under de-DE.
    /// </summary>
    private static string Euro(double wert) => wert.ToString("N0", CultureInfo.CurrentCulture) + " €";

    /// <summary>
    /// „Schule Süd“ (5) mit der Variante „Schule Süd - Klein“ (6), je mit Ergebnis: 40 bzw. 30 MWh
    /// Wärmebedarf; 10 000 € bzw. 4 000 € Investition, 10 Jahre zu 5 %; Einstellungen im Ordner der
    /// Testdatenbank.
    /// </summary>
    private static void Projekte(TestDatenbank db)
    {
        // The schema and its seed tables must exist before any of the inserts below.
        SchemaMigration.BasisschemaAnlegen();
        WirtschaftlichkeitVorgabenSchema.Ausfuehren(null);
        KostenKomponentenSaatSchema.Ausfuehren(null);
        // Settings written by the tests, such as hidden figures, go to a file in the test
        // database's folder.
        Dienste.Einstellungen = new Einstellungsdatei(Path.Combine(db.Ordner, "einstellungen.json"));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Schule Süd'), (6, 'Schule Süd - Klein')");
        // Marks project 6 as variant "Klein" of root 5; its project name is the root name, " - "
        // and this label, which the rename test checks again.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projektvariante\" (\"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (6, 5, 'Klein')");
        // Project 5 gets 40 MWh and 10 000 €, project 6 gets 30 MWh and 4 000 €; the economics and
        // comparison figures below are traced from these pairs.
        foreach (var (id, waerme, invest) in new[] { (5, 40.0, 10000.0), (6, 30.0, 4000.0) })
        {
            // 10 years at 5 % with both price increases at zero, so no escalation enters the net
            // present values.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWirtschaftlichkeit\" (\"ID_Projekt\", \"Betrachtungszeitraum\", \"Zinssatz\", \"Preissteigerung_Energie\", \"Preissteigerung_Betrieb\") VALUES (?, 10, 5, 0, 0)",
                new DbParam("?", id));
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"EingegebenerWert\", \"Bemessung\") VALUES (?, 1, 1, ?, 'BETRAG')",
                new DbParam("?", id), new DbParam("?", invest));
            // The result ID equals the project ID, so result 5 belongs to project 5 and result 6
            // to project 6.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Ergebnis\" (\"ID\", \"ID_Projekt\", \"Zeitstempel\") VALUES (?, ?, '2026-03-01T10:00:00')",
                new DbParam("?", id), new DbParam("?", id));
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ErgebnisEnergiebedarf\" (\"ID_Ergebnis\", \"Waermebedarf_Gesamt\", \"Strombedarf_Bilanz\") VALUES (?, ?, 0)",
                new DbParam("?", id), new DbParam("?", waerme));
        }
    }

    /// <summary>
    /// Creates a fresh seeded database for each check and puts the three static services back in
    /// the finally block, even when an assertion throws.
    /// </summary>
    private static void MitDiensten(Action<TestDatenbank> pruefung)
    {
        var (einstellungen, datei, dialog) = (Dienste.Einstellungen, Dienste.Datei, Dienste.Dialog);
        using var db = new TestDatenbank();
        try
        {
            Projekte(db);
            pruefung(db);
        }
        finally
        {
            (Dienste.Einstellungen, Dienste.Datei, Dienste.Dialog) = (einstellungen, datei, dialog);
        }
    }

    private static string Worttext(string pfad)
    {
        using var dokument = WordprocessingDocument.Open(pfad, false);
        // Joins the text runs of each paragraph before joining paragraphs with newlines, so a
        // placeholder split over several runs reads as one string.
        return string.Join("\n", dokument.MainDocumentPart!.Document.Body!.Descendants<W.Paragraph>().Select(p => string.Concat(p.Descendants<W.Text>().Select(t => t.Text))));
    }

    [Fact]
    public void Eigene_Vorlage_wird_angelegt_geprueft_und_im_Bericht_gefuellt()
    {
        MitDiensten(db =>
        {
            var quelle = new ProjektDatenquelle();
            var g = Seite(quelle, 5, BerichteKostenSeite.SEITE_BERICHT);
            var namePruefen = (Func<string, string>)g["VorlagennamePruefen"];
            var neuLaden = (Func<Vorlagenstand>)g["VorlagenNeuLaden"];
            // A name with a slash is rejected with the character message.
            Assert.Equal(R.BK_BER_VORLAGE_NAME_ZEICHEN, namePruefen("a/b"));

            ((EventCallback<Neuvorlage>)g["NeueVorlageAus"]).InvokeAsync(new Neuvorlage("Kurz", Berichtsvorlagen.MUSTER_AUSFUEHRLICH)).Wait();
            var stand = neuLaden();
            // The new template is the only one and is selected with ID 1.
            Assert.Equal(("Kurz", (int?)1), (stand.Vorlagen.Single().Text, stand.VorlageId));
            Assert.True(stand.Kapitelstand!.InhaltAusVorlage);
            Assert.False(stand.Pruefzeile!.HatBefunde);
            Assert.Null(stand.Startrueckfrage);
            // Names are compared without regard to case.
            Assert.Equal(R.BK_BER_VORLAGE_NAME_VORHANDEN, namePruefen("kurz"));

            // A placeholder no field knows is an error of the check and of the question before
            // creating; a checklist mark of appendix E is not.
            string pfad = Berichtsvorlagen.Pfad("Kurz", Berichtsvorlagen.WORD);
            // Opened for editing; disposing the document at the end of the block saves it before
            // the template is loaded again.
            using (var dokument = WordprocessingDocument.Open(pfad, true))
            {
                var rumpf = dokument.MainDocumentPart!.Document.Body!;
                // The placeholder is split over two runs, so the check must join runs to find
                // "{{kunde.telefon}}".
                rumpf.Append(new W.Paragraph(new W.Run(new W.Text("Telefon {{kunde.") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }), new W.Run(new W.Text("telefon}}"))));
                rumpf.Append(new W.Paragraph(new W.Run(new W.Text("{{anhang_e.01}}"))));
            }
            stand = neuLaden();
            Assert.True(stand.Pruefzeile!.HatBefunde);
            // Only the unknown placeholder is a finding, and the appendix E mark is not.
            Assert.Single(stand.Startrueckfrage!.Befunde);
            var meldungen = (IReadOnlyList<Pruefmeldungszeile>)((Func<IReadOnlyDictionary<string, object?>>)g["PrueflisteGaben"])()["Meldungen"]!;
            Assert.Equal("fehler", meldungen.Single().Stufe);
            Assert.Contains("{{kunde.telefon}}", meldungen.Single().Text);

            // The report is the filled template: project, heat demand of the result, an empty
            // value for a figure without result; the unknown placeholder stays.
            string ziel = Path.Combine(db.Ordner, "Berichte");
            var erstellen = (Func<BerichtAuftrag, Action<Laufschritt>, Task<LaufErgebnis>>)g["Erstellen"];
            // Builds only the cover sheet into the report folder, using the own template
            // ("eigene"); the progress callback is ignored.
            var erg = erstellen(new BerichtAuftrag { Bausteine = new List<string> { "DECKBLATT" }, AusgabeId = 0, Zielordner = ziel, Vorlagenweg = "eigene" }, _ => { }).Result;
            Assert.True(erg.Erfolg);
            Assert.Equal("Kurz", erg.Vorlage);
            string text = Worttext(erg.Dateien[0]);
            Assert.Contains("Schule Süd", text);
            // 40 MWh comes from the seeded result of project 5, formatted with one decimal.
            Assert.Contains("Wärmebedarf: " + 40.0.ToString("N1", CultureInfo.CurrentCulture) + " MWh/a", text);
            Assert.Contains("Wärme Wärmepumpe: —", text);
            Assert.Contains("{{kunde.telefon}}", text);
            Assert.DoesNotContain("anhang_e", text);

            // The standard path of the question creates without the template.
            erg = erstellen(new BerichtAuftrag { Bausteine = new List<string> { "DECKBLATT" }, AusgabeId = 0, Zielordner = ziel, Vorlagenweg = "standard" }, _ => { }).Result;
            // The "standard" path records no template name and leaves no placeholder braces.
            Assert.Equal("", erg.Vorlage);
            Assert.DoesNotContain("{{", Worttext(erg.Dateien[0]));
        });
    }

    [Fact]
    public void Versionsvergleich_zeigt_die_Abweichung_der_Variante_und_merkt_die_Anzeige()
    {
        MitDiensten(db =>
        {
            var quelle = new ProjektDatenquelle();
            var g = Seite(quelle, 5, BerichteKostenSeite.SEITE_ENERGIE);
            ((Action<IReadOnlyList<int>>)g["VergleichGewaehlt"])(new[] { 5, 6 });
            var stand = ((Func<UebersichtStand>)g["Laden"])();
            Assert.Equal(new[] { 5, 6 }, stand.GewaehlteVarianten);

            var ergebnis = (IReadOnlyDictionary<string, object>)g["ErgebnisGaben"];
            var vergleich = ((Func<UebersichtStand, UebersichtErgebnisStand>)ergebnis["Laden"])(stand);
            Assert.Equal(new[] { "Schule Süd", "Schule Süd - Klein" }, vergleich.FlussVersionen.Select(v => v.Name));
            var zeile = vergleich.Gruppen.SelectMany(x => x.Zeilen).Single(z => z.Schluessel == "energie.waermebedarf");
            // The first cell is the root, which is the base and so never deviates.
            Assert.False(zeile.Zellen[0].WeichtAb);
            Assert.True(zeile.Zellen[1].WeichtAb);
            // Variant 30 MWh against root 40 MWh gives (30 − 40) / 40 = −25 %, written with a
            // typographic minus sign.
            Assert.Equal("−" + 25.0.ToString("N1", CultureInfo.CurrentCulture) + " %", zeile.Zellen[1].Abweichung);

            // A hidden figure is remembered in the settings and left out on the next load.
            var einstellung = ((Func<ErgebnisAnzeigeEinstellung>)ergebnis["AnzeigeLesen"])();
            einstellung.KennzahlenAus.Add("energie.waermebedarf");
            ((Action<ErgebnisAnzeigeEinstellung>)ergebnis["AnzeigeSpeichern"])(einstellung);
            // With a single hidden figure the stored value is just its key.
            Assert.Equal("energie.waermebedarf", Dienste.Einstellungen.Lies(UebersichtErgebnisAnzeige.SCHLUESSEL_KENNZAHLEN_AUS));
            vergleich = ((Func<UebersichtStand, UebersichtErgebnisStand>)ergebnis["Laden"])(stand);
            Assert.DoesNotContain(vergleich.Gruppen.SelectMany(x => x.Zeilen), z => z.Schluessel == "energie.waermebedarf");

            // The balance draws one heat card with both versions, or the one chosen.
            var bilanz = ((Func<int?, ErgebnisBilanzStand>)ergebnis["BilanzLaden"])(null);
            var karte = bilanz.Karten.Single();
            // Two rows, one per version, and the card is flagged because 30 differs from 40.
            Assert.Equal(("WAERME", 2, true), (karte.Form, karte.Zeilen.Count, karte.WeichtAb));
            Assert.NotNull(karte.Breit);
            // Choosing version 6 leaves a single row.
            Assert.Single(((Func<int?, ErgebnisBilanzStand>)ergebnis["BilanzLaden"])(6).Karten.Single().Zeilen);
            // ID 7 has no result row, so its flow counts as not simulated.
            Assert.True(((Func<int, ErgebnisFlussStand>)ergebnis["FlussLaden"])(7).NichtSimuliert);
        });
    }

    [Fact]
    public void Energie_im_Vergleich_zeigt_mit_offener_Variante_den_Stamm_und_jede_gewaehlte_Version_in_Spalten()
    {
        MitDiensten(db =>
        {
            // The open project is variant 6, yet the columns start with root 5 and then the chosen
            // versions.
            var g = Seite(new ProjektDatenquelle(), 6, BerichteKostenSeite.SEITE_ENERGIE);
            ((Action<IReadOnlyList<int>>)g["VergleichGewaehlt"])(new[] { 5, 6 });
            var matrix = ((Func<UebersichtStand, EnergieZusammenfassung>)g["ZusammenfassungLaden"])(((Func<UebersichtStand>)g["Laden"])());
            Assert.Equal(new[] { "Schule Süd", "Schule Süd - Klein" }, matrix.Versionsspalten.Select(v => v.Name));
            var waerme = matrix.Zeilen.Single(z => z.Schluessel == "energie.waermebedarf").Zellen;
            // The root's 40 is the base; the variant's 30 is flagged as deviating.
            Assert.Equal(new double?[] { 40, 30 }, waerme.Select(z => z.Wert));
            Assert.Equal((false, true), (waerme[0].WeichtAb, waerme[1].WeichtAb));
        });
    }

    [Fact]
    public void Die_Leiste_nennt_mit_offener_Variante_ihr_Stammprojekt()
    {
        MitDiensten(db =>
        {
            var quelle = new ProjektDatenquelle();
            // The reports bar and the start page's nested report dictionary both name root 5 for
            // variant 6.
            Assert.Equal("Schule Süd", ((Func<string>)quelle.BerichteKostenGaben(6)!["Stamm"]!)());
            var start = (IReadOnlyDictionary<string, object?>)quelle.StartseiteGaben(6)!["BerichteGaben"]!;
            Assert.Equal("Schule Süd", ((Func<string>)start["Stamm"]!)());
        });
    }

    [Fact]
    public void Wirtschaftlichkeit_zeigt_Amortisation_und_internen_Zinsfuss_gegen_die_Referenz_und_kennzeichnet_zwei_Vorzeichenwechsel()
    {
        MitDiensten(db =>
        {
            // The root invests 6 000 € more than the variant and saves its 1 000 €/a of operation:
            // 6.0 years static; the internal rate r of −6 000 + 1 000 €/a over 10 years solves
            // Σ 1 000/(1+r)^t = 6 000, by hand r = 10.558 %.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"EingegebenerWert\", \"Bemessung\") VALUES (6, 2, 1, 1000, 'BETRAG')");
            var quelle = new ProjektDatenquelle();
            var g = Seite(quelle, 6, BerichteKostenSeite.SEITE_WIRTSCHAFT);
            ((Action<IReadOnlyList<int>>)g["VergleichGewaehlt"])(new[] { 5, 6 });
            // The chosen versions must be calculated successfully before the reference view has
            // figures.
            Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)g["Berechnen"])(new[] { 5 }, _ => { }).Result.Erfolg);
            var k = CultureInfo.CurrentCulture;
            // Asks for the reference view afresh on each call, so the later query also sees the
            // row inserted in between.
            string[] Zeile(string schluessel) => ((Func<int, WirtschaftlichkeitStand>)g["ReferenzGewaehlt"])(6).Ansicht.Kennzahltafel.Zeilen.Single(z => z.Schluessel == schluessel).Zellen.ToArray();
            // Static payback is 6 000 € / 1 000 €/a = 6.0 a; the variant's own cell is the
            // reference mark.
            Assert.Equal(new[] { 6.0.ToString("N1", k) + " a", R.WIRT_ZEILE_STAMM_REFERENZ }, Zeile("amortisation"));
            // P1 rounds the 10.558 % to one decimal in the culture's percent pattern.
            Assert.Equal(new[] { 0.10558.ToString("P1", k), R.WIRT_ZEILE_STAMM_REFERENZ }, Zeile("irr"));

            // 2 500 €/a more operation of the root in year 10 turn the difference negative again
            // (−6 000, 1 000 ×9, −1 500): two sign changes, by hand r = 5.835 %, flagged.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"EingegebenerWert\", \"Bemessung\", \"StartJahr\") VALUES (5, 2, 1, 2500, 'BETRAG', 10)");
            // Only the root's cell carries the value and the note on the two sign changes.
            Assert.Equal(0.05835.ToString("P1", k) + " (mehrdeutig: 2 Vorzeichenwechsel)", Zeile("irr")[0]);
        });
    }

    [Fact]
    public void Wirtschaftlichkeit_vergleicht_gegen_die_gewaehlte_Referenz_und_schreibt_Wirkungen_und_Verlauf()
    {
        MitDiensten(db =>
        {
            var quelle = new ProjektDatenquelle();
            var g = Seite(quelle, 5, BerichteKostenSeite.SEITE_WIRTSCHAFT);
            ((Action<IReadOnlyList<int>>)g["VergleichGewaehlt"])(new[] { 5, 6 });
            // Calculates the variant before it is chosen as reference.
            Assert.True(((Func<IReadOnlyList<int>, Action<Laufschritt>, Task<LaufErgebnis>>)g["Berechnen"])(new[] { 6 }, _ => { }).Result.Erfolg);

            // Without energy costs the net present values are the investments; against the
            // variant as reference the root differs by −6 000 €.
            var stand = ((Func<int, WirtschaftlichkeitStand>)g["ReferenzGewaehlt"])(6);
            Assert.Equal(6, stand.IdReferenz);
            var tafel = stand.Ansicht.Kennzahltafel;
            Assert.Equal(new[] { "", "Schule Süd", "Schule Süd - Klein" }, tafel.Spalten);
            // No running or energy costs, so each net present value equals its investment at year
            // 0.
            Assert.Equal(new[] { Euro(-10000), Euro(-4000) }, tafel.Zeilen.Single(z => z.Schluessel == "barwert").Zellen);
            // Root minus reference: −10 000 − (−4 000) = −6 000 €, while the reference column
            // shows its mark.
            Assert.Equal(new[] { Euro(-6000), R.WIRT_ZEILE_STAMM_REFERENZ }, tafel.Zeilen.Single(z => z.Schluessel == "differenz").Zellen);

            // The pair starts with the reference as A; swapping turns the columns.
            stand = ((Func<int, WirtschaftlichkeitStand>)g["SichtGewaehlt"])(1);
            // Pair view 1 puts the reference 6 as A and the root 5 as B.
            Assert.Equal((1, 6, 5), (stand.Sicht, stand.SichtA, stand.SichtB));
            stand = ((Func<WirtschaftlichkeitStand>)g["PaarTauschen"])();
            // After swapping, the root is A and the columns read root, then variant.
            Assert.Equal((5, 6), (stand.SichtA, stand.SichtB));
            Assert.Equal(new[] { "", "Schule Süd", "Schule Süd - Klein" }, stand.Ansicht.Kennzahltafel.Spalten);

            // Non-monetary effects are kept without empty rows.
            var wirkungen = new List<ProjektWirkung> { new() { Kategorie = "SONSTIG", Beschreibung = "Komfort", Dauer = 2 }, new() };
            Assert.True(((Func<IReadOnlyList<ProjektWirkung>, bool>)g["WirkungSpeichern"])(wirkungen));
            Assert.Equal("Komfort", ((Func<WirtschaftlichkeitStand>)g["Laden"])().Wirkungen.Single().Beschreibung);

            // The course of the net present value goes to the chosen workbook, year by year.
            string mappe = Path.Combine(db.Ordner, "verlauf.xlsx");
            // Every file question now answers with the workbook path; MitDiensten restores the old
            // service afterwards.
            Dienste.Datei = new Dateiwahl(mappe);
            var rueck = ((VerlaufDienste)g["Verlauf"]).NachExcel!(new VerlaufWahl(null, new[] { 0 })).Result;
            // Record equality checks both the success flag and the path written.
            Assert.Equal(new Rueckmeldung(true, mappe), rueck);
            using var wb = new XLWorkbook(mappe);
            var blatt = wb.Worksheet(1);
            // Row 12 holds year 10, whose value is still −10 000 € because no yearly cost or
            // saving changes it.
            Assert.Equal(10, blatt.Cell(12, 1).GetValue<int>());
            Assert.Equal(-10000.0, blatt.Cell(12, 2).GetValue<double>(), 2);
        });
    }

    [Fact]
    public void Variante_umbenennen_setzt_Bezeichner_und_Projektnamen_und_weist_einen_vergebenen_Namen_ab()
    {
        MitDiensten(db =>
        {
            // A third project already uses "Schule Süd - Gross", so renaming variant 6 to "Gross"
            // must collide with it.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Süd - Gross')");
            var quelle = new ProjektDatenquelle();
            var gaben = quelle.StartseiteGaben(6)!;
            var istVariante = (Func<int, bool>)gaben["IstVariante"]!;
            // 5 is the root and 6 the variant.
            Assert.Equal((false, true), (istVariante(5), istVariante(6)));

            var umbenennen = (Func<int, string, VariantenAktionErgebnis>)Seite(quelle, 6, BerichteKostenSeite.SEITE_UEBERSICHT)["VarianteUmbenennen"];
            Assert.False(umbenennen(6, "Gross").Gelungen);
            // The root has no label to rename, so the call fails.
            Assert.False(umbenennen(5, "Neu").Gelungen);
            // The surrounding spaces are trimmed before the label is stored.
            Assert.True(umbenennen(6, " Mitte ").Gelungen);
            // The project name is rebuilt as root name, " - " and the new label.
            Assert.Equal("Schule Süd - Mitte", DataRepository.ExecuteScalar("SELECT \"Projektname\" FROM \"Tab_Projekt\" WHERE \"ID\" = 6"));
            Assert.Equal("Mitte", DataRepository.ExecuteScalar("SELECT \"Bezeichner\" FROM \"Tab_Projektvariante\" WHERE \"ID_Projekt\" = 6"));
        });
    }
}
