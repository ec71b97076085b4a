/*
 * Checks and writes which buffer storage hangs on which generator and which target it serves in an
 * assistant run. Pruefen validates one choice against the buffer's channel set from KlassenSet,
 * the generator type and the per-generator limit, and AusDatenbank rebuilds the choices from
 * stored sink rows. Anwenden walks the run's generators: heat choices go through WaermeSchreiben
 * and SenkenZusammensetzen, cold choices through KaelteSchreiben and LieferzeilenZusammensetzen,
 * and each write is skipped when the Signatur of the rows is unchanged. VerwendungSchreiben stores
 * the channel set of unsaved buffers in Tab_Pufferspeicher. Channels are carried as the Kanaele
 * triple H, B, P.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Pruefung und Verdrahtung der Pufferzuordnung im Assistenten: welcher Puffer haengt an
    /// welchem Erzeuger und bedient welches Ziel. Liest bestehende Zuordnungen aus den
    /// Senkenzeilen, schreibt die Senken je Anlage neu und traegt die Verwendung eines
    /// noch nicht gespeicherten Puffers in Tab_Pufferspeicher ein.
    /// </summary>
    public static class AssistentPufferzuordnung
    {
        /// <summary>Hoechstzahl der Waerme-Puffer an einem Erzeuger.</summary>
        public const int PUFFER_JE_ERZEUGER = 2;

        /// <summary>Die Senkenziele ueber einen Waerme-Puffer.</summary>
        private static readonly string[] WAERME_ZIELE = new string[]
        {
            "PufferKombi", "PufferHeizung", "PufferBrauchwasser", "PufferProzess"
        };

        /// <summary>Ist <paramref name="ziel"/> eine Senke ueber einen Waerme-Puffer?</summary>
        public static bool IstWaermePufferziel(string ziel)
        {
            // Null counts as an empty string and surrounding blanks are trimmed, but the match is
            // otherwise exact and case-sensitive; "PufferKaelte" is not in the list, so
            // cold-storage rows never count as heat-buffer targets.
            return Array.Exists(WAERME_ZIELE, w => w == (ziel ?? "").Trim());
        }

        /// <summary>
        /// Die Ziele, die ein Puffer mit diesem Kanal-Set bedienen kann; das erste ist die
        /// Vorbelegung.
        /// </summary>
        internal static List<string> Ziele(PufferSpCtrl.KlassenSet set)
        {
            // The order of the list matters because Vorbelegung takes its first entry. Example: a
            // set with Heizung and Brauchwasser yields PufferKombi, PufferHeizung,
            // PufferBrauchwasser, and the suggestion is PufferKombi.
            var z = new List<string>();
            if (set == null)
                return z;
            // A cold set returns only PufferKaelte, whatever the other flags say, so a cold buffer
            // can never be offered a heat target.
            if (set.Kaelte)
            {
                z.Add("PufferKaelte");
                return z;
            }
            if (set.Heizung && set.Brauchwasser)
                z.Add("PufferKombi");
            if (set.Heizung)
                z.Add("PufferHeizung");
            if (set.Brauchwasser)
                z.Add("PufferBrauchwasser");
            if (set.Prozess)
                z.Add("PufferProzess");
            // An empty list comes back for a null set or a set with no flag, and then Vorbelegung
            // gives null.
            return z;
        }

        /// <summary>Das vorgeschlagene Ziel: das erste der moeglichen Ziele, sonst null.</summary>
        internal static string Vorbelegung(PufferSpCtrl.KlassenSet set)
        {
            return Ziele(set).FirstOrDefault();
        }

        /// <summary>Ist dieser Erzeuger ein Waermeerzeuger, an den ein Puffer gehaengt werden kann?</summary>
        public static bool IstWaermeerzeuger(WErzeugerModel e)
        {
            // Null is rejected here so that callers may pass any list element; the type decision
            // itself is delegated to Senkenvorbelegung.
            return e != null && Senkenvorbelegung.IstWaermeerzeuger(e.ID_Type);
        }

        /// <summary>
        /// Kann der Erzeuger einen Kaeltespeicher laden? Ein Kaelteerzeuger immer, eine
        /// Waermepumpe nur mit Kuehlbetrieb - gespeichert aus Tab_WP, frisch gewaehlt aus
        /// Tab_WP_STAMM.
        /// </summary>
        public static bool IstKaeltespeicherLader(AssistentCtrl lauf, WErzeugerModel e)
        {
            if (e == null) return false;
            if (e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Kaelteerzeugung) return true;
            if (e.ID_Type != (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe) return false;
            string spalte = "Kuehlbetrieb";
            // A stored heat pump with a Tab_WP row is read by its ID. Any other heat pump falls
            // through to the master row looked up by Bezeichner. A missing column in either table
            // means no cooling mode.
            if (lauf != null && lauf.IstGespeichert(e) && e.ID_WP > 0
                && DataRepository.SpalteVorhanden("Tab_WP", spalte))
            {
                // StilleDb.Zahl turns the scalar into a number with 0 as fallback, so a missing
                // row or NULL reads as no cooling mode; only the exact value 1 enables it.
                return StilleDb.Zahl(StilleDb.Scalar(
                    "SELECT " + spalte + " FROM Tab_WP WHERE ID = ?",
                    StilleDb.Par("@wp", DbParamTyp.Integer, e.ID_WP)), 0) == 1;
            }
            /* frisch gewaehlt: aus dem Stammsatz */
            if (string.IsNullOrEmpty(e.Bezeichner) || !DataRepository.SpalteVorhanden("Tab_WP_STAMM", spalte))
                return false;
            return StilleDb.Zahl(StilleDb.Scalar(
                "SELECT " + spalte + " FROM Tab_WP_STAMM WHERE Bezeichner = ?",
                StilleDb.Par("@bez", DbParamTyp.VarWChar, e.Bezeichner)), 0) == 1;
        }

        /// <summary>
        /// Das Kanal-Set des Puffers: die aktuelle Verwendung im Lauf hat Vorrang, ein
        /// gespeicherter Puffer liest sein Set aus der Datenbank, sonst gilt Heizung.
        /// </summary>
        internal static PufferSpCtrl.KlassenSet KlassenSet(AssistentCtrl lauf, WErzeugerModel puffer)
        {
            // An in-run usage wins even for a stored buffer, so a change made in the assistant is
            // checked before it has been saved.
            var rec = lauf?.PufferVerwendung(puffer);
            if (rec != null)
                return rec;
            if (puffer != null && puffer.ID_PUFFER > 0 && lauf != null && lauf.IstGespeichert(puffer))
                return PufferSpCtrl.KlassenSetLesen(puffer.ID_PUFFER);
            // The fallback set is built from (true, false, false) for buffers without an in-run
            // usage and without a stored row.
            return new PufferSpCtrl.KlassenSet(true, false, false);
        }

        /// <summary>
        /// Die Pruefung einer Wahl. Rueckgabe: null = in Ordnung, sonst der Grund.
        /// </summary>
        public static PufferwahlBefund? Pruefen(AssistentCtrl lauf, WErzeugerModel erzeuger,
                                                WErzeugerModel puffer, string ziel)
        {
            // The checks run in a fixed order and the first failing one is the reported reason.
            // The generator and the buffer must be the very objects held in the run's list
            // (reference identity via Enthaelt), and the generator itself may not be a buffer.
            if (lauf == null || erzeuger == null || !Enthaelt(lauf.Erzeuger, erzeuger)
                || erzeuger.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher)
                return PufferwahlBefund.ErzeugerFehlt;
            if (puffer == null || puffer.ID_Type != (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher
                || !Enthaelt(lauf.Erzeuger, puffer))
                return PufferwahlBefund.PufferFehlt;
            var set = KlassenSet(lauf, puffer);
            // The target must be one that Ziele offers for the buffer's current set; a null target
            // is compared as an empty string and therefore always fails here.
            if (!Ziele(set).Contains(ziel ?? "", StringComparer.Ordinal))
                return PufferwahlBefund.KanalNichtImSet;
            if (set.Kaelte)
            {
                // A buffer that already serves as the source storage of a heat pump in the run
                // cannot also be loaded as cold storage.
                if (IstQuellspeicher(lauf, puffer))
                    return PufferwahlBefund.Quellspeicher;
                if (!IstKaeltespeicherLader(lauf, erzeuger))
                    return PufferwahlBefund.KeinKaelteerzeuger;
            }
            else
            {
                if (!IstWaermeerzeuger(erzeuger))
                    return PufferwahlBefund.KeinWaermeerzeuger;
                // Only heat choices of the same generator with other buffers are counted, so
                // re-choosing an already linked buffer does not count against itself. With
                // PUFFER_JE_ERZEUGER = 2 and two other buffers already chosen, a third is refused.
                if (lauf.Pufferwahl.Count(w => w.Erzeuger == erzeuger && !w.IstKaelte && w.Puffer != puffer) >= PUFFER_JE_ERZEUGER)
                    return PufferwahlBefund.ZuVielePuffer;
            }
            return null;
        }

        /// <summary>
        /// Ist der Puffer ein Quellspeicher einer Waermepumpe im Lauf?
        /// WQ_Typ = Pufferspeicher und WQ_ID_Puffer zeigt auf diesen Puffer.
        /// </summary>
        internal static bool IstQuellspeicher(AssistentCtrl lauf, WErzeugerModel puffer)
        {
            // A buffer without a project copy (ID_PUFFER <= 0) can never be matched as a source.
            // The caller must pass non-null lauf and puffer; Pruefen has checked both before
            // calling.
            if (puffer.ID_PUFFER <= 0) return false;
            return lauf.Erzeuger.Any(e => e != null && e.WQ_ID_Puffer == puffer.ID_PUFFER
                && string.Equals(e.WQ_Typ, "Pufferspeicher", StringComparison.Ordinal));
        }

        /// <summary>
        /// Membership is by reference, not by ID, so an equal-looking copy of a generator is not
        /// found.
        /// </summary>
        private static bool Enthaelt(List<WErzeugerModel> liste, WErzeugerModel m)
        {
            return liste != null && liste.Any(x => ReferenceEquals(x, m));
        }

        /// <summary>
        /// Die gespeicherten Zuordnungen: jede Senkenzeile ueber einen Puffer des Laufs wird als
        /// (Erzeuger, Puffer, Ziel) gelesen - Waerme aus dem Bestand, Kaelte aus den Kaeltezeilen.
        /// </summary>
        internal static List<AssistentPufferwahl> AusDatenbank(List<WErzeugerModel> erzeuger)
        {
            // An empty list is returned when no list is given, the sink column is absent, or the
            // run holds no buffer with a project copy.
            var liste = new List<AssistentPufferwahl>();
            if (erzeuger == null || !Z_AnlageSenkeCtrl.SpalteVorhanden())
                return liste;
            var puffer = new Dictionary<int, WErzeugerModel>();
            foreach (var e in erzeuger)
            {
                // When two buffer entries share an ID_PUFFER, the first one in the list wins and
                // later ones are never linked.
                if (e != null && e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher
                    && e.ID_PUFFER > 0 && !puffer.ContainsKey(e.ID_PUFFER))
                    puffer.Add(e.ID_PUFFER, e);
            }
            if (puffer.Count == 0)
                return liste;
            var ctrl = new Z_AnlageSenkeCtrl();
            foreach (var e in erzeuger)
            {
                // Generators without a stored ID have no sink rows yet and are skipped.
                if (e == null || e.ID <= 0) continue;
                if (Senkenvorbelegung.IstWaermeerzeuger(e.ID_Type))
                {
                    foreach (var senke in ctrl.LesenBestandJeAnlage(e.ID))
                    {
                        if (IstWaermePufferziel(senke.Ziel) && puffer.TryGetValue(senke.ID_Puffer, out WErzeugerModel p))
                            liste.Add(new AssistentPufferwahl(e, p, senke.Ziel.Trim()));
                    }
                }
                // A heat pump can pass both branches and contribute heat and cold choices from the
                // same generator.
                if (e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe || e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Kaelteerzeugung)
                {
                    foreach (var senke in ctrl.LesenKaelteJeAnlage(e.ID))
                    {
                        // Rows pointing at buffers outside the run are ignored, because
                        // TryGetValue only finds buffers collected above.
                        if (IstKaeltePufferzeile(senke) && puffer.TryGetValue(senke.ID_Puffer, out WErzeugerModel p))
                            liste.Add(new AssistentPufferwahl(e, p, "PufferKaelte"));
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Ein Abdruck der Wahl und der Pufferverwendungen im Lauf (Stellen in der Erzeugerliste).
        /// </summary>
        public static string Abdruck(AssistentCtrl lauf)
        {
            // The result is a compact text built from positions in the generator list. For
            // example, one choice from generator 0 to buffer 3 with PufferHeizung, and buffer 3
            // used for heating only, gives "~P0>3:PufferHeizung~V3:H---".
            if (lauf == null)
                return "";
            var sb = new System.Text.StringBuilder();
            foreach (var w in lauf.Pufferwahl)
            {
                // Stelle returns -1 for an object that is not in the list, so such a choice
                // appears with -1 in place of its position.
                sb.Append("~P").Append(Stelle(lauf.Erzeuger, w.Erzeuger).ToString(System.Globalization.CultureInfo.InvariantCulture))
                  .Append('>').Append(Stelle(lauf.Erzeuger, w.Puffer).ToString(System.Globalization.CultureInfo.InvariantCulture))
                  .Append(':').Append(w.Ziel);
            }
            for (int i = 0; i < lauf.Erzeuger.Count; i++)
            {
                var set = lauf.PufferVerwendung(lauf.Erzeuger[i]);
                if (set != null)
                {
                    // The four letters always appear in the order H, B, P, K, with '-' for each
                    // unset flag.
                    sb.Append("~V").Append(i.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(':')
                      .Append(set.Heizung ? 'H' : '-').Append(set.Brauchwasser ? 'B' : '-')
                      .Append(set.Prozess ? 'P' : '-').Append(set.Kaelte ? 'K' : '-');
                }
            }
            return sb.ToString();
        }

        private static int Stelle(List<WErzeugerModel> liste, WErzeugerModel m)
        {
            // The search is by reference and returns the first hit, so the position is that of the
            // exact object.
            for (int i = 0; i < liste.Count; i++)
            {
                if (ReferenceEquals(liste[i], m))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Traegt die Verwendung eines noch nicht gespeicherten Puffers in Tab_Pufferspeicher ein,
        /// sofern kein gespeicherter Puffer des Laufs dieselbe Projektkopie traegt.
        /// </summary>
        internal static bool VerwendungSchreiben(AssistentCtrl lauf, int idProjekt)
        {
            // lauf must not be null here; every generator in the run is checked, though only
            // unsaved entries with a non-empty usage and a project copy are written.
            foreach (var p in lauf.Erzeuger)
            {
                var set = lauf.PufferVerwendung(p);
                if (set == null || set.Leer || p.ID_PUFFER <= 0 || lauf.IstGespeichert(p))
                    continue;
                // If a saved buffer in the run carries the same project copy, its stored usage is
                // kept and the unsaved duplicate does not overwrite it.
                if (lauf.Erzeuger.Any(q => !ReferenceEquals(q, p) && q.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher
                                           && q.ID_PUFFER == p.ID_PUFFER && lauf.IstGespeichert(q)))
                    continue;
                // The placeholders are positional, so the parameters below must be added in
                // exactly this order. For a cold set the two extra columns come before the WHERE
                // clause, and their parameters are therefore added before ID and ID_Projekt.
                string sql = "UPDATE Tab_Pufferspeicher SET Verwendung = ?, Nutzung_Heizung = ?, Nutzung_Brauchwasser = ?, Nutzung_Prozess = ?"
                             + (set.Kaelte ? ", Vorlauf = ?, Ruecklauf = ?" : "")
                             + " WHERE ID = ? AND ID_Projekt = ?";
                var par = new List<DbParam>
                {
                    StilleDb.Par("@verw", DbParamTyp.VarWChar, set.Verwendung),
                    StilleDb.Par("@h", DbParamTyp.Integer, set.Heizung ? 1 : 0),
                    StilleDb.Par("@b", DbParamTyp.Integer, set.Brauchwasser ? 1 : 0),
                    StilleDb.Par("@p", DbParamTyp.Integer, set.Prozess ? 1 : 0)
                };
                if (set.Kaelte)
                {
                    // A cold set writes the fixed values 6 into Vorlauf and 12 into Ruecklauf.
                    par.Add(StilleDb.Par("@vl", DbParamTyp.Integer, 6));
                    par.Add(StilleDb.Par("@rl", DbParamTyp.Integer, 12));
                }
                par.Add(StilleDb.Par("@id", DbParamTyp.Integer, p.ID_PUFFER));
                par.Add(StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt));
                // Exactly one row must change. Zero rows means no matching buffer in this project
                // and aborts with a message; updates already done for earlier buffers stay in
                // place.
                if (StilleDb.NonQuery(sql, par.ToArray()) != 1)
                {
                    lauf.PufferzuordnungFehlerMelden(Puffertext(MyResource.Resource.APZ_MSG_VERWENDUNG_FEHLER, p.Bezeichner ?? ""));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Schreibt die Wahl des Laufs in die Senkenzeilen jedes Erzeugers - nur wo sie sich
        /// gegen den geladenen Stand geaendert hat, oder ueberall bei <paramref name="alleNeu"/>.
        /// </summary>
        internal static bool Anwenden(AssistentCtrl lauf, int idProjekt, bool alleNeu)
        {
            // With no run, no project or no sink column there is nothing to write, and this counts
            // as success.
            if (lauf == null || idProjekt <= 0 || !Z_AnlageSenkeCtrl.SpalteVorhanden())
                return true;
            // aktiv holds the project copies of every buffer in the run. The compose methods use
            // it to tell dropped run buffers apart from rows of other buffers, which stay
            // untouched.
            var aktiv = new HashSet<int>(lauf.Erzeuger.Where(p => p != null && p.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher && p.ID_PUFFER > 0).Select(p => p.ID_PUFFER));
            bool[] bedarf = Senkenvorbelegung.KanaeleMitBedarf(idProjekt);
            var ctrl = new Z_AnlageSenkeCtrl();
            foreach (var e in lauf.Erzeuger)
            {
                // Buffers and generators without a stored ID have no sink rows of their own and
                // are skipped.
                if (e == null || e.ID <= 0 || e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher) continue;
                var wahl = lauf.Pufferwahl.Where(w => w.Erzeuger == e && !w.IstKaelte)
                                .ToList();
                var kaelte = lauf.Pufferwahl.Where(w => w.Erzeuger == e && w.IstKaelte).ToList();
                // Choices whose buffer has no project copy are removed before any comparison or
                // write, so they are neither stored nor counted.
                wahl = MitProjektkopie(wahl);
                kaelte = MitProjektkopie(kaelte);
                if (IstWaermeerzeuger(e))
                {
                    // Normally a side is written only when its choice differs from the loaded
                    // state. With alleNeu it is written whenever there is at least one choice, and
                    // an empty choice leaves the stored rows alone. The first failure aborts the
                    // whole run.
                    if ((alleNeu ? wahl.Count > 0 : !lauf.WahlWieGeladen(e, wahl, false))
                        && !WaermeSchreiben(lauf, ctrl, e, wahl, aktiv, bedarf))
                        return false;
                }
                // The cold side is tried for every non-buffer generator, not only heat generators.
                // A generator that cannot load cold storage is kept off this path by Pruefen when
                // the choice is made.
                if ((alleNeu ? kaelte.Count > 0 : !lauf.WahlWieGeladen(e, kaelte, true))
                    && !KaelteSchreiben(lauf, ctrl, idProjekt, e, kaelte, aktiv))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Laesst Verbindungen mit Puffern ohne Projektkopie weg und meldet sie auf der Konsole.
        /// </summary>
        private static List<AssistentPufferwahl> MitProjektkopie(List<AssistentPufferwahl> wahl)
        {
            // Each dropped link is only reported on the console; the caller gets no error for it.
            foreach (var w in wahl)
            {
                if (w.Puffer == null || w.Puffer.ID_PUFFER <= 0)
                    System.Console.WriteLine("Pufferzuordnung: \"" + w.Puffer?.Bezeichner
                        + "\" hat keine Projektkopie - die Verbindung mit \"" + w.Erzeuger?.Bezeichner
                        + "\" wird uebergangen.");
            }
            return wahl.Where(w => w.Puffer != null && w.Puffer.ID_PUFFER > 0).ToList();
        }

        /// <summary>Setzt die Werte in den Meldetext ein.</summary>
        private static string Puffertext(string muster, params object[] werte)
        {
            // The current culture is used because the result is a message for the user.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, muster, werte);
        }

        /// <summary>
        /// Schreibt die Waerme-Puffer-Wahl eines Erzeugers in seine Senkenzeilen.
        /// </summary>
        private static bool WaermeSchreiben(AssistentCtrl lauf, Z_AnlageSenkeCtrl ctrl,
                                            WErzeugerModel e, List<AssistentPufferwahl> wahl,
                                            HashSet<int> laufPuffer, bool[] bedarf)
        {
            // This repeats the limit from Pruefen at write time and refuses the whole generator
            // before any row is read.
            if (wahl.Count > PUFFER_JE_ERZEUGER)
                return lauf.PufferzuordnungFehlerMelden(Puffertext(MyResource.Resource.APZ_MSG_ZU_VIELE_PUFFER, e.Bezeichner ?? "",  PUFFER_JE_ERZEUGER.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            var wahlpuffer = new List<(int, string)>();
            foreach (var w in wahl)
            {
                // Each target is checked again against the buffer's current set, because the set
                // may have changed since the choice was made.
                if (w.Puffer == null || w.Puffer.ID_PUFFER <= 0 || !Ziele(KlassenSet(lauf, w.Puffer)).Contains(w.Ziel))
                    return lauf.PufferzuordnungFehlerMelden(Puffertext(MyResource.Resource.APZ_MSG_ZIEL_UNZULAESSIG, w.Puffer?.Bezeichner ?? "",  e.Bezeichner ?? "",  w.Ziel));
                wahlpuffer.Add((w.Puffer.ID_PUFFER, w.Ziel));
            }
            var alt = ctrl.LesenBestandJeAnlage(e.ID);
            // The signature must be taken before SenkenZusammensetzen, which changes Ziel and
            // Bedarfsart on the read rows in place. Taken afterwards, both sides would show the
            // new values and a real change would look unchanged.
            string signatur = Signatur(alt);
            var senken = SenkenZusammensetzen(alt, wahlpuffer, laufPuffer, bedarf);
            if (string.Equals(signatur, Signatur(senken), StringComparison.Ordinal))
                return true;
            // Rows are written only when the composed set differs, so an unchanged generator
            // causes no database write.
            if (ctrl.SchreibenJeAnlage(e.ID, senken))
                return true;
            return lauf.PufferzuordnungFehlerMelden(Puffertext(MyResource.Resource.APZ_MSG_SENKEN_FEHLER, e.Bezeichner ?? ""));
        }

        /// <summary>
        /// Die Senken eines Erzeugers nach der Wahl: die gewaehlten Puffer-Senken zuerst (eine
        /// bestehende Zeile desselben Puffers wird uebernommen, sonst neu angelegt), dann die
        /// uebrigen Zeilen ohne die Kanaele, die jetzt ueber einen Puffer laufen. Faellt ein
        /// Puffer des Laufs weg oder verliert ein Kanal seine Versorgung, kommen die fehlenden
        /// Kanaele aus den Vorlagen vorne dazu. Sorptionsantriebe behalten ihre Stelle.
        /// </summary>
        public static List<Z_AnlageSenkeModel> SenkenZusammensetzen(
            IReadOnlyList<Z_AnlageSenkeModel> alt, IReadOnlyList<(int Puffer, string Ziel)> wahl,
            ISet<int> laufPuffer, bool[] bedarf)
        {
            // Null inputs become empty collections. A demand array shorter than four becomes all
            // false, and then Nur drops every channel of a reduced Heizkreis or template.
            alt ??= Array.Empty<Z_AnlageSenkeModel>();
            wahl ??= Array.Empty<(int, string)>();
            laufPuffer ??= new HashSet<int>();
            bool[] b = bedarf != null && bedarf.Length >= 4 ? bedarf : new[] { false, false, false, false };
            var genutzt = new HashSet<Z_AnlageSenkeModel>(ReferenceEqualityComparer.Instance);
            var senken = new List<Z_AnlageSenkeModel>();
            Kanaele uebernommen = default; /* die Kanaele der uebernommenen Zeilen vor der Wahl */
            Kanaele technik = default;     /* die Kanaele der gewaehlten Puffer */
            foreach (var (puffer, ziel) in wahl)
            {
                // An existing heat-buffer row for the same buffer is reused, with its other
                // fields, before a new row is made; genutzt keeps one row from serving two
                // choices.
                var z = alt.FirstOrDefault(a => a != null && !genutzt.Contains(a) && a.ID_Puffer == puffer && IstWaermePufferziel(a.Ziel));
                if (z == null)
                    z = new Z_AnlageSenkeModel { Ziel = ziel, ID_Puffer = puffer,
                                Bedarfsart = "Beides" };
                else
                {
                    // The old target's channels are recorded first. Reusing a PufferKombi row as
                    // PufferHeizung leaves B in uebernommen and not in technik, which later
                    // triggers the refill.
                    uebernommen = uebernommen.Mit(KanaeleVonZiel(z.Ziel)); /* bevor das neue Ziel gesetzt wird */
                    z.Ziel = ziel;
                }
                genutzt.Add(z);
                senken.Add(z);
                technik = technik.Mit(KanaeleVonZiel(ziel));
            }
            // Sorption rows are taken out with their old index and put back at the same place at
            // the end, clamped to the new length.
            var senkenAlt = new List<(int, Z_AnlageSenkeModel)>(); /* Sorptionsantriebe mit ihrer Stelle */
            for (int i = 0; i < alt.Count; i++)
            {
                if (alt[i] != null && IstSorptionsantrieb(alt[i]))
                    senkenAlt.Add((i, alt[i]));
            }
            bool pufferUnbenutzbar = false;
            var uebrigeAlt = new List<Z_AnlageSenkeModel>();
            foreach (var senke in alt)
            {
                if (senke == null || genutzt.Contains(senke) || IstSorptionsantrieb(senke)) continue;
                // A heat-buffer row of a run buffer that is not chosen any more is dropped, and
                // its channels may now be unsupplied. Rows of buffers outside the run are kept as
                // they are.
                if (senke.ID_Puffer > 0 && IstWaermePufferziel(senke.Ziel) && laufPuffer.Contains(senke.ID_Puffer))
                {
                    pufferUnbenutzbar = true;
                    continue;
                }
                string zielAlt = (senke.Ziel ?? "").Trim();
                if (string.Equals(zielAlt, "Heizkreis", StringComparison.Ordinal))
                {
                    if (technik.H || technik.B)
                    {
                        // Example: a Heizkreis row "Beides" with a chosen PufferHeizung and demand
                        // for H and B keeps only B and becomes "Warmwasser". Without demand for B
                        // the row becomes empty and is dropped.
                        Kanaele sk = KanaeleVonArt(senke.Bedarfsart).Ohne(technik).Nur(b);
                        if (sk.Leer) continue;
                        senke.Bedarfsart = Art(sk);
                    }
                }
                else if (string.Equals(zielAlt, "Prozesswaerme", StringComparison.Ordinal))
                {
                    // A process-heat row is dropped as soon as a chosen buffer serves the process
                    // channel.
                    if (technik.P) continue;
                }
                uebrigeAlt.Add(senke);
            }
            Kanaele nichtsMehr = uebernommen.Ohne(technik);
            if (!nichtsMehr.Leer)
                pufferUnbenutzbar = true;
            if (pufferUnbenutzbar)
            {
                /* die nicht mehr versorgten Kanaele aus den Vorlagen ergaenzen */
                Kanaele versorgt = technik;
                // versorgt collects what the chosen buffers and the remaining rows already supply,
                // so the templates only add channels that are still missing.
                foreach (var senke in uebrigeAlt)
                    versorgt = versorgt.Mit(KanaeleVonZeile(senke));
                var ergaenzt = new List<Z_AnlageSenkeModel>();
                // Heizkreis templates are reduced to the missing channels with demand; a
                // Prozesswaerme template is added only if P is still unsupplied. Templates with
                // other targets are not added.
                foreach (var schablone in Senkenvorbelegung.Ableiten(b))
                {
                    if (string.Equals(schablone.Ziel, "Heizkreis", StringComparison.Ordinal))
                    {
                        Kanaele sk = KanaeleVonArt(schablone.Bedarfsart).Ohne(versorgt).Nur(b);
                        if (sk.Leer) continue;
                        schablone.Bedarfsart = Art(sk);
                        ergaenzt.Add(schablone);
                    }
                    else if (string.Equals(schablone.Ziel, "Prozesswaerme", StringComparison.Ordinal)
                             && !versorgt.P)
                        ergaenzt.Add(schablone);
                }
                // The refilled rows go to the front of the remaining rows, which come after the
                // chosen buffer rows.
                uebrigeAlt.InsertRange(0, ergaenzt);
            }
            senken.AddRange(uebrigeAlt);
            foreach (var (aa, senke) in senkenAlt)
                senken.Insert(Math.Clamp(aa, 0, senken.Count), senke);
            // Rang is renumbered from 1 in final order, so the list position alone decides
            // priority. Example: one new PufferHeizung row, a Heizkreis, a Prozesswaerme and a
            // sorption row that was at index 2 end up as ranks 1 to 4 with the sorption row third.
            for (int i = 0; i < senken.Count; i++)
                senken[i].Rang = i + 1;
            return senken;
        }

        /// <summary>
        /// Schreibt die Kaeltespeicher-Wahl eines Erzeugers in seine Kaeltezeilen und laesst sie
        /// dabei pruefen.
        /// </summary>
        private static bool KaelteSchreiben(AssistentCtrl lauf, Z_AnlageSenkeCtrl ctrl,
                                            int idProjekt, WErzeugerModel e,
                                            List<AssistentPufferwahl> wahl, HashSet<int> laufPuffer)
        {
            // Without the delivery column a cold choice cannot be stored and is reported as an
            // error with a fixed number in the message; an empty choice counts as success.
            if (!Z_AnlageSenkeCtrl.LieferspalteVorhanden())
            {
                if (wahl.Count != 0)
                    return lauf.PufferzuordnungFehlerMelden(Puffertext(MyResource.Resource.APZ_MSG_LIEFERZEILEN_SCHEMA, 259.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                return true;
            }
            foreach (var w in wahl)
            {
                // This repeats the copy check from MitProjektkopie before the Select below reads
                // ID_PUFFER.
                if (w.Puffer == null || w.Puffer.ID_PUFFER <= 0)
                    return lauf.PufferzuordnungFehlerMelden(Puffertext(MyResource.Resource.APZ_MSG_KAELTESPEICHER_FEHLT, w.Puffer?.Bezeichner ?? ""));
            }
            var alt = ctrl.LesenKaelteJeAnlage(e.ID);
            // Taken before composing for the same reason as in WaermeSchreiben; reused rows are
            // shared with the composed list.
            string signatur = Signatur(alt);
            var lieferzeilen = LieferzeilenZusammensetzen(alt, wahl.Select(w => w.Puffer.ID_PUFFER).ToList(),
                                                          laufPuffer, UebrigeKaelteziele(idProjekt));
            if (string.Equals(signatur, Signatur(lieferzeilen), StringComparison.Ordinal))
                return true;
            // The storing call checks the rows itself, and any errors it lists are joined with
            // blanks into the message.
            var pruef = KaeltesenkenCtrl.KaeltesenkenSpeichern(e.ID, lieferzeilen);
            if (pruef.InOrdnung)
                return true;
            return lauf.PufferzuordnungFehlerMelden(Puffertext(MyResource.Resource.APZ_MSG_KAELTESPEICHER_AN, e.Bezeichner ?? "", string.Join(" ", pruef.Fehler)));
        }

        /// <summary>
        /// Die Kaeltezeilen eines Erzeugers nach der Wahl: die uebrigen Zeilen zuerst, dann die
        /// gewaehlten Kaeltespeicher-Senken. Eine frische Reihe bekommt die uebrigen
        /// Kaelteziele des Projekts; entfaellt der letzte Kaeltespeicher und bleiben nur diese
        /// Vorgaben, wird die Reihe geleert.
        /// </summary>
        public static List<Z_AnlageSenkeModel> LieferzeilenZusammensetzen(
            IReadOnlyList<Z_AnlageSenkeModel> alt, IReadOnlyList<int> wahl,
            ISet<int> laufPuffer, IReadOnlyList<string> uebrigeZiele)
        {
            alt ??= Array.Empty<Z_AnlageSenkeModel>();
            wahl ??= Array.Empty<int>();
            laufPuffer ??= new HashSet<int>();
            uebrigeZiele ??= Array.Empty<string>();
            var genutzt = new HashSet<Z_AnlageSenkeModel>(ReferenceEqualityComparer.Instance);
            var liefer = new List<Z_AnlageSenkeModel>();
            // Duplicate buffer IDs in the choice give a single row.
            foreach (int id in wahl.Distinct())
            {
                Z_AnlageSenkeModel z = alt.FirstOrDefault(a => a != null && IstKaeltePufferzeile(a) && a.ID_Puffer == id && !genutzt.Contains(a));
                if (z == null)
                    z = new Z_AnlageSenkeModel { Ziel = "PufferKaelte", ID_Puffer = id,
                                Bedarfsart = "Beides", Kaeltesenke = true };
                genutzt.Add(z);
                liefer.Add(z);
            }
            bool pufferUnbenutzbar = false;
            var uebrigeAlt = new List<Z_AnlageSenkeModel>();
            foreach (var senke in alt)
            {
                // Sorption rows are left out here and do not come back in the result.
                if (senke == null || genutzt.Contains(senke) || IstSorptionsantrieb(senke)) continue;
                // A cold-buffer row of a run buffer that is no longer chosen is dropped and marks
                // that storage was removed; rows of buffers outside the run stay.
                if (IstKaeltePufferzeile(senke) && laufPuffer.Contains(senke.ID_Puffer))
                {
                    pufferUnbenutzbar = true;
                    continue;
                }
                uebrigeAlt.Add(senke);
            }
            // Only a generator with no cold rows at all gets the project's other cold targets
            // added next to its first cold storage.
            if (liefer.Count > 0 && alt.Count == 0)
            {
                foreach (string ziel in uebrigeZiele)
                    uebrigeAlt.Add(new Z_AnlageSenkeModel { Ziel = ziel, Bedarfsart = "Beides",  Kaeltesenke = true });
            }
            // When the last run cold storage was removed and the remaining targets match
            // uebrigeZiele after sorting, the defaults would stand alone, and the series is
            // emptied. Example: alt holds Raumkuehlung and PufferKaelte for run buffer 7, nothing
            // is chosen and uebrigeZiele is Raumkuehlung; the result is empty.
            if (liefer.Count == 0 && pufferUnbenutzbar && !uebrigeAlt.Any(IstKaeltePufferzeile))
            {
                if (uebrigeAlt.Select(r => (r.Ziel ?? "").Trim()).OrderBy(z => z, StringComparer.Ordinal)
                        .SequenceEqual(uebrigeZiele.OrderBy(z => z, StringComparer.Ordinal)))
                    uebrigeAlt.Clear(); /* nur die Vorgaben uebrig */
            }
            // The remaining rows come first and the chosen cold-storage rows last, and then Rang
            // is numbered from 1.
            uebrigeAlt.AddRange(liefer);
            for (int i = 0; i < uebrigeAlt.Count; i++)
                uebrigeAlt[i].Rang = i + 1;
            return uebrigeAlt;
        }

        /// <summary>
        /// Die Kaelteziele, die der Projektbedarf belegt: Raumkuehlung bei Kuehlbetrieb in den
        /// Einstellungen oder Raum-Kaeltezeilen, Prozesskaelte bei Prozess-Kaeltezeilen.
        /// </summary>
        public static List<string> UebrigeKaelteziele(int idProjekt)
        {
            var ziele = new List<string>();
            // Without a project the list stays empty, so a fresh series gets only its storage
            // rows.
            if (idProjekt <= 0)
                return ziele;
            // The setting is read first; the RAUM rows are counted only if the setting is missing
            // or not 1.
            bool fitting = DataRepository.SpalteVorhanden("Tab_Einstellungen", "Kuehlbetrieb")
                    && StilleDb.Zahl(StilleDb.Scalar(
                        "SELECT Kuehlbetrieb FROM Tab_Einstellungen WHERE ID_Projekt = ?",
                        StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt)), 0) == 1;
            if (!fitting)
                fitting = Kaeltezeilen("Z_Projekt_Kaeltebedarf", KaelteArtSchema.ProfilLesbar(), idProjekt, "RAUM") > 0;
            if (fitting)
                ziele.Add("Raumkuehlung");
            // Process cold counts from either table; the sum only has to be positive. Room cooling
            // is always listed before process cold.
            if (Kaeltezeilen("Z_Projekt_Kaeltebedarf", KaelteArtSchema.ProfilLesbar(), idProjekt, "PROZESS")
                + Kaeltezeilen("Z_ProjektWaermebedarf", KaelteArtSchema.LastgangLesbar(), idProjekt, "PROZESS") > 0)
                ziele.Add("Prozesskaelte");
            return ziele;
        }

        /// <summary>Zahl der Kaeltezeilen einer Art in einer Tabelle - 0, solange sie nicht lesbar ist.</summary>
        private static int Kaeltezeilen(string tabelle, bool lesbar, int idProjekt, string art)
        {
            // An unreadable schema counts as zero rows, so a missing table never raises an error
            // here.
            if (!lesbar)
                return 0;
            // The table name goes into the SQL text quoted rather than as a parameter, so only the
            // fixed names passed above are used.
            return StilleDb.Zahl(StilleDb.Scalar(
                "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE ID_Projekt = ? AND Kaelte_Art = ?",
                StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt),
                StilleDb.Par("@art", DbParamTyp.VarWChar, art)), 0);
        }

        /// <summary>Die Kanaele je Puffer-Ziel.</summary>
        private static Kanaele KanaeleVonZiel(string ziel)
        {
            // Any other target, including Heizkreis and PufferKaelte, carries no channel here.
            switch ((ziel ?? "").Trim())
            {
                case "PufferKombi":
                    return new Kanaele(true, true, false);
                case "PufferHeizung":
                    return new Kanaele(true, false, false);
                case "PufferBrauchwasser":
                    return new Kanaele(false, true, false);
                case "PufferProzess":
                    return new Kanaele(false, false, true);
                default:
                    return default;
            }
        }

        /// <summary>Die Kanaele einer Bedarfsart; unbekannt gilt als Heizung und Warmwasser.</summary>
        private static Kanaele KanaeleVonArt(string art)
        {
            // Only the exact, trimmed texts Heizung and Warmwasser narrow the set; anything else,
            // null included, yields H and B.
            switch ((art ?? "").Trim())
            {
                case "Heizung":
                    return new Kanaele(true, false, false);
                case "Warmwasser":
                    return new Kanaele(false, true, false);
                default:
                    return new Kanaele(true, true, false);
            }
        }

        /// <summary>
        /// Die Kanaele einer Zeile - ein Heizkreis traegt sie in der Bedarfsart, Prozesswaerme
        /// ist der Prozesskanal, die Puffer-Ziele tragen sie im Namen.
        /// </summary>
        private static Kanaele KanaeleVonZeile(Z_AnlageSenkeModel z)
        {
            // Rows with any other target fall through to KanaeleVonZiel and may carry no channel.
            string ziel = (z.Ziel ?? "").Trim();
            if (string.Equals(ziel, "Heizkreis", StringComparison.Ordinal))
                return KanaeleVonArt(z.Bedarfsart);
            if (string.Equals(ziel, "Prozesswaerme", StringComparison.Ordinal))
                return new Kanaele(false, false, true);
            return KanaeleVonZiel(ziel);
        }

        /// <summary>Die Bedarfsart zu den Kanaelen Heizung und Warmwasser.</summary>
        private static string Art(Kanaele k)
        {
            // H and B give Beides, H alone Heizung, anything else Warmwasser, including an empty
            // set; callers check Leer first.
            return !k.H || !k.B ? (k.H ? "Heizung" : "Warmwasser") : "Beides";
        }

        /// <summary>Ist die Zeile ein Sorptionsantrieb?</summary>
        private static bool IstSorptionsantrieb(Z_AnlageSenkeModel z)
        {
            // Compared after trimming, exact and case-sensitive.
            return string.Equals((z.Ziel ?? "").Trim(), "Sorptionsantrieb", StringComparison.Ordinal);
        }

        /// <summary>
        /// Die Signatur eines Satzes zum Vergleich vor dem Schreiben: Ziel, Bedarfsart, Puffer,
        /// Ladeprio, Ladeprio_PV, Ladegrenze und Anschlusshoehe je Zeile.
        /// </summary>
        private static string Signatur(IReadOnlyList<Z_AnlageSenkeModel> zeilen)
        {
            // Null rows are skipped, and a null list gives an empty string, just like an empty
            // list. Ziel is trimmed but Bedarfsart is not, so a Bedarfsart that differs only in
            // blanks changes the signature.
            if (zeilen == null) return "";
            var sb = new System.Text.StringBuilder();
            foreach (var z in zeilen)
            {
                if (z == null) continue;
                // The "R" format writes Ladegrenze and Anschlusshoehe so that they read back to
                // the same value, and the invariant culture keeps separators stable, so the
                // comparison does not depend on the user's settings.
                sb.Append((z.Ziel ?? "").Trim()).Append('|').Append(z.Bedarfsart ?? "").Append('|').Append(z.ID_Puffer.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append('|').Append(z.Ladeprio.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append('|').Append(z.Ladeprio_PV.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append('|').Append(z.Ladegrenze.ToString("R", System.Globalization.CultureInfo.InvariantCulture))
                   .Append('|').Append(z.Anschlusshoehe.ToString("R", System.Globalization.CultureInfo.InvariantCulture)).Append(';');
            }
            return sb.ToString();
        }

        /// <summary>
        /// The three channel flags: H heating, B hot water, P process. All operations return new
        /// values, so a Kanaele value is never changed in place.
        /// </summary>
        private readonly struct Kanaele
        {
            public readonly bool H, B, P;
            public Kanaele(bool h, bool b, bool p) { H = h; B = b; P = p; }
            public bool Leer { get { return !H && !B && !P; } }
            public Kanaele Mit(Kanaele o) { return new Kanaele(H || o.H, B || o.B, P || o.P); }
            /// <summary>
            /// Ohne keeps a flag only when it is not set in o. Example: H and B minus H leaves B.
            /// </summary>
            public Kanaele Ohne(Kanaele o) { return new Kanaele(H && !o.H, B && !o.B, P && !o.P); }
            /// <summary>
            /// Nur reads demand indices 0, 1 and 2 for H, B and P.
            /// </summary>
            public Kanaele Nur(bool[] bedarf) { return new Kanaele(H && bedarf[0], B && bedarf[1], P && bedarf[2]); }
        }

        /// <summary>Ist die Zeile eine Senke ueber einen Kaeltespeicher?</summary>
        internal static bool IstKaeltePufferzeile(Z_AnlageSenkeModel z)
        {
            // Compared after trimming, exact and case-sensitive; only this target counts as a row
            // over a cold storage.
            return string.Equals((z.Ziel ?? "").Trim(), "PufferKaelte", StringComparison.Ordinal);
        }
    }
}
