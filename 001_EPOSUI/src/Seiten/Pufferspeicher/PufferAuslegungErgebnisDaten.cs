/*
 * Carries one sizing result as settable properties, with lookups over its zones. The lookups walk
 * Zonen, and each zone's Kriterien, in list order. Collections default to empty arrays, so a fresh
 * or error instance can be queried without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPOS.UI.Seiten.Pufferspeicher;

public sealed class PufferAuslegungErgebnisDaten
{
    public PufferErgebnisZustand Zustand { get; set; }
    public string Grund { get; set; } = "";
    public double SummeL { get; set; }
    public double EmpfehlungL { get; set; }
    public bool UeberListenende { get; set; }
    public bool AnPraxisgrenze { get; set; }
    public string Bemessend { get; set; } = "";
    public string Katalogvorschlag { get; set; } = "";
    public IReadOnlyList<PufferKatalogkandidatDaten> Katalogkandidaten { get; set; } = Array.Empty<PufferKatalogkandidatDaten>();
    public string KandidatenKlassen { get; set; } = "";
    public IReadOnlyList<PufferZoneDaten> Zonen { get; set; } = Array.Empty<PufferZoneDaten>();
    public PufferKennzahlDaten Kennzahlen { get; set; } = new();
    public PufferNachbarstufenDaten Nachbarstufen { get; set; }
    public IReadOnlyList<PufferWarnungDaten> Warnungen { get; set; } = Array.Empty<PufferWarnungDaten>();

    /// <summary>
    /// True when any zone names the identifier as its Bemessend value, using ordinal string
    /// equality; always false when there are no zones.
    /// </summary>
    public bool Bemisst(string kennung) => Zonen.Any(z => z.Bemessend == kennung);

    /// <summary>
    /// Returns the first matching criterion, scanning zones and then their criteria in list order;
    /// null when nothing matches.
    /// </summary>
    public PufferKriteriumDaten Kriterium(string kennung)
    {
        foreach (var zone in Zonen)
            foreach (var kriterium in zone.Kriterien)
                if (kriterium.Kennung == kennung)
                    return kriterium;
        return null;
    }

    /// <summary>
    /// A null reason becomes empty, so Grund never holds null; all other properties keep their
    /// defaults.
    /// </summary>
    public static PufferAuslegungErgebnisDaten MitFehler(string grund) =>
        new() { Zustand = PufferErgebnisZustand.Fehler, Grund = grund ?? "" };
}
