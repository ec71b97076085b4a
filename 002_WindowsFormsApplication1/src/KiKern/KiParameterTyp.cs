namespace KiKern;

/// <summary>
/// Eingabeart eines Maskenfeldes oder eines Werkzeugparameters. Die Masken schreiben dieselbe
/// Art in mehreren Schreibweisen (etwa <see cref="Ja_Nein"/>, <see cref="Boolean"/> und
/// <see cref="Wahrheitswert"/>); welche Wertart jede Schreibweise meint, sagt
/// <see cref="KiParameterArten.Art"/>.
/// </summary>
public enum KiParameterTyp
{
    // Text
    Text, TEXT, String, DString, Zeichen, Zeichenfolge, Zeichenkette, Wort, TvText, Mehrzeiler, Textzahl,
    Zahlenreihenbezug, Bild,

    // Ganze Zahl
    Ganzzahl, GanzeZahl, Int, ZahlGanz, TvGanzzahl, Sonderzahl,

    // Kommazahl
    Zahl, Dezimal, Dezimalzahl, DDouble, Double, Fliesskommazahl, Gleitkommazahl, KOMMAZAHL, Kommazahl,
    ZahlDezimalstellig, TvZahl, Wert, Physikalisch, DZeit,

    // Wahrheitswert
    Wahrheitswert, Ja_Nein, Ja_nein, JANEIN, Ja, Bool, Boolean, Boolesch, BBoolean, Logisch, Wahr, Ankreuzfeld,
    Kreuz, Schalter, SaCheck,

    // Wahl eines Eintrags
    Auswahl, Auswahlliste, Listenauswahl, Einfachwahl, Choice, Katalog, Liste, Werteliste, Aufzaehlung, REFERENZ,
    EtCarrier, ZeichenkettenAuswahl, DProzess, SpSteuerelement, Mengentext,

    // Wahl mehrerer Einträge
    Mehrfachauswahl,

    // Zahlenreihe (ein Wert je Zeile einer Reihe)
    Zahlenreihe, ZAHLENREIHE, Reihe, DoubleSequence, CsDoubleArray, DynamischeZeilen, MonatstabelleC,

    // Datum
    Datum,
}

/// <summary>Die Wertart hinter den Schreibweisen von <see cref="KiParameterTyp"/>.</summary>
internal enum KiWertart
{
    Text,
    Ganzzahl,
    Kommazahl,
    Wahrheitswert,
    Auswahl,
    Mehrfachauswahl,
    Zahlenreihe,
    Datum,
}

/// <summary>Ordnet jede Schreibweise der Eingabeart ihrer Wertart zu.</summary>
internal static class KiParameterArten
{
    /// <summary>Die Wertart einer Eingabeart.</summary>
    public static KiWertart Art(this KiParameterTyp typ) => typ switch
    {
        KiParameterTyp.Ganzzahl or KiParameterTyp.GanzeZahl or KiParameterTyp.Int or KiParameterTyp.ZahlGanz
            or KiParameterTyp.TvGanzzahl or KiParameterTyp.Sonderzahl => KiWertart.Ganzzahl,

        KiParameterTyp.Zahl or KiParameterTyp.Dezimal or KiParameterTyp.Dezimalzahl or KiParameterTyp.DDouble
            or KiParameterTyp.Double or KiParameterTyp.Fliesskommazahl or KiParameterTyp.Gleitkommazahl
            or KiParameterTyp.KOMMAZAHL or KiParameterTyp.Kommazahl or KiParameterTyp.ZahlDezimalstellig
            or KiParameterTyp.TvZahl or KiParameterTyp.Wert or KiParameterTyp.Physikalisch
            or KiParameterTyp.DZeit => KiWertart.Kommazahl,

        KiParameterTyp.Wahrheitswert or KiParameterTyp.Ja_Nein or KiParameterTyp.Ja_nein or KiParameterTyp.JANEIN
            or KiParameterTyp.Ja or KiParameterTyp.Bool or KiParameterTyp.Boolean or KiParameterTyp.Boolesch
            or KiParameterTyp.BBoolean or KiParameterTyp.Logisch or KiParameterTyp.Wahr
            or KiParameterTyp.Ankreuzfeld or KiParameterTyp.Kreuz or KiParameterTyp.Schalter
            or KiParameterTyp.SaCheck => KiWertart.Wahrheitswert,

        KiParameterTyp.Auswahl or KiParameterTyp.Auswahlliste or KiParameterTyp.Listenauswahl
            or KiParameterTyp.Einfachwahl or KiParameterTyp.Choice or KiParameterTyp.Katalog
            or KiParameterTyp.Liste or KiParameterTyp.Werteliste or KiParameterTyp.Aufzaehlung
            or KiParameterTyp.REFERENZ or KiParameterTyp.EtCarrier or KiParameterTyp.ZeichenkettenAuswahl
            or KiParameterTyp.DProzess or KiParameterTyp.SpSteuerelement
            or KiParameterTyp.Mengentext => KiWertart.Auswahl,

        KiParameterTyp.Mehrfachauswahl => KiWertart.Mehrfachauswahl,

        KiParameterTyp.Zahlenreihe or KiParameterTyp.ZAHLENREIHE or KiParameterTyp.Reihe
            or KiParameterTyp.DoubleSequence or KiParameterTyp.CsDoubleArray or KiParameterTyp.DynamischeZeilen
            or KiParameterTyp.MonatstabelleC => KiWertart.Zahlenreihe,

        KiParameterTyp.Datum => KiWertart.Datum,

        // Text, TEXT, String, DString, Zeichen, Zeichenfolge, Zeichenkette, Wort, TvText, Mehrzeiler,
        // Textzahl, Zahlenreihenbezug und Bild
        _ => KiWertart.Text,
    };

    /// <summary>Ob das Feld zwischen vorgegebenen Einträgen wählt (einen oder mehrere).</summary>
    public static bool IstWahl(this KiParameterTyp typ) =>
        typ.Art() is KiWertart.Auswahl or KiWertart.Mehrfachauswahl;
}
