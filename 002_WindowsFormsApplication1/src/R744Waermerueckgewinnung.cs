using System;

#nullable disable
namespace WindowsFormsApplication1;

/// <summary>
/// Die Wärmerückgewinnung am R744-Kreisprozess: ein Wasserwärmeübertrager vor dem Luftkühler
/// nimmt die Gaskühlerwärme zwischen Verdichteraustritt und Rücklauf plus Grädigkeit auf.
/// Reicht der Verdichteraustritt beim freien Hochdruck nicht an Vorlauf plus Grädigkeit, wird der
/// Hochdruck angehoben, höchstens bis zum Deckel; die Anhebung lohnt nur, solange die genutzte
/// Wärme je Kilowatt Mehrstrom die Grenzleistungszahl erreicht.
/// </summary>
public sealed class R744Waermerueckgewinnung
{
    /// <summary>Grund ohne Kreisprozess.</summary>
    public const string GRUND_KEIN_KREISPROZESS = "KEIN_KREISPROZESS";

    /// <summary>Der Kreisprozess der Maschine.</summary>
    public KreisprozessR744 Kreisprozess { get; }

    public R744Waermerueckgewinnung(KreisprozessR744 kreisprozess)
    {
        Kreisprozess = kreisprozess;
    }

    /// <summary>Grund, aus dem keine Wärme rückgewonnen werden kann (Prüfung des Geräts), oder <c>null</c>.</summary>
    public string NichtVerfuegbar => Kreisprozess == null ? GRUND_KEIN_KREISPROZESS : Kreisprozess.Pruefung;

    /// <summary>Eine Stunde je Maschine: Kälte, Strom, genutzte, angebotene und verworfene Wärme.</summary>
    public R744WrgStunde Stunde(R744WrgEingang e)
    {
        if (NichtVerfuegbar != null || e == null)
            return new R744WrgStunde { Verfuegbar = false, Grund = NichtVerfuegbar, Kennzeichen = R744WrgKennzeichen.NichtMoeglich };
        R744Geraet g = Kreisprozess.Geraet;
        R744Grenze grenzen = R744Grenze.Keine;
        if (e.LufteintrittC < g.LufteintrittMinC) grenzen |= R744Grenze.LufteintrittUnten;
        if (e.LufteintrittC > g.LufteintrittMaxC) grenzen |= R744Grenze.LufteintrittOben;
        if (e.KaltwasserC < g.KaltwasserMinC || e.KaltwasserC > g.KaltwasserMaxC) grenzen |= R744Grenze.KaltwasserRand;

        R744Kreispunkt bezug = Kreisprozess.Rechnen(e.LufteintrittC, e.KaltwasserC);
        R744Stoffwerte stoff = Kreisprozess.Stoff;
        double noetigC = e.VorlaufC + e.PinchK;
        double deckel = Math.Min(g.HochdruckMaxBar, e.HochdruckMaxBar ?? g.HochdruckMaxBar);

        R744Kreispunkt punkt = bezug;
        R744WrgKennzeichen kennzeichen = R744WrgKennzeichen.Frei;
        if (Austritt(stoff, bezug) < noetigC)
        {
            // Grob in ganzen bar bis zum Deckel, dann fein zurück auf den kleinsten genügenden Druck.
            double p = bezug.HochdruckBar;
            R744Kreispunkt kandidat = bezug;
            bool erreicht = false;
            while (p < deckel && !erreicht)
            {
                p = Math.Min(deckel, p + KreisprozessR744.SUCHE_GROB_BAR);
                kandidat = Kreisprozess.BeiHochdruck(e.LufteintrittC, e.KaltwasserC, p, true);
                erreicht = Austritt(stoff, kandidat) >= noetigC;
            }
            if (erreicht)
            {
                double unten = Math.Max(bezug.HochdruckBar, p - KreisprozessR744.SUCHE_GROB_BAR);
                while (p - unten > KreisprozessR744.SUCHE_FEIN_BAR)
                {
                    double mitte = 0.5 * (p + unten);
                    R744Kreispunkt m = Kreisprozess.BeiHochdruck(e.LufteintrittC, e.KaltwasserC, mitte, true);
                    if (Austritt(stoff, m) >= noetigC) { p = mitte; kandidat = m; }
                    else unten = mitte;
                }
            }
            punkt = kandidat;
            kennzeichen = erreicht ? R744WrgKennzeichen.Angehoben : R744WrgKennzeichen.AmDeckel;
            if (!erreicht) grenzen |= R744Grenze.HochdruckDeckel;
        }

        double leistungsfaktor = Kreisprozess.NennVolumetrisch > 0d ? punkt.KaelteVolumetrisch / Kreisprozess.NennVolumetrisch : 0d;
        double leistung = g.NennkaelteleistungKw * leistungsfaktor;
        double kaelte = Math.Max(0d, Math.Min(e.KaeltebedarfKw, leistung));
        double strom = punkt.Eer > 0d ? kaelte / punkt.Eer : 0d;
        double mehr = bezug.Eer > 0d && punkt.Eer > 0d ? Math.Max(0d, strom - kaelte / bezug.Eer) : 0d;

        // Der Wasserwärmeübertrager kühlt das Gas vom Verdichteraustritt bis Rücklauf plus Grädigkeit,
        // nicht unter den Gaskühleraustritt des Kreisprozesses.
        double hAus = Math.Max(punkt.H3, stoff.Enthalpie(punkt.HochdruckBar, e.RuecklaufC + e.PinchK));
        double waermeJeKg = Math.Max(0d, punkt.H2Gaskuehler - hAus);
        double kaelteJeKg = punkt.KaelteGaskuehler;
        double angebot = kaelteJeKg > 0d ? kaelte * waermeJeKg / kaelteJeKg : 0d;
        if (e.WrgLeistungMaxKw is { } max) angebot = Math.Min(angebot, Math.Max(0d, max));
        double waerme = Math.Max(0d, Math.Min(angebot, e.WaermebedarfKw));
        // Die Anhebung lohnt nur mit genug Wärme je Mehrstrom.
        if (mehr > 0d && waerme / mehr < e.Grenzleistungszahl)
        {
            waerme = 0d;
            angebot = 0d;
            kennzeichen = R744WrgKennzeichen.KeineWrg;
        }
        double gesamt = kaelte + strom;
        return new R744WrgStunde
        {
            HochdruckBar = punkt.HochdruckBar,
            BezugHochdruckBar = bezug.HochdruckBar,
            BezugEer = bezug.Eer,
            KaelteKw = kaelte,
            KaelteleistungKw = leistung,
            WaermeKw = waerme,
            WaermeAngebotKw = angebot,
            StromKw = strom,
            MehrstromKw = mehr,
            LuftKw = Math.Max(0d, gesamt - waerme),
            Leistungsfaktor = leistungsfaktor,
            Kennzeichen = kennzeichen,
            SenkeNimmtAlles = waerme > 0d && waerme >= gesamt - 1e-9,
            Betriebsart = punkt.Betriebsart,
            Grenzen = grenzen | punkt.Grenzen,
            H2 = punkt.H2Gaskuehler,
            H3 = punkt.H3,
            HxGenutzt = hAus,
            Kennwert = new R744Kennwert(punkt.Eer, leistungsfaktor, punkt.HochdruckBar, punkt.Betriebsart, grenzen | punkt.Grenzen),
        };
    }

    /// <summary>Die Gastemperatur am Eintritt des Wärmeübertragers [°C].</summary>
    private static double Austritt(R744Stoffwerte stoff, R744Kreispunkt p) => stoff.Temperatur(p.HochdruckBar, p.H2Gaskuehler);
}
