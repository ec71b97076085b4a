using KiKern;

namespace WindowsFormsApplication1;

public static partial class KiDialoge
{
    /// <summary>
    /// Zahlfeld der Ladeprofilmaske auf "LadeprofilKiSicht." + <paramref name="pfad"/>; die Werte
    /// sind nicht negativ. Eine leere Einheit steht als keine.
    /// </summary>
    private static KiDialogFeld LadeprofilZahlfeld(string name, string pfad, string anzeige, string erl, string einheit, bool leerErlaubt)
        => new KiDialogFeld(name, "LadeprofilKiSicht." + pfad, anzeige, KiParameterTyp.Zahl, erl,
            string.IsNullOrEmpty(einheit) ? null : einheit, leerErlaubt, null, null, false, false, null, 0d, null);

    /// <summary>
    /// Zahlfeld der höheren Eingabestufen des Zapfprofils auf "ZapfprofilKiSicht." +
    /// <paramref name="pfad"/>, leer erlaubt, mit den Grenzen <paramref name="min"/> und <paramref name="max"/>.
    /// </summary>
    private static KiDialogFeld ZapfprofilStufenZahlfeld(string name, string pfad, string anzeige, string erl, string einheit, double? min, double? max)
        => new KiDialogFeld(name, "ZapfprofilKiSicht." + pfad, anzeige, KiParameterTyp.Zahl, erl,
            einheit, true, null, null, false, false, null, min, max);

    /// <summary>Auswahlfeld der höheren Eingabestufen des Zapfprofils auf "ZapfprofilKiSicht." + <paramref name="pfad"/>.</summary>
    private static KiDialogFeld ZapfprofilStufenAuswahlfeld(string name, string pfad, string anzeige, string erl, bool leerErlaubt)
        => new KiDialogFeld(name, "ZapfprofilKiSicht." + pfad, anzeige, KiParameterTyp.Auswahl, erl,
            null, leerErlaubt, null, null, false, false, null, null, null);

    /// <summary>
    /// Feld einer Ferienzeile des Zapfprofils auf "ZapfprofilKiSicht.Ferien[]." + <paramref name="pfad"/>;
    /// die Zeile benennt ihr Name (<c>EINHEITENKENNZEICHEN</c>).
    /// </summary>
    private static KiDialogFeld ZapfprofilFerienfeld(string name, string pfad, string anzeige)
        => new KiDialogFeld(name, "ZapfprofilKiSicht.Ferien[]." + pfad, anzeige, KiParameterTyp.Text, KiDialogTexte.ZpgFerienErl,
            null, true, null, EINHEITENKENNZEICHEN, false, false, null, null, null);
}
