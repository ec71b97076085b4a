/*
 * Checks the CSV climate export. KlimaExportDaten.Sperrgrund returns an empty text when a quantity
 * can be exported and a reason otherwise, and KlimaCsv.Spalten keeps only exportable selections.
 * Text writes comment lines starting with #, a header and one line per hour. The tests also pin
 * the rejection of contradictory options and the Magnus dew-point and vapour-content helpers.
 */
using System;
using System.Linq;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Klima-Export als CSV: Sperrgründe, Spaltenwahl, Kopf und Datenzeilen, gerechnete Größen.</summary>
public class KlimaCsvExportTests
{
    /// <summary>
    /// Builds a year of 8760 hourly values per quantity. Temperature counts up from 0 so the first
    /// row is easy to spot, and Gegenstrahlung is all NaN. Raw air pressure is added only when raw
    /// data are requested.
    /// </summary>
    private static KlimaExportDaten Daten(bool mitRoh = false)
    {
        var d = new KlimaExportDaten { Name = "Musterstadt", Quelle = "TRY_DATEI", Bezugsjahr = 2015, Latitude = 50.5, Longitude = 8.25 };
        double[] Reihe(double w) => Enumerable.Repeat(w, 8760).ToArray();
        d.Rechenwerte["Temperatur"] = Enumerable.Range(0, 8760).Select(i => (double)i).ToArray();
        d.Rechenwerte["Luftfeuchte"] = Reihe(50);
        d.Rechenwerte["Globalstrahlung"] = Reihe(300);
        d.Rechenwerte["Diffusstrahlung"] = Reihe(120);
        d.Rechenwerte["Gegenstrahlung"] = Reihe(double.NaN);
        if (mitRoh)
        {
            d.Rohdaten = true;
            d.Rohwerte[KlimaRohwerteSchema.SPALTE_LUFTDRUCK] = Reihe(1013);
        }
        return d;
    }

    [Fact]
    public void Sperrgrund_verlangt_gefuehrte_Spalten_und_fuer_Rohwerte_Rohdaten()
    {
        var d = Daten();
        // An empty reason means the quantity can be exported.
        Assert.Equal("", d.Sperrgrund(KlimaExportOptionen.Groesse("KEXP_G_TEMPERATUR")));
        // A column of NaN only is not carried, a missing one neither.
        Assert.NotEqual("", d.Sperrgrund(KlimaExportOptionen.Groesse("KEXP_G_GEGENSTRAHLUNG")));
        Assert.NotEqual("", d.Sperrgrund(KlimaExportOptionen.Groesse("KEXP_G_SOL_NORD")));
        // Derived quantities need all their sources.
        Assert.Equal("", d.Sperrgrund(KlimaExportOptionen.Groesse("ABG_TAUPUNKT")));
        var roh = KlimaExportOptionen.Groesse("ROH_" + KlimaRohwerteSchema.SPALTE_LUFTDRUCK);
        // A raw quantity is refused with the KEXP_GRUND_OHNE_ROHDATEN text until Rohdaten is set,
        // even though the column itself exists once Daten(true) adds it.
        Assert.Equal(MyResource.Resource.KEXP_GRUND_OHNE_ROHDATEN, d.Sperrgrund(roh));
        Assert.Equal("", Daten(true).Sperrgrund(roh));
        // A null selection is refused as well. A fresh record without hourly values reports
        // HatStunden false.
        Assert.NotEqual("", d.Sperrgrund(null));
        Assert.True(d.HatStunden);
        Assert.False(new KlimaExportDaten().HatStunden);
    }

    [Fact]
    public void Text_schreibt_Kopf_Spalten_und_8760_Stunden_der_UTC_Achse()
    {
        // The collection initializer adds ABG_DIREKT_HORIZONTAL to the default selection instead
        // of replacing it, and UTC is chosen as the time base.
        var o = new KlimaExportOptionen { Parameter = { "ABG_DIREKT_HORIZONTAL" }, Zeitbezug = KlimaZeitbezug.Utc };
        var zeilen = KlimaCsv.Text(Daten(), o).Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
        var kommentare = zeilen.TakeWhile(z => z.StartsWith("#")).ToList();
        // The coordinates are written with a point as decimal sign, latitude first, while the data
        // cells use a comma.
        Assert.Contains("# " + MyResource.Resource.KEXP_KOPF_KOORDINATEN + ": 50.5/8.25", kommentare);
        Assert.Contains("# " + MyResource.Resource.KEXP_KOPF_QUELLE + ": TRY_DATEI 2015", kommentare);
        // One header line follows the comments, and Skip passes over it before the 8760 hourly
        // lines.
        var daten = zeilen.Skip(kommentare.Count + 1).ToList();
        Assert.Equal(8760, daten.Count);
        // Gegenstrahlung is selected by default but not carried, so it drops out of the columns.
        var spalten = KlimaCsv.Spalten(Daten(), o).Select(g => g.Schluessel).ToList();
        Assert.DoesNotContain("KEXP_G_GEGENSTRAHLUNG", spalten);
        Assert.Equal("ABG_DIREKT_HORIZONTAL", spalten[^1]);
        // The stored values lie on the UTC axis, so the UTC file takes them unshifted: temperature 0;
        // direct horizontal = 300 − 120.
        var erste = daten[0].Split(';');
        // The first column numbers the hours from 1, and values carry one decimal with a comma.
        Assert.Equal("1", erste[0]);
        Assert.Equal("0,0", erste[2]);
        Assert.Equal("180,0", erste[^1]);
        // Vorschau limits the output to the given number of lines, here 3, with no empty line left
        // after the split.
        Assert.Equal(3, KlimaCsv.Vorschau(Daten(), o, 3).Split("\r\n").Length);
    }

    [Fact]
    public void Widerspruechliche_Optionen_und_leere_Wahl_werden_abgewiesen()
    {
        var o = new KlimaExportOptionen();
        // Comma as separator clashes with the comma decimal sign of the defaults, so Text throws
        // ArgumentException. An empty selection throws too.
        o.Trennzeichen = KlimaTrennzeichen.Komma;
        Assert.Throws<ArgumentException>(() => KlimaCsv.Text(Daten(), o));
        var leer = new KlimaExportOptionen();
        leer.Parameter.Clear();
        Assert.Throws<ArgumentException>(() => KlimaCsv.Text(Daten(), leer));
    }

    [Fact]
    public void Taupunkt_und_Wasserdampfgehalt_folgen_Magnus()
    {
        // At 100 % humidity the dew point equals the temperature.
        Assert.Equal(20.0, KlimaCsv.Taupunkt(20, 100), 6);
        // At 20 °C and 50 % the dew point is about 9.3 and the vapour content about 7.3. Zero
        // humidity gives NaN, since the Magnus formula takes the logarithm of the humidity.
        Assert.InRange(KlimaCsv.Taupunkt(20, 50), 9.2, 9.4);
        Assert.True(double.IsNaN(KlimaCsv.Taupunkt(20, 0)));
        Assert.InRange(KlimaCsv.Wasserdampfgehalt(20, 50), 7.2, 7.4);
    }
}
