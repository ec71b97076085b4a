using KiKern;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Wahl der Überschussbindung einer Kopplung: wärmeseitig als Wert des Aufnahmefeldes bzw. als Schlüssel, quellenseitig als Schalter.
/// </summary>
public static class KopplungUeberschussWahl
{
    /// <summary>Die Werte des ganzzahligen Aufnahmefeldes.</summary>
    public const int BEGRENZT = 0;
    /// <summary>
    /// BEGRENZT has no stored key. WaermeSetzen writes null for it, and Waerme reads null, empty or
    /// unknown text back as BEGRENZT.
    /// </summary>
    public const int UMWELT = 1;
    public const int QUELLE = 2;

    /// <summary>Die Kopplungsschlüssel.</summary>
    public const string SCHLUESSEL_BEGRENZT = "BEGRENZT";
    public const string SCHLUESSEL_UMWELT = "UMWELT";
    public const string SCHLUESSEL_QUELLE = "QUELLE";

    /// <summary>Die wärmeseitige Bindung einer Zeile als Wert des Aufnahmefeldes; Fremdwerte und Leerfelder gleichermaßen als Begrenzt.</summary>
    public static int Waerme(IKopplungUeberschuss? d) => d?.KopplungWaermeUeberschuss?.Trim() switch
    {
        SCHLUESSEL_UMWELT => UMWELT,
        SCHLUESSEL_QUELLE => QUELLE,
        _ => BEGRENZT
    };

    /// <summary>Die wärmeseitige Bindung einer Zeile als Schlüssel; „Begrenzt“ leer.</summary>
    public static void WaermeSetzen(IKopplungUeberschuss d, int? wahl)
    {
        // Any choice other than 1 or 2, including null, 0 and unknown numbers, clears the field.
        d.KopplungWaermeUeberschuss = wahl switch
        {
            UMWELT => SCHLUESSEL_UMWELT,
            QUELLE => SCHLUESSEL_QUELLE,
            _ => null
        };
    }

    /// <summary>Die quellenseitige Bindung einer Zeile: nur wenn möglich, und nicht ausdrücklich abgewählt.</summary>
    public static bool Quelle(IKopplungUeberschuss? d, bool moeglich) => moeglich && d?.KopplungQuelleUeberschuss != false;

    /// <summary>Die quellenseitige Bindung einer Zeile setzen; „nein“ als <c>false</c>, „ja“ leert das Feld.</summary>
    public static void QuelleSetzen(IKopplungUeberschuss d, bool wert)
    {
        // Only "no" is stored. "Yes" stores null, and Quelle reads null as yes whenever the source
        // is possible, so an unset field and an explicit yes behave the same.
        d.KopplungQuelleUeberschuss = wert ? default(bool?) : false;
    }
}
