namespace WindowsFormsApplication1;

/// <summary>
/// Der Kühlkreis einer Zone im Zonenlauf, wie der Heizkreis mit <see cref="Heizkurve"/>: die Nennkennwerte der
/// Kälteübergabe, die Vorlaufgrenze und, bei eingeschalteter Kühlkurve, ihr Fußpunkt, ihr Raumeinfluss und ihre
/// Auslegungsaußentemperatur.
/// </summary>
internal sealed record Kuehlkreisvorgabe(Uebergabekennwerte Uebergabe, double? VorlaufgrenzeC, double? FusspunktC,
    double RaumeinflussKK, double AuslegungAussenC)
{
    /// <summary>
    /// Der Kühlkreis, wenn die Kühlung und die Kälteübergabe eingeschaltet sind und ihre Art einen Kreis rechnet;
    /// sonst <c>null</c>. Art, Exponent und Nennleistung nimmt die Zone vor dem Gebäude (ohne Nennleistung die
    /// Kühlleistungsgrenze), Auslegung Vorlauf/Rücklauf das Gebäude oder die Vorgabe der Art
    /// (<see cref="Waermeuebergabevorgaben"/>), die Auslegungsraumtemperatur sonst der Kühlsollwert. Die
    /// Auslegungsaußentemperatur der Kurve nach ihrem Weg: die wärmste Stunde des Klimajahrs, das wärmste
    /// Tagesmittel oder die Eingabe. Ohne Fußpunkt gilt der Auslegungsrücklauf.
    /// </summary>
    internal static Kuehlkreisvorgabe? Bauen(ProjektGebaeudeModel g, Zoneneingaben? ein, double[] aussen)
    {
        string art = ein?.KuehlUebergabeArt ?? g.Kuehl_Uebergabe_Art;
        if (!(ein?.KuehlungAktiv ?? g.Kuehlung_Aktiv) || (ein?.KuehlSollwert ?? g.Kuehl_Sollwert) is not double soll
            || !g.Kuehluebergabe_Aktiv || !Waermeuebergabevorgaben.KuehlArtRechnet(art) || aussen.Length == 0) return null;
        double nenn = ((ein?.KuehlUebergabeLeistungNennKw ?? g.Kuehl_Uebergabe_Leistung_Nenn ?? ein?.KuehlleistungMaxKw ?? g.Kuehlleistung_Max) ?? 0) * 1000.0;
        var k = new Uebergabekennwerte(nenn > 0 ? nenn : double.PositiveInfinity,
            ein?.KuehlUebergabeExponent ?? g.Kuehl_Uebergabe_Exponent ?? Waermeuebergabevorgaben.KuehlExponent(art)!.Value,
            g.Kuehl_Auslegung_Vorlauf ?? Waermeuebergabevorgaben.KuehlVorlauf(art)!.Value,
            g.Kuehl_Auslegung_Ruecklauf ?? Waermeuebergabevorgaben.KuehlRuecklauf(art)!.Value,
            g.Kuehl_Auslegung_Raumtemperatur ?? soll);
        double auslegungAussen = g.Kuehlkurve_Auslegung_Weg switch
        {
            2 when g.Kuehlkurve_Auslegung_Aussen is double eingabe => eingabe,
            1 when aussen.Length >= 24 => aussen.Chunk(24).Max(t => t.Average()),
            _ => aussen.Max(),
        };
        return new Kuehlkreisvorgabe(k, g.Kuehl_Vorlaufgrenze, g.Kuehlkurve_Aktiv ? g.Kuehlkurve_Fusspunkt ?? k.AuslegungRuecklaufC : null,
            g.Kuehlkurve_Raumeinfluss ?? 0, auslegungAussen);
    }

    /// <summary>
    /// Der Vorlauf einer Stunde mit Kühlbetrieb: ohne Kurve der Auslegungsvorlauf; mit Kurve vom Fußpunkt (außen so
    /// warm wie die Auslegungsraumtemperatur) nach der Außentemperatur linear bis zum Auslegungsvorlauf (außen
    /// Auslegungsaußentemperatur), jenseits der Enden gehalten, abgesenkt um den Raumeinfluss je K, die der Raum über
    /// dem Kühlsollwert liegt. Nie kälter als die Vorlaufgrenze.
    /// </summary>
    internal double VorlaufC(double aussenC, double raumC, double sollC)
    {
        double vorlauf = Uebergabe.AuslegungVorlaufC;
        if (FusspunktC is double fuss)
        {
            double spanne = AuslegungAussenC - Uebergabe.AuslegungRaumC;
            double q = spanne > 0 ? Math.Clamp((aussenC - Uebergabe.AuslegungRaumC) / spanne, 0, 1) : 1;
            vorlauf = fuss - q * (fuss - Uebergabe.AuslegungVorlaufC) - RaumeinflussKK * Math.Max(raumC - sollC, 0);
        }
        return VorlaufgrenzeC is double grenze ? Math.Max(vorlauf, grenze) : vorlauf;
    }

    /// <summary>Der Rücklauf: Vorlauf plus die Auslegungsspreizung im Verhältnis der gelieferten Kühlleistung zur Nennleistung (höchstens ganz).</summary>
    internal double RuecklaufC(double vorlaufC, double kuehlW) =>
        vorlaufC - Uebergabe.SpreizungNK * (Uebergabe.Unbegrenzt ? 1 : Math.Min(kuehlW / Uebergabe.PhiNW, 1));
}
