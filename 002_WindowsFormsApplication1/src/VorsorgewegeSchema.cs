using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
	/// <summary>
	/// Die mit den Vorsorgewegen hinzugekommenen Spalten und Tabellen, Schritt 243 des
	/// Schemaschritteverzeichnisses.<br /><br />
	///
	/// Die dreizehn Ergebnisspalten liegen in vier Ergebnistabellen: Waermerestbedarf und Stromrestbedarf
	/// in Tab_ErgebnisEnergiebedarf, die acht Verbrauchsspalten in Tab_ErgebnisBHKW, carrier_id in
	/// Tab_ErgebnisBHKWModul sowie carrier_id und Waermeproduktion in Tab_ErgebnisHeizkesselModul.
	/// Neu angelegt wird zudem Tab_Kraftwerkspark, das Transformationsregister: je Kraftwerksart
	/// Wirkungsgrad, Emissionsfrachten (CO2, SO2, NOx) sowie Netzverluste; es wird mit drei Zeilen gesaet.<br /><br />
	///
	/// Auf den Bestandsdaten wird nichts geschrieben: bestehende Zeilen tragen in den neuen Spalten NULL.
	/// </summary>
	public static class VorsorgewegeSchema
	{
		/// <summary>Die Schrittnummer im Schemaschritteverzeichnis</summary>
		public const int SCHRITT = 243;

		/// <summary>Die Tabelle der Ergebnispositionen des Summierers je Standort</summary>
		public const string TAB_ENERGIE = "Tab_ErgebnisEnergiebedarf";

		/// <summary>Die Tabelle der BHKW-Ergebnisse je Standort</summary>
		public const string TAB_BHKW = "Tab_ErgebnisBHKW";

		/// <summary>Die Tabelle der Ergebnisse je BHKW-Modul</summary>
		public const string TAB_BHKW_MODUL = "Tab_ErgebnisBHKWModul";

		/// <summary>Die Tabelle der Ergebnisse je Heizkessel-Modul</summary>
		public const string TAB_KESSEL_MODUL = "Tab_ErgebnisHeizkesselModul";

		/// <summary>Das neu angelegte Transformationsregister - die Quelle der Kraftwerks- und Netzfaktoren</summary>
		public const string TAB_KRAFTWERKSPARK = "Tab_Kraftwerkspark";

		/// <summary>Der verbleibende Waermebedarf</summary>
		public const string SPALTE_WAERMERESTBEDARF = "Waermerestbedarf";

		/// <summary>Der verbleibende Strombedarf</summary>
		public const string SPALTE_STROMRESTBEDARF = "Stromrestbedarf";

		/// <summary>Der gerechnete Oelverbrauch je BHKW</summary>
		public const string SPALTE_OELVERBRAUCH = "Oelverbrauch";

		/// <summary>Der gerechnete Koksverbrauch je BHKW</summary>
		public const string SPALTE_KOKS = "Koks";

		/// <summary>Der gerechnete Rapsoelverbrauch je BHKW</summary>
		public const string SPALTE_RAPSOELVERBRAUCH = "Rapsoelverbrauch";

		/// <summary>Der gerechnete Holzverbrauch je BHKW</summary>
		public const string SPALTE_HOLZVERBRAUCH = "Holzverbrauch";

		/// <summary>Der gerechnete Kohleverbrauch je BHKW</summary>
		public const string SPALTE_KOHLE = "Kohle";

		/// <summary>Der gerechnete Verbrauch sonstiger Stoffe je BHKW</summary>
		public const string SPALTE_SONSTIGVERBRAUCH = "Sonstigverbrauch";

		/// <summary>Der gerechnete Pelletsverbrauch je BHKW</summary>
		public const string SPALTE_PELLETS = "Pellets";

		/// <summary>Der gerechnete Verbrauch tierischer Fette je BHKW</summary>
		public const string SPALTE_TIERISCHEFETTE = "TierischeFette";

		/// <summary>Der Energietraeger des Moduls</summary>
		public const string SPALTE_CARRIER_ID = "carrier_id";

		/// <summary>Je Kessel-Modul - die erzeugte Waermeenergie</summary>
		public const string SPALTE_WAERMEPRODUKTION = "Waermeproduktion";

		/// <summary>
		/// Das Transformationsregister - STRICT, damit ein falscher Datentyp nicht durchgeht; der
		/// Bezeichner ist auf 100 Zeichen begrenzt.
		/// </summary>
		public const string SQL_KRAFTWERKSPARK =
			"CREATE TABLE IF NOT EXISTS \"Tab_Kraftwerkspark\" (" +
				"\"ID\" INTEGER PRIMARY KEY, " +
				"\"Bezeichner\" TEXT CHECK (length(\"Bezeichner\") <= 100), " +
				"\"Wirkungsgrad\" REAL, " +
				"\"CO2\" REAL, " +
				"\"SO2\" REAL, " +
				"\"NOx\" REAL, " +
				"\"Netzverluste\" REAL) STRICT";

		/// <summary>Der Einfuegebefehl je Saatzeile</summary>
		public const string SQL_SAAT =
			"INSERT INTO \"Tab_Kraftwerkspark\" (\"ID\", \"Bezeichner\", \"Wirkungsgrad\", \"CO2\", \"SO2\", \"NOx\"," +
				" \"Netzverluste\") VALUES (?,?,?,?,?,?,?)";

		/// <summary>Eine neu angelegte Spalte - Tabelle, Name und MS-Access-Typ; "LONG" und "DOUBLE" sind die beiden, die der Schritt braucht</summary>
		public sealed class Spalte
		{
			/// <summary>Die Tabelle</summary>
			public string Tabelle { get; }

			/// <summary>Die Spalte</summary>
			public string Name { get; }

			/// <summary>Der Typ in der MS-Access-Fassung</summary>
			public string AccessTyp { get; }

			/// <summary>Der SQLite-Typ - die Zuordnung ist die der StilleDb</summary>
			public string Typ => StilleDb.SqliteSpaltenTyp(Name, AccessTyp);

			/// <param name="tabelle">Die Tabelle</param>
			/// <param name="name">Die Spalte</param>
			/// <param name="accessTyp">Der MS-Access-Typ</param>
			public Spalte(string tabelle, string name, string accessTyp)
			{
				Tabelle = tabelle;
				Name = name;
				AccessTyp = accessTyp;
			}
		}

		/// <summary>Die dreizehn neuen Ergebnisspalten - sie liegen in vier der vorhandenen Tabellen</summary>
		public static readonly IReadOnlyList<Spalte> SPALTEN = new[]
		{
			new Spalte(TAB_ENERGIE, SPALTE_WAERMERESTBEDARF, "DOUBLE"),
			new Spalte(TAB_ENERGIE, SPALTE_STROMRESTBEDARF, "DOUBLE"),
			new Spalte(TAB_BHKW, SPALTE_OELVERBRAUCH, "DOUBLE"),
			new Spalte(TAB_BHKW, SPALTE_KOKS, "DOUBLE"),
			new Spalte(TAB_BHKW, SPALTE_RAPSOELVERBRAUCH, "DOUBLE"),
			new Spalte(TAB_BHKW, SPALTE_HOLZVERBRAUCH, "DOUBLE"),
			new Spalte(TAB_BHKW, SPALTE_KOHLE, "DOUBLE"),
			new Spalte(TAB_BHKW, SPALTE_SONSTIGVERBRAUCH, "DOUBLE"),
			new Spalte(TAB_BHKW, SPALTE_PELLETS, "DOUBLE"),
			new Spalte(TAB_BHKW, SPALTE_TIERISCHEFETTE, "DOUBLE"),
			new Spalte(TAB_BHKW_MODUL, SPALTE_CARRIER_ID, "LONG"),
			new Spalte(TAB_KESSEL_MODUL, SPALTE_CARRIER_ID, "LONG"),
			new Spalte(TAB_KESSEL_MODUL, SPALTE_WAERMEPRODUKTION, "DOUBLE")
		};

		/// <summary>Die drei Saatzeilen des Transformationsregisters</summary>
		public static readonly IReadOnlyList<Saatzeile> SAAT = new[]
		{
			new Saatzeile(1, "Deutscher Strommix (Katalogwert Strom)", 100, 560, 200, 280, 0),
			new Saatzeile(2, "Erdgas-GuD-Kraftwerk", 58, 240, 0.3, 110, 5),
			new Saatzeile(3, "Steinkohle-Kraftwerk", 42, 400, 600, 220, 5)
		};

		/// <summary>Eine Saatzeile des Transformationsregisters</summary>
		public sealed class Saatzeile
		{
			/// <summary>Die ID</summary>
			public int Id { get; }

			/// <summary>Der Bezeichner</summary>
			public string Bezeichner { get; }

			/// <summary>Der Wirkungsgrad in Prozent</summary>
			public double WirkungsgradProzent { get; }

			/// <summary>Die CO2-Fracht</summary>
			public double CO2 { get; }

			/// <summary>Die SO2-Fracht</summary>
			public double SO2 { get; }

			/// <summary>Die NOx-Fracht</summary>
			public double NOx { get; }

			/// <summary>Der Netzverlust in Prozent</summary>
			public double NetzverlusteProzent { get; }

			/// <param name="id">Die ID</param>
			/// <param name="bezeichner">Der Bezeichner</param>
			/// <param name="wirkungsgradProzent">Der Wirkungsgrad in Prozent</param>
			/// <param name="co2">Die CO2-Fracht</param>
			/// <param name="so2">Die SO2-Fracht</param>
			/// <param name="nox">Die NOx-Fracht</param>
			/// <param name="netzverlusteProzent">Der Netzverlust in Prozent</param>
			public Saatzeile(int id, string bezeichner, double wirkungsgradProzent,
					double co2, double so2, double nox, double netzverlusteProzent)
			{
				Id = id;
				Bezeichner = bezeichner;
				WirkungsgradProzent = wirkungsgradProzent;
				CO2 = co2;
				SO2 = so2;
				NOx = nox;
				NetzverlusteProzent = netzverlusteProzent;
			}
		}

		/// <summary>
		/// Der Befehl, der eine Spalte anlegt
		/// </summary>
		/// <param name="s">Die anzulegende Spalte</param>
		/// <returns>Der ALTER-TABLE-Befehl der Spalte</returns>
		public static string Anlegen(Spalte s)
		{
			// The Access type is passed here; the SQLite type shown in the report comes from
			// StilleDb.SqliteSpaltenTyp with the same name and Access type.
			return StilleDb.AlterTableAddColumn(s.Tabelle, s.Name, s.AccessTyp);
		}

		/// <summary>
		/// Die Ergebnistabellen, auf denen der Schritt baut
		/// </summary>
		/// <returns>Die Tabellenliste</returns>
		public static IReadOnlyList<string> Voraussetzungen()
		{
			return new[] { TAB_ENERGIE, TAB_BHKW, TAB_BHKW_MODUL, TAB_KESSEL_MODUL };
		}

		/// <summary>
		/// Die Anzahl der offenen Schrittteile: -1, wenn die Voraussetzungen fehlen (der Schritt darf
		/// dann nicht starten), sonst die fehlenden Spalten plus, wenn Tab_Kraftwerkspark fehlt, eins.
		/// </summary>
		/// <returns>insgesamt fehlende Teile, oder -1, wenn die Voraussetzungen noch nicht da sind</returns>
		public static int Offen()
		{
			// -1 means the step cannot start yet. Otherwise the result counts the missing columns
			// plus one for a missing register, from 0 to 14.
			if (Voraussetzungen().Any(t => !DataRepository.TabelleVorhanden(t))) return -1;
			return OffeneSpalten().Count + (DataRepository.TabelleVorhanden(TAB_KRAFTWERKSPARK) ? 0 : 1);
		}

		/// <summary>
		/// Ob der Schritt schon vollstaendig ausgefuehrt ist
		/// </summary>
		/// <returns>wahr, wenn nichts offen ist</returns>
		public static bool Vollstaendig()
		{
			// A result of -1 (prerequisites missing) also counts as incomplete.
			return Offen() == 0;
		}

		/// <summary>
		/// Die noch fehlenden Spalten
		/// </summary>
		/// <returns>die Liste der fehlenden Spalten</returns>
		private static List<Spalte> OffeneSpalten()
		{
			// Each column is checked as a table and name pair, so carrier_id is counted separately
			// in the BHKW-Modul and Heizkessel-Modul tables.
			return SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Name)).ToList();
		}

		/// <summary>
		/// Der Schritt - je fehlende Spalte ein Anlegen, dazu Tab_Kraftwerkspark samt Saat. Kein DML
		/// auf den Bestandsdaten. Alles laeuft in einem Vorgang ohne Fremdschluessel.
		/// </summary>
		/// <param name="bericht">Die Auflistung jedes Einzelschritts; oder null</param>
		/// <returns>die Anzahl der angelegten Spalten, plus eine fuer das Transformationsregister</returns>
		public static int Ausfuehren(IList<string> bericht)
		{
			// A missing prerequisite table throws here instead of returning -1 as Offen() does.
			// Nothing has been changed at this point.
			foreach (string t in Voraussetzungen())
				if (!DataRepository.TabelleVorhanden(t))
					throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + t
						+ " fehlt; ein frueherer Schritt ist nicht gelaufen.");

			// Both checks run before the transaction, and the report below reuses this list. So
			// the report names exactly the columns this run added, not columns that already
			// existed.
			List<Spalte> offen = OffeneSpalten();
			bool kw = !DataRepository.TabelleVorhanden(TAB_KRAFTWERKSPARK);
			// If nothing is missing, no transaction is opened and the database is left untouched.
			// The step can therefore be run any number of times.
			if (offen.Count == 0 && !kw)
			{
				if (bericht != null) bericht.Add("steht bereits - die dreizehn Ergebnisspalten und"
					+ " Tab_Kraftwerkspark; nichts zu tun");
				return 0;
			}

			// All column additions, the table creation and the seed rows run in one transaction.
			// If any statement fails, none of the new columns or Tab_Kraftwerkspark remain, so the
			// next run finds the same open parts.
			using (DbVorgang v = DataRepository.VorgangOhneFremdschluessel())
			{
				try
				{
					foreach (Spalte s in offen)
					{
						v.Ausfuehren(Anlegen(s));
					}
					// The seed rows are inserted only when this run creates the register. A
					// Tab_Kraftwerkspark that already exists, even an empty one, is never seeded
					// or changed.
					if (kw)
					{
						// IF NOT EXISTS does not matter here, since this line runs only when the
						// table was found missing before the transaction.
						v.Ausfuehren(SQL_KRAFTWERKSPARK);
						foreach (Saatzeile s in SAAT)
						{
							// The seven values must follow the column order in SQL_SAAT (ID,
							// Bezeichner, Wirkungsgrad, CO2, SO2, NOx, Netzverluste), because the
							// statement uses positional placeholders.
							v.Ausfuehren(SQL_SAAT,
								new DbParam("@id", s.Id),
								new DbParam("@n", s.Bezeichner),
								new DbParam("@w", s.WirkungsgradProzent),
								new DbParam("@c", s.CO2),
								new DbParam("@s", s.SO2),
								new DbParam("@x", s.NOx),
								new DbParam("@v", s.NetzverlusteProzent));
						}
					}
					v.Commit();
				}
				catch
				{
					// Every exception rolls back and is rethrown unchanged, so the caller sees the
					// original cause.
					v.Rollback();
					throw;
				}
			}

			if (bericht != null)
			{
				// The report is written only after the commit. A failed run adds nothing to it,
				// not even the lines for columns attempted before the failure.
				foreach (Spalte s in offen) bericht.Add(s.Tabelle + "." + s.Name + " angelegt (" + s.Typ + ", leer)");
				// The count comes from SAAT, so the message stays correct if seed rows are added
				// or removed.
				if (kw) bericht.Add("Tab_Kraftwerkspark angelegt (STRICT) und mit " + SAAT.Count.ToString(CultureInfo.InvariantCulture)
					+ " Zeilen gesaet");
				// The only inserts go into the newly created register. Rows that already exist in
				// the four result tables keep NULL in the new columns.
				bericht.Add("KEIN DML an Bestandsdaten - Bestandszeilen bleiben NULL, der Referenzlauf bleibt gleich");
			}
			// This matches Offen() taken before the run. On a database with all four prerequisite
			// tables but none of the new parts it is 13 + 1 = 14; on a repeat run it is 0.
			return offen.Count + (kw ? 1 : 0);
		}

		/// <summary>Die Schrittnummer als Text - sie steht auch in den Ausnahmen</summary>
		private static string Nr { get { return SCHRITT.ToString(CultureInfo.InvariantCulture); } }
	}
}
