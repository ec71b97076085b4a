namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kühlrechnungs-Spalten eines Wärmepumpengeräts; je Spalte null, wenn das Gerät sie nicht führt.
    /// </summary>
    /// <param name="SpreizungAuslegungK">Spreizung im Auslegungspunkt [K].</param>
    /// <param name="SpreizungMaxK">Größte zulässige Spreizung [K].</param>
    /// <param name="SpreizungMinK">Kleinste zulässige Spreizung [K].</param>
    /// <param name="MindestvolumenstromProzent">Mindestvolumenstrom [% des Nennvolumenstroms].</param>
    /// <param name="RuecklaufMax">Höchster Rücklauf [°C].</param>
    /// <param name="RuecklaufBezug">Rücklauf, ab dem abgewertet wird [°C].</param>
    /// <param name="RuecklaufAbwertungProzentJeK">Abwertung der Leistung je Kelvin über dem Bezugsrücklauf [%/K].</param>
    /// <param name="Kaeltemittel">Kältemittel des Geräts.</param>
    internal sealed record Geraetespalten(double? SpreizungAuslegungK, double? SpreizungMaxK, double? SpreizungMinK,
        double? MindestvolumenstromProzent, double? RuecklaufMax, double? RuecklaufBezug,
        double? RuecklaufAbwertungProzentJeK, string Kaeltemittel);
}
