using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1 {

	// Die Verdrahtung des zweiten Schritts (LF_Aufbau.md §13.8): die vom Nutzer geaendert
	// oder zugeordnet gemeldeten Aufbauten am Rechenfall nachziehen. Diese Klasse ist der
	// Schritt, der das Modell schreibt; die Sicht legt die Aenderungen nur in den Puffer.
	//
	// Drei Paragraphen, die miteinander zusammenhaengen:
	//   § 3.1  eine Aenderung je Paar, geholt fuer jedes das aktuelle Modell
	//   § 4.1  das Zuordnen eines bestehenden Aufbaus holt dessen Daten aus dem Katalog
	//   § 13   die Zeilen, die sie gemacht hat, entfallen, sobald nichts mehr an sich haengt

	internal static class GebaeudeAufbaubearbeitung {

		// Hier kommt der Katalog herein.
		//
		// Der ist an der Stelle gebunden, nicht an dem Vorschlag: auf den in der
		// Modelliste offen stehenden Bauteils wartet ein offener Schlag, und schlaegt den
		// Aufbau nach, der dort ausgewaehlt ist (FormModelManager.cs, wo der
		// manuellBauteilauswahlTimer_Tick den Baustoff ruft). Bis hierher aber gilt der
		// Satz des Berichts (S. 26): "Der Rechenkern kennt die Datenbank nicht - er bekommt
		// fertig zusammengestellte Daten." Der Vorschlag hat den Katalog nie gesehen und
		// soll ihn auch jetzt nicht sehen.
		//
		// katalogaufbau nimmt die Kennung des Aufbaus und liefert ihn aus dem Katalog.
		// Null liefert er, wenn dort nichts steht; dann wird das Bauteil verworfen, wie
		// bei einem unbekannten Baustoff in Baustoff.Datum.

		internal static IReadOnlyList<Aufbauaenderungsverwurf> Anwenden(GebaeudeBauteilvorschlag v, IReadOnlyList<Aufbauaenderung> aenderungen, Func<Baustoffquellart, int, BaustoffModel> baustoff, Func<int, BauteilaufbauModel> katalogaufbau) {
			// A null proposal is a caller error; a null change list is allowed and only removes
			// orphans.
			if (v == null) throw new ArgumentNullException(nameof(v));
			var verworfen = new List<Aufbauaenderungsverwurf>();

			// Was vorher an den Zeilen haengt: aus ihm faellt am Ende hinaus, was keiner
			// mehr braucht. Berechnet aus den Zeilen, vor der ersten Aenderung - danach
			// waere die Menge aelter, als sie ist.
			var vorher = new HashSet<int>(v.Zeilen.Select(z => z.Bauteil.ID_Aufbau).OfType<int>());

			// Die Nummern, die an diesem Lauf je Katalogkennung vergeben worden sind.
			//
			// § 4.1: der zweite Griff nach einer Kennung findet die Kopie des ersten vor,
			// auch wenn ihr JSON nicht mehr stimmt - fehlten die Neigungsspalten schon
			// beim ersten Mal, traegt auch der zweite sie nicht nach. Nur dieser Stapel,
			// sonst haette der vierte Aufbau desselben Gebaeudes die Untergeschoss-Wand
			// fuer das Dach.
			var katalogkopien = new Dictionary<int, GebaeudeAufbauzeile>();

			// The index i is the change's position in the input list, so each rejection can be
			// traced back to the change that caused it.
			for (int i = 0; i < (aenderungen?.Count ?? 0); i++) {
				var a = aenderungen[i];
				// Null entries are skipped without a rejection record and keep their index.
				if (a is null) continue;
				// Changes apply one after another, so a later change sees the build-up IDs written
				// by an earlier one.
				var grund = Einzeln(v, a, baustoff, katalogaufbau, katalogkopien);
				if (grund != null) verworfen.Add(new Aufbauaenderungsverwurf(i, a, grund.Value));
			}

			// Runs once after all changes, not after each, so a build-up briefly left unused
			// between two changes stays available to the later one.
			VerwaisteEntfernen(v, vorher);
			return verworfen;
		}

		// § 13.2 Satz 3: nach jeder Aenderung am Vorschlag erneut, im Arbeitsmodell
		// und im Lauf. Sie ist deshalb oeffentlich: die Verdrahtung hat die Stelle der
		// "geaendert"-Meldung, alle Aufrufer des Vorschlags teilen sie, und was sie vom
		// Rechenkern unterscheidet, gehoert nicht in den Rechenkern (KernVerdrahtung).
		internal static int VerwaisteEntfernen(GebaeudeBauteilvorschlag v, IEnumerable<int> vorher = null) {
			// Returns the number of build-ups removed; zero for a null proposal.
			if (v == null) return 0;
			// Sie faellt nur aus dem hinaus, wovon der Lauf oder der Arbeitsstand wissen:
			// was die Zeilen sonst nirgends halten, gehoert nicht in die Sitzung. Der
			// vorher-Schnappschuss entscheidet nur, was hinausfaellt; den Katalog fasst sie
			// nicht an (LF_Aufbau.md §13.9) - davon lebt mehr als dieser Vorschlag.
			var kandidaten = new HashSet<int>(vorher ?? Enumerable.Empty<int>());
			// A row's remembered previous build-up (AufbauDatei) is also a candidate, so the
			// build-up it pointed to before reassignment can be dropped once nothing uses it.
			foreach (var z in v.Zeilen)
				if (z.AufbauDatei is int dt) kandidaten.Add(dt);

			// Only build-ups that are candidates and no longer referenced by any row are removed;
			// build-ups never referenced by a row stay.
			var benutzt = new HashSet<int>(v.Zeilen.Select(z => z.Bauteil.ID_Aufbau).OfType<int>());
			// Materialised with ToList before removal, because removing while iterating over
			// v.Aufbauten would change the sequence being read.
			var verwaist = v.Aufbauten.Where(a => kandidaten.Contains(a.Aufbau.ID) && !benutzt.Contains(a.Aufbau.ID)).ToList();
			foreach (var a in verwaist) v.AufbauEntfernen(a);
			return verwaist.Count;
		}

		// Was der wartende Bauteil-Dialog zu dieser Zeile zeigt (LF_PA.md §4.1). Es ist
		// dasselbe, was das Anwenden macht: ohne den Probelauf stuende auf dem Tisch, was
		// beim Uebernehmen verloren geht - und das meldet der Dialog erst, wenn es schon
		// weg ist (§14, sein erster Punkt).
		//
		// Ein Katalogaufbau wird hier nur nachgeschlagen, nicht in den Vorschlag
		// uebernommen. Verworfen wird, damit der Rumpf auch belehren kann.
		internal static Aufbauentwurf Vorschau(GebaeudeBauteilvorschlag v, string kennung, string seite,
				IReadOnlyList<Aufbauaenderung> aenderungen, Func<Baustoffquellart, int, BaustoffModel> baustoff,
				Func<int, BauteilaufbauModel> katalogaufbau,
				out IReadOnlyList<Aufbauaenderungsverwurf> verworfen) {
			// The preview never writes to the proposal: no catalogue copy is added, no row is
			// changed.
			if (v == null) throw new ArgumentNullException(nameof(v));
			var vw = new List<Aufbauaenderungsverwurf>();
			verworfen = vw;

			// An unknown identifier or side yields null with an empty rejection list.
			var zeile = Zeile(v, kennung, seite);
			if (zeile is null) return null;

			// Wer es gewesen waere: das, woran das Bauteil haengt, kopiert vom Aufbau
			// "Wand" zu "Aufbau2" wird es im Dialog, sobald oben eine Schicht geaendert,
			// ergaenzt oder entfernt ist. Wird oben eine neue eingetragen, steht sie
			// im Dialog, bevor sie im Verzeichnis ist.
			Aufbauentwurf entwurf = zeile.Bauteil.ID_Aufbau is int id
				? v.Aufbauten.FirstOrDefault(x => x.Aufbau.ID == id) is { } k ? Aufbauentwurf.Aus(k) : null
				: null;

			for (int i = 0; i < (aenderungen?.Count ?? 0); i++) {
				var a = aenderungen[i];
				if (a is null) continue;

				// An assignment replaces the whole draft, so earlier edits in the same list are
				// discarded and later edits apply to the newly assigned build-up.
				if (a.Art == Aufbauaenderungsart.AufbauWaehlen) {
					// Passing null for the copy cache gives a catalogue build-up ID 0 and leaves
					// it out of the proposal.
					if (Gewaehlt(v, a.IdAufbau, katalogaufbau, null) is not {} gewaehlt) {
						vw.Add(new Aufbauaenderungsverwurf(i, a, Aufbauaenderungsgrund.AufbauFehlt));
						continue;
					}
					entwurf = Aufbauentwurf.Aus(gewaehlt);
					continue;
				}

				// Without a current build-up, layer edits have nothing to act on and are rejected
				// one by one.
				if (entwurf is null) { vw.Add(new Aufbauaenderungsverwurf(i, a, Aufbauaenderungsgrund.OhneAufbau)); continue; }
				if (entwurf.Anwenden(a, baustoff) is { } grund) vw.Add(new Aufbauaenderungsverwurf(i, a, grund));
			}

			return entwurf;
		}

		// Der angekreuzte Schlag ist aus dem kleinen Bogen; der wartende nimmt die Zeile
		// aus dem Vorschlag. Beides trifft ueber die Kennung und, wo sie angegeben ist,
		// ueber die Seite.
		internal static GebaeudeBauteilzeile Zeile(GebaeudeBauteilvorschlag v, string kennung, string seite) {
			// A null or empty identifier never matches; a null side matches any side, and the
			// first matching row wins.
			if (string.IsNullOrEmpty(kennung)) return null;
			return v.Zeilen.FirstOrDefault(z =>
				string.Equals(z.Kennung, kennung, StringComparison.Ordinal) &&
				(seite == null || string.Equals(z.Seite, seite, StringComparison.Ordinal)));
		}

		// Was sie trifft. Der gewaehlte Schlag ist ohne seine Abschnitte hier, aber sein
		// Aufbau haengt nur an ihm - ohne sie blieben sie zurueck (LF_PA.md §4.4.2).
		internal static IReadOnlyList<GebaeudeBauteilzeile> Teile(GebaeudeBauteilvorschlag v, string kennung, string seite) {
			var gewaehlt = v == null ? null : Zeile(v, kennung, seite);
			if (gewaehlt is null) return Array.Empty<GebaeudeBauteilzeile>();
			// When a side is given, only that one row is affected; without a side, every side-less
			// row with the same identifier is included.
			if (gewaehlt.Seite != null) return new[] { gewaehlt };
			return v.Zeilen.Where(x => x.Seite == null && string.Equals(x.Kennung, gewaehlt.Kennung, StringComparison.Ordinal)).ToList();
		}

		// U-Wert, Zweischichter-Luecke und Speicherzahlen - auf dem sie fussen - aus den
		// Werten des Bauteils, der mit der Art kommt. Derselbe Satz, der die Wedel traegt:
		// der Wand im Aufbauraster ohne Dach; oben, hinter der einen Tuer, das Tor, das es
		// nicht haelt (R_ges 0,04 statt 0,758, Lambda_Ersatz 0,063, U 21,46 statt U aus R).
		// Daran also: haelt das Bauteil des Tors den U-Wert des Tors? (LF_Q.md §1.3, §2).
		internal static BauteilaufbauKennwerte Kennwerte(BauteilaufbauModel aufbau, BauteilModel b) =>
			BauteilaufbauCtrl.Kennwerte(aufbau,
				GebaeudeZonenabbildung.RandAusZeile(b.Bauteilart, b.Randbedingung) ?? default,
				b.Neigung ?? (GebaeudeZonenabbildung.ArtAusZeile(b.Bauteilart) is { } a ? (double?)BauteilEingang.VorgabeNeigung(a) : null),
				false);

		// Was eine einzelne Aenderung am Rechenfall tut. Der Grund, aus dem eine
		// nichts tat, und null, wenn es ein Aendern gab.
		private static Aufbauaenderungsgrund? Einzeln(GebaeudeBauteilvorschlag v, Aufbauaenderung a,
				Func<Baustoffquellart, int, BaustoffModel> baustoff, Func<int, BauteilaufbauModel> katalogaufbau,
				Dictionary<int, GebaeudeAufbauzeile> katalogkopien) {
			// Transparent components are never given a build-up.
			var zeile = Zeile(v, a.Kennung, a.Seite);
			if (zeile is null) return Aufbauaenderungsgrund.BauteilFehlt;
			if (Bauteilzuordnung.IstTransparent(zeile.Bauteil.Bauteilart))
				return Aufbauaenderungsgrund.Transparent;

			var altId = zeile.Bauteil.ID_Aufbau;

			// Zeilen desselben Bauteils sind das Bauteil, der angekreuzte Schlag und
			// seine Abschnitte am Bild (LF_Aufbau.md §12). Alt ist der Aufbau eines
			// jeden von ihnen - "dieses Bauteil allein" spaltet jeden ab, "alle ohne
			// Sonderwert" genau den, der keinen eigenen hatte.
			var gesamt = Teile(v, a.Kennung, a.Seite).ToList();
			// With no old build-up, only the chosen row is treated as sharing it.
			var bau = altId != null ? v.Zeilen.Where(x => x.Bauteil.ID_Aufbau == altId).ToList() : new List<GebaeudeBauteilzeile> { zeile };
			// "Only this component" targets all parts of the component; otherwise every row
			// sharing the old build-up is affected.
			var ziel = a.Geltung == Aufbauaenderungsgeltung.NurBauteil ? gesamt : bau;

			if (a.Art == Aufbauaenderungsart.AufbauWaehlen) {
				// § 13.9: das Zuordnen holt die Daten aus dem Katalog - sie ueber den
				// Vorschlag schlagen zu lassen, bestuende gerade nicht. Holen liefert
				// auch die Zeilen, die der kleine Rechendurchlauf noch nicht kennt, und
				// haengt sich ihren Aufbau daran (BauteilEingang, K5.26); nachzusehen, wo
				// der Vorschlag ihn irrtuemlich kennt, gaebe vor, zu halten, was das
				// Programm selber zerstoert.
				var k = Gewaehlt(v, a.IdAufbau, katalogaufbau, katalogkopien);
				if (k is null) return Aufbauaenderungsgrund.AufbauFehlt;

				foreach (var z in ziel.ToList()) {
					// The previous build-up ID is recorded only once, the first time, so after
					// several reassignments it still names the original one for orphan removal.
					if (z.AufbauDatei == null && z.Bauteil.ID_Aufbau != k.Aufbau.ID)
						z.AufbauDatei = z.Bauteil.ID_Aufbau;
					z.Bauteil.ID_Aufbau = k.Aufbau.ID;
					Nachziehen(z, k);
				}
				return null;
			} else {
				if (altId is not int altAufbau) return Aufbauaenderungsgrund.OhneAufbau;
				if (v.Aufbauten.FirstOrDefault(x => x.Aufbau.ID == altAufbau) is not {} quelle) return Aufbauaenderungsgrund.AufbauFehlt;

				var entwurf = Aufbauentwurf.Aus(quelle);
				// Die Teile des gewaehlten Bauteils, die an diesem Aufbau haengen. Haengen
				// an ihm noch weitere Bauteile, geht "dieses Bauteil allein" in eine Kopie
				// (§4.4); sonst wird der Aufbau selber geaendert.
				var teil = gesamt.Where(x => x.Bauteil.ID_Aufbau == altId).ToList();
				// A copy is needed only when this component's parts share the build-up with other
				// rows; if they are its only users, it is edited in place, with no new ID or name.
				var eigene = a.Geltung == Aufbauaenderungsgeltung.NurBauteil &&
					bau.Except(teil).Any();
				if (eigene) {
					// The copy gets a fresh ID and a name not yet used, and every layer is
					// repointed to it so the layers do not stay linked to the source.
					entwurf.Aufbau.ID          = v.FreieAufbauId();
					entwurf.Aufbau.Bezeichner  = FreierName(v, quelle.Aufbau.Bezeichner);
					foreach (var sc in entwurf.Aufbau.Schichten.Where(s => s != null)) sc.ID_Aufbau = entwurf.Aufbau.ID;
				}
				// A failed edit returns before anything is added or replaced, so the proposal
				// stays unchanged.
				if (entwurf.Anwenden(a, baustoff) is { } grund) return grund;

				var k = entwurf.Zeile(quelle, eigene);
				if (eigene) {
					v.AufbauAnfuegen(k);
					foreach (var z in teil) { z.Bauteil.ID_Aufbau = k.Aufbau.ID; Nachziehen(z, k); }
				} else {
					v.AufbauErsetzen(quelle, k);
					// In-place replacement updates every row that shares the build-up, not just
					// the targeted ones.
					foreach (var z in bau) Nachziehen(z, k);
				}

				return null;
			}
		}

		// Was die zweite Entscheidung der Wedel "das Bauteil"-Sicht meldet: ein Aufbau
		// des Katalogs oder das Projekt (LF_P.md S.37, LF_PA.md S.9). id < 0 ist die
		// Nummer des Projekts, 0 nichts wie das Zusammensetzen.
		//
		// Da der Katalog nicht beruehrt wird (LF_Aufbau.md S.1), kommt ein Aufbau,
		// der nur im Katalog steht, als Kopie herein. Bei einem Stapel mit katalogkopien
		// wird sie gemerkt und angefuegt; ohne (der Vorschau-Stapel) bekommt sie keine
		// Nummer, die Anzeige will nichts schreiben.
		private static GebaeudeAufbauzeile Gewaehlt(GebaeudeBauteilvorschlag v, int id, Func<int, BauteilaufbauModel> katalogaufbau,
				Dictionary<int, GebaeudeAufbauzeile> kopien) {
			// Negative IDs are build-ups already in the project; 0 means none selected; positive
			// IDs are catalogue entries.
			if (id < 0) return v.Aufbauten.FirstOrDefault(x => x.Aufbau.ID == id);
			if (id == 0) return null;

			// A second assignment of the same catalogue ID in one run reuses the first copy
			// instead of adding a duplicate.
			if (kopien != null && kopien.TryGetValue(id, out var frueher)) return frueher;

			var k = katalogaufbau?.Invoke(id);
			if (k is null) return null;
			var kopie = k.Kopie();
			kopie.ID = kopien != null ? v.FreieAufbauId() : 0;
			// The copy is detached from project and type, made editable and marked as coming from
			// the catalogue, so the catalogue entry itself is never edited.
			kopie.ID_Projekt = null; kopie.ReadOnly = false; kopie.Typaufbau = null; kopie.Herkunft = "KATALOG";
			// Only a copy that is added gets a unique name; the preview keeps the catalogue name.
			if (kopien != null) kopie.Bezeichner = FreierName(v, k.Bezeichner);
			if (kopien != null) foreach (var sc in kopie.Schichten.Where(s => s != null)) sc.ID_Aufbau = kopie.ID;

			var zeile = new GebaeudeAufbauzeile(kopie, null, null, false, false, Importherkunft.Manuell,
				kopie.Schichten.Select(x => x?.ID_Baustoff).ToArray(), null);
			if (kopien != null) {
				kopien[id] = zeile;
				v.AufbauAnfuegen(zeile);
			}
			return zeile;
		}

		/// <summary>
		/// An empty or blank name falls back to "Aufbau"; existing names are compared
		/// case-sensitively.
		/// </summary>
		private static string FreierName(GebaeudeBauteilvorschlag v, string name) =>
			BauteilaufbauCtrl.FreierName(new HashSet<string>(v.Aufbauten.Select(x => x.Aufbau.Bezeichner ?? ""), StringComparer.Ordinal),
				string.IsNullOrWhiteSpace(name) ? "Aufbau" : name.Trim());

		// Wie der normale Uebergang (Nachziehen dort): U-Wert und Schichten aus dem
		// Aufbau, U-Herkunft manuell - deshalb steht am U-Wert "von Hand" und leuchtet der
		// Aufbau nicht; eine Schicht ohne Stoff meldet sich als Luecke (LF_Q.md §1.3.2).
		private static void Nachziehen(GebaeudeBauteilzeile z, GebaeudeAufbauzeile a) {
			var b = z.Bauteil;
			z.HerkunftAufbau = Importherkunft.Manuell;
			z.Ersatz = null; z.Aufbaurang = Aufbaurang.VonHand;

			// Vom Aufbau aus, nicht aus dem U des Bauteils: das Bauteil kann als Restwert
			// seinen Aufbau noch nicht kennen (R_ges = 0,04 statt 0,758), der einen Tuer-
			// Abschnitt besteht (LF_Q.md §4.3). Ohne Geltung ist der Vorschlag des Aufbaus
			// derselbe wie der des Bauteils; mit "dieses Bauteil allein" richtiger, weil die
			// Abweichung gerade die ist, um die es hier geht.
			var k = Kennwerte(a.Aufbau, b);
			// A U-value of zero or below counts as not computable and leaves USchichten null.
			z.USchichten = k.U_WM2K is > 0 and var u ? u : null;

			// The component's U-value is overwritten only when the layers give a positive value;
			// otherwise the old value stays, and the gaps are reported in Fehlt.
			if (z.USchichten is double w) { b.U_Wert = w; z.HerkunftU = Importherkunft.Manuell; }
			z.Fehlt = z.USchichten is not null
				? Aufbauluecke.Keine
				: Bauteilzuordnung.Luecken(
					a.Aufbau.Schichten.Where(s => s != null).Select(s => new Schichtwerte((double?)s.Dicke, s.Lambda, s.Rho, s.Cp, s.IstLuftschicht)).ToList(),
					z.Summenfeld != null);
		}
	}
}
