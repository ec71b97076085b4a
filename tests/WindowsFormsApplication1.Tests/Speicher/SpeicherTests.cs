using System.Collections.Generic;
using EPOS.UI.Dialoge.Strom;
using KiKern;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Knappheitsfolge mit Protokoll, Nutzungsanzeige der Speicherart, Import-Optionen und die KI-Sicht des Zeitreihenimports.</summary>
public class SpeicherTests
{
    [Fact]
    public void Knappheitsfolge_ordnet_Waerme_und_warnt_bei_ungueltiger_Angabe_je_Lauf_einmal()
    {
        Assert.Equal(new[] { Kanal.HEIZUNG, Kanal.PROZESS, Kanal.BRAUCHWASSER, Kanal.KUEHLUNG },
            Kanal.KnappheitsReihenfolge("heizung; PROZESS, Brauchwasser"));

        var vorher = SimulationProtokoll.Aktuell.Warnungen.Count;
        // A missing heat channel and a duplicate both fall back to the default order.
        Assert.Equal(Kanal.KnappheitVorgabe(), Kanal.KnappheitsReihenfolge("HEIZUNG;PROZESS"));
        Assert.Equal(Kanal.KnappheitVorgabe(), Kanal.KnappheitsReihenfolge("HEIZUNG;HEIZUNG;PROZESS;BRAUCHWASSER"));
        var warnungen = SimulationProtokoll.Aktuell.Warnungen;
        Assert.True(warnungen.Count - vorher <= 1);
        Assert.Contains(warnungen, w => w.Length > 0);
    }

    [Fact]
    public void Nutzungsanzeige_nennt_die_Klassen_in_fester_Folge()
    {
        Assert.Equal("Heizung, Prozesswärme", Speicherart.NutzungAnzeige(SpeicherNutzung.Prozess | SpeicherNutzung.Heizung));
        Assert.Equal("Brauchwasser, Kühlung",
            Speicherart.NutzungAnzeige(new PufferSpCtrl.KlassenSet(false, true, false, true)));
        Assert.Equal("", Speicherart.NutzungAnzeige(SpeicherNutzung.Keine));
    }

    [Fact]
    public void Optionenlisten_setzen_Platz_und_Wert_mit_Ersatz_um()
    {
        Assert.Equal(2, GanglinienOptionenModell.Index(GanglinienOptionenModell.Trennzeichenwerte, '\t', 4));
        Assert.Equal(4, GanglinienOptionenModell.Index(GanglinienOptionenModell.Trennzeichenwerte, '#', 4));
        Assert.Equal('.', GanglinienOptionenModell.Wert(GanglinienOptionenModell.Dezimalwerte, 7, '.'));
        Assert.Equal(GanglinienRaster.Variabel, GanglinienOptionenModell.RasterAusIndex(1));
        Assert.Equal(GanglinienRaster.Stunde, GanglinienOptionenModell.RasterAusIndex(-1));
        // The time column list has "none" in front, so it is one longer.
        Assert.Equal(GanglinienOptionenModell.SpaltenTexte(3).Count + 1, GanglinienOptionenModell.ZeitspaltenTexte(3).Count);
        Assert.Equal(2, GanglinienOptionenModell.Grenzen(9, 3));
        Assert.Equal(0, GanglinienOptionenModell.Grenzen(-2, 3));
        Assert.Equal(-1, GanglinienOptionenModell.Grenzen(0, 0));
    }

    [Fact]
    public void KiSicht_des_Zeitreihenimports_setzt_nur_angebotene_Spalten_und_Einheiten()
    {
        var o = new SpeicherZeitreihenOptionen();
        bool? getrennt = null;
        var auffrischungen = 0;
        var sicht = new SpeicherZeitreihenKiSicht(() => o, () => getrennt == true, g => getrennt = g, () => auffrischungen++,
            () => new List<KiWahleintrag> { new("0", "Spalte 1"), new("1", "Spalte 2"), new("2", "Spalte 3") },
            () => new List<KiWahleintrag> { new("0", "kW"), new("2", "kWh") },
            () => "last.csv");

        sicht.Wertspalte = "Spalte 3";
        Assert.Equal(2, o.WertSpalte);
        sicht.Wertspalte = "7";
        Assert.Equal(2, o.WertSpalte);
        sicht.Einheit = "kWh";
        Assert.Equal(SpeicherZeitreihenEinheit.KwhJeIntervall, o.Einheit);
        sicht.Einheit = "3";
        Assert.Equal(SpeicherZeitreihenEinheit.KwhJeIntervall, o.Einheit);
        sicht.Trennzeichen = "Tab";
        Assert.Equal('\t', o.Trennzeichen);
        Assert.Equal(3, auffrischungen);

        sicht.Zeitangabe = SpeicherZeitreihenKiSicht.GETRENNT;
        Assert.True(getrennt);
        Assert.Equal(SpeicherZeitreihenKiSicht.GETRENNT, sicht.Zeitangabe);
        Assert.Equal("last.csv", sicht.Datei);
    }
}

/// <summary>Die KI-Tafel der Puffereigenschaften über die Projektsicht.</summary>
public class PufferSpProjektKiSichtTests
{
    [Fact]
    public void Tafel_setzt_Felder_ueber_die_Sicht_und_Kaelte_verdraengt_die_Waermenutzungen()
    {
        var stand = new EPOS.UI.Dialoge.Simulation.PufferEigenschaftenStand { KlassenSet = new[] { 0, 1 } };
        int beruehrt = 0, angezeigt = 0;
        var sicht = EPOS.UI.Dialoge.Simulation.PufferSpProjektKiSicht.Ueber(() => stand, () => beruehrt++, () => angezeigt++,
            () => new List<KiWahleintrag>());
        var tafel = new EPOS.UI.Dialoge.Simulation.PufferEigenschaftenKiTafel { Stand = () => stand, Sicht = () => sicht };

        tafel.Setzen("Eigenschaften_Volumen", "800");
        Assert.Equal(800, stand.Volumen);
        Assert.Equal(800, tafel.Lesen("Volumen"));
        tafel.Setzen("BereitschaftNachTemperatur", "1");
        Assert.Equal(1, stand.BereitschaftWeg);

        sicht.NutzungKaelte = true;
        Assert.Equal(new[] { 3 }, stand.KlassenSet);
        sicht.NutzungProzess = true;
        Assert.Equal(new[] { 2 }, stand.KlassenSet);
        Assert.Equal(4, beruehrt);
        Assert.Equal(4, angezeigt);
    }
}
