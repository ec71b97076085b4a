/*
 * Post-processes a planned catalogue import held in a shared Plan: AbschnittePruefen checks each
 * build-up split into sections and either normalises its shares and layers or drops the build-up,
 * StaffelPlanen derives classification and names, merges identical build-ups and settles several
 * build-ups pointing at one stored record, and the remaining methods fill preview statistics. All
 * methods work on the same Satz objects in Plan.Aufbauten, Plan.Abschnitte and Plan.Schichten, and
 * on the counters of BauteilkatalogVorschau. Whenever a build-up leaves the plan, its sections and
 * layers must leave the plan lists too, and the matching counters must be decremented, or the
 * written data and the preview disagree. Planen calls AbschnittePruefen before StaffelPlanen,
 * because the Staffel input counts the sections that survive the check, and AktualisierteZaehlen
 * runs after both.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1 {
/// <summary>Gliederung, Staffel und Prüfungen des Bauteilkatalog-Imports.</summary>
public static partial class BauteilkatalogImport {

		/// <summary>
		/// Leitet je Aufbau Staffel, Bauteilart und Namen ab, führt gleiche Aufbauten zusammen und
		/// löst doppelte Zuordnungen zu einem Bestandssatz auf.
		/// </summary>
		static void StaffelPlanen(Plan p, IReadOnlyDictionary<string, List<string>> knoten) {
			var v = p.Vorschau;
			// Asked once per call because the answer depends on the database schema, not on the
			// build-up.
			bool spalten = StaffelSpaltenLesbar();
			foreach (var a in p.Aufbauten) {
				// Records of foreign origin get no Staffel; their Staffel stays null, so the
				// statistics and naming loops below skip them as well.
				if (a.Aktion == ERGAENZEN) {
					continue;
				}
				var st = BauteilkatalogStaffel.Ableiten(StaffelEingangAus(a, knoten));
				a.Staffel = st;
				// The catalogue name is kept before the naming loop at the end overwrites
				// Bezeichner, because the alternate-name rows and the NeueNamen count compare
				// against it.
				a.Quellname = a.Werte["Bezeichner"] as string;
				a.Werte["Bauteilart"] = st.Bauteilart;
				// Haustechnik build-ups keep the group and class that Planen gave them.
				if (!a.Haustechnik) {
					a.Werte["Gruppe_Code"] = st.Gruppe;
					a.Werte["Klasse_Code"] = st.Klasse;
				}
				// Without these columns in the master table the keys are never set, so the writer
				// neither inserts nor updates them.
				if (spalten) {
					a.Werte["Randbedingung"] = st.Randbedingung;
					a.Werte["Bauweise"] = st.Bauweise;
					// A missing Baualter yields null for all three values rather than skipping the
					// keys, so an update clears the stored values.
					a.Werte["Klasse_Von"] = st.Baualter?.Von.ToString();
					a.Werte["Klasse_Bis"] = st.Baualter?.Bis.ToString();
					a.Werte["Baualter_Herkunft"] = st.Baualter?.Herkunft;
					// Von Hand gesetztes Baualter bleibt stehen.
					if (a.Bestand?.BaualterHerkunft == "MANUELL") {
						// Removing the keys works because KopfSchreiben only updates columns whose
						// key is present, so the stored manual values remain untouched.
						foreach (var sp in TypaufbaustaffelSchema.SPALTEN) {
							a.Werte.Remove(sp);
						}
					}
				}
				var b = a.Bestand;
				// Only build-ups that match a stored record and received a derived name are
				// judged; all others keep the default false.
				if (b != null && st.Name != null) {
					// With a recorded generated name, any difference from it counts as a manual
					// edit. Without one, the stored name must differ from the catalogue name and
					// must not start with the first up to 20 characters of the new name; e.g.
					// stored "Wand Süd", catalogue "Außenwand 1" and a derived name starting
					// differently give true.
					a.NameVonHand = b.ErzeugterName != null
						? !string.Equals(b.Bezeichner, b.ErzeugterName, StringComparison.Ordinal)
						: !string.Equals(b.Bezeichner, a.Quellname, StringComparison.Ordinal)
							&& !(b.Bezeichner ?? "").StartsWith(st.Name.Substring(0, Math.Min(st.Name.Length, 20)), StringComparison.Ordinal);
				}
			}

			// Gleiche Aufbauten ohne Abschnitte zusammenführen; Vertreter ist bevorzugt ein verwiesener Bestandssatz.
			var zusammengefuehrt = new HashSet<Satz>();
			// Build-ups that still have sections after AbschnittePruefen are never merged.
			var mitAbschnitt = new HashSet<Satz>(p.Abschnitte.Select(x => x.Vertreter));
			// Candidates exclude foreign-origin and manually named build-ups; a null
			// Gleichschluessel means the build-up cannot be merged, and only groups with at least
			// two members are processed.
			foreach (var gruppe in p.Aufbauten
					.Where(a => a.Aktion != ERGAENZEN && !a.NameVonHand && !mitAbschnitt.Contains(a))
					.GroupBy(a => BauteilkatalogStaffel.Gleichschluessel(a.Staffel, a.Haustechnik || a.Luftdurchlass))
					.Where(g => g.Key != null && g.Count() > 1)) {
				// Representative order: referenced stored record first, then other stored records,
				// then new ones; ties go to the build-up whose Kennung equals its record's
				// Quellkennung, then ordinal Kennung. E.g. new X, unreferenced stored Y and
				// referenced stored Z give Z, Y, X with Z as representative.
				var glieder = gruppe
					.OrderBy(a => (a.Bestand?.Verwiesen ?? false) ? 0 : a.Bestand == null ? 2 : 1)
					.ThenBy(a => a.Bestand != null && a.Kennung == a.Bestand.Quellkennung ? 0 : 1)
					.ThenBy(a => a.Kennung, StringComparer.Ordinal)
					.ToList();
				var vertreter = glieder[0];
				foreach (var t in glieder.Skip(1)) {
					// A member whose stored record is referenced by components is not absorbed and
					// stays a separate build-up.
					if (t.Bestand?.Verwiesen ?? false) {
						continue;
					}
					// A different stored record is queued so that Schreiben moves its references
					// to the representative and deletes it.
					if (t.Bestand != null && !ReferenceEquals(t.Bestand, vertreter.Bestand)) {
						p.Aufloesen.Add((t.Bestand.Id, vertreter));
					}
					// Members are kept so that Schreiben writes their catalogue names as alternate
					// names of the representative.
					vertreter.Mitglieder.Add(t);
					vertreter.Teilkataloge.UnionWith(t.Teilkataloge);
					zusammengefuehrt.Add(t);
					// A merged new build-up is no longer created, so it moves from the new count
					// to the count of records contained in the source.
					if (t.Aktion == NEU) {
						v.Aufbauten.Neu--;
						v.Aufbauten.InQuelle++;
					}
					v.AufbautenZusammengefuehrt++;
				}
				if (vertreter.Mitglieder.Count > 0) {
					// The source text is rebuilt only when something was merged, now listing the
					// union of all members' sub-catalogues.
					vertreter.Werte["Quelle"] = BauteilkatalogTeilkataloge.QuelleMit(v.Quelle, vertreter.Teilkataloge);
				}
			}
			// Absorbed build-ups have no sections, because the candidate filter excluded those, so
			// only their layers need removing.
			p.Aufbauten.RemoveAll(zusammengefuehrt.Contains);
			p.Schichten.RemoveAll(s => zusammengefuehrt.Contains(s.Vertreter));

			// Mehrere Katalogaufbauten auf demselben Bestandssatz: nur einer behält ihn.
			foreach (var doppelt in p.Aufbauten.Where(a => a.Bestand != null).GroupBy(a => a.Bestand).Where(g => g.Count() > 1).ToList()) {
				// Several catalogue build-ups can reach the same stored record, e.g. through its
				// former identifiers; the one whose Kennung equals the record's Quellkennung keeps
				// it, otherwise the ordinally smallest Kennung, and every other one becomes new.
				foreach (var a in doppelt.OrderBy(x => x.Kennung == doppelt.Key.Quellkennung ? 0 : 1).ThenBy(x => x.Kennung, StringComparer.Ordinal).Skip(1)) {
					a.Bestand = null;
					a.Aktion = NEU;
					// Resetting this keeps the invariant that NameVonHand implies a stored record,
					// which the naming loop relies on.
					a.NameVonHand = false;
					v.Aufbauten.Wiedererkannt--;
					v.Aufbauten.Neu++;
				}
			}

			// Collects Kennung and Staffel of every automatically named build-up for the
			// uniqueness pass.
			var benannt = new List<(string, StaffelErgebnis)>();
			foreach (var a in p.Aufbauten) {
				var st = a.Staffel;
				if (st == null) {
					continue;
				}
				// Zaehlklasse sorts each Baualter into one of four counters; any value other than
				// 0, 1 or 2 counts as unknown.
				switch (BauteilkatalogStaffel.Zaehlklasse(st.Baualter)) {
					case 0:
						v.BaualterSicher++;
						break;
					case 1:
						v.BaualterSpanne++;
						break;
					case 2:
						v.BaualterUBand++;
						break;
					default:
						v.BaualterUnbekannt++;
						break;
				}
				Zaehlen(v.RandGliederung, st.Randbedingung);
				Zaehlen(v.BauweiseGliederung, st.Bauweise);
				if (st.GeschossdeckeAusVorgabe) {
					v.DeckenAusVorgabe++;
				}
				if (a.NameVonHand) {
					v.NamenVonHand++;
				} else if (st.Name != null) {
					benannt.Add((a.Kennung, st));
				}
			}
			// Eindeutig receives all automatically named build-ups at once, before the next loop
			// reads Staffel.Name, and its result is stored as the number of names with an
			// addition.
			v.NamenMitZusatz = BauteilkatalogStaffel.Eindeutig(benannt);
			foreach (var a in p.Aufbauten) {
				if (a.Staffel?.Name == null) {
					continue;
				}
				// Manually named build-ups keep the stored name; Bestand is non-null here because
				// NameVonHand is only true together with a stored record.
				if (a.NameVonHand) {
					a.Werte["Bezeichner"] = a.Bestand.Bezeichner;
				} else {
					a.Werte["Bezeichner"] = a.Staffel.Name;
					// Counts only derived names that differ from the catalogue name, compared
					// ordinally.
					if (!string.Equals(a.Staffel.Name, a.Quellname, StringComparison.Ordinal)) {
						v.NeueNamen++;
					}
				}
			}
		}

		static void Zaehlen(SortedDictionary<string, int> ziel, string code) {
			// Null or empty codes are counted under "-".
			var schluessel = string.IsNullOrEmpty(code) ? "-" : code;
			ziel[schluessel] = ziel.TryGetValue(schluessel, out var n) ? n + 1 : 1;
		}

		static void Gliederung(SortedDictionary<string, int> ziel, Satz s) {
			string code = s.Werte.TryGetValue("Gruppe_Code", out var g) ? g as string : null,
				   name = s.Werte.TryGetValue("Klasse_Code", out var k) ? k as string : null;
			// Key is "group/class", e.g. "BETON/NORMALBETON"; a missing class gives "BETON/-", and
			// a missing group leaves the part before the slash empty.
			var schluessel = code + "/" + (name ?? "-");
			ziel[schluessel] = ziel.TryGetValue(schluessel, out var n) ? n + 1 : 1;
		}

		/// <summary>
		/// Prüft die Abschnitte je Aufbau: Abschnitte ohne Beitrag entfallen, ein einzelner fehlender
		/// Flächenanteil wird zum Rest ergänzt, mehrere Abschnitte werden auf gemeinsame Ebenen geteilt.
		/// Ein Aufbau, der das nicht erfüllt, wird verworfen.
		/// </summary>
		static void AbschnittePruefen(Plan p, BauteilkatalogVorschau v) {
			// Iterates over a copy because rejected build-ups are removed from p.Aufbauten inside
			// the loop.
			foreach (var a in p.Aufbauten.ToList()) {
				if (a.Aktion == ERGAENZEN) {
					continue;
				}
				// Build-ups without any sectioned layer are continuous and need no check.
				if (!a.Schichten.Any(s => s.Abschnitt != null)) {
					continue;
				}
				string grund = null;
				Satz ergaenzt = null;
				double rest = 0;
				List<Satz> ebenen = null;
				// The cast to int requires every section to carry Nummer, which Planen always
				// sets.
				var streifenListe = a.Schichten.Where(s => s.Abschnitt != null).Select(s => s.Abschnitt).Distinct().OrderBy(x => (int)x.Werte["Nummer"]).ToList();
				// Zero-share sections are only pruned when every layer belongs to a section; a
				// true result means layers and sections changed, so the list is rebuilt.
				if (!a.Schichten.Any(s => s.Abschnitt == null) && OhneBeitragWeglassen(p, v, a, streifenListe)) {
					streifenListe = a.Schichten.Select(s => s.Abschnitt).Distinct().OrderBy(x => (int)x.Werte["Nummer"]).ToList();
					// Bleibt ein einziger Abschnitt, ist der Aufbau durchgehend.
					if (streifenListe.Count == 1) {
						// A single remaining section makes the build-up continuous: the section is
						// dropped from plan and counters and its layers are detached from it.
						p.Abschnitte.Remove(streifenListe[0]);
						Abziehen(v.Abschnitte, a, 1);
						foreach (var s in a.Schichten) {
							s.Abschnitt = null;
						}
						continue;
					}
				}
				// Mixing continuous layers with sectioned ones is rejected.
				if (a.Schichten.Any(s => s.Abschnitt == null)) {
					grund = MyResource.Resource.BKIZ_GRUND_DURCHGEHEND;
				} else {
					// The share check may nominate one section to receive the remainder, but
					// nothing is written until all checks pass.
					grund = AnteilePruefen(streifenListe, out ergaenzt, out rest);
					// Levelling is only needed for two or more sections; a single section with a
					// valid share keeps its layers unchanged.
					if (grund == null && streifenListe.Count > 1) {
						grund = Angleichen(a, streifenListe, out ebenen);
					}
				}
				if (grund == null) {
					// E.g. shares 0.6 and one missing give a remainder of 0.4, written here and
					// reported with three decimals.
					if (ergaenzt != null) {
						ergaenzt.Werte["Flaechenanteil"] = rest;
						v.AnteilErgaenzt++;
						v.Protokoll.Add(String.Format(MyResource.Resource.BKI_PROT_ANTEIL, ergaenzt.Werte["Nummer"], rest.ToString("0.###"), a.Kennung));
					}
					// The old layers are replaced in both the build-up and the plan list, so
					// Schreibfolge only sees the levelled pieces.
					if (ebenen != null) {
						int vorher = a.Schichten.Count;
						var alt = a.Schichten.ToHashSet();
						p.Schichten.RemoveAll(alt.Contains);
						a.Schichten = ebenen;
						a.Geteilt = true;
						p.Schichten.AddRange(ebenen);
						v.SchichtzahlAngeglichen++;
						// E.g. sections of three and two layers levelled to three levels give six
						// pieces, adding one to Teilschichten.
						v.Teilschichten += ebenen.Count - vorher;
						v.Protokoll.Add(String.Format(MyResource.Resource.BKI_PROT_GETEILT, Zahl(vorher), Zahl(ebenen.Count), a.Kennung));
					}
				} else {
					// Foreign-origin build-ups were skipped above, so every non-new build-up here
					// is counted as recognised and is decremented there.
					v.Aufbauten.Ablehnen(grund);
					if (a.Aktion == NEU) {
						v.Aufbauten.Neu--;
					} else {
						v.Aufbauten.Wiedererkannt--;
					}
					p.Aufbauten.Remove(a);
					// The removed sections and layers are subtracted from the counters of the same
					// kind as the build-up.
					int altA = p.Abschnitte.RemoveAll(x => x.Vertreter == a);
					int altS = p.Schichten.RemoveAll(x => x.Vertreter == a);
					Abziehen(v.Abschnitte, a, altA);
					Abziehen(v.Schichten, a, altS);
					v.Protokoll.Add(String.Format(MyResource.Resource.BKIZ_PROT_AUFBAU_VERWORFEN, grund, a.Kennung));
				}
			}
		}

		/// <summary>
		/// Abschnitte mit Flächenanteil 0 entfallen samt ihren Schichten, wenn alle Anteile angegeben sind
		/// und die übrigen zusammen 1 ergeben.
		/// </summary>
		static bool OhneBeitragWeglassen(Plan p, BauteilkatalogVorschau v, Satz a, List<Satz> streifen) {
			// Pruning needs every share given; one missing share leaves the sections as they are.
			if (streifen.Any(x => !x.W("Flaechenanteil").HasValue)) {
				return false;
			}
			// Only an exact zero counts as contributing nothing.
			var ohne = streifen.Where(x => x.W("Flaechenanteil").Value == 0).ToList();
			// Nothing is pruned if no share is zero or if all are.
			if (ohne.Count == 0 || ohne.Count == streifen.Count) {
				return false;
			}
			// The remaining shares must sum to 1 within 0.01; e.g. 0, 0.7 and 0.3 prune the zero
			// section, while 0, 0.5 and 0.4 sum to 0.9 and prune nothing.
			if (Math.Abs(streifen.Except(ohne).Sum(x => x.W("Flaechenanteil").Value) - 1) > 0.01 + 1e-12) {
				return false;
			}
			var weg = ohne.ToHashSet();
			// Layers of the dropped sections leave both the build-up and the plan so neither is
			// written.
			var entfallend = a.Schichten.Where(s => weg.Contains(s.Abschnitt)).ToList();
			var entfallendSet = entfallend.ToHashSet();
			a.Schichten.RemoveAll(entfallendSet.Contains);
			p.Schichten.RemoveAll(entfallendSet.Contains);
			p.Abschnitte.RemoveAll(weg.Contains);
			Abziehen(v.Abschnitte, a, weg.Count);
			Abziehen(v.Schichten, a, entfallend.Count);
			v.AbschnitteOhneBeitrag += weg.Count;
			v.Protokoll.Add(string.Format(CultureInfo.CurrentCulture, MyResource.Resource.BKI_PROT_OHNE_BEITRAG, Zahl(weg.Count), Zahl(entfallend.Count), a.Kennung));
			return true;
		}

		/// <summary>Prüft, ob der Stamm die Spalten der Typaufbaustaffel führt.</summary>
		internal static bool StaffelSpaltenLesbar() {
			// True only when every Staffel column exists in the build-up master table.
			return TypaufbaustaffelSchema.SPALTEN.All(s => DataRepository.SpalteVorhanden("Tab_Bauteilaufbau_STAMM", s));
		}

		/// <summary>
		/// The indexer reads of Bezeichner and Bauteilart require both keys, which Planen sets for
		/// every build-up.
		/// </summary>
		internal static StaffelEingang StaffelEingangAus(Satz a, IReadOnlyDictionary<string, List<string>> knoten) {
			var e = new StaffelEingang {
				Name = a.Werte["Bezeichner"] as string,
				Beschreibung = a.Werte.TryGetValue("Beschreibung", out var b) ? b as string : null,
				Infotext = a.Werte.TryGetValue("Infotext", out var i) ? i as string : null,
				Bauteilart = a.Werte["Bauteilart"] as string,
				UQuelle = a.W("U_Quelle"),
				G = a.W("g_Wert"),
				Rsi = a.W("Rsi"),
				Rse = a.W("Rse"),
				// Anzahl der Abschnitte in den Schichten, auf die der Satz verweist.
				Abschnitte = a.Schichten.Select(s => s.Abschnitt).Where(x => x != null).Distinct().Count(),
				Haustechnik = a.Haustechnik || a.Luftdurchlass,
			};
			// Layers without an integer Reihenfolge sort as 0.
			foreach (var s in a.Schichten.OrderBy(s => s.Werte.TryGetValue("Reihenfolge", out var r) && r is int ri ? ri : 0)) {
				// The linked material is the one Planen matched by name key and group.
				var baustoff = s.Werte.TryGetValue("__Baustoff", out var x) ? x as Satz : null;
				e.Schichten.Add(new StaffelSchicht {
					Dicke = s.W("Dicke") ?? 0,
					Lambda = s.Lambda,
					Rho = s.Rho,
					Luft = s.Werte.TryGetValue("IstLuftschicht", out var l) && l is int li && li == 1,
					Gruppe = s.Gruppe ?? baustoff?.Gruppe,
					// Klasse des verknüpften Baustoffs, sonst aus dem Namen der Schicht.
					Klasse = (baustoff != null && baustoff.Werte.TryGetValue("Klasse_Code", out var kl) ? kl as string : null)
							?? KlasseAusName(s.Schluessel ?? "", s.Gruppe ?? baustoff?.Gruppe),
					InAbschnitt = s.Abschnitt != null,
				});
			}
			// Node texts for this Kennung come first, followed by the build-up's sub-catalogue
			// names.
			if (knoten != null && knoten.TryGetValue(a.Kennung, out var k)) {
				e.Knotentexte.AddRange(k);
			}
			e.Knotentexte.AddRange(a.Teilkataloge);
			return e;
		}

		static void Abziehen(BauteilkatalogZaehlung z, Satz a, int n) {
			// New build-ups are subtracted from the new counter, all others from the recognised
			// counter.
			if (a.Aktion == NEU) {
				z.Neu -= n;
			} else {
				z.Wiedererkannt -= n;
			}
		}

		/// <summary>Zählt wiedererkannte Aufbauten, die sich durch den Import tatsächlich ändern.</summary>
		static void AktualisierteZaehlen(Plan p, BauteilkatalogVorschau v) {
			// Sections are counted per build-up object, matching how Abschnitte reference their
			// build-up through Vertreter.
			var abschnitteJeAufbau = p.Abschnitte.GroupBy(x => x.Vertreter).ToDictionary(g => g.Key, g => g.Count());
			foreach (var a in p.Aufbauten) {
				var b = a.Bestand;
				if (b == null) {
					continue;
				}
				var quelle = a.Werte.TryGetValue("Quelle", out var x) ? x as string : null;
				// An updated record counts as changed if source, name, layer count, section count
				// or total thickness (tolerance 1e-6) differs from the stored values; a
				// foreign-origin record counts only if appending the source to its stored source
				// would change that text.
				bool veraendert = a.Aktion == AKTUALISIEREN
					? !(String.Equals(quelle, b.Quelle, StringComparison.Ordinal)
						&& String.Equals(a.Werte["Bezeichner"] as string, b.Bezeichner, StringComparison.Ordinal)
						&& a.Schichten.Count == b.Schichten
						&& (abschnitteJeAufbau.TryGetValue(a, out var na) ? na : 0) == b.Abschnitte
						&& Math.Abs(a.Schichten.Sum(s => s.W("Dicke") ?? 0) - b.Dicke) <= 1e-6)
					: !String.Equals(QuelleAnhaengen(b.Quelle, String.IsNullOrEmpty(quelle) ? v.Quelle : quelle), b.Quelle, StringComparison.Ordinal);
				if (veraendert) {
					v.AufbautenAktualisiert++;
				}
			}
			if (v.AufbautenAktualisiert > 0) {
				v.Protokoll.Add(String.Format(MyResource.Resource.BKIZ_PROT_AUFBAUTEN_AKTUALISIERT, Zahl(v.AufbautenAktualisiert)));
			}
		}

		static string AnteilePruefen(List<Satz> streifen, out Satz ergaenzt, out double rest) {
			ergaenzt = null;
			rest = 0;
			// Shares that are missing, zero or negative all count as without share.
			var ohne = streifen.Where(x => !(x.W("Flaechenanteil") > 0)).ToList();
			double summe = streifen.Where(x => x.W("Flaechenanteil") > 0).Sum(x => x.W("Flaechenanteil").Value);
			// Exactly one section without share takes the rest when more than 0.01 remains, e.g.
			// 0.25 and 0.35 leave 0.4 for the third; a rest of 0.01 or less falls through to the
			// missing-share reason.
			if (ohne.Count == 1 && 1 - summe > 0.01 + 1e-12) {
				ergaenzt = ohne[0];
				rest = 1 - summe;
				return null;
			}
			if (ohne.Count > 0) {
				return MyResource.Resource.BKIZ_GRUND_OHNE_ANTEIL;
			}
			// Without missing shares the sum must be 1 within 0.01.
			return Math.Abs(summe - 1) <= 0.01 + 1e-12 ? null : MyResource.Resource.BKIZ_GRUND_ANTEIL_SUMME;
		}

		/// <summary>
		/// Teilt die Schichten aller Abschnitte auf gemeinsame Ebenen. Innere Schichtgrenzen, die
		/// näher als die Dickentoleranz beieinander liegen, bilden eine Ebene; eine Schicht, die über
		/// mehrere Ebenen reicht, wird anteilig geteilt.
		/// </summary>
		static string Angleichen(Satz a, List<Satz> streifen, out List<Satz> teile) {
			teile = null;
			// Per section its layers ordered by Reihenfolge; the cast requires that key on every
			// layer.
			var folgen = streifen.ToDictionary(x => x, x => a.Schichten.Where(s => ReferenceEquals(s.Abschnitt, x))
				.OrderBy(s => (int)s.Werte["Reihenfolge"]).ToList());
			// True when every section has the same number of layers.
			bool ebenenGleich = folgen.Values.Select(f => f.Count).Distinct().Count() == 1;
			if (folgen.Values.SelectMany(f => f).Any(s => !(s.W("Dicke") > 0))) {
				// A layer without positive thickness blocks levelling; equal layer counts are then
				// accepted unchanged, otherwise the build-up is rejected.
				return ebenenGleich ? null : MyResource.Resource.BKI_GRUND_OHNE_DICKE;
			}
			var dicke = folgen.ToDictionary(f => f.Key, f => f.Value.Sum(s => s.W("Dicke").Value));
			var max = dicke.Values.Max();
			var min = dicke.Values.Min();
			// E.g. a thickest section of 0.30 gives tol = max(0.001, 0.003) = 0.003.
			var tol = Math.Max(DICKE_TOLERANZ_M, DICKE_TOLERANZ_ANTEIL * max);

			// Relative Lage jeder inneren Schichtgrenze je Abschnitt
			var grenzen = new List<(double lage, Satz abschnitt, int index)>();
			// Inner boundaries are stored as fractions of their section's total thickness; e.g.
			// layers 0.1 and 0.2 give one boundary at 0.333.
			foreach (var f in folgen) {
				double lage = 0;
				for (int i = 0; i < f.Value.Count - 1; i++) {
					lage += f.Value[i].W("Dicke").Value;
					grenzen.Add((lage / dicke[f.Key], f.Key, i));
				}
			}
			// Grenzen zu Ebenen bündeln; jeder Abschnitt trägt je Ebene höchstens einmal bei.
			var fang = tol / max + GRENZE_GLEICH;
			var cluster = new List<(double start, List<double> lagen, HashSet<Satz> abschnitte)>();
			var ebeneJeGrenze = new Dictionary<(Satz, int), int>();
			foreach (var (lage, abschnitt, index) in grenzen.OrderBy(g => g.lage)) {
				// A new level starts for the first boundary, for one more than the catch width
				// beyond the level's first boundary, or for a section already present in the
				// level; e.g. 0.333 and 0.34 share a level, 0.333 and 0.36 do not.
				if (cluster.Count == 0 || lage - cluster[^1].start > fang || cluster[^1].abschnitte.Contains(abschnitt)) {
					cluster.Add((lage, new List<double>(), new HashSet<Satz>()));
				}
				cluster[^1].lagen.Add(lage);
				cluster[^1].abschnitte.Add(abschnitt);
				ebeneJeGrenze[(abschnitt, index)] = cluster.Count - 1;
			}
			// Equal layer counts with every level containing all sections means the layers already
			// line up; teile stays null and nothing is split.
			if (ebenenGleich && cluster.All(g => g.abschnitte.Count == folgen.Count)) {
				return null;
			}
			// Differing total thicknesses only reject a build-up whose layers need splitting.
			if (max - min > tol + 1e-12) {
				return MyResource.Resource.BKI_GRUND_DICKEN;
			}
			// Each level sits at the mean of its boundaries, and 1.0 closes the last level.
			var ebenen = cluster.Select(g => g.lagen.Average()).ToList();
			ebenen.Add(1.0);
			var teileListe = new List<Satz>();
			foreach (var f in folgen) {
				double lage = 0;
				// E.g. section A with 0.1 and 0.2 and section B with 0.15, 0.05 and 0.1 give
				// levels 0.333, 0.5, 0.667 and 1.0; A's second layer runs from 0.333 to 1 and is
				// cut at 0.5 and 0.667 into three pieces, so each section ends with four pieces.
				for (int i = 0; i < f.Value.Count; i++) {
					var s = f.Value[i];
					double von = lage / dicke[f.Key];
					lage += s.W("Dicke").Value;
					bool letzter = i == f.Value.Count - 1;
					double bis = letzter ? 1 : lage / dicke[f.Key];
					// Level index of the layer's start boundary, -1 for the first layer.
					int eins = i == 0 ? -1 : ebeneJeGrenze[(f.Key, i - 1)];
					// The last layer ends at the closing level 1.0.
					int zwei = letzter ? ebenen.Count - 1 : ebeneJeGrenze[(f.Key, i)];
					var schnitte = new List<double> { von };
					// Cuts are made at every level strictly between the layer's start and end
					// levels.
					for (int e = eins + 1; e < zwei; e++) {
						schnitte.Add(ebenen[e]);
					}
					schnitte.Add(bis);
					// Eine Luftschicht ohne eigenes λ lässt sich nicht teilen.
					bool luft = (int)s.Werte["IstLuftschicht"] == 1 && !(s.Lambda > 0);
					// Splitting is refused for an air layer without its own positive λ, which
					// rejects the build-up; the cast requires IstLuftschicht on every layer.
					if (schnitte.Count > 2 && luft) {
						return MyResource.Resource.BKI_GRUND_LUFTSCHICHT;
					}
					for (int j = 0; j < schnitte.Count - 1; j++) {
						// Piece share of the layer, e.g. 0.333 to 0.5 inside 0.333 to 1 gives
						// 0.25, so a 0.2 layer yields a 0.05 piece.
						double anteil = (schnitte[j + 1] - schnitte[j]) / (bis - von);
						// Unsplit layers keep their original object.
						var t = schnitte.Count == 2 ? s : Teil(s, anteil);
						// E.g. A's second layer with start level 0 gets Reihenfolge 2, 3 and 4 for
						// its three pieces.
						t.Werte["Reihenfolge"] = eins + 2 + j;
						teileListe.Add(t);
					}
				}
			}
			// Every section must end with exactly one piece per level; otherwise an exception is
			// thrown that AbschnittePruefen does not catch.
			if (teileListe.GroupBy(s => s.Abschnitt).Any(g => g.Count() != ebenen.Count)) {
				throw new InvalidOperationException("Ebenen des Abschnitts unvollständig: " + a.Kennung);
			}
			// Result order is level first, then section number.
			teile = teileListe.OrderBy(s => (int)s.Werte["Reihenfolge"]).ThenBy(s => (int)s.Abschnitt.Werte["Nummer"]).ToList();
			return null;
		}

		static Satz Teil(Satz s, double anteil) {
			// The piece gets its own value dictionary, so changing its thickness leaves the
			// original layer untouched.
			var t = new Satz {
				Kennung = s.Kennung,
				Schluessel = s.Schluessel,
				Gruppe = s.Gruppe,
				Quellcode = s.Quellcode,
				Vertreter = s.Vertreter,
				Abschnitt = s.Abschnitt,
				Werte = new Dictionary<string, object>(s.Werte, StringComparer.Ordinal),
			};
			t.Werte["Dicke"] = s.W("Dicke").Value * anteil;
			// An R value from the source is scaled like the thickness, e.g. 0.8 at a share of 0.25
			// gives 0.2; λ stays, so d/λ scales too.
			if (s.W("R_Quelle") is double r) {
				t.Werte["R_Quelle"] = r * anteil;
			}
			return t;
		}

		/// <summary>Wiederimport-Vergleich: erkannte Aufbauten mit Schichtenteilung gegen das zuvor übernommene Modell vergleichen.</summary>
		internal static void WiederimportVergleichen(Plan p, Func<long, BauteilaufbauModel> alt) {
			var v = p.Vorschau;
			// Only updated build-ups whose layers were split are compared.
			foreach (var a in p.Aufbauten.Where(x => x.Geteilt && x.Aktion == AKTUALISIEREN && x.Bestand != null)) {
				// The delegate returns the previously stored model for the record id, or null to
				// skip it.
				var vorher = alt(a.Bestand.Id);
				var nachher = ModellAusPlan(p, a);
				// Build-ups whose stored layers already equal the new ones within GRENZE_GLEICH
				// are not counted.
				if (vorher == null || GleicheSchichten(vorher, nachher)) {
					continue;
				}
				v.WiederimportGeteilt++;
				double? uAlt = BauteilaufbauCtrl.Kennwerte(vorher, false).U_WM2K;
				double? uNeu = BauteilaufbauCtrl.Kennwerte(nachher, false).U_WM2K;
				var gegenQuelle = false;
				// Without a positive computed U of the stored model, the stored U_Quelle is the
				// reference and the comparison is counted as against the source.
				if (!(uAlt > 0)) {
					uAlt = Bauteilkatalog.Zahl(vorher.Zusatz, "U_Quelle");
					gegenQuelle = true;
				}
				if (uAlt > 0 && uNeu > 0) {
					v.WiederimportVerglichen++;
					if (gegenQuelle) {
						v.WiederimportGegenQuelle++;
					}
					// Relative deviation, e.g. 0.30 against 0.303 gives 0.01, which is not above
					// the 0.01 threshold but raises the maximum to 1 percent.
					double ab = Math.Abs(uNeu.Value - uAlt.Value) / uAlt.Value;
					v.WiederimportUMaxProzent = Math.Max(v.WiederimportUMaxProzent ?? 0, ab * 100);
					if (ab > WIEDERIMPORT_U_SCHWELLE + 1e-12) {
						v.WiederimportUGeaendert++;
					}
				} else {
					v.WiederimportOhneVergleichswert++;
				}
			}
			if (v.WiederimportGeteilt > 0) {
				v.Protokoll.Add(String.Format(MyResource.Resource.BKIZ_PROT_WIEDERIMPORT, Zahl(v.WiederimportVerglichen), Zahl(v.WiederimportGegenQuelle), Zahl(v.WiederimportOhneVergleichswert)));
			}
		}

		static bool GleicheSchichten(BauteilaufbauModel x, BauteilaufbauModel y) {
			var xs = x.Schichten.Where(s => s != null).OrderBy(s => s.Reihenfolge).ThenBy(s => s.Abschnitt).ToList();
			var ys = y.Schichten.Where(s => s != null).OrderBy(s => s.Reihenfolge).ThenBy(s => s.Abschnitt).ToList();
			// Layers are compared pairwise after sorting by Reihenfolge and section; differing
			// counts are unequal at once.
			return xs.Count == ys.Count && xs.Zip(ys, (s, t) =>
				s.Reihenfolge == t.Reihenfolge && s.Abschnitt == t.Abschnitt && Math.Abs(s.Dicke - t.Dicke) <= GRENZE_GLEICH)
				.All(g => g);
		}

		/// <summary>Aus dem Plan ein Aufbaumodell bauen, wie es der Rechenkern sähe. Für den Wiederimport-Vergleich.</summary>
		internal static BauteilaufbauModel ModellAusPlan(Plan p, Satz a) {
			// The model follows the same layer order as Schreibfolge, and sections are found by
			// reference to the build-up.
			return new BauteilaufbauModel {
				Bezeichner = a.Werte.TryGetValue("Bezeichner", out var name) ? name as string ?? "" : "",
				Bauteilart = a.Werte.TryGetValue("Bauteilart", out var ba) ? ba as string : null,
				Schichten = a.Schichten.OrderBy(s => (int)s.Werte["Reihenfolge"])
					.ThenBy(s => s.Abschnitt == null ? 0 : (int)s.Abschnitt.Werte["Nummer"])
					.Select(s => new BauteilschichtModel {
						Reihenfolge = (int)s.Werte["Reihenfolge"],
						Dicke = s.W("Dicke") ?? 0,
						Lambda = s.Lambda,
						Rho = s.Rho,
						Cp = s.Cp,
						IstLuftschicht = (int)s.Werte["IstLuftschicht"] == 1,
						Abschnitt = s.Abschnitt == null ? (int?)null : (int)s.Abschnitt.Werte["Nummer"],
					})
					.ToList(),
				Abschnitte = p.Abschnitte.Where(x => ReferenceEquals(x.Vertreter, a)).Select(x => new BauteilabschnittModel {
					Nummer = (int)x.Werte["Nummer"],
					Flaechenanteil = x.W("Flaechenanteil"),
				}).ToList(),
			};
		}

		/// <summary>
		/// Stichprobe über durchgehende Aufbauten: Lage der Dämmung zur tragenden Schicht bei Außenwänden
		/// und Verhältnis des aus den Schichten gerechneten U-Werts zum U-Wert der Quelle.
		/// </summary>
		static void Richtungsprobe(Plan p) {
			var r = p.Vorschau.Richtung;
			// Ratios of computed U to source U over all checked build-ups.
			var ab = new List<double>();
			foreach (var a in p.Aufbauten) {
				if (a.Aktion == ERGAENZEN || a.Schichten.Count == 0) {
					continue;
				}
				// Sorting by Reihenfolge then section number gives the layer sequence used for the
				// position test.
				var folge = a.Schichten
					.OrderBy(s => (int)s.Werte["Reihenfolge"])
					.ThenBy(s => s.Abschnitt == null ? 0 : (int)s.Abschnitt.Werte["Nummer"])
					.ToList();
				bool durchgehend = folge.All(s => s.Abschnitt == null);
				// Liegt die dickste Dämmung hinter der dicksten tragenden Schicht?
				if ((string)a.Werte["Bauteilart"] == "AUSSENWAND" && durchgehend) {
					// Thickest insulation layer and thickest masonry or concrete layer; on equal
					// thickness the first in sequence wins because the sort is stable.
					var daemmung = folge.Where(s => s.Gruppe == "DAEMMSTOFFE").OrderByDescending(s => s.W("Dicke") ?? 0).FirstOrDefault();
					var mauerung = folge.Where(s => s.Gruppe == "MAUERWERK" || s.Gruppe == "BETON").OrderByDescending(s => s.W("Dicke") ?? 0).FirstOrDefault();
					if (daemmung != null && mauerung != null) {
						r.Paare++;
						if (folge.IndexOf(daemmung) > folge.IndexOf(mauerung)) {
							r.DaemmungHinten++;
						}
					}
				}
				// U-Wert aus den Schichten: U = 1/(Rsi + ΣR + Rse), R aus d/λ oder dem R-Wert der Quelle.
				if (durchgehend && a.W("U_Quelle") is double uq) {
					// E.g. 0.2 at λ 0.04 gives 5.0 and 0.24 at λ 0.8 gives 0.3, so with 0.13 and
					// 0.04 U = 1/5.47 = 0.183, a ratio of 1.016 against a source U of 0.18.
					double s = 0;
					bool vollstaendig = true;
					foreach (var x in folge) {
						double d = x.W("Dicke") ?? 0;
						// d/λ is preferred; the source R value is the fallback, and a layer with
						// neither leaves this build-up out of the sample.
						if (x.Lambda > 0 && d > 0) {
							s += d / x.Lambda.Value;
						} else if (x.W("R_Quelle") is double rq) {
							s += rq;
						} else {
							vollstaendig = false;
							break;
						}
					}
					if (vollstaendig) {
						// Defaults apply when the catalogue gives no surface resistances.
						double rsi = a.W("Rsi") ?? RSI_VORGABE, rse = a.W("Rse") ?? RSE_VORGABE;
						double u = 1 / (rsi + s + rse);
						ab.Add(u / uq);
					}
				}
			}
			r.UGeprueft = ab.Count;
			if (ab.Count > 0) {
				ab.Sort();
				int n = ab.Count;
				// Median of the sorted ratios; with four values it is the mean of the second and
				// third.
				r.MedianVerhaeltnis = n % 2 == 1 ? ab[n / 2] : 0.5 * (ab[n / 2 - 1] + ab[n / 2]);
				// Share of ratios that differ from 1 by more than TOL_CP.
				r.AnteilAusserhalb = (double)ab.Count(x => Math.Abs(x - 1) > TOL_CP) / n;
			}
		}

		/// <summary>
		/// Dubletten im Bestand: importierte Baustoffe mit demselben Namen wie ein vorgegebener Satz
		/// und namensgleiche Importe unterschiedlicher Quellkennung. Nur Hinweis, kein Abbruch.
		/// </summary>
		static void DublettenZaehlen(BauteilkatalogVorschau v, IEnumerable<BauteilkatalogBestand> bestand) {
			var liste = bestand.ToList();
			// Names are compared trimmed and upper-cased together with the group.
			var vorgabe = new HashSet<(string, string)>(liste.Where(b => b.Herkunft == "VORGABE").Select(Namensschluessel));
			var import = liste.Where(b => b.Herkunft == "IMPORT").ToList();
			// Counts imported records whose key also belongs to a record of origin VORGABE.
			v.DublettenImKatalog = import.Count(b => vorgabe.Contains(Namensschluessel(b)));
			// All members of a key group are counted once the group holds more than one distinct
			// Quellkennung (null counts as empty); e.g. identifiers a, a and b give 3.
			v.NamensgleicheImporte = import.GroupBy(Namensschluessel)
				.Where(g => g.Select(b => b.Quellkennung ?? "").Distinct(StringComparer.Ordinal).Count() > 1)
				.Sum(g => g.Count());
			if (v.DublettenImKatalog > 0) {
				v.Protokoll.Add(String.Format(MyResource.Resource.BKIZ_HINWEIS_DUBLETTEN_KATALOG, Zahl(v.DublettenImKatalog)));
			}
			if (v.NamensgleicheImporte > 0) {
				v.Protokoll.Add(String.Format(MyResource.Resource.BKIZ_HINWEIS_NAMENSGLEICH, Zahl(v.NamensgleicheImporte)));
			}
		}
	}
}
