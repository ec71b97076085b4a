namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Feld, das beim Zuordnen verglichen wird.
    /// </summary>
    public sealed class Zuordnungsfeld
    {
        /// <summary>
        /// A tolerance of 0 means the values must be equal.
        /// </summary>
        public Zuordnungsfeld(string spalte, ZuordnungsVergleich vergleich, double toleranz = 0)
        {
            Spalte = spalte;
            Vergleich = vergleich;
            Toleranz = toleranz;
        }

        public string Spalte { get; }

        public ZuordnungsVergleich Vergleich { get; }

        /// <summary>Zulässige Abweichung beim Vergleich.</summary>
        public double Toleranz { get; }
    }

    /// <summary>
    /// Vergleichsregel für das Umbenennen: Katalogtabelle, Abfragen zum Lesen und Umbenennen
    /// sowie die verglichenen Felder.
    /// </summary>
    public sealed class Zuordnungsregel
    {
        public Zuordnungsregel(string tabelle, string sqlLesen, string sqlUmbenennen, params Zuordnungsfeld[] felder)
        {
            // Only tables ending in _STAMM are accepted, with an ordinal, case-sensitive check;
            // anything else throws at construction.
            if (string.IsNullOrEmpty(tabelle) || !tabelle.EndsWith("_STAMM", StringComparison.Ordinal))
            {
                throw new ArgumentException("Nur eine Katalogtabelle (*_STAMM) wird umbenannt.", nameof(tabelle));
            }

            Tabelle = tabelle;
            SqlLesen = sqlLesen;
            SqlUmbenennen = sqlUmbenennen;
            // Null fields become an empty list, so Felder is never null.
            Felder = felder ?? new Zuordnungsfeld[0];
        }

        public string Tabelle { get; }

        public string SqlLesen { get; }

        public string SqlUmbenennen { get; }

        public IReadOnlyList<Zuordnungsfeld> Felder { get; }
    }

    /// <summary>
    /// Ein Datensatz des Vorschlags zum Umbenennen: bisheriger Name, vorgeschlagener Name
    /// und die Werte des Datensatzes.
    /// </summary>
    public sealed class Zuordnungsposten
    {
        public string AlterName;

        public string NeuerName;

        /// <summary>
        /// Column names are matched without regard to case.
        /// </summary>
        public IDictionary<string, object> Werte = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object Tag;
    }

    /// <summary>
    /// Ergebnis der Suche nach einem Datensatz an Hand seines Bezeichners: die gefundenen Schlüssel,
    /// ob der Bezeichner mehrere Sätze trifft, und der zugehörige Posten.
    /// </summary>
    public sealed class Bezeichnungstreffer
    {
        /// <summary>Der eindeutige Schlüssel; <c>0</c>, wenn das Wort mehrere Sätze trägt.</summary>
        public int Id => !Uneindeutig && Ids.Count == 1 ? Ids[0] : 0;

        public List<int> Ids = new List<int>();

        public bool Uneindeutig;

        public Zuordnungsposten Posten;
    }
}
