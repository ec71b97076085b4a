namespace WindowsFormsApplication1;

/// <summary>
/// Die Eingänge des Gebäudemodells für eine Zone: die RC-Ersatzparameter, die Stundenreihen von
/// Klima, Lasten, Lüftung und Sollwerten und die Leitwerte und Flächen, nach denen die
/// <see cref="GebaeudeBilanz"/> die Verluste aufteilt. Reihen haben 8760 Stunden.
/// </summary>
internal sealed class GebaeudeModellEingang
{
    /// <summary>Die RC-Ersatzparameter der Zone.</summary>
    internal ErsatzparameterRC Parameter { get; init; } = new();

    /// <summary>Die Zone, aus der der Eingang gebaut ist; <c>null</c> für das ganze Gebäude.</summary>
    internal GebaeudeZonensatz? Zone { get; init; }

    /// <summary>Die Bauteile der Zone.</summary>
    internal IReadOnlyList<BauteilEingang>? Bauteile { get; init; }

    /// <summary>Ob die Zone beheizt ist.</summary>
    internal bool IstBeheizt { get; init; } = true;

    /// <summary>Ob der Eingang zu einem Mehrzonenlauf gehört.</summary>
    internal bool Mehrzonenweg { get; init; }

    /// <summary>Nutzfläche in m².</summary>
    internal double Nutzflaeche_M2 { get; init; }

    /// <summary>Geführte Flächen, wenn keine Bauteile vorliegen, in m².</summary>
    internal double A_Aussenwand_M2 { get; init; }
    internal double A_Dach_M2 { get; init; }
    internal double A_Grund_M2 { get; init; }
    internal double A_Sonstige_M2 { get; init; }

    /// <summary>UA je Transmissionsart (<see cref="GebaeudeBilanz.Transmissionsart"/>) in W/K.</summary>
    internal double[]? UaJeArt_WK { get; init; }

    /// <summary>Summe der UA-Werte, auf die die Bilanz die Transmission aufteilt, in W/K.</summary>
    internal double UaSummeBilanz_WK { get; init; }

    /// <summary>Je Transmissionsart und Stunde: Σ UA·θ_eq der Bauteile der Art in W.</summary>
    internal double[][]? ThetaEqZaehlerJeArt { get; init; }

    /// <summary>Die Nachbarzonen mit ihrem Leitwert.</summary>
    internal IReadOnlyList<Nachbarglied>? Nachbarglieder { get; init; }

    /// <summary>Leitwert des Luftaustauschs mit Nachbarzonen in W/K.</summary>
    internal double LuftaustauschLeitwert_WK { get; init; }

    /// <summary>Leitwert der Wärmebrücken in W/K.</summary>
    internal double WaermebrueckenLeitwert_WK { get; init; }

    /// <summary>Außentemperatur je Stunde in °C.</summary>
    internal double[]? Aussentemperatur_C { get; init; }

    /// <summary>Innere Gewinne je Stunde in W; <c>null</c>: der feste Wert <see cref="InnereGewinne_W"/>.</summary>
    internal double[]? InnereGewinneReihe_W { get; init; }

    /// <summary>Feste innere Gewinne in W.</summary>
    internal double InnereGewinne_W { get; init; }

    /// <summary>Der Anteil der Personen an den inneren Gewinnen je Stunde in W.</summary>
    internal double[]? PersonenReihe_W { get; init; }

    /// <summary>Solare Gewinne je Orientierung (<see cref="GebaeudeBilanz.Orientierung"/>) und Stunde in W.</summary>
    internal double[][]? SolarJeOrientierung_W { get; init; }

    /// <summary>Zusatzleitwert der Lüftung nach Kalender je Stunde in W/K.</summary>
    internal double[]? LueftungZusatzleitwertWK { get; init; }

    /// <summary>Zusatzleitwert der Sommerlüftung in W/K; 0 ohne Sommerlüftung.</summary>
    internal double SommerlueftungZusatzleitwertWK { get; init; }

    /// <summary>Die Sommerlüftung läuft, wenn die Raumluft den Heizsollwert um so viel K übersteigt.</summary>
    internal double SommerlueftungAbstandK { get; init; }

    /// <summary>Heizsollwert je Stunde in °C.</summary>
    internal double[]? Heizsollwert_C { get; init; }

    /// <summary>Kühlsollwert in °C; <c>null</c> ohne Kühlung.</summary>
    internal double? KuehlSollwert_C { get; init; }

    /// <summary>Höchste Heizleistung in W; unendlich ohne Grenze.</summary>
    internal double HeizleistungMax_W { get; init; } = double.PositiveInfinity;

    /// <summary>Höchste Kühlleistung in W; unendlich ohne Grenze.</summary>
    internal double KuehlleistungMax_W { get; init; } = double.PositiveInfinity;

    /// <summary>Nutzungsstunden; <c>null</c>: jede Stunde.</summary>
    internal bool[]? Nutzung { get; init; }

    /// <summary>Innere und solare Gewinne der Stunde in W.</summary>
    internal double GewinnW(int h)
    {
        double g = InnereGewinneReihe_W != null ? InnereGewinneReihe_W[h] : InnereGewinne_W;
        if (SolarJeOrientierung_W != null)
            foreach (double[] o in SolarJeOrientierung_W)
                g += o[h];
        return g;
    }

    /// <summary>
    /// Der Wochentag des ersten Tags des Jahres (0 = Montag … 6 = Sonntag) aus einer
    /// Wochenendmaske je Tag: die Lage, bei der die meisten Tage der Maske auf Samstag und Sonntag
    /// fallen; Feiertage in der Maske stören so nicht. -1 ohne Maske oder ohne ein Wochenende.
    /// </summary>
    internal static int WochentagDesErstenTags(bool[]? wochenende)
    {
        if (wochenende == null || !wochenende.Any(x => x)) return -1;
        int besterTag = -1, besteTreffer = -1;
        for (int tag0 = 0; tag0 < 7; tag0++)
        {
            int treffer = 0;
            for (int d = 0; d < wochenende.Length; d++)
                if (wochenende[d] == ((tag0 + d) % 7 >= 5)) treffer++;
            // Strict comparison keeps the earliest weekday on a tie.
            if (treffer > besteTreffer)
            {
                besteTreffer = treffer;
                besterTag = tag0;
            }
        }
        return besterTag;
    }
}
