/*
 * Reads the stored master data needed to recognise catalogue records and writes a finished Plan
 * into the material, build-up, section and layer master tables within one DbVorgang. Writing
 * follows a fixed order: materials, then build-ups with their alternate names and the removal of
 * old layers and sections of updated build-ups, then the queued resolutions of merged records,
 * then sections, then layers, because each later row needs the ZielId set by an earlier step. A
 * Satz is inserted, fully updated or only gap-filled depending on its Aktion. Values read from the
 * source pass through Bereinigen, which checks them against the constraint text of the target
 * column. Schreibhaken is called after each stage with the stage name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace WindowsFormsApplication1 {

/// <summary>Bestand lesen und Schreiben des Bauteilkatalog-Imports.</summary>
public static partial class BauteilkatalogImport {
		/// <summary>
		/// Sammelt während der Planung Zählungen für das Protokoll, Verweise für die
		/// Teilkatalogzuordnung und die zugeordneten Teilkataloge je Kennung.
		/// </summary>
		sealed class Sammler {
			/// <summary>
			/// Message text mapped to its count; Planen writes the totals to the protocol in
			/// ordinal order.
			/// </summary>
			public Dictionary<string, int> Zaehler;
			/// <summary>
			/// Kennung mapped to the Kennungen it leads to, handed to the sub-catalogue assignment.
			/// </summary>
			public Dictionary<string, List<string>> Ziele;
			/// <summary>
			/// Sub-catalogue names assigned to each record Kennung.
			/// </summary>
			public Dictionary<string, SortedSet<string>> Teil;
			internal void Zaehle(string text) {
				Zaehler[text] = Zaehler.TryGetValue(text, out var n) ? n + 1 : 1;
			}
			internal void Verweis(string von, string satz) {
				// References with a missing side are ignored, and each target is kept once per
				// source.
				if (von == null || satz == null) {
					return;
				}
				if (!Ziele.TryGetValue(von, out var li)) {
					Ziele[von] = li = new List<string>();
				}
				if (!li.Contains(satz)) {
					li.Add(satz);
				}
			}
			internal void TeilkatalogeUebernehmen(Satz s) {
				// Records without an assignment keep their current sub-catalogues.
				if (Teil.TryGetValue(s.Kennung, out var t)) {
					s.Teilkataloge.UnionWith(t);
				}
			}
		}

		/// <summary>
		/// Does nothing by default; Schreiben calls it after each stage with the stage name.
		/// </summary>
		internal static Action<string> Schreibhaken = _ => { };

		/// <summary>
		/// Reading kind of a source column in Felder; Prozent divides the number by 100.
		/// </summary>
		internal enum Art { Zahl, Ganz, Schalter, Text, Prozent }

		/// <summary>
		/// Head columns come first in every statement; Spalten appends the remaining table columns.
		/// </summary>
		static readonly string[] BAUSTOFF_KOPF = { "Bezeichner", "Gruppe", "Lambda", "Rho", "cp", "Quelle", "Quellkennung" };
		static readonly string[] AUFBAU_KOPF = { "Bezeichner", "Beschreibung", "Bauteilart", "Quelle", "Quellkennung" };
		static readonly string[] SCHICHT_KOPF = { "ID_Aufbau", "Reihenfolge", "ID_Baustoff", "Dicke", "IstLuftschicht", "Lambda", "Rho", "cp" };
		static readonly string[] ABSCHNITT_KOPF = { "ID_Aufbau", "Nummer", "Flaechenanteil", "Text", "Quellkennung" };

		/// <summary>
		/// Extracts the maximum text length from a column's constraint text, e.g.
		/// length("Bezeichner") &lt;= 80 gives 80.
		/// </summary>
		static readonly Regex LAENGE = new Regex("length\\(\"[^\"]+\"\\) <= (\\d+)", RegexOptions.CultureInvariant);

		/// <summary>Vergleichsschlüssel für Dubletten: Bezeichner in Großbuchstaben und Gruppe.</summary>
		internal static (string name, string gruppe) Namensschluessel(BauteilkatalogBestand b) {
			// E.g. " Gips " with no group gives ("GIPS", "SONSTIGE").
			return (((b.Bezeichner ?? "").Trim().ToUpperInvariant()), b.Gruppe ?? "SONSTIGE");
		}

		static Dictionary<string, BauteilkatalogBestand> NachKennung(IEnumerable<BauteilkatalogBestand> liste) {
			var ergebnis = new Dictionary<string, BauteilkatalogBestand>(StringComparer.Ordinal);
			foreach (var b in liste) {
				// Identifiers are normalised with BauteilkatalogQuelle.Kennung, records whose
				// identifier normalises to null are skipped, and for duplicates the first record
				// wins.
				var kennung = BauteilkatalogQuelle.Kennung(b.Quellkennung);
				if (kennung != null && !ergebnis.ContainsKey(kennung)) {
					ergebnis[kennung] = b;
				}
			}
			return ergebnis;
		}

		static void Felder(Satz s, BauteilkatalogTabelle t, string[] z, (string satz, string quelle, Art art)[] felder, string tabelle, Action<string> zaehle) {
			// Every mapped key is set even when the source is empty, so an update writes NULL for
			// it.
			foreach (var (satz, quelle, art) in felder) {
				object wert;
				switch (art) {
					case Art.Text:
						wert = t.Text(z, quelle);
						break;
					case Art.Ganz:
						wert = t.Ganz(z, quelle);
						break;
					case Art.Schalter:
						wert = t.Schalter(z, quelle);
						break;
					case Art.Prozent:
						// E.g. 25 becomes 0.25; a missing value stays null.
						wert = t.Zahl(z, quelle) / 100;
						break;
					default:
						wert = t.Zahl(z, quelle);
						break;
				}
				s.Werte[satz] = Bereinigen(tabelle, satz, wert, zaehle);
			}
		}

		/// <summary>Ein g-Wert ≤ 0 gilt als „kein Wert“.</summary>
		internal static void GOhneWert(Satz s, Action<string> zaehle) {
			// Only a double of zero or below is cleared and counted; a missing value is left
			// alone.
			if (s.Werte.TryGetValue("g_Wert", out var g) && g is double d && d <= 0) {
				s.Werte["g_Wert"] = null;
				zaehle(PROT_G_OHNE_WERT);
			}
		}

		/// <summary>
		/// Prüft einen Wert gegen die Bedingung der Zielspalte. Texte werden auf die erlaubte Länge
		/// gekürzt, Werte außerhalb des Bereichs verworfen und gezählt.
		/// </summary>
		internal static object Bereinigen(string tabelle, string spalte, object w, Action<string> zaehle) {
			if (w == null) {
				return null;
			}
			// Columns unknown to the schema accept any value unchanged.
			var sp = Bauteilkatalog.Spalten(tabelle).FirstOrDefault(x => x.Name == spalte);
			if (sp == null) {
				return w;
			}
			string typ = sp.Typ;
			bool ausserhalb = false;
			if (w is double f) {
				// The range follows from substrings of the constraint text: ">= 0 AND" means 0 to
				// 1, "> 0)" strictly positive, ">= 0)" non-negative; the first check must precede
				// the last, since ">= 0)" can be part of a range text.
				if (typ.Contains(">= 0 AND", StringComparison.Ordinal)) {
					ausserhalb = f < 0 || f > 1;
				} else if (typ.Contains("> 0)", StringComparison.Ordinal)) {
					ausserhalb = !(f > 0);
				} else if (typ.Contains(">= 0)", StringComparison.Ordinal)) {
					ausserhalb = f < 0;
				}
			} else if (w is int g) {
				// Integer columns must be non-negative, switch columns 0 or 1.
				if (sp.Art == BauteilkatalogSchema.Spaltenart.Ganz) {
					ausserhalb = g < 0;
				} else if (sp.Art == BauteilkatalogSchema.Spaltenart.Schalter) {
					ausserhalb = g != 0 && g != 1;
				}
			} else if (w is string h) {
				// Strings are only shortened to the length in the constraint, never rejected.
				var m = LAENGE.Match(typ);
				if (m.Success) {
					return Kuerzen(h, int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
				}
			}
			if (!ausserhalb) {
				return w;
			}
			// An out-of-range value is counted per column and replaced by null.
			zaehle(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKIZ_Z_AUSSERHALB, spalte));
			return null;
		}

		static string Kuerzen(string s, int max) {
			// Trailing blanks are trimmed after cutting, e.g. "Beton  C25" cut to 7 gives "Beton".
			return s == null || s.Length <= max ? s : s.Substring(0, max).TrimEnd();
		}

		static string Zahl(int n) {
			// Group separators with invariant culture, e.g. 1234 gives "1,234".
			return n.ToString("N0", CultureInfo.InvariantCulture);
		}
		static string Zahl3(double d) {
			// Up to four decimals, trailing zeros dropped.
			return d.ToString("0.####", CultureInfo.InvariantCulture);
		}

		/// <summary>Bestandssätze vorab lesen: alle zur Wiedererkennung nötigen Felder, in einem Durchgang.</summary>
		internal static BauteilkatalogStand StandLesen(DbVorgang v) {
			var stand = new BauteilkatalogStand();
			foreach (DataRow z in v.Lese("SELECT \"ID\", \"Bezeichner\", \"Gruppe\", \"Gruppe_Code\", \"Lambda\", \"Rho\", \"cp\", \"Herkunft\", \"Quellkennung\", \"Quelle\" FROM \"Tab_Baustoff_STAMM\"", Array.Empty<DbParam>()).Rows) {
				stand.Baustoffe.Add(new BauteilkatalogBestand {
					Id = Convert.ToInt64(z["ID"], CultureInfo.InvariantCulture),
					Bezeichner = z["Bezeichner"] as string,
					Gruppe = z["Gruppe_Code"] as string ?? Bauteilkatalog.GruppeAusStoffgruppe(z["Gruppe"] as string) ?? "SONSTIGE",
					Lambda = Dbl(z["Lambda"]),
					Rho = Dbl(z["Rho"]),
					Cp = Dbl(z["cp"]),
					Herkunft = z["Herkunft"] as string,
					Quellkennung = z["Quellkennung"] as string,
					Quelle = z["Quelle"] as string,
				});
			}
			// Alternate names exist only in newer schemas; rows without a material id are skipped.
			if (BauteilkatalogRueckverweisSchema.AltnamenLesbar()) {
				var baustoffNachId = stand.Baustoffe.ToDictionary(x => x.Id);
				foreach (DataRow z in v.Lese("SELECT \"ID_Baustoff\", \"Bezeichner\" FROM \"Tab_Baustoffaltname_STAMM\" ORDER BY \"ID\"", Array.Empty<DbParam>()).Rows) {
					if (z["ID_Baustoff"] is DBNull) {
						continue;
					}
					var altname = z["Bezeichner"] as string;
					if (altname != null && baustoffNachId.TryGetValue(Convert.ToInt64(z["ID_Baustoff"], CultureInfo.InvariantCulture), out var b)) {
						b.Altnamen.Add(altname);
					}
				}
			}
			bool staffel = StaffelSpaltenLesbar();
			// Only build-ups with a Quellkennung can be recognised; NULL is selected under the
			// same alias when the Baualter column is missing, so the row read below works with
			// both schemas.
			foreach (DataRow z in v.Lese("SELECT \"ID\", \"Bezeichner\", \"Herkunft\", \"Quellkennung\", \"Quelle\""
					+ (staffel ? ", \"Baualter_Herkunft\"" : ", NULL")
					+ " AS \"Baualter_Herkunft_Lesen\" FROM \"Tab_Bauteilaufbau_STAMM\" WHERE \"Quellkennung\" IS NOT NULL", Array.Empty<DbParam>()).Rows) {
				stand.Aufbauten.Add(new BauteilkatalogBestand {
					Id = Convert.ToInt64(z["ID"], CultureInfo.InvariantCulture),
					Bezeichner = z["Bezeichner"] as string,
					Herkunft = z["Herkunft"] as string,
					Quellkennung = z["Quellkennung"] as string,
					Quelle = z["Quelle"] as string,
					BaualterHerkunft = z["Baualter_Herkunft_Lesen"] as string,
				});
			}
			var aufbauNachId = stand.Aufbauten.ToDictionary(x => x.Id);
			if (BauteilkatalogRueckverweisSchema.AltnamenLesbar()) {
				foreach (DataRow z in v.Lese("SELECT \"ID_Aufbau\", \"Bezeichner\", \"Quelle\" FROM \"Tab_Bauteilaufbaualtname_STAMM\" ORDER BY \"ID\"", Array.Empty<DbParam>()).Rows) {
					if (!aufbauNachId.TryGetValue(Convert.ToInt64(z["ID_Aufbau"], CultureInfo.InvariantCulture), out var b)) {
						continue;
					}
					var quelle = z["Quelle"] as string;
					// Rows marked as generated name record that name; with ORDER BY ID a later
					// marker row overwrites an earlier one.
					if (quelle == QUELLE_NAME_ERZEUGT) {
						b.ErzeugterName = z["Bezeichner"] as string;
					} else {
						// Other rows may carry a former catalogue identifier after " · "; it is
						// kept once and only if it differs from the own Quellkennung.
						var kennung = KennungAusAltnameQuelle(quelle);
						if (kennung != null && kennung != b.Quellkennung && !b.Ursprungskennungen.Contains(kennung)) {
							b.Ursprungskennungen.Add(kennung);
						}
					}
				}
			}
			// Marks stored build-ups that components or project build-ups refer to, which
			// StaffelPlanen prefers as merge representatives.
			foreach (var id in VerwieseneAufbauten(v)) {
				if (aufbauNachId.TryGetValue(id, out var b)) {
					b.Verwiesen = true;
				}
			}
			// Layer count and summed thickness per build-up, compared later by
			// AktualisierteZaehlen.
			foreach (DataRow z in v.Lese("SELECT \"ID_Aufbau\", COUNT(*) AS \"Anzahl\", TOTAL(\"Dicke\") AS \"Dicke\" FROM \"Tab_Bauteilschicht_STAMM\" GROUP BY \"ID_Aufbau\"", Array.Empty<DbParam>()).Rows) {
				if (!(z["ID_Aufbau"] is DBNull) && aufbauNachId.TryGetValue(Convert.ToInt64(z["ID_Aufbau"], CultureInfo.InvariantCulture), out var b)) {
					b.Schichten = Convert.ToInt32(z["Anzahl"], CultureInfo.InvariantCulture);
					b.Dicke = Dbl(z["Dicke"]) ?? 0;
				}
			}
			foreach (DataRow z in v.Lese("SELECT \"ID_Aufbau\", COUNT(*) AS \"Anzahl\" FROM \"Tab_Bauteilabschnitt_STAMM\" GROUP BY \"ID_Aufbau\"", Array.Empty<DbParam>()).Rows) {
				if (!(z["ID_Aufbau"] is DBNull) && aufbauNachId.TryGetValue(Convert.ToInt64(z["ID_Aufbau"], CultureInfo.InvariantCulture), out var b)) {
					b.Abschnitte = Convert.ToInt32(z["Anzahl"], CultureInfo.InvariantCulture);
				}
			}
			return stand;
		}

		/// <summary>
		/// Database null and null both give null.
		/// </summary>
		static double? Dbl(object o) {
			if (o != null && !(o is DBNull)) {
				return Convert.ToDouble(o, CultureInfo.InvariantCulture);
			}
			return null;
		}

		/// <summary>Kopfspalten, danach alle übrigen Spalten der Tabelle außer Verweisen.</summary>
		static List<string> Spalten(string[] kopf, string tabelle) {
			// Head columns first, then every other column except references, each once.
			return kopf.Concat(Bauteilkatalog.Spalten(tabelle)
				.Where(s => s.Art != BauteilkatalogSchema.Spaltenart.Verweis && !kopf.Contains(s.Name))
				.Select(s => s.Name)).ToList();
		}

		internal static void Schreiben(DbVorgang v, Plan p) {
			const string baustoffTabelle = "Tab_Baustoff_STAMM";
			const string aufbauTabelle = "Tab_Bauteilaufbau_STAMM";
			const string schichtTabelle = "Tab_Bauteilschicht_STAMM";
			const string abschnittTabelle = "Tab_Bauteilabschnitt_STAMM";
			var baustoffSpalten = Spalten(BAUSTOFF_KOPF, baustoffTabelle);
			var aufbauSpalten = Spalten(AUFBAU_KOPF, aufbauTabelle);
			// Staffel columns are written only when the table has them.
			if (StaffelSpaltenLesbar()) {
				aufbauSpalten.AddRange(TypaufbaustaffelSchema.SPALTEN.Where(x => !aufbauSpalten.Contains(x)));
			}
			bool altnamen = BauteilkatalogRueckverweisSchema.AltnamenLesbar();
			// ID_Abschnitt is appended explicitly, since Spalten leaves out reference columns.
			var schichtSpalten = Spalten(SCHICHT_KOPF, schichtTabelle).Concat(new[] { "ID_Abschnitt" }).ToList();
			var quelle = p.Vorschau.Quelle;

			// Materials go first because layers store their ZielId.
			foreach (var s in p.Baustoffe) {
				KopfSchreiben(v, baustoffTabelle, baustoffSpalten, s, quelle);
			}
			Schreibhaken("Baustoffe");

			foreach (var a in p.Aufbauten) {
				KopfSchreiben(v, aufbauTabelle, aufbauSpalten, a, quelle);
				// Alternate names need the ZielId set by KopfSchreiben just before; foreign-origin
				// build-ups get none.
				if (altnamen && a.Aktion != ERGAENZEN) {
					// A merged representative passes its own Kennung, so its catalogue name is
					// recorded even when equal to the final name.
					AltnameSchreiben(v, a.ZielId, a.Quellname, a.Werte["Bezeichner"] as string, quelle, a.Mitglieder.Count > 0 ? a.Kennung : null);
					foreach (var m in a.Mitglieder) {
						AltnameSchreiben(v, a.ZielId, m.Quellname, null, quelle, m.Kennung);
					}
					// The generated-name marker lets a later import detect manual renaming.
					if (a.Staffel?.Name != null && !a.NameVonHand) {
						ErzeugtenNamenSchreiben(v, a.ZielId, a.Werte["Bezeichner"] as string);
					}
				}
				// Aktualisierte Aufbauten bekommen Schichten und Abschnitte neu.
				if (a.Aktion == AKTUALISIEREN) {
					// Updated build-ups lose all old layers and sections; the inserts below write
					// the new ones.
					v.Ausfuehren("DELETE FROM \"" + schichtTabelle + "\" WHERE \"ID_Aufbau\" = ?", new DbParam[] { new DbParam("@a", a.ZielId) });
					v.Ausfuehren("DELETE FROM \"" + abschnittTabelle + "\" WHERE \"ID_Aufbau\" = ?", new DbParam[] { new DbParam("@a", a.ZielId) });
				}
			}
			// Resolution runs once every build-up has its ZielId.
			foreach (var (alt, neu) in p.Aufloesen) {
				AufbauAufloesen(v, alt, neu.ZielId);
			}
			Schreibhaken("Aufbauten");

			// Sections are written before layers because layers store the section's ZielId.
			var abschnittSql = Einfuegen(abschnittTabelle, ABSCHNITT_KOPF);
			foreach (var x in p.Abschnitte) {
				x.Werte["ID_Aufbau"] = x.Vertreter.ZielId;
				// The parameters follow ABSCHNITT_KOPF, so only those columns are written.
				x.ZielId = v.EinfuegenUndId(abschnittSql, Parameter(ABSCHNITT_KOPF, x.Werte));
			}
			Schreibhaken("Abschnitte");

			var schichtSql = Einfuegen(schichtTabelle, schichtSpalten);
			foreach (var s in Schreibfolge(p)) {
				s.Werte["ID_Aufbau"] = s.Vertreter.ZielId;
				// Parameter only uses listed columns, so helper keys such as __Baustoff never
				// reach the statement.
				s.Werte["ID_Baustoff"] = s.Werte.TryGetValue("__Baustoff", out var b) && b is Satz baustoff ? baustoff.ZielId : (object)null;
				s.Werte["ID_Abschnitt"] = s.Abschnitt?.ZielId;
				v.Ausfuehren(schichtSql, Parameter(schichtSpalten, s.Werte));
			}
			Schreibhaken("Schichten");
		}

		/// <summary>Schichten je Aufbau nach Reihenfolge, dann Abschnittsnummer.</summary>
		internal static IEnumerable<Satz> Schreibfolge(Plan p) {
			// Build-ups appear in the order of their first layer in the plan list.
			return p.Schichten.GroupBy(s => s.Vertreter)
				.SelectMany(g => g.OrderBy(s => (int)s.Werte["Reihenfolge"])
					.ThenBy(s => s.Abschnitt == null ? 0 : (int)s.Abschnitt.Werte["Nummer"]));
		}

		static void KopfSchreiben(DbVorgang v, string tabelle, List<string> spalten, Satz s, string quelle) {
			// New records are inserted with origin IMPORT, not read-only and, for build-ups, a
			// default simulation flag; the insert returns ZielId.
			if (s.Aktion == NEU) {
				var alle = spalten.Concat(new[] { "Herkunft", "ReadOnly" }).ToList();
				s.Werte["Herkunft"] = "IMPORT";
				s.Werte["ReadOnly"] = 0;
				if (!s.Werte.ContainsKey("Simulation_Ungeeignet") && tabelle == "Tab_Bauteilaufbau_STAMM") {
					s.Werte["Simulation_Ungeeignet"] = 0;
				}
				s.ZielId = v.EinfuegenUndId(Einfuegen(tabelle, alle), Parameter(alle, s.Werte));
				return;
			}
			// Existing records keep their id.
			s.ZielId = s.Bestand.Id;
			if (s.Aktion == AKTUALISIEREN) {
				// Only columns with a key are updated, so removed keys such as manual Baualter
				// keep their stored values.
				var vorhanden = spalten.Where(x => s.Werte.ContainsKey(x)).ToList();
				var parameter = Parameter(vorhanden, s.Werte).ToList();
				parameter.Add(new DbParam("@id", s.ZielId));
				v.Ausfuehren("UPDATE \"" + tabelle + "\" SET " + string.Join(", ", vorhanden.Select(x => "\"" + x + "\" = ?")) + " WHERE \"ID\" = ?", parameter.ToArray());
				return;
			}
			// Satz anderer Herkunft: nur leere Felder füllen, Name und Staffel bleiben, die Quelle wird angehängt.
			var ergaenzbar = spalten.Where(x => s.Werte.ContainsKey(x) && x != "Bezeichner" && x != "Quelle"
				&& x != "Simulation_Ungeeignet" && !TypaufbaustaffelSchema.SPALTEN.Contains(x)).ToList();
			// Foreign-origin records: COALESCE fills only empty columns, while name, source,
			// simulation flag and Staffel columns stay as stored.
			var werte = Parameter(ergaenzbar, s.Werte).ToList();
			// The record's own source text is used when non-empty, otherwise the plan's source.
			var neueQuelle = s.Werte.TryGetValue("Quelle", out var q) && q is string qs && qs.Length > 0 ? qs : quelle;
			werte.Add(new DbParam("@q", QuelleAnhaengen(s.Bestand.Quelle, neueQuelle)));
			werte.Add(new DbParam("@id", s.ZielId));
			v.Ausfuehren("UPDATE \"" + tabelle + "\" SET " + string.Join(", ", ergaenzbar.Select(x => "\"" + x + "\" = COALESCE(\"" + x + "\", ?)"))
				+ ", \"Quelle\" = ? WHERE \"ID\" = ?", werte.ToArray());
		}

		internal static int AltnameSchreiben(DbVorgang v, long id, string quellname, string name, string quelle, string kennung = null) {
			// Returns 1 for an inserted row, 0 otherwise; blank names are skipped, and without a
			// Kennung so is a catalogue name equal to the final name.
			if (string.IsNullOrWhiteSpace(quellname) || kennung == null && string.Equals(quellname, name, StringComparison.Ordinal)) {
				return 0;
			}
			// Names are trimmed and shortened to 80 characters before the duplicate check.
			var bezeichner = Kuerzen(quellname.Trim(), 80);
			var herkunft = AltnameQuelle(quelle, kennung);
			const string tabelle = "Tab_Bauteilaufbaualtname_STAMM";
			// An existing row with the same build-up, name and source (null compared as empty)
			// prevents a duplicate.
			if (v.Skalar("SELECT 1 FROM \"" + tabelle + "\" WHERE \"ID_Aufbau\" = ? AND \"Bezeichner\" = ? AND IFNULL(\"Quelle\", '') = ?",
					new DbParam[] { new DbParam("@a", id), new DbParam("@b", bezeichner), new DbParam("@q", herkunft ?? "") }) != null) {
				return 0;
			}
			v.Ausfuehren("INSERT INTO \"" + tabelle + "\" (\"ID_Aufbau\", \"Bezeichner\", \"Quelle\", \"ReadOnly\") VALUES (?, ?, ?, 0)",
				new DbParam[] { new DbParam("@a", id), new DbParam("@b", bezeichner), new DbParam("@q", (object)herkunft ?? DBNull.Value) });
			return 1;
		}

		/// <summary>Quelle eines Altnamens, mit angehängter Kennung des Katalogsatzes.</summary>
		internal static string AltnameQuelle(string quelle, string kennung) {
			if (kennung == null) {
				return Kuerzen(quelle, 120);
			}
			var anhang = " · " + kennung;
			// The source is shortened so the text with the appended " · " and Kennung stays within
			// 120 characters.
			return Kuerzen(quelle ?? "", 120 - anhang.Length) + anhang;
		}

		internal static string KennungAusAltnameQuelle(string quelle) {
			// The inverse of AltnameQuelle: text shorter than 36 characters or without " · " gives
			// null, otherwise the part after the last separator is normalised.
			if (string.IsNullOrEmpty(quelle) || quelle.Length < 36) {
				return null;
			}
			int pos = quelle.LastIndexOf(" · ", StringComparison.Ordinal);
			return pos >= 0 ? BauteilkatalogQuelle.Kennung(quelle.Substring(pos + 3)) : null;
		}

		/// <summary>Merkt den erzeugten Namen, um spätere Handänderungen zu erkennen.</summary>
		internal static void ErzeugtenNamenSchreiben(DbVorgang v, long id, string name) {
			const string tabelle = "Tab_Bauteilaufbaualtname_STAMM";
			// The previous marker is deleted first, so this method leaves at most one marker row
			// per build-up.
			v.Ausfuehren("DELETE FROM \"" + tabelle + "\" WHERE \"ID_Aufbau\" = ? AND \"Quelle\" = ?",
				new DbParam[] { new DbParam("@a", id), new DbParam("@q", QUELLE_NAME_ERZEUGT) });
			if (string.IsNullOrWhiteSpace(name)) {
				return;
			}
			v.Ausfuehren("INSERT INTO \"" + tabelle + "\" (\"ID_Aufbau\", \"Bezeichner\", \"Quelle\", \"ReadOnly\") VALUES (?, ?, ?, 0)",
				new DbParam[] { new DbParam("@a", id), new DbParam("@b", Kuerzen(name, 80)), new DbParam("@q", QUELLE_NAME_ERZEUGT) });
		}

		/// <summary>Hängt alle Verweise vom alten auf den Zielaufbau um und löscht den alten, sofern nicht schreibgeschützt.</summary>
		internal static void AufbauAufloesen(DbVorgang v, long alt, long ziel) {
			// Local functions create a fresh parameter for each statement.
			DbParam Z() => new DbParam("@z", ziel);
			DbParam A() => new DbParam("@a", alt);
			// Components and, when that schema is readable, project build-ups are moved to the
			// target.
			v.Ausfuehren("UPDATE \"Tab_Bauteil_STAMM\" SET \"ID_Aufbau\" = ? WHERE \"ID_Aufbau\" = ?", new DbParam[] { Z(), A() });
			if (BauteilkatalogRueckverweisSchema.Lesbar()) {
				v.Ausfuehren("UPDATE \"Tab_Bauteilaufbau\" SET \"ID_Stamm\" = ? WHERE \"ID_Stamm\" = ?", new DbParam[] { Z(), A() });
			}
			// Alternate names move too, except generated-name markers, which stay with the old id.
			v.Ausfuehren("UPDATE \"Tab_Bauteilaufbaualtname_STAMM\" SET \"ID_Aufbau\" = ? WHERE \"ID_Aufbau\" = ? AND IFNULL(\"Quelle\", '') <> ?",
				new DbParam[] { Z(), A(), new DbParam("@q", QUELLE_NAME_ERZEUGT) });
			// A read-only old record remains stored, but without references.
			v.Ausfuehren("DELETE FROM \"Tab_Bauteilaufbau_STAMM\" WHERE \"ID\" = ? AND \"ReadOnly\" = 0", new DbParam[] { A() });
		}

		/// <summary>Aufbauten, auf die Bauteile im Stamm oder in Projekten verweisen.</summary>
		internal static HashSet<long> VerwieseneAufbauten(DbVorgang v) {
			var ergebnis = new HashSet<long>();
			var sql = "SELECT \"ID_Aufbau\" FROM \"Tab_Bauteil_STAMM\" WHERE \"ID_Aufbau\" IS NOT NULL";
			if (BauteilkatalogRueckverweisSchema.Lesbar()) {
				// UNION also removes duplicate ids within the query.
				sql += " UNION SELECT \"ID_Stamm\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID_Stamm\" IS NOT NULL";
			}
			foreach (DataRow z in v.Lese(sql, Array.Empty<DbParam>()).Rows) {
				ergebnis.Add(Convert.ToInt64(z[0], CultureInfo.InvariantCulture));
			}
			return ergebnis;
		}

		/// <summary>Hängt eine Quelle an, sofern sie noch fehlt und das Ergebnis höchstens 400 Zeichen lang ist.</summary>
		public static string QuelleAnhaengen(string alt, string neu) {
			// With no stored source the new one is returned unchanged.
			if (string.IsNullOrWhiteSpace(alt)) {
				return neu;
			}
			// An already contained source is not added again, e.g. "A; B" plus "B" stays "A; B".
			if (alt.Contains(neu, StringComparison.Ordinal)) {
				return alt;
			}
			var verbunden = alt.TrimEnd() + "; " + neu;
			// E.g. "A" plus "B" gives "A; B"; a result over 400 characters keeps the old text.
			return verbunden.Length > 400 ? alt : verbunden;
		}

		static string Einfuegen(string tabelle, IReadOnlyList<string> spalten) {
			// Positional placeholders, so parameters must come in column order.
			return "INSERT INTO \"" + tabelle + "\" (" + string.Join(", ", spalten.Select(x => "\"" + x + "\""))
				+ ") VALUES (" + string.Join(", ", spalten.Select(_ => "?")) + ")";
		}

		static DbParam[] Parameter(IReadOnlyList<string> spalten, Dictionary<string, object> werte) {
			// One parameter per column in the same order; missing keys and null become DBNull.
			return spalten.Select(x => new DbParam("@" + x, werte.TryGetValue(x, out var w) && w != null ? w : DBNull.Value)).ToArray();
		}
}
}
