using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Festwerte und Kopf-Regeln des Trinkwasserspeichers, ohne Programmoberfläche.
/// </summary>
public static class TrinkwasserspeicherFestwerte
{
    /// <summary>
    /// Nutztemperaturband: Nutztemperatur ± 2 K.
    /// </summary>
    public const double ZAPFBAND_K = 2.0;

    /// <summary>Mindestanzahl rechnerischer Schichten.</summary>
    public const int SCHICHTEN_MIN = 10;

    /// <summary>Grädigkeit der Warmwasserbereitung in K.</summary>
    public const double GRAEDIGKEIT_WT_K = 5.0;

    /// <summary>Mindestspreizung zwischen Halte- und Kaltwassertemperatur in K.</summary>
    public const double SPREIZUNG_MIN_K = 5.0;

    /// <summary>Spezifische Wärmekapazität Wasser, Wh je Liter und Kelvin.</summary>
    public const double CW_WH_JE_LITER_K = 1.16;

    /// <summary>Wirksame Temperaturen einer Kopie: Haltetemperatur, Kaltwasser und Zapftemperatur.
    /// <c>SpreizungRueckfall</c>: die Haltetemperatur fehlte oder lag nicht um die Mindestspreizung
    /// über dem Kaltwasser, daher wurden 60 °C und 10 °C angesetzt.</summary>
    public readonly record struct Temperaturen(double HalteC, double KaltwasserC, double ZapfC,
        bool SpreizungRueckfall);

    /// <param name="vorlaufKopieC">Vorlauf der Kopie; ist er größer 0, gilt er als Haltetemperatur, sonst <paramref name="ketteSpeicherC"/>.</param>
    /// <param name="tNutzKopieC">Nutztemperatur der Kopie; endlich und größer 0 gilt sie als Zapftemperatur.</param>
    /// <param name="ketteSpeicherC">Speichertemperatur der Kette, Ersatz für den Vorlauf.</param>
    /// <param name="ketteKaltwasserC">Kaltwassertemperatur der Kette; nicht endlich = 10 °C.</param>
    /// <param name="ketteZapfC">Zapftemperatur der Kette, wenn die Kopie keine trägt; sonst 60 °C.</param>
    public static Temperaturen Wirksam(double vorlaufKopieC, double? tNutzKopieC,
        double ketteSpeicherC, double ketteKaltwasserC, double ketteZapfC)
    {
        // A Vorlauf of 0 or below counts as unset and falls back to the chain's storage
        // temperature.
        double halte = vorlaufKopieC > 0 ? vorlaufKopieC : ketteSpeicherC;
        double kalt = Endlich(ketteKaltwasserC) ? ketteKaltwasserC : 10.0;
        // Non-finite or non-positive values fall through to the chain value, then to 60 °C.
        double zapf = tNutzKopieC is double n && Endlich(n) && n > 0 ? n
            : Endlich(ketteZapfC) && ketteZapfC > 0 ? ketteZapfC : 60.0;
        // The fallback replaces hold and cold water together: hold 14 °C over cold 10 °C misses
        // the 5 K spread and yields 60/10. A NaN hold also lands here.
        return !Endlich(halte) || halte <= kalt + SPREIZUNG_MIN_K
            ? new Temperaturen(60.0, 10.0, zapf, true)
            : new Temperaturen(halte, kalt, zapf, false);
    }

    /// <summary>Entladbare Wärmekapazität in kWh aus Volumen in Litern und Spreizung.</summary>
    public static double Kapazitaet(double volumenLiter, double halteC, double kaltwasserC)
    {
        double spreizung = halteC - kaltwasserC;
        // Example: 300 L at 60/10 °C gives 300 × 1.16 × 50 / 1000 = 17.4 kWh. No volume or no
        // spread gives 0.
        return volumenLiter > 0 && spreizung > 0
            ? volumenLiter * CW_WH_JE_LITER_K * spreizung / 1000.0
            : 0.0;
    }

    /// <summary>Wärmekapazität einer Kopie mit ihren wirksamen Temperaturen.</summary>
    public static double KapazitaetDerKopie(double volumenLiter, double vorlaufKopieC,
        double ketteSpeicherC, double ketteKaltwasserC)
    {
        // Only hold and cold water are used, so the 0 passed as tap temperature has no effect.
        Temperaturen t = Wirksam(vorlaufKopieC, null, ketteSpeicherC, ketteKaltwasserC, 0.0);
        return Kapazitaet(volumenLiter, t.HalteC, t.KaltwasserC);
    }

    /// <summary>Zonenzahl, auf die Mindestschichtzahl begrenzt.</summary>
    public static int Zonenzahl(int gepflegt) => Math.Max(gepflegt, SCHICHTEN_MIN);

    /// <summary>
    /// Sperrgrenze: ist der Speicher kälter als die Zapftemperatur, die Zapftemperatur; sonst 2 K
    /// unter dem kleineren Wert von Zapf- und Haltetemperatur; nie unter dem Kaltwasser.
    /// </summary>
    public static double Sperrgrenze(double halteC, double zapfC, double kaltwasserC)
        => Math.Max(halteC < zapfC ? zapfC : Math.Min(zapfC - 2, halteC - 2), kaltwasserC);

    /// <summary>
    /// This is the same test that selects the first branch of Sperrgrenze.
    /// </summary>
    public static bool ZuKalt(double halteC, double zapfC) => halteC < zapfC;

    /// <summary>Verlust der Stunde in kWh, am Inhalt gedeckelt (ein kleiner Speicher darf keinen negativen
    /// Folgezustand haben).</summary>
    /// <param name="bereitschaftKwhTag">Bereitschafts-Tagesverlust der Karte, aus dem der
    /// Verlustkoeffizient berechnet wird.</param>
    public static double VerlustStunde(double bereitschaftKwhTag, double halteC,
        double aufstellraumC, double inhaltKwh)
    {
        double wk = PufferOptionen.VerlustkoeffizientWK(bereitschaftKwhTag);
        double delta = halteC - aufstellraumC;
        // The negated comparisons also reject NaN, so a missing value yields no loss instead of
        // NaN.
        if (!(wk > 0) || !(delta > 0) || !(inhaltKwh > 0))
        {
            return 0;
        }
        // Example: wk 2 and delta 40 K give 0.08 kWh, capped at the content.
        return Math.Min(wk * delta / 1000.0, inhaltKwh);
    }

    /// <summary>Erzeuger-Rücklauf: untere Schicht (mindestens Kaltwasser) plus 5 K, höchstens die Haltetemperatur.</summary>
    public static double ErzeugerRuecklauf(double untenC, double kaltwasserC, double halteC)
        => Math.Min(Math.Max(Endlich(untenC) && untenC > kaltwasserC ? untenC : kaltwasserC, kaltwasserC) + SPREIZUNG_MIN_K, halteC);

    /// <summary>
    /// False for NaN and for both infinities.
    /// </summary>
    private static bool Endlich(double x) => !double.IsNaN(x) && !double.IsInfinity(x);
}
