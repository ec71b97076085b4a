using System;

#nullable disable
namespace WindowsFormsApplication1;

/// <summary>
/// Die Kältemaschine einer Anlage im Stundenlauf: eine oder mehrere gleiche Maschinen mit
/// Kennfeld und Teillast-Laufart, als Kompressions-, Sorptions- oder R744-Gerät. Je Stunde
/// liefert sie Kälte, Verdichter-, Hilfs- und Mehrstrom (<see cref="KaeltemaschinenStunde"/>).
/// Die Last wird auf die Maschinen verteilt: die nötigen laufen voll, die letzte in Teillast.
/// </summary>
public sealed partial class Kaeltemaschine
{
    /// <summary>Kaltwasservorlauf ohne eigene Angabe der Maschine [°C] (Kaltwasser 6/12).</summary>
    public const double KALTWASSER_VORGABE_C = 6d;

    /// <summary>Der Kennfeld-Randweg, der über die höchste Rückkühltemperatur verlängert.</summary>
    public const string RANDWEG_GUETEGRAD = "GUETEGRAD";

    /// <summary>Primärschlüssel der Maschine (Tab_Kaeltemaschine).</summary>
    public int Id;
    public string Bezeichner = "";
    /// <summary>Anzahl gleicher Maschinen der Anlage.</summary>
    public int Anzahl = 1;
    /// <summary>Rückkühlart (z. B. LUFT); luftgekühlte Maschinen geben keine nutzbare Wärme.</summary>
    public string Rueckkuehlart = "";
    /// <summary>Nennkälteleistung je Maschine [kW].</summary>
    public double NennleistungKw;
    /// <summary>Mindestteillast als Anteil der Nennleistung (0..1).</summary>
    public double Mindestteillast;
    /// <summary>Hilfsstrom der Rückkühlung je Maschine im Lauf [kW].</summary>
    public double HilfsstromRueckkuehlungKw;
    /// <summary>Kleinster zulässiger Kaltwasservorlauf [°C]; NaN ohne Grenze.</summary>
    public double KaltwasserVorlaufMinC = double.NaN;
    /// <summary>Kaltwasservorlauf der Maschine, wo der Lauf keine Reihe vorgibt [°C].</summary>
    public double Kaltwassertemperatur = KALTWASSER_VORGABE_C;
    /// <summary>Das Kennfeld der Maschine.</summary>
    public KaeltemaschinenKennlinie Kennlinie;
    /// <summary>Die Teillast-Laufart; ohne sie wird linear gerechnet.</summary>
    public Kaeltemaschinenteillast Teillast;
    /// <summary>Der Randweg verlängert das Kennfeld mit dem Gütegrad.</summary>
    public bool GuetegradWirksam;
    /// <summary>Der Sorptionsantrieb einer Sorptionsmaschine, sonst <c>null</c>.</summary>
    public Sorptionsantrieb Sorption;
    /// <summary>Der R744-Kreisprozess, sonst <c>null</c>.</summary>
    public KreisprozessR744 R744;
    /// <summary>Außentemperatur je Stunde [°C]: die Rückkühlseite der Stunde.</summary>
    public double[] AussenC;

    /// <summary>
    /// Die Teillast wirkt: eine Kurve, eine Mindestteillast, ein Taktverlust oder eine
    /// Ein/Aus-Regelung verändern die Stunde gegenüber dem reinen Leistungsanteil.
    /// </summary>
    public bool TeillastWirksam =>
        Teillast != null && (Teillast.Weg == Kaeltemaschinenteillast.WEG_KURVE || Mindestteillast > 0d
                             || Teillast.TaktverlustCd > 0d
                             || Teillast.Verdichterregelung == Kaeltemaschinenteillast.REGELUNG_EIN_AUS);

    /// <summary>
    /// Die Maschine aus ihrem Datensatz. <paramref name="sorption"/> meldet ein Sorptionsgerät;
    /// dessen Antrieb setzt der Lauf (<see cref="Sorption"/>). Ein R744-Gerät erhält seinen
    /// Kreisprozess (<see cref="R744Lauf.Geraet"/>). <c>null</c> ohne Datensatz.
    /// </summary>
    public static Kaeltemaschine AusModell(KaeltemaschineModel m, out bool sorption)
    {
        sorption = false;
        if (m == null) return null;
        sorption = m.Sorption != null;
        var km = new Kaeltemaschine
        {
            Id = m.Id,
            Bezeichner = m.Bezeichner ?? "",
            Rueckkuehlart = (m.Rueckkuehlart ?? "").Trim().ToUpperInvariant(),
            NennleistungKw = Math.Max(0d, m.Nennkaelteleistung_kW ?? 0d),
            Mindestteillast = Math.Min(1d, Math.Max(0d, (m.Mindestteillast_Prozent ?? 0d) / 100d)),
            HilfsstromRueckkuehlungKw = Math.Max(0d, m.Hilfsstrom_Rueckkuehlung_kW ?? 0d),
            KaltwasserVorlaufMinC = m.Kaltwasser_Vorlauf_Min ?? double.NaN,
            Kennlinie = KaeltemaschinenKennlinie.Aus(m.Kennlinie),
            GuetegradWirksam = string.Equals((m.Kennfeld_Randweg ?? "").Trim(), RANDWEG_GUETEGRAD,
                StringComparison.OrdinalIgnoreCase),
            Teillast = Kaeltemaschinenteillast.Bilden(m.Teillast_Weg, m.Teillastkurve_a ?? 0d,
                m.Teillastkurve_b ?? 0d, m.Teillastkurve_c ?? 0d, m.Teillastkurve_Lastgrad_Min ?? 0d,
                m.Taktverlustfaktor_Cd ?? 0d, m.Verdichterregelung, m.Saisonkennzahl_Art, m.Saisonkennzahl ?? 0d),
        };
        km.Kaltwassertemperatur = m.Kuehl_Vorlauf
            ?? (double.IsNaN(km.KaltwasserVorlaufMinC) ? KALTWASSER_VORGABE_C : km.KaltwasserVorlaufMinC);
        km.IntegrierteFreikuehlung = FreikuehlungAus(m);
        R744Geraet r744 = R744Lauf.Geraet(m);
        if (r744 != null) km.R744 = KreisprozessR744.Laden(r744);
        return km;
    }

    /// <summary>Der Kaltwasservorlauf, mit dem das Kennfeld gelesen wird: nicht unter der Grenze.</summary>
    public double KaltwasserAmVorlauf(double vorlaufC) =>
        double.IsNaN(KaltwasserVorlaufMinC) ? vorlaufC : Math.Max(vorlaufC, KaltwasserVorlaufMinC);

    /// <summary>Leistung je Maschine und EER im Kennfeldpunkt.</summary>
    public KaeltemaschinenRandpunkt PunktBei(double rueckkuehlC, double kaltwasserC) =>
        Kennlinie == null ? new KaeltemaschinenRandpunkt(0d, 0d, false, false)
            : Kennlinie.Punkt(rueckkuehlC, kaltwasserC, GuetegradWirksam);

    /// <summary>
    /// Die Stunde des Laufs: Sorptions- und R744-Geräte rechnen mit ihrem eigenen Modell (ein Sorptionsgerät mit eigenem
    /// Rückkühlwerk am Austritt des Werks, das seine Rückkühlwärme abführt), die
    /// Kompressionsmaschine im Kennfeld an der Außentemperatur der Stunde (ohne Reihe an der
    /// höchsten Rückkühltemperatur des Kennfelds); mit integrierter Freikühlung oder eigenem
    /// Rückkühlwerk nach <see cref="FreiUndRueckgekuehlt"/>.
    /// </summary>
    public KaeltemaschinenStunde Stunde(int h, double kaelteKwh, double kaltwasserC)
    {
        double rueck = AussenC != null && h >= 0 && h < AussenC.Length ? AussenC[h] : Kennlinie?.RueckkuehlMax ?? double.NaN;
        int n = Math.Max(1, Anzahl);
        double feuchte = FeuchteProzent != null && h >= 0 && h < FeuchteProzent.Length ? FeuchteProzent[h] : double.NaN;
        if (Sorption != null)
        {
            // Mit eigenem Rückkühlwerk ist die Kühlwasserseite dessen Austritt; das Werk führt die Rückkühlwärme der Maschine
            // ab, sein Ventilator kommt zu ihrem Hilfsstrom.
            double kuehlwasser = Rueckkuehlwerk == null ? rueck : RueckkuehlwerkStunde.Aus(Rueckkuehlwerk, rueck,
                NennleistungKw > 0d ? Math.Min(Math.Max(0d, kaelteKwh), NennleistungKw * n) : Math.Max(0d, kaelteKwh), feuchte).RueckkuehlC;
            SorptionsLaufstunde s = Sorption.Stunde(h, Math.Max(0d, kaelteKwh), kuehlwasser, kaltwasserC, n);
            var st = new KaeltemaschinenStunde(s.KaelteKwh, 0d, s.HilfsstromKwh, s.KaelteMoeglichKwh, false,
                s.KaltwasserGeklemmt, s.Takt, 0d, s.Starts, s.Lastgrad, false, s.KaelteKwh > 0d ? n : 0)
            { Sorption = s };
            if (Rueckkuehlwerk == null) return st;
            RueckkuehlwerkStunde r = RueckkuehlwerkStunde.Aus(Rueckkuehlwerk, rueck, s.RueckkuehlKwh, feuchte) with { RueckkuehlC = kuehlwasser };
            return st.MitRueckkuehlung(s.HilfsstromKwh + r.VentilatorKwh, r) with { Sorption = s };
        }
        if (R744 != null)
        {
            R744Stunde r = R744.Stunde(Math.Max(0d, kaelteKwh) / n, rueck, kaltwasserC, Teillast);
            return new KaeltemaschinenStunde(r.KaelteKwh * n, r.VerdichterKwh * n, r.HilfsstromKwh * n,
                r.LeistungKw * n, false, (r.Grenzen & (R744Grenze.LufteintrittUnten | R744Grenze.KaltwasserRand | R744Grenze.DruckverhaeltnisRand)) != 0, r.Takt, r.MehrstromKwh * n, r.Starts * n, r.Lastgrad,
                false, r.KaelteKwh > 0d ? n : 0)
            { R744 = new R744Stundenwert(r) };
        }
        if (IntegrierteFreikuehlungWirksam || Rueckkuehlwerk != null)
            return FreiUndRueckgekuehlt(kaelteKwh, KaltwasserAmVorlauf(kaltwasserC), rueck, feuchte);
        return VerdichterstundeBei(kaelteKwh, KaltwasserAmVorlauf(kaltwasserC), rueck);
    }

    /// <summary>Die gekoppelte Stunde: der Kondensatoreintritt ist die Rückkühlseite.</summary>
    public KaeltemaschinenStunde KopplungsstundeBei(double kaelteKwh, double kaltwasserC, double kondensatorEintrittC) =>
        VerdichterstundeBei(kaelteKwh, kaltwasserC, kondensatorEintrittC);

    /// <summary>
    /// Die Verdichterstunde im Kennfeldpunkt: volle Maschinen, die letzte nach der Teillast-
    /// Laufart; der Hilfsstrom der Rückkühlung läuft mit dem Laufzeitanteil. Ohne Leistung
    /// oder Last eine leere Stunde.
    /// </summary>
    public KaeltemaschinenStunde VerdichterstundeBei(double kaelteKwh, double kaltwasserC, double rueckkuehlC)
    {
        KaeltemaschinenRandpunkt p = PunktBei(rueckkuehlC, kaltwasserC);
        int n = Math.Max(1, Anzahl);
        double kap = p.LeistungKw * n;
        if (!(kaelteKwh > 0d) || !(p.LeistungKw > 0d) || !(p.Eer > 0d))
            return new KaeltemaschinenStunde(0d, 0d, 0d, kap, false, p.Randwert, false, 0d, 0, 0d, p.Extrapoliert, 0);
        double kaelte = Math.Min(kaelteKwh, kap);
        int voll = Math.Min(n - 1, (int)Math.Floor(kaelte / p.LeistungKw + 1e-12));
        double rest = kaelte - voll * p.LeistungKw;
        double nenn = NennleistungKw > 0d ? NennleistungKw : p.LeistungKw;
        KaeltemaschinenTeillaststunde t = (Teillast ?? Linear).Stunde(rest, p.LeistungKw, p.Eer, nenn, Mindestteillast);
        double erzeugt = voll * p.LeistungKw + t.KaelteKwh;
        double verdichter = voll * p.LeistungKw / p.Eer + t.VerdichterKwh;
        double hilfs = HilfsstromRueckkuehlungKw * erzeugt / p.LeistungKw;
        int laufend = voll + (t.KaelteKwh > 0d ? 1 : 0);
        return new KaeltemaschinenStunde(erzeugt, verdichter, hilfs, kap, false, p.Randwert, t.Takt,
            t.MehrstromKwh, t.Starts, erzeugt / kap, p.Extrapoliert, laufend);
    }

    private static readonly Kaeltemaschinenteillast Linear =
        Kaeltemaschinenteillast.Bilden(Kaeltemaschinenteillast.WEG_LINEAR, 0d, 0d, 0d, 0d, 0d, null, null, 0d);
}
