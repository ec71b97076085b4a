using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Gesamtbefund zur Brauchbarkeit eines Aufbaus.</summary>
    public sealed record Ungeeignetbefund(
        Ungeeignetgrund Code,
        int? Schicht,
        string Text)
    {
        /// <summary>Platzhalter für den geeigneten Aufbau.</summary>
        public static readonly Ungeeignetbefund Geeignet = new(Ungeeignetgrund.Keiner, null, null);

        /// <summary>Wahr, wenn ein anderer Grund als Keiner vorliegt.</summary>
        public bool Ungeeignet => Code != Ungeeignetgrund.Keiner;
    }

    /// <summary>Ein Prüfbefund zu einem Katalogeintrag.</summary>
    public sealed record Katalogpruefsatz(
        Katalogsatzart Art,
        int Id,
        string Name,
        Pruefampel Ampel,
        string Text);

    /// <summary>Eine Prüfregel mit ihren Treffern.</summary>
    public sealed record Katalogpruefregel(
        string Code,
        Katalogsatzart Bereich,
        string Titel,
        int Treffer,
        int Grundmenge,
        Pruefampel Ampel,
        IReadOnlyList<Katalogpruefsatz> Saetze);

    /// <summary>Ergebnis einer Katalogprüfung.</summary>
    public sealed record Katalogpruefergebnis(
        IReadOnlyList<Katalogpruefregel> Regeln,
        int Baustoffe,
        int Aufbauten,
        int Schichten)
    {
        /// <summary>Gezählte Gründe für ungeeignete Aufbauten.</summary>
        public IReadOnlyDictionary<string, int> GruendeUngeeignet { get; init; } = new Dictionary<string, int>();

        /// <summary>Zahl der Prüfregeln mit roter Ampel.</summary>
        public int Fehler => Regeln.Count(r => r.Ampel == Pruefampel.Rot);

        /// <summary>Zahl der Prüfregeln mit gelber Ampel.</summary>
        public int Hinweise => Regeln.Count(r => r.Ampel == Pruefampel.Gelb);

        /// <summary>Prüfsätze eines Katalogeintrags in Regelreihenfolge, ohne reine Listenregeln.</summary>
        public IReadOnlyList<(Katalogpruefregel Regel, Katalogpruefsatz Satz)> AmSatz(Katalogsatzart art, int id) =>
            Regeln.SelectMany(r => r.Saetze.Where(s => s.Art == art && s.Id == id)
                                  .Select(s => (Regel: r, Satz: s)))
                  .Where(x => !Bauteilkatalogpruefung.NUR_LISTE.Contains(x.Regel.Code))
                  .ToList();
    }
}
