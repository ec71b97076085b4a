namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Schemaschritt fuer die Sommerklimaregion: legt an Tab_Klimaregion_STAMM und
    /// Tab_Klimaregion die Spalten <c>Sommerklimaregion</c> (A, B oder C) und
    /// <c>Sommerklimaregion_Herkunft</c> an.
    /// </summary>
    /// <remarks>
    /// <para><b>Leer = unbestimmt:</b> die Spalten werden leer angelegt, an den
    /// Bestandsdaten wird nichts geaendert, und kein Rechenweg liest diese Spalten.
    /// </para>
    /// </remarks>
    public static class KlimaregionSommerklimaSchema
    {
        public const int SCHRITT = 281;
        public const string TAB_STAMM = "Tab_Klimaregion_STAMM";
        public const string TAB_PROJEKT = "Tab_Klimaregion";
        public const string SPALTE_REGION = "Sommerklimaregion";
        public const string SPALTE_HERKUNFT = "Sommerklimaregion_Herkunft";

        public const string REGION_A = "A";
        public const string REGION_B = "B";
        public const string REGION_C = "C";

        /// <summary>Die zulaessigen Sommerklimaregionen A, B, C.</summary>
        public static readonly IReadOnlyList<string> REGIONEN = new[] { REGION_A, REGION_B, REGION_C };

        /// <summary>Die zulaessigen Herkuenfte, siehe <see cref="DbWerte.HERKUENFTE"/>.</summary>
        public static IReadOnlyList<string> HERKUENFTE => DbWerte.HERKUENFTE;

        /// <summary>Die Spalten, die an jeder Tabelle angelegt werden.</summary>
        public static readonly IReadOnlyList<string> SPALTEN = new[] { SPALTE_REGION, SPALTE_HERKUNFT };

        /// <summary>Tab_Klimaregion_STAMM und Tab_Klimaregion.</summary>
        public static readonly IReadOnlyList<string> TABELLEN = new[] { TAB_STAMM, TAB_PROJEKT };

        /// <summary>
        /// Ist <paramref name="wert"/> eine der drei Sommerklimaregionen <c>A</c>, <c>B</c>
        /// oder <c>C</c>?
        /// </summary>
        public static bool IstRegion(string wert)
        {
            return wert != null && REGIONEN.Contains(wert);
        }

        /// <summary>
        /// Ist <paramref name="wert"/> eine der zulaessigen Herkuenfte der Sommerklimaregion?
        /// </summary>
        public static bool IstHerkunft(string wert)
        {
            return wert != null && HERKUENFTE.Contains(wert);
        }

        private static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        private static string Liste(IEnumerable<string> werte)
        {
            return string.Join(",", werte.Select(w => "'" + w + "'"));
        }

        /// <summary>Nullbar: <c>NULL</c> heisst an beiden Spalten, dass sie noch
        /// nicht gesetzt ist; etwas anderes wird nicht geduldet.</summary>
        public static string Typ(string spalte)
        {
            switch (spalte)
            {
                case SPALTE_REGION:
                    return "TEXT CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte)
                                          + " IN (" + Liste(REGIONEN) + "))";
                case SPALTE_HERKUNFT:
                    return "TEXT CHECK (" + Q(spalte) + " IS NULL OR " + Q(spalte)
                                          + " IN (" + Liste(HERKUENFTE) + "))";
                default:
                    throw new ArgumentException("Unbekannte Spalte der Sommerklimaregion: " + spalte, nameof(spalte));
            }
        }

        public static string Anlegen(string tabelle, string spalte)
        {
            return "ALTER TABLE " + Q(tabelle) + " ADD COLUMN " + Q(spalte) + " " + Typ(spalte);
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            return TABELLEN;
        }

        /// <summary>
        /// Anzahl fehlender Spalten, <c>-1</c> wenn der Vorgaenger nicht gelaufen
        /// ist.
        /// </summary>
        public static int Offen()
        {
            if (TABELLEN.Any(t => !DataRepository.TabelleVorhanden(t)))
            {
                return -1;
            }
            return TABELLEN.Sum(t => SPALTEN.Count(s => !DataRepository.SpalteVorhanden(t, s)));
        }

        public static bool Vollstaendig()
        {
            return Offen() == 0;
        }

        /// <summary>Steht das Schema bereit? Tabelle <b>und</b> Spalten muessen
        /// vorhanden sein.</summary>
        public static bool SpaltenVorhanden(string tabelle)
        {
            return DataRepository.TabelleVorhanden(tabelle) && SPALTEN.All(s => DataRepository.SpalteVorhanden(tabelle, s));
        }

        /// <summary>
        /// <para>Legt die fehlenden Spalten an.</para>
        /// <para>Fehlt eine der Tabellen, ist ein frueherer Schritt nicht gelaufen,
        /// und es wird eine Ausnahme geworfen.</para>
        /// <para><b>Idempotent:</b> vorhandene Spalten werden nicht erneut angelegt, an den
        /// Bestandsdaten wird nichts geaendert. <b>Leer = unbestimmt</b>: kein Rechenweg
        /// liest diese Spalten.</para>
        /// </summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            foreach (string tabelle in TABELLEN)
            {
                if (!DataRepository.TabelleVorhanden(tabelle))
                {
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + tabelle + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
                }
            }

            var fehlend = new List<(string Tabelle, string Spalte)>();
            foreach (string tabelle in TABELLEN)
            {
                foreach (string spalte in SPALTEN)
                {
                    if (!DataRepository.SpalteVorhanden(tabelle, spalte))
                    {
                        fehlend.Add((tabelle, spalte));
                    }
                }
            }
            if (fehlend.Count == 0)
            {
                bericht?.Add("steht bereits - Sommerklimaregion und Herkunft an Tab_Klimaregion(_STAMM); nichts zu tun");
                return 0;
            }

            using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
            {
                try
                {
                    foreach ((string tabelle, string spalte) in fehlend)
                    {
                        v.Ausfuehren(Anlegen(tabelle, spalte), Array.Empty<DbParam>());
                    }
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
            if (bericht != null)
            {
                foreach ((string tabelle, string spalte) in fehlend)
                {
                    bericht.Add(tabelle + "." + spalte + " angelegt (leer)");
                }
                bericht.Add("KEIN DML an Bestandsdaten - leer heisst unbestimmt, kein Rechenweg liest die Spalten");
            }
            return fehlend.Count;
        }

        private static string Nr => SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
