/*
 * Checks the Ki mask catalogue. KiDialogKatalog finds masks by trimmed, case-insensitive name and
 * rejects duplicate names, and each KiDialogFeld carries a binding path, unit, bounds and flags
 * for read-only and empty values. KiParameterTyp values map onto a small set of KiWertart kinds.
 * KiFeldsammlung expands one list column into a field per row, and KiZahlenreihen supplies
 * Monday-first labels for day, hour and month rows.
 */
using System.Globalization;
using KiKern;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Katalog der Masken: Suche nach Namen, Felder mit ihren Angaben und Eingabearten.</summary>
public class KiDialogKatalogTests
{

    /// <summary>
    /// The catalogue shared by several tests holds three masks: the fixed Katalogwahl mask, a zone
    /// mask with the conditioning fields, and a building mask whose usage-profile fields are bound
    /// under GebaeudeKiSicht.
    /// </summary>
    private static KiDialogKatalog Katalog() => new(new[]
    {
        KiKatalogwahl.Dialog,
        new KiDialog("ZonenInspektor", "Zone", KiKonditionierungsfelder.ZonenDialogfelder().ToArray()),
        new KiDialog(identifikation: "Form_Gebaeude", identifikationText: "Gebäude",
            felder: [.. KiNutzungsprofilfelder.Dialogfelder("GebaeudeKiSicht")]),
    });

    [Fact]
    public void Finde_sucht_ohne_Gross_Kleinschreibung_und_Rand()
    {
        var katalog = Katalog();

        // Blanks at the ends and letter case are ignored, but the whole name must match.
        // Katalogwahl2 and a blank name both give null.
        var maske = katalog.Finde("  katalogwahl ");

        Assert.NotNull(maske);
        Assert.Equal(KiKatalogwahl.MASKENNAME, maske.Name);
        var alle = maske.Felder.Single(f => f.Name == KiKatalogwahl.FELD_ALLE);
        // FELD_ALLE is an editable boolean rather than a choice list. FELD_GEWAEHLT is a read-only
        // decimal that may stay empty.
        Assert.Equal(KiWertart.Wahrheitswert, alle.Typ.Art());
        Assert.False(alle.NurLesen);
        Assert.False(alle.IstWahl);
        var gewaehlt = maske.Felder.Single(f => f.Name == KiKatalogwahl.FELD_GEWAEHLT);
        Assert.Equal(KiWertart.Kommazahl, gewaehlt.Typ.Art());
        Assert.True(gewaehlt.NurLesen);
        Assert.True(gewaehlt.LeerErlaubt);
        Assert.Null(katalog.Finde("Katalogwahl2"));
        Assert.Null(katalog.Finde(" "));
    }

    [Fact]
    public void Masken_der_Sichten_tragen_Bindung_Typ_Einheit_und_Grenzen()
    {
        var katalog = Katalog();

        var gebaeude = katalog.Finde("form_gebaeude")!.Felder;
        var heizSoll = gebaeude.Single(f => f.Name == "np_heiz_soll");
        // The property path joins the view prefix with the profile property, and np_heiz_soll
        // carries °C with bounds 5 to 40.
        Assert.Equal("GebaeudeKiSicht.Nutzungsprofile.HeizSoll", heizSoll.Eigenschaftspfad);
        Assert.Equal(("°C", 5d, 40d), (heizSoll.Einheit, heizSoll.Min!.Value, heizSoll.Max!.Value));
        Assert.Equal(KiWertart.Ganzzahl, gebaeude.Single(f => f.Name == "np_nutzung_von").Typ.Art());
        Assert.True(gebaeude.Single(f => f.Name == "np_luft_einheit").IstWahl);
        // The air unit choice offers the keys "0" and "1" in that order.
        Assert.Equal(new[] { "0", "1" }, KiNutzungsprofilfelder.Lufteinheiten.Select(e => e.Schluessel));

        // Eine Zone hat keine Kühlspalte.
        var zone = katalog.Finde("ZonenInspektor")!.Felder;
        // The zone mask omits every kond_kuehlen field, yet the general Dialogfelder list still
        // has kond_kuehlen_vorlage as a choice, so the omission is specific to ZonenDialogfelder.
        Assert.DoesNotContain(zone, f => f.Name.StartsWith("kond_kuehlen", StringComparison.Ordinal));
        Assert.Equal("W", zone.Single(f => f.Name == "kond_geraete_nennwert").Einheit);
        Assert.Equal("%", zone.Single(f => f.Name == "kond_geraete_tag").Einheit);
        Assert.Contains(KiKonditionierungsfelder.Dialogfelder(), f => f.Name == "kond_kuehlen_vorlage" && f.IstWahl);
    }

    [Fact]
    public void FindeZone_nach_Feldname_oder_Tafelschluessel()
    {
        // FindeZone accepts a table key such as Heizen.Tag or a field name in any case. A cooling
        // key finds nothing, since the zone fields have none, and an empty key gives null.
        Assert.Equal("kond_heizen_tag", KiKonditionierungsfelder.FindeZone("Heizen.Tag")!.Name);
        Assert.Equal("ZonenKiSicht.Heizen.Saison", KiKonditionierungsfelder.FindeZone("KOND_HEIZEN_SAISON")!.Eigenschaftspfad);
        Assert.Null(KiKonditionierungsfelder.FindeZone("Kuehlen.Tag"));
        Assert.Null(KiKonditionierungsfelder.FindeZone(""));
    }

    [Fact]
    public void Doppelter_Maskenname_wird_abgewiesen()
    {
        // The names clash regardless of case, so Maske and MASKE make the constructor throw
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => new KiDialogKatalog(new[]
        {
            new KiDialog("Maske", "A", Array.Empty<KiDialogFeld>()),
            new KiDialog("MASKE", "B", Array.Empty<KiDialogFeld>()),
        }));
    }

    [Fact]
    public void Schreibweisen_einer_Angabe_wirken_gleich()
    {
        var t = KiParameterTyp.Text;
        // The constructor takes several spellings for the same setting: loeschbar and Optional
        // both allow empty values, pflicht overrides them, and kannLeer false wins over
        // istOptional.
        Assert.True(new KiDialogFeld("a", "S.A", "A", t, "", loeschbar: true).LeerErlaubt);
        Assert.True(new KiDialogFeld("a", "S.A", "A", t, "", Optional: true).LeerErlaubt);
        // Ein Pflichtfeld ist nie leer erlaubt, auch wenn eine andere Angabe es erlaubt.
        Assert.False(new KiDialogFeld("a", "S.A", "A", t, "", null, true, pflicht: true).LeerErlaubt);
        Assert.False(new KiDialogFeld("a", "S.A", "A", t, "", istOptional: true, kannLeer: false).LeerErlaubt);
        // wirkungSchreibgeschuetzt sets NurLesen. Einheit, zahlMin, wertMaximum, unterscheider and
        // Spalten end up in Einheit, Min, Max, Zeilenkennzeichen and Reihe, here with twelve month
        // columns.
        Assert.True(new KiDialogFeld("a", "S.A", "A", t, "", wirkungSchreibgeschuetzt: true).NurLesen);
        var feld = new KiDialogFeld("a", "S.A", "A", KiParameterTyp.GanzeZahl, "", Einheit: "kW",
            zahlMin: 1, wertMaximum: 365, unterscheider: "Nummer", Spalten: KiZahlenreihen.Monate());
        Assert.Equal(("kW", 1d, 365d, "Nummer", 12),
            (feld.Einheit, feld.Min!.Value, feld.Max!.Value, feld.Zeilenkennzeichen, feld.Reihe!.Count));
    }

    [Fact]
    public void Eingabearten_ordnen_die_Schreibweisen_ihrer_Wertart_zu()
    {
        // Several spellings collapse onto one KiWertart each, and only the list and multi-select
        // types count as choices.
        Assert.Equal(KiWertart.Wahrheitswert, KiParameterTyp.Ja_nein.Art());
        Assert.Equal(KiWertart.Ganzzahl, KiParameterTyp.TvGanzzahl.Art());
        Assert.Equal(KiWertart.Kommazahl, KiParameterTyp.DDouble.Art());
        Assert.Equal(KiWertart.Zahlenreihe, KiParameterTyp.MonatstabelleC.Art());
        Assert.Equal(KiWertart.Text, KiParameterTyp.Zeichenkette.Art());
        Assert.True(KiParameterTyp.Listenauswahl.IstWahl());
        Assert.True(KiParameterTyp.Mehrfachauswahl.IstWahl());
        Assert.False(KiParameterTyp.Wahrheitswert.IstWahl());
    }

    [Fact]
    public void Listenspalte_wird_je_Zeile_ein_Feld()
    {
        // The [] in the path is where each row's zero-based index goes.
        var spalte = new KiDialogFeld("beginn", "KonstruktorKiSicht.Zeilen[].Beginn", "Beginn",
            KiParameterTyp.Zahl, "", "h", kennzeichen: "Kennzeichen", min: 0);
        var zeilen = new object?[] { "Morgen", null, "" };
        // The row source yields "Morgen", null and "". Only the null row is skipped, and the empty
        // row still gets a field.
        var sammlung = new KiFeldsammlung(spalte, () => zeilen!, z => z, beschriftung: z => (string)z);

        var felder = sammlung.Zugaenge().Select(z => z.Feld).ToList();

        // Names number rows from 1 while paths index from 0, so row three is beginn[3] with path
        // Zeilen[2]. The skipped row leaves a gap instead of shifting the numbers.
        Assert.Equal(new[] { "beginn[1]", "beginn[3]" }, felder.Select(f => f.Name));
        Assert.Equal(new[] { "KonstruktorKiSicht.Zeilen[0].Beginn", "KonstruktorKiSicht.Zeilen[2].Beginn" },
            felder.Select(f => f.Eigenschaftspfad));
        // Ohne Kennzeichen nennt der Anzeigename die Nummer der Zeile.
        Assert.Equal(new[] { "Beginn (Morgen)", "Beginn (3)" }, felder.Select(f => f.Anzeigename));
        // Every row field copies the column's unit and minimum.
        Assert.All(felder, f => Assert.Equal(("h", 0d), (f.Einheit, f.Min!.Value)));
    }

    [Fact]
    public void Wochentage_und_Wochenstunden_beginnen_am_Montag()
    {
        // The labels follow CurrentUICulture, so the test fixes German and restores the previous
        // culture in finally, keeping other tests on the same thread unaffected.
        var vorher = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(new[] { "Mo", "Di", "Mi", "Do", "Fr", "Sa", "So" }, KiZahlenreihen.Wochentage());
            var stunden = KiZahlenreihen.Wochenstunden();
            // Seven days of 24 hours give 168 labels, running from Monday hour 0 to Sunday hour
            // 23.
            Assert.Equal((168, "Mo 0", "So 23"), (stunden.Count, stunden[0], stunden[167]));
            Assert.Equal(12, KiZahlenreihen.Monate().Count);
        }
        finally
        {
            CultureInfo.CurrentUICulture = vorher;
        }
    }
}
