/*
 * Builds and runs schema step 215, which adds preheating columns to existing tables: seven
 * settings columns in Tab_Einstellungen, one preheat-hours column in each of the two zone tables,
 * and the same eighteen result columns in both result tables. Each column definition is built once
 * from the check-constraint helpers into static tuple lists, and SPALTEN joins them. Vollstaendig
 * and Ausfuehren both iterate SPALTEN, and Ausfuehren turns each missing entry into an ALTER TABLE
 * through Anlegen. Ausfuehren first requires the five tables of earlier steps, then adds all
 * missing columns inside one transaction. The converter pairs map stored text to enums, where NULL
 * or unknown text reads as the first value of each range and the first value is written back as
 * NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 215 - Bedarfsorientierte Vorheizzeiten.
    ///
    /// Der Schritt legt nur SPALTEN <b>an</b>, er benennt nie um, aendert keinen Typ
    /// und loescht nichts; anlegen = leere Spalte ohne Default.
    ///
    /// Wertebereiche je Spalte (leer = erster Wert):
    /// - <c>Aufheiz_Verfahren</c>: RAMPE | VORGABE | BERECHNET
    /// - <c>Aufheiz_Vorheizzeit_H</c>: ganze Stunden 1..47
    /// - <c>Aufheiz_Toleranz_Art</c>: PROZENT | KW
    /// - <c>Aufheiz_Toleranz</c>: REAL &gt;= 0
    /// - <c>Aufheiz_Regelgenauigkeit_K</c>: REAL &gt; 0 und &lt;= 5,0 K
    /// - <c>Aufheiz_Geltung</c>: GEBAEUDE | ZONE
    /// - <c>Aufheiz_Heizkreis_Einbeziehen</c>: INTEGER 0/1
    ///
    /// ZONE: nur <c>Vorheizzeit_H</c> in BEIDEN Zoneneinstellungstabellen
    /// (<c>Tab_Zone</c> und <c>Tab_Zone_STAMM</c>).
    ///
    /// ERGEBNIS - ZWEI Tabellen mit denselben Spalten: Gebaeudeblock
    /// <c>Tab_ErgebnisGebaeude</c> und Zonenblock <c>Tab_ErgebnisZone</c>.
    /// Vorheizzeit 0..47 statt 1..47, Tageszaehler 0..365.
    /// </summary>
    public static class VorheizenSchema
    {
        /// <summary>
        /// Within this class the step number only appears in the error text of Ausfuehren, via Nr.
        /// </summary>
        public const int SCHRITT = 215;

        /// <summary>
        /// These five tables are only checked as prerequisites by Ausfuehren; this step never
        /// creates them.
        /// </summary>
        public const string TAB_EINSTELLUNGEN = "Tab_Einstellungen";
        public const string TAB_ZONE = "Tab_Zone";
        public const string TAB_ZONE_STAMM = "Tab_Zone_STAMM";
        public const string TAB_ERGEBNIS_GEBAEUDE = "Tab_ErgebnisGebaeude";
        public const string TAB_ERGEBNIS_ZONE = "Tab_ErgebnisZone";

        /// <summary>
        /// SPALTE_ERG_VERFAHREN has the same name in the result tables but a narrower range without
        /// RAMPE.
        /// </summary>
        public const string SPALTE_VERFAHREN = "Aufheiz_Verfahren";
        public const string SPALTE_VORHEIZZEIT = "Aufheiz_Vorheizzeit_H";
        public const string SPALTE_TOLERANZ_ART = "Aufheiz_Toleranz_Art";
        public const string SPALTE_TOLERANZ = "Aufheiz_Toleranz";
        public const string SPALTE_REGELGENAUIGKEIT = "Aufheiz_Regelgenauigkeit_K";
        public const string SPALTE_GELTUNG = "Aufheiz_Geltung";
        public const string SPALTE_HEIZKREIS = "Aufheiz_Heizkreis_Einbeziehen";
        /// <summary>
        /// Shares its name with SPALTE_ERG_VORHEIZZEIT, but the zone tables allow 1..47 while the
        /// result tables allow 0..47.
        /// </summary>
        public const string SPALTE_ZONE_VORHEIZZEIT = "Vorheizzeit_H";

        /// <summary>
        /// The converters compare these values exactly, so text such as "vorgabe" in lower case
        /// reads as Sollwertrampe.
        /// </summary>
        public const string VERFAHREN_RAMPE = "RAMPE";
        public const string VERFAHREN_VORGABE = "VORGABE";
        public const string VERFAHREN_BERECHNET = "BERECHNET";
        public const string TOLERANZ_PROZENT = "PROZENT";
        public const string TOLERANZ_KW = "KW";
        public const string GELTUNG_GEBAEUDE = "GEBAEUDE";
        public const string GELTUNG_ZONE = "ZONE";

        /// <summary>
        /// Bounds for the settings and zone columns; the result column reuses the maximum but
        /// lowers the minimum to 0.
        /// </summary>
        public const int VORHEIZZEIT_MIN_H = 1;
        public const int VORHEIZZEIT_MAX_H = 47;
        /// <summary>
        /// Zahl writes this value into the CHECK as "5"; the upper bound is inclusive and zero
        /// itself is rejected.
        /// </summary>
        public const double REGELGENAUIGKEIT_MAX_K = 5.0;

        /// <summary>Wertebereiche der Einstellungen.</summary>
        public static readonly IReadOnlyList<string> VERFAHREN = new[]
        {
            VERFAHREN_RAMPE, VERFAHREN_VORGABE, VERFAHREN_BERECHNET,
        };

        public static readonly IReadOnlyList<string> TOLERANZARTEN = new[]
        {
            TOLERANZ_PROZENT, TOLERANZ_KW,
        };

        public static readonly IReadOnlyList<string> GELTUNGEN = new[]
        {
            GELTUNG_GEBAEUDE, GELTUNG_ZONE,
        };

        /// <summary>
        /// Static readonly initializers run in textual order, so VERFAHREN, TOLERANZARTEN and
        /// GELTUNGEN must stay above this list; moved below it, they would still be null here and
        /// the type initializer would throw. The precision entry, for example, becomes REAL CHECK
        /// ("Aufheiz_Regelgenauigkeit_K" IS NULL OR ("Aufheiz_Regelgenauigkeit_K" &gt; 0 AND
        /// "Aufheiz_Regelgenauigkeit_K" &lt;= 5)).
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Definition)>
            SPALTEN_EINSTELLUNG = new[]
            {
                (TAB_EINSTELLUNGEN, SPALTE_VERFAHREN, Text(SPALTE_VERFAHREN, VERFAHREN)),
                (TAB_EINSTELLUNGEN, SPALTE_VORHEIZZEIT, Ganz(SPALTE_VORHEIZZEIT, VORHEIZZEIT_MIN_H,
                    VORHEIZZEIT_MAX_H)),
                (TAB_EINSTELLUNGEN, SPALTE_TOLERANZ_ART, Text(SPALTE_TOLERANZ_ART, TOLERANZARTEN)),
                (TAB_EINSTELLUNGEN, SPALTE_TOLERANZ, NichtNegativ(SPALTE_TOLERANZ)),
                (TAB_EINSTELLUNGEN, SPALTE_REGELGENAUIGKEIT,
                    "REAL CHECK (" + Q(SPALTE_REGELGENAUIGKEIT) + " IS NULL OR (" + Q(SPALTE_REGELGENAUIGKEIT)
                    + " > 0 AND " + Q(SPALTE_REGELGENAUIGKEIT) + " <= " + Zahl(REGELGENAUIGKEIT_MAX_K) + "))"),
                (TAB_EINSTELLUNGEN, SPALTE_GELTUNG, Text(SPALTE_GELTUNG, GELTUNGEN)),
                (TAB_EINSTELLUNGEN, SPALTE_HEIZKREIS,
                    "INTEGER CHECK (" + Q(SPALTE_HEIZKREIS) + " IS NULL OR " + Q(SPALTE_HEIZKREIS) + " IN (0,1))"),
            };

        /// <summary>
        /// Two entries with identical definitions, one per zone table, so Ausfuehren adds the
        /// column to whichever of the two still lacks it.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Definition)>
            SPALTEN_ZONE = new[]
            {
                (TAB_ZONE, SPALTE_ZONE_VORHEIZZEIT, Ganz(SPALTE_ZONE_VORHEIZZEIT, VORHEIZZEIT_MIN_H,
                    VORHEIZZEIT_MAX_H)),
                (TAB_ZONE_STAMM, SPALTE_ZONE_VORHEIZZEIT, Ganz(SPALTE_ZONE_VORHEIZZEIT, VORHEIZZEIT_MIN_H,
                    VORHEIZZEIT_MAX_H)),
            };

        /// <summary>Die achtzehn Ergebnisspalten, je einmal fuer Gebaeude und Zone.</summary>
        public static readonly IReadOnlyList<(string Spalte, string Definition)> ERGEBNISSPALTEN = new[]
        {
            (SPALTE_ERG_VERFAHREN, Text(SPALTE_ERG_VERFAHREN, new[] { VERFAHREN_VORGABE, VERFAHREN_BERECHNET })),
            (SPALTE_ERG_VORHEIZZEIT, Ganz(SPALTE_ERG_VORHEIZZEIT, 0, VORHEIZZEIT_MAX_H)),
            (SPALTE_ERG_BEDARF_MAX, GanzNichtNegativ(SPALTE_ERG_BEDARF_MAX)),
            (SPALTE_ERG_BEZUG, NichtNegativ(SPALTE_ERG_BEZUG)),
            (SPALTE_ERG_DECKEL, NichtNegativ(SPALTE_ERG_DECKEL)),
            (SPALTE_ERG_LEISTUNG, NichtNegativ(SPALTE_ERG_LEISTUNG)),
            (SPALTE_ERG_SPRUNG_VORLAUF, "REAL"), // vorzeichenbehaftet
            (SPALTE_ERG_SPRUNG_LAUF, "REAL"), // vorzeichenbehaftet
            (SPALTE_ERG_TAGE_VERFEHLT, Ganz(SPALTE_ERG_TAGE_VERFEHLT, 0, 365)),
            (SPALTE_ERG_TAGE_UEBER, Ganz(SPALTE_ERG_TAGE_UEBER, 0, 365)),
            (SPALTE_ERG_UNTERSCHREITUNG_MAX, NichtNegativ(SPALTE_ERG_UNTERSCHREITUNG_MAX)),
            (SPALTE_ERG_UNTERSCHREITUNG_H, GanzNichtNegativ(SPALTE_ERG_UNTERSCHREITUNG_H)),
            (SPALTE_ERG_DECKELSTUNDEN, GanzNichtNegativ(SPALTE_ERG_DECKELSTUNDEN)),
            (SPALTE_ERG_FLOORSTUNDEN, GanzNichtNegativ(SPALTE_ERG_FLOORSTUNDEN)),
            (SPALTE_ERG_NAECHTE, GanzNichtNegativ(SPALTE_ERG_NAECHTE)),
            (SPALTE_ERG_UNERREICHBAR, Ganz(SPALTE_ERG_UNERREICHBAR, 0, 365)),
            (SPALTE_ERG_SPERRZEIT, Ganz(SPALTE_ERG_SPERRZEIT, 0, 365)),
            (SPALTE_ERG_MEHRWAERME, "REAL"),
        };

        // --- Spalten je Tabelle ----------------------------------------------------------

        public const string SPALTE_ERG_VERFAHREN = "Aufheiz_Verfahren";
        /// <summary>
        /// Being const, these names are compile-time values, which is why ERGEBNISSPALTEN above can
        /// use them; static readonly fields declared here would still be null when that list is
        /// built.
        /// </summary>
        public const string SPALTE_ERG_VORHEIZZEIT = "Vorheizzeit_H";
        public const string SPALTE_ERG_BEDARF_MAX = "Vorheizzeit_Bedarf_Max_H";
        public const string SPALTE_ERG_BEZUG = "Vorheiz_Bezug_Kw";
        public const string SPALTE_ERG_DECKEL = "Vorheiz_Deckel_Kw";
        public const string SPALTE_ERG_LEISTUNG = "Vorheiz_Leistung_Kw";
        public const string SPALTE_ERG_SPRUNG_VORLAUF = "Vorheiz_Sprung_Vorlauf_Max_Kw";
        public const string SPALTE_ERG_SPRUNG_LAUF = "Vorheiz_Sprung_Lauf_Max_Kw";
        public const string SPALTE_ERG_TAGE_VERFEHLT = "Vorheiz_Tage_Verfehlt";
        public const string SPALTE_ERG_TAGE_UEBER = "Vorheiz_Tage_Ueber_Vorheizzeit";
        public const string SPALTE_ERG_UNTERSCHREITUNG_MAX = "Vorheiz_Unterschreitung_Max_K";
        public const string SPALTE_ERG_UNTERSCHREITUNG_H = "Vorheiz_Unterschreitung_H";
        public const string SPALTE_ERG_DECKELSTUNDEN = "Vorheiz_Deckelstunden_H";
        public const string SPALTE_ERG_FLOORSTUNDEN = "Vorheiz_Floorstunden_H";
        public const string SPALTE_ERG_NAECHTE = "Vorheiz_Naechte_Ohne_Absenkung";
        public const string SPALTE_ERG_UNERREICHBAR = "Vorheiz_Unerreichbar_Tage";
        public const string SPALTE_ERG_SPERRZEIT = "Vorheiz_Sperrzeit_Tage";
        public const string SPALTE_ERG_MEHRWAERME = "Vorheiz_Mehrwaerme_Mwh";

        /// <summary>
        /// Die Ergebnisspalten im Gebaeudeblock und im Zonenblock.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Definition)>
            SPALTEN_ERGEBNIS = ERGEBNISSPALTEN
                .Select(s => (Tabelle: TAB_ERGEBNIS_GEBAEUDE, Spalte: s.Spalte, Definition: s.Definition))
                .Concat(ERGEBNISSPALTEN
                    .Select(s => (Tabelle: TAB_ERGEBNIS_ZONE, Spalte: s.Spalte, Definition: s.Definition)))
                .ToArray();

        /// <summary>Spaltenzahl der Ergebnistabellen: Gebaeude 63, Zone 53.</summary>
        public const int SPALTENZAHL_ERGEBNIS_GEBAEUDE = 63;
        public const int SPALTENZAHL_ERGEBNIS_ZONE = 53;

        /// <summary>
        /// Quotes an identifier without escaping it, so a name passed here must not itself contain
        /// a double quote.
        /// </summary>
        static string Q(string s)
        {
            return "\"" + s + "\"";
        }

        /// <summary>
        /// Example: { "PROZENT", "KW" } becomes 'PROZENT','KW'.
        /// </summary>
        static string Liste(IEnumerable<string> werte)
        {
            return string.Join(",", werte.Select(w => "'" + w + "'"));
        }

        /// <summary>
        /// Every helper lets NULL pass the check, so a column added without a default still accepts
        /// the existing rows; Text("Aufheiz_Geltung", GELTUNGEN) yields TEXT CHECK
        /// ("Aufheiz_Geltung" IS NULL OR "Aufheiz_Geltung" IN ('GEBAEUDE','ZONE')).
        /// </summary>
        static string Text(string s, IEnumerable<string> werte)
        {
            return "TEXT CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " IN (" + Liste(werte) + "))";
        }

        /// <summary>
        /// BETWEEN includes both ends; Ganz("Vorheizzeit_H", 1, 47) yields INTEGER CHECK
        /// ("Vorheizzeit_H" IS NULL OR "Vorheizzeit_H" BETWEEN 1 AND 47).
        /// </summary>
        static string Ganz(string s, int von, int bis)
        {
            return "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " BETWEEN " + Zahl(von) + " AND " + Zahl(bis) + ")";
        }

        static string GanzNichtNegativ(string s)
        {
            return "INTEGER CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        }

        static string NichtNegativ(string s)
        {
            return "REAL CHECK (" + Q(s) + " IS NULL OR " + Q(s) + " >= 0)";
        }

        /// <summary>
        /// Int arguments from Ganz widen to double and print without decimals. The invariant
        /// culture keeps a dot as separator under a German culture, so 2.5 prints as "2.5" and not
        /// "2,5".
        /// </summary>
        static string Zahl(double d)
        {
            return d.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Alle Spalten von Einstellung, Zone und Ergebnis.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Definition)> SPALTEN =
            SPALTEN_EINSTELLUNG
                .Concat(SPALTEN_ZONE)
                .Concat(SPALTEN_ERGEBNIS)
                .ToArray();

		/// <summary>Die Tabellen, die ein frueherer Schritt angelegt hat.</summary>
		public static IReadOnlyList<string> Voraussetzungen()
		{
			// Each call returns a new array; Ausfuehren checks the tables in this order and
			// reports the first one missing.
			return new[]
			{
				TAB_EINSTELLUNGEN, TAB_ZONE, TAB_ZONE_STAMM, TAB_ERGEBNIS_GEBAEUDE,
				TAB_ERGEBNIS_ZONE,
			};
		}

		// --- Ausfuehrung -----------------------------------------------------------------

		public static string Anlegen((string Tabelle, string Spalte, string Definition) s)
		{
			// Example: ALTER TABLE "Tab_Zone" ADD COLUMN "Vorheizzeit_H" INTEGER CHECK (...).
			// There is no DEFAULT clause, so existing rows get NULL, which the converters read as
			// the first value of each range.
			return "ALTER TABLE " + Q(s.Tabelle) + " ADD COLUMN " + Q(s.Spalte) + " " + s.Definition;
		}

    /// <summary>Alle Spalten vorhanden?</summary>
    public static bool Vollstaendig()
		{
			// True only when all 45 entries exist (7 settings, 2 zone, 2 x 18 result); each entry
			// costs its own SpalteVorhanden call.
			return SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
		}

		/// <summary>
		/// Zeilen, deren Verfahren gesetzt ist und von RAMPE abweicht.
		/// </summary>
		public static int ZeilenMitVerfahren()
		{
			// The column is checked first, so a database before this step returns 0 instead of
			// failing on an unknown column.
			if (!DataRepository.SpalteVorhanden(TAB_EINSTELLUNGEN, SPALTE_VERFAHREN))
			{
				return 0;
			}
			// NULL rows are excluded because NULL means RAMPE, and explicit 'RAMPE' rows are
			// excluded as well, so both forms of the default count as no method set.
			object n = DataRepository.ExecuteScalar(
				"SELECT COUNT(*) FROM " + Q(TAB_EINSTELLUNGEN) + " WHERE " + Q(SPALTE_VERFAHREN)
				+ " IS NOT NULL AND " + Q(SPALTE_VERFAHREN) + " <> 'RAMPE'", Array.Empty<DbParam>());
			// A null or DBNull result counts as 0; Convert.ToInt32 accepts whichever boxed numeric
			// type the scalar comes back as.
			return n == null || n == DBNull.Value ? 0 : Convert.ToInt32(n, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Legt die fehlenden Spalten in einem Vorgang an, ohne Bestandsdaten zu aendern;
		/// ein Fehler rollt den Vorgang zurueck und wird weitergereicht.
		/// </summary>
		public static int Ausfuehren(IList<string> bericht)
		{
			// The tables are checked before any column query, so a missing table is reported by
			// name and not as a failed ALTER TABLE.
			foreach (string t in Voraussetzungen())
			{
				if (!DataRepository.TabelleVorhanden(t))
				{
					throw new InvalidOperationException(
						"Schemaschritt " + Nr + ": Die Tabelle " + t + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
				}
			}

			// ToList fixes the missing set before the transaction starts; a lazy query would be
			// re-run by later reads after the columns exist. A fresh database yields 45 entries,
			// and a rerun yields 0.
			List<(string Tabelle, string Spalte, string Definition)> neue = SPALTEN
				.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
			// On a rerun nothing is opened or changed, and the method only reports and returns 0.
			if (neue.Count == 0)
			{
				if (bericht != null)
				{
					bericht.Add("steht bereits - Vorheizen (Einstellung, Zone, Ergebnis); nichts zu tun");
				}
				return 0;
			}

			// Report lines are collected here and copied into bericht only after Commit, so a
			// rolled-back run leaves bericht unchanged.
			var angelegt = new List<string>();
			using (DbVorgang v = DataRepository.Vorgang())
			{
				try
				{
					foreach ((string Tabelle, string Spalte, string Definition) s in neue)
					{
						v.Ausfuehren(Anlegen(s), Array.Empty<DbParam>());
						angelegt.Add(s.Tabelle + "." + s.Spalte + " angelegt (leer)");
					}
					// Commit runs only after every ALTER TABLE has succeeded, so the columns are
					// added together or not at all.
					v.Commit();
				}
				catch
				{
					// After the rollback, throw; rethrows the original exception with its stack
					// trace to the caller.
					v.Rollback();
					throw;
				}
			}
			if (bericht != null)
			{
				foreach (string a in angelegt)
				{
					bericht.Add(a);
				}
				// This summary line always comes after the per-column lines.
				bericht.Add("KEIN DML an Bestandsdaten, der Referenzlauf bleibt byte-gleich");
			}
			// Equals the number of per-column lines just added to bericht.
			return neue.Count;
		}

		// --- C#-Werte --------------------------------------------------------------------

		public static Aufheizverfahren VerfahrenAus(string wert)
		{
			// The string switch compares exactly; null, "RAMPE" and any unknown text all fall
			// through to Sollwertrampe.
			switch (wert)
			{
				case VERFAHREN_VORGABE:
					return Aufheizverfahren.Vorgabe;
				case VERFAHREN_BERECHNET:
					return Aufheizverfahren.Berechnet;
				default:
					return Aufheizverfahren.Sollwertrampe;
			}
		}

		/// <summary>
		/// Inverse of VerfahrenAus: Sollwertrampe is written as null, so null reads as
		/// Sollwertrampe and writes back as null, and the stored column never needs 'RAMPE'.
		/// </summary>
		public static string VerfahrenWert(Aufheizverfahren v)
		{
			switch (v)
			{
				case Aufheizverfahren.Vorgabe:
					return VERFAHREN_VORGABE;
				case Aufheizverfahren.Berechnet:
					return VERFAHREN_BERECHNET;
				default:
					return null;
			}
		}

		public static Vorheiztoleranzart ToleranzartAus(string wert)
		{
			// Anything other than exactly "KW", including null, reads as Prozent.
			return wert == TOLERANZ_KW ? Vorheiztoleranzart.Kilowatt : Vorheiztoleranzart.Prozent;
		}

		public static string ToleranzartWert(Vorheiztoleranzart a)
		{
			// Prozent is written as null, matching the empty-means-first-value rule of the column.
			return a == Vorheiztoleranzart.Kilowatt ? TOLERANZ_KW : null;
		}

		public static Vorheizgeltung GeltungAus(string wert)
		{
			// Anything other than exactly "ZONE", including null, reads as Gebaeude.
			return wert == GELTUNG_ZONE ? Vorheizgeltung.Zone : Vorheizgeltung.Gebaeude;
		}

		public static string GeltungWert(Vorheizgeltung g)
		{
			// Gebaeude is written as null; only Zone is stored as text.
			return g == Vorheizgeltung.Zone ? GELTUNG_ZONE : null;
		}

		/// <summary>
		/// The step number as invariant-culture text for the error message in Ausfuehren.
		/// </summary>
		static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }
	}
}
