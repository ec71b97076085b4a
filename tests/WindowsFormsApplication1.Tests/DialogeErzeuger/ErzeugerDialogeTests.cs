/*
 * Covers the data rules behind the generator and heat pump dialogs.
 * KaeltemaschineDaten.Abweichungen counts differing entries between two machines, with the whole
 * curve counting as one entry, and Kopie must duplicate curve points and the R744 part.
 * WaermepumpeStammDaten has R744 shortcut properties that read defaults while no R744 object
 * exists and create it on write. Betriebszeitenmerker snapshots operating times and lock windows
 * and restores them. KopplungszielWahl and KopplungUeberschussWahl map choice indices to stored
 * keys, and KopplungHinweisregeln flags incomplete or orphaned coupling targets.
 */
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Regeln der Erzeuger- und Wärmepumpendaten: Abweichungen, Kopien, R744-Felder, Betriebszeiten, Kopplung.</summary>
public class ErzeugerDialogeTests
{
    /// <summary>
    /// One curve point and an R744 part give copy and comparison nested objects to follow.
    /// </summary>
    private static KaeltemaschineDaten Maschine() => new()
    {
        Bezeichner = "KM 1",
        Nennkaelteleistung = 100,
        Kennlinie = { new KaeltemaschinePunktDaten { Rueckkuehltemperatur = 30, Kaltwassertemperatur = 7, Eer = 3.5, Kaelteleistung = 100 } },
        R744 = new KaeltemaschineR744Daten { Kreisprozess = true }
    };

    [Fact]
    public void Kaeltemaschine_Abweichungen_zaehlen_je_Angabe_und_die_Kopie_ist_unabhaengig()
    {
        var a = Maschine();
        var b = a.Kopie();
        // A fresh copy must show zero deviations.
        Assert.Equal(0, a.Abweichungen(b));

        // Two points changed in the copy count once, for the curve as a whole; the original keeps its point.
        b.Kennlinie[0].Eer = 4;
        b.Kennlinie.Add(new KaeltemaschinePunktDaten());
        Assert.Equal(3.5, a.Kennlinie[0].Eer);
        Assert.Equal(1, a.Abweichungen(b));

        b.Nennkaelteleistung = null;
        b.Firma = "X";
        // The original keeping true proves that the copy has its own R744 object.
        b.R744!.Kreisprozess = false;
        Assert.True(a.R744!.Kreisprozess);
        // Trace: curve 1, cleared Nennkaelteleistung 1, new Firma 1, R744 flag 1, giving 4.
        Assert.Equal(4, a.Abweichungen(b));
    }

    [Fact]
    public void Waermepumpe_R744_Felder_lesen_leer_und_legen_beim_Schreiben_die_Werte_an()
    {
        var d = new WaermepumpeStammDaten();
        // Before any write R744 is null, and the shortcuts report null, false and an empty string.
        Assert.Null(d.R744Approach);
        Assert.False(d.R744Kreisprozess);
        Assert.Equal("", d.R744Systemvariante);

        d.R744Approach = 2.5;
        Assert.Equal(2.5, d.R744!.Approach);
        // The variant is text here but an integer index inside R744; an empty string clears the
        // index.
        d.R744Systemvariante = "2";
        Assert.Equal(2, d.R744.SystemvarianteIndex);
        d.R744Systemvariante = "";
        Assert.Null(d.R744.SystemvarianteIndex);

        var kopie = d.Kopie();
        // The source keeps 2.5, so Kopie gives the copy its own R744 object.
        kopie.R744Approach = 3;
        Assert.Equal(2.5, d.R744Approach);
    }

    [Fact]
    public void Betriebszeitenmerker_schreibt_nur_Aenderungen_zurueck_und_vergleicht_Fenster_nach_Position()
    {
        var zeile = new ErzeugerZeile
        {
            Zeitprogramm = "P",
            Sperrfenster = new List<SperrfensterZeile> { new() { VonH = 6, DauerH = 2 }, new() { VonH = 18, DauerH = 1 } }
        };
        var merker = Betriebszeitenmerker.Von(zeile);
        // Nothing changed since the snapshot, so nothing is written and the result is false.
        Assert.False(merker.Zurueckschreiben(zeile));

        // The snapshot holds its own copies, so editing a window is a change that can be undone.
        zeile.Sperrfenster[0].Wochentage = 1;
        Assert.False(merker.Gleich(zeile));
        Assert.True(merker.Zurueckschreiben(zeile));
        // The window again has Wochentage 127, the value it held when the snapshot was taken.
        Assert.Equal(127, zeile.Sperrfenster![0].Wochentage);

        // The same windows in another order count as different because they are compared by
        // position.
        zeile.Sperrfenster.Reverse();
        Assert.False(merker.Gleich(zeile));
        zeile.Sperrfenster = new List<SperrfensterZeile>();
        Assert.False(merker.Gleich(zeile));
    }

    [Fact]
    public void Kopplungsziele_und_Ueberschuss_werden_als_Blattkennung_gelesen_und_geschrieben()
    {
        var d = new KaeltemaschineAnlageDaten();
        // The choice is stored as the key of the target sheet, here Heizkreis, and reads back as
        // the same index.
        KopplungszielWahl.WaermeSetzen(d, KopplungszielWahl.HEIZKREIS_WARMWASSER);
        Assert.Equal("Heizkreis", d.KopplungWaermeziel);
        Assert.Equal(KopplungszielWahl.HEIZKREIS_WARMWASSER, KopplungszielWahl.Waerme(d));
        Assert.True(KopplungszielWahl.Heizkreis(d));
        Assert.False(KopplungszielWahl.Gebaeudeziel(d));

        KopplungszielWahl.FuehrungSetzen(d, KopplungszielWahl.FUEHRUNG_SCHNITTMENGE);
        Assert.Equal(KopplungszielWahl.FUEHRUNG_SCHNITTMENGE, KopplungszielWahl.Fuehrung(d));
        // An unknown stored key reads back as null rather than as a default choice.
        d.KopplungFuehrung = "UNSINN";
        Assert.Null(KopplungszielWahl.Fuehrung(d));
    }

    /// <summary>
    /// Minimal implementation of the interface, so the choice helpers can run without a full data
    /// object.
    /// </summary>
    private sealed class Ueberschuss : IKopplungUeberschuss
    {
        public string? KopplungWaermeUeberschuss { get; set; }
        public bool? KopplungQuelleUeberschuss { get; set; }
    }

    [Fact]
    public void Ueberschusswahl_speichert_nur_Abweichungen_von_der_Vorgabe()
    {
        var u = new Ueberschuss();
        // With nothing stored, Waerme reports BEGRENZT.
        Assert.Equal(KopplungUeberschussWahl.BEGRENZT, KopplungUeberschussWahl.Waerme(u));
        KopplungUeberschussWahl.WaermeSetzen(u, KopplungUeberschussWahl.QUELLE);
        Assert.Equal(KopplungUeberschussWahl.SCHLUESSEL_QUELLE, u.KopplungWaermeUeberschuss);
        // Setting index 7 leaves the field null, the same state as before any choice.
        KopplungUeberschussWahl.WaermeSetzen(u, 7);
        Assert.Null(u.KopplungWaermeUeberschuss);

        // While unset, Quelle returns the fallback passed in by the caller.
        Assert.True(KopplungUeberschussWahl.Quelle(u, true));
        Assert.False(KopplungUeberschussWahl.Quelle(u, false));
        KopplungUeberschussWahl.QuelleSetzen(u, false);
        Assert.False(KopplungUeberschussWahl.Quelle(u, true));
        // Setting true clears the field to null, so only false is stored explicitly.
        KopplungUeberschussWahl.QuelleSetzen(u, true);
        Assert.Null(u.KopplungQuelleUeberschuss);
    }

    [Fact]
    public void Kopplungshinweise_melden_fehlende_Ziele_bei_Kopplung_und_Ziele_ohne_Kopplung()
    {
        var d = new KaeltemaschineAnlageDaten { KopplungAktiv = true, KopplungWaermeziel = "Heizkreis" };
        // Coupling is active with a heat target but no cold target, so the targets are incomplete.
        Assert.True(KopplungHinweisregeln.ZieleUnvollstaendig(d));
        Assert.False(KopplungHinweisregeln.AusMitZielen(d));

        d.KopplungKaelteziel = "Raumkuehlung";
        Assert.False(KopplungHinweisregeln.ZieleUnvollstaendig(d));

        d.KopplungAktiv = false;
        // With coupling off and targets still set, the other hint applies and the incomplete hint
        // no longer does.
        Assert.True(KopplungHinweisregeln.AusMitZielen(d));
        Assert.False(KopplungHinweisregeln.ZieleUnvollstaendig(d));
    }
}
