using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wärmepumpen als Kältelieferanten (Verträge/27-26-01-09-Wa-kalkulation.md).
    ///
    /// Eine Wärmepumpe ist im Stamm ein Heizungsgerät; damit sie auch den
    /// Kältemaschinen offen steht, wird derselbe Stammsatz hier als
    /// Kälteliefergerät geführt. Der Schlüssel ist <c>WP</c> + Stamm-Id.
    /// </summary>
    public static class KuehlerzeugerKatalogCtrl
    {
        /// <summary>Bezugspunkte 35/7 (Luft-Wasser) bzw. 30/7 (sonst).</summary>
        public const double BEZUG_QUELLE_LUFT_C   = 35.0;
        public const double BEZUG_QUELLE_WASSER_C = 30.0;
        public const int    BEZUG_KALTWASSER_C    = 7;

        /// <summary>Schlüsselpräfix der Wärmepumpen in der gemeinsamen Liste.</summary>
        public const string PRAEFIX_WP = "WP";

        /// <summary>Art-Spalte für die Wärmepumpen</summary>
        public const string SpArt = "ART";

        /// <summary>Name des Katalogprofils.</summary>
        public const string PROFIL = "KUEHLERZEUGER";

        // ------ Bezugspunkt ------

        /// <summary>Die Quelle, bei der die Kennlinie gilt: 35/7 Luft-Wasser, 30/7 sonst.</summary>
        public static double QuelleBezug(string bauart)
        {
            // Only the exact type text "Luft-Wasser" selects 35 °C, ignoring case and surrounding
            // spaces. Any other text, null or empty text selects 30 °C.
            return string.Equals((bauart ?? "").Trim(), "Luft-Wasser",
                                 StringComparison.OrdinalIgnoreCase)
                ? BEZUG_QUELLE_LUFT_C
                : BEZUG_QUELLE_WASSER_C;
        }

        /// <summary>
        /// Leistung und Kennzahl beim Bezugspunkt.
        /// <para/>
        /// Für die projektgebundene Kopie gilt deren Vorlauf. Sonst wird 7 °C
        /// genommen, wenn die Vorläufe unter 30 °C diesen Wert einschließen;
        /// andernfalls wird die Kennlinie ohne Vorgabe gebildet (Rückfall).
        /// </summary>
        /// <param name="zeilen">Kenndaten des Gerätes</param>
        /// <param name="bauart">Typ des Stammgerätes ("Luft-Wasser", "Wasser-Wasser")</param>
        /// <param name="projekt">
        /// <c>true</c> = die projektgebundene Kopie; ihr Vorlauf ist die Vorgabe.
        /// </param>
        /// <param name="kuehlVorlauf">Der festgelegte Vorlauf der Kopie.</param>
        public static Bezugswert Bezugspunkt(IReadOnlyList<KuehlkennlinienZeile> zeilen,
                                             string bauart,
                                             bool projekt = false,
                                             int? kuehlVorlauf = null)
        {
            if (zeilen == null || zeilen.Count == 0) return null;

            double quelle = QuelleBezug(bauart);

            // Vorlaufkurve bilden
            Kuehlkennlinie kurve;
            bool rueckfall = false;

            if (projekt)
            {
                // Mit Vorgabe der Anlage: der Vorlauf der Kopie.
                kurve = Kuehlkennlinie.Bilden(zeilen, kuehlVorlauf, true);
            }
            else
            {
                // Vor der Kopie: die Vorläufe unter 30 °C betrachten.
                List<int> vorlaeufe = zeilen
                    .Select(z => z.Vorlauf)
                    .Where(v => v < BEZUG_QUELLE_WASSER_C)
                    .Distinct()
                    .OrderBy(v => v)
                    .ToList();

                // 7 °C nur, wenn die Vorläufe diesen Wert einschließen.
                int? bezugstufe = vorlaeufe.Count > 0
                                  && vorlaeufe[0] <= BEZUG_KALTWASSER_C
                                  && vorlaeufe[vorlaeufe.Count - 1] >= BEZUG_KALTWASSER_C
                    ? (int?)BEZUG_KALTWASSER_C : null;
                kurve = Kuehlkennlinie.Bilden(zeilen, bezugstufe, true);
                rueckfall = bezugstufe == null;
            }
            // Both a missing curve and an empty curve give null, like empty input. Callers such as
            // Katalogzeilen then leave output and EER empty.
            if (kurve == null || kurve.Leer) return null;

            var wert = kurve.Auswerten(quelle);
            // For the project copy, and in the fallback case, the supply temperature comes from
            // the curve that was actually built. Otherwise the curve was built at 7 °C, and that
            // reference value is reported.
            int vorlaufZeile = projekt || rueckfall ? kurve.Vorlauf : BEZUG_KALTWASSER_C;
            return new Bezugswert(wert.Pkuehl, wert.Eer, vorlaufZeile, quelle, rueckfall);
        }

        /// <summary>
        /// Bezugspunkt eines im Stamm gewählten Wärmepumpengerätes.
        /// Der Stammdatensatz trägt den Bauartstring
        /// (<c>Luft-Wasser</c>/<c>Wasser-Wasser</c>, Tab_WP_STAMM.Typ).
        /// </summary>
        public static Bezugswert BezugspunktStamm(int idStammWp)
        {
            // Ids of 0 or less are not looked up and give null, just as missing characteristic
            // data does.
            if (idStammWp <= 0) return null;
            object typ = StilleDb.Scalar(
                "SELECT Typ FROM Tab_WP_STAMM WHERE ID = ?",
                StilleDb.Par("@id", DbParamTyp.Integer, idStammWp));
            return Bezugspunkt(KenndatenKuehlungCtrl.ZeilenStamm(idStammWp),
                               typ as string);
        }

        // ------ Schlüssel & Wiedererkennung ------

        public static string WpSchluessel(int idStammWp)
        {
            return PRAEFIX_WP + idStammWp.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A key counts as a heat pump only with the exact prefix "WP" (case-sensitive) followed by
        /// an integer greater than 0. For example, "WP12" gives 12, while "wp12", "WP" and "WP0"
        /// give false.
        /// </summary>
        public static bool IstWaermepumpe(string schluessel, out int idStammWp)
        {
            idStammWp = 0;
            // idStammWp is set to 0 first, so it has a defined value even when the check stops
            // before TryParse.
            return schluessel != null
                && schluessel.StartsWith(PRAEFIX_WP, StringComparison.Ordinal)
                && int.TryParse(schluessel.Substring(PRAEFIX_WP.Length),
                                NumberStyles.Integer, CultureInfo.InvariantCulture,
                                out idStammWp)
                && idStammWp > 0;
        }

        /// <summary>Art-Text: Kältemaschine oder Wärmepumpe.</summary>
        public static string ArtText(bool waermepumpe)
        {
            return waermepumpe
                ? Resource.KMA_ART_WAERMEPUMPE
                : Resource.KMA_ART_KAELTEMASCHINE;
        }

        // ------ Katalogprofil ------

        /// <summary>
        /// Katalogprofil mit der Art-Spalte. <paramref name="text"/> übersetzt
        /// die Spaltentexte der Oberfläche.
        /// </summary>
        public static Katalogfilterprofil Profil(Func<string, string> text = null)
        {
            // t is used only for the extra source column. The base profile and the usage column
            // receive the untranslated text, including null.
            Func<string, string> t = text ?? (s => s);

            var spalten = new List<Katalogspalte>();
            spalten.Add(new Katalogspalte(SpArt, Resource.KMA_SP_ART, "",
                                          Katalogspaltenart.Text, true, true,
                                          Katalogspaltenrang.Immer));
            foreach (var s in Katalogfilterprofil.Finde(Anlagenart.Kaeltemaschine, text).Spalten)
            {
                spalten.Add(s);
                // Nach der Rückkühlart folgt die Wärmequelle.
                if (s.Schluessel == "RUECKKUEHLART")
                {
                    spalten.Add(new Katalogspalte("QUELLE", t("KFLT_SP_QUELLE"), "",
                                                  Katalogspaltenart.Text, true, true,
                                                  Katalogspaltenrang.BeiPlatz));
                }
            }
            return Katalogfilterprofil.AusSpalten(PROFIL, spalten)
                .MitVerwendungsspalte(text);
        }

        // ------ Katalogzeilen ------

        /// <summary>
        /// Alle Kälteerzeuger in einer gemeinsamen Liste: Kältemaschinen-Stamm
        /// plus Wärmepumpen-Stamm (Schlüssel <c>WP</c>+Stamm-Id).
        /// </summary>
        public static IReadOnlyList<Katalogfilterzeile> Katalogzeilen()
        {
            var liste = new List<Katalogfilterzeile>();

            foreach (var z in KaeltemaschineStammCtrl.Katalogfilterzeilen())
            {
                liste.Add(z.MitText(SpArt, ArtText(false)));
            }

            // Nur Geräte mit hinterlegten Kühlkenndaten.
            DataTable wp = StilleDb.Tabelle(
                "SELECT w.ID, w.Bezeichner, w.Firma, w.Typ, w.ReadOnly " +
                "FROM Tab_WP_STAMM w " +
                "WHERE EXISTS (SELECT 1 FROM Tab_Kenndaten_Kuehlung_STAMM k " +
                "WHERE k.ID_WP = w.ID) " +
                "ORDER BY w.Bezeichner");
            if (wp != null)
            {
                foreach (DataRow row in wp.Rows)
                {
                    int id = StilleDb.Zahl(StilleDb.Feld(row, "ID"));
                    // Rows without a usable Id are skipped.
                    if (id <= 0) continue;

                    string bezeichner = StilleDb.Feld(row, "Bezeichner") as string ?? "";
                    string typ        = StilleDb.Feld(row, "Typ")        as string ?? "";
                    // The type text is used both as the reference type and as the source column,
                    // so an unknown type falls back to the 30/7 reference point.
                    var bezug = Bezugspunkt(KenndatenKuehlungCtrl.ZeilenStamm(id), typ);

                    // Catalog rows of chillers and heat pumps can share an Id. The "WP" key is
                    // what keeps them apart in the shared list.
                    var z = new Katalogfilterzeile(id, bezeichner, null)
                    {
                        Geschuetzt = StilleDb.Zahl(StilleDb.Feld(row, "ReadOnly")) != 0,
                        Schluessel = WpSchluessel(id)
                    };
                    liste.Add(z
                        .MitText(SpArt, ArtText(true))
                        .MitText("BEZEICHNER", bezeichner)
                        .MitText("HERSTELLER", StilleDb.Feld(row, "Firma") as string ?? "")
                        .MitText("TYP", typ)
                        .MitText("QUELLE", typ)
                        .MitZahl("NENNKAELTELEISTUNG", bezug?.KuehlleistungKw, 1)
                        .MitZahl("EER", bezug?.Eer, 2));
                }
            }
            return liste;
        }

        /// <summary>
        /// Katalogzeilen für die Anlage — ohne Direktverdampfer.
        /// </summary>
        public static IReadOnlyList<Katalogfilterzeile> KatalogzeilenFuerAnlage()
        {
            return OhneDirektverdampfer(Katalogzeilen(), DirektverdampferIds());
        }

        /// <summary>
        /// Filtert die gemeinsame Liste auf die Wärmepumpen und jene
        /// Kältemaschinen, die keine <em>Direktverdampfer</em> sind
        /// (Verträge/27-26-02-16-Splitgeraete.md, Entscheid 5).
        ///
        /// <para>Wärmepumpen werden am Schlüssel "WP"+Stamm-Id erkannt und bleiben
        /// immer erhalten; eine Kältemaschine entfällt, wenn ihre Id in der
        /// Direktverdampfer-Menge steht.</para>
        /// </summary>
        public static IReadOnlyList<Katalogfilterzeile> OhneDirektverdampfer(IEnumerable<Katalogfilterzeile> zeilen,
                                                                             ICollection<int> direktverdampfer)
        {
            if (zeilen == null) return Array.Empty<Katalogfilterzeile>();
            // With no direct-expansion Ids, the list is copied unchanged, and any null rows are
            // kept.
            if (direktverdampfer == null || direktverdampfer.Count == 0)
                return zeilen.ToList();
            // Heat pumps are recognized by their key and not by Id, because a heat pump's master
            // Id can equal the Id of a direct-expansion chiller. Null rows are dropped only when
            // there is something to filter out.
            return zeilen.Where(z => z != null
                && (IstWaermepumpe(z.Schluessel, out _) || !direktverdampfer.Contains(z.Id))).ToList();
        }

        /// <summary>
        /// Ids aller Direktverdampfer-Stämme (Split, Multisplit, VRF).
        /// </summary>
        internal static HashSet<int> DirektverdampferIds()
        {
            var ids = new HashSet<int>();
            var t = StilleDb.Tabelle(
                "SELECT ID FROM Tab_Kaeltemaschine_STAMM WHERE Geraeteart IN (?, ?, ?)",
                new DbParam("?", "SPLIT"),
                new DbParam("?", "MULTISPLIT"),
                new DbParam("?", "VRF"));
            if (t == null) return ids;
            foreach (DataRow row in t.Rows)
            {
                int id = StilleDb.Zahl(StilleDb.Feld(row, "ID"));
                // Ids of 0 or less are skipped.
                if (id > 0) ids.Add(id);
            }
            return ids;
        }

        // ------ Wärmepumpen im Projekt ------

        /// <summary>
        /// Wärmepumpen, die im Projekt als Kälteerzeuger geführt sind.
        ///
        /// <para>Gelesen wird die Kältefolge des Projekts; je Gerät ein Eintrag,
        /// der Rang ist der kleinste Rang seiner Anlagen.</para>
        /// </summary>
        public static IReadOnlyList<ProjektWaermepumpe> ProjektWaermepumpen(int idProjekt)
        {
            var liste = new List<ProjektWaermepumpe>();
            if (idProjekt <= 0) return liste;

            List<KaelteerzeugerEintrag> erzeuger;
            try { erzeuger = Kaeltefolge.Lesen(idProjekt).Erzeuger
                    .Where(e => e.Art == KaeltefolgeStufe.Waermepumpe
                             && e.Kuehlbetrieb && e.IdGeraet > 0).ToList(); }
            catch (Exception ex)
            {
                // A follow-up order that cannot be read gives an empty list rather than an
                // exception.
                Console.WriteLine("Fehler beim Lesen der Kälteerzeuger: " + ex.Message);
                return liste;
            }

            // Pro Gerät einmal anzeigen, Ränge aber aus allen Anlagen sammeln.
            foreach (var g in erzeuger.GroupBy(e => e.IdGeraet))
            {
                var erster = g.First();
                DataTable wp = StilleDb.Tabelle(
                    "SELECT Bezeichner, Firma, Typ, ID_Stamm, Kuehl_Vorlauf " +
                    "FROM Tab_WP WHERE ID = ?",
                    StilleDb.Par("@id", DbParamTyp.Integer, g.Key));
                // If the copy is missing from Tab_WP, the name comes from the first entry, the
                // manufacturer and type are empty, and the reference point falls back to 30/7.
                DataRow row = wp != null && wp.Rows.Count > 0 ? wp.Rows[0] : null;

                string typ = row != null ? StilleDb.Feld(row, "Typ") as string ?? "" : "";
                object kv = row == null ? null : StilleDb.Feld(row, "Kuehl_Vorlauf");
                // If the supply temperature field is null, the value passed on is null and not 0,
                // so the curve is built without a preset.
                int? vorlauf = kv == null ? null
                    : (int?)StilleDb.Zahl(kv);
                object o = row == null ? null : StilleDb.Feld(row, "ID_Stamm");

                var raenge = g.Select(e => e.KaelteRang)
                              .Where(x => x.HasValue).ToList();
                liste.Add(new ProjektWaermepumpe(
                    g.Key,
                    o != null ? StilleDb.Zahl(o) : (int?)null,
                    row != null ? StilleDb.Feld(row, "Bezeichner") as string ?? erster.Bezeichner
                                : erster.Bezeichner,
                    row != null ? StilleDb.Feld(row, "Firma") as string ?? "" : "",
                    typ,
                    g.Select(e => e.AnlagenId).ToList(),
                    raenge.Count == 0 ? (int?)null : raenge.Min(),
                    vorlauf,
                    erster.Hilfsstromanteil,
                    erster.KuehltraegerName ?? "",
                    erster.EigenerZaehler,
                    Bezugspunkt(KenndatenKuehlungCtrl.ZeilenProjekt(g.Key), typ,
                                projekt: true, kuehlVorlauf: vorlauf)));
            }
            return liste;
        }

        /// <summary>
        /// Die im Projekt gehaltenen Ränge (KaelteRang) aus der Kältefolge.
        /// </summary>
        public static IReadOnlyDictionary<int, int> Raenge(int idProjekt)
        {
            return Kaeltefolge.RaengeLesen(idProjekt);
        }

        // ------ Direkt aus dem Stamm ------

        /// <summary>
        /// Wärmepumpe aus dem Stammdatensatz übernehmen: Kopie ins Projekt,
        /// Energieerzeuger anlegen, falls die Kopie noch keinen hat, dann
        /// Kühlbetrieb einschalten und den Rang in der Kältefolge anhängen.
        /// <paramref name="vorbelegen"/> kann den neuen Energieerzeuger vor dem
        /// Anlegen ergänzen.
        /// </summary>
        public static Uebernahme WaermepumpeUebernehmen(int idProjekt, int idStamm,
                                                        Action<WErzeugerModel> vorbelegen = null)
        {
            // Invalid Ids return a failure with no copy, so an undo finds nothing to remove.
            if (idProjekt <= 0 || idStamm <= 0)
                return new Uebernahme(false, 0, "", false, Array.Empty<int>(), false, Resource.KMA_MSG_WP_FEHLER);

            // CopyFromStamm schreibt die Kennlinien einer neuen Kopie ins Projekt und liefert die Kopie-Id;
            // eine vorhandene Kopie liefert es unverändert.
            var wpCtrl = new WPCtrl();
            // Vorhandene Kopien merken: liefert CopyFromStamm eine davon, ist die Kopie nicht neu.
            var davor = ProjektkopienIds(idProjekt);
            // Compare against the set of copies taken before the call: if CopyFromStamm hands back
            // an Id that already existed, the copy is not new, and a takeover that is undone later
            // must not delete it.
            int idWp = wpCtrl.CopyFromStamm(idStamm, idProjekt);
            // When idWp is 0 or less, schonKopiert is false here, but in that case the method
            // returns an error before the flag is read.
            bool schonKopiert = idWp > 0 && davor.Contains(idWp);
            if (idWp <= 0)
                return new Uebernahme(false, 0, "", false, Array.Empty<int>(), false, Resource.KMA_MSG_WP_FEHLER);
            // Eine vorhandene Kopie ohne Kühlkennlinie bekommt die des Katalogs, denn der Kühlbetrieb rechnet mit ihr.
            if (schonKopiert) WPCtrl.KuehlkennlinienNachtragen(idStamm, idWp, idProjekt);

            DataTable nameTable = StilleDb.Tabelle(
                "SELECT Bezeichner FROM Tab_WP WHERE ID = ?",
                StilleDb.Par("@id", DbParamTyp.Integer, idWp));
            string bezeichner = Convert.ToString(nameTable == null || nameTable.Rows.Count == 0 ? null
                                                  : nameTable.Rows[0][0],
                                                 CultureInfo.InvariantCulture) ?? "";

            // If the copy already has energy suppliers of type 1, none is created, and neue stays
            // empty. An undo then removes no supplier, and because at least one supplier remains,
            // it does not delete the copy either.
            bool schonDa = AnlagenDerKopie(idProjekt, idWp).Count > 0;
            var neue = new List<int>();
            if (!schonDa)
            {
                var m = new WErzeugerModel();
                m.Bezeichner = bezeichner;
                m.ID_Type = 1;
                m.ID_Projekt = idProjekt;
                m.ID_WP = idWp;
                // If the energy carrier preselection fails, ID_Carrier keeps its default and the
                // supplier is still created.
                try { m.ID_Carrier = EnergietraegerZulaessigkeit.Vorauswahl("Wärmepumpe", 0, idProjekt); }
                catch { }
                WaermepumpeGeraeteCtrl.GeraetedatenFuellen(m, idWp);
                AnlagenTemperaturen.VorlaufAusKennlinien(m);
                // The vorbelegen callback runs after all defaults are filled, so any field it sets
                // overrides them, including the supply temperature taken from the curves.
                if (vorbelegen != null) vorbelegen(m);
                if (!new WizardCtrl().Add_WP_Waermeerzeuger(idProjekt,
                        new List<WErzeugerModel> { m }))
                    return new Uebernahme(false, idWp, bezeichner, !schonKopiert, Array.Empty<int>(), false,
                                          Resource.KMA_MSG_WP_FEHLER);
                // The list is read again after the add instead of being taken from the model, so
                // it holds the Ids the database really assigned. An undo deletes exactly these.
                neue = AnlagenDerKopie(idProjekt, idWp);
            }

            // Kühlbetrieb einschalten und Rang in der Kältefolge anhängen.
            string hinweis = KuehlbetriebSetzen(idProjekt, idWp, true, !schonKopiert);
            // Success means only that cooling was switched and the rank was set. The cascade hint
            // is looked up only then, so a failed switch reports its own message and never the
            // cascade hint.
            return new Uebernahme(hinweis == null, idWp, bezeichner,
                                  !schonKopiert,
                                  neue, schonDa, hinweis,
                                  hinweis == null ? WaermekaskadeHinweis(idProjekt) : null);
        }

        /// <summary>
        /// Ids der Wärmepumpen-Kopien des Projekts.
        /// </summary>
        static HashSet<int> ProjektkopienIds(int idProjekt)
        {
            var ids = new HashSet<int>();
            DataTable tab = StilleDb.Tabelle(
                "SELECT ID FROM Tab_WP WHERE ID_Projekt = ?",
                StilleDb.Par("@p", DbParamTyp.Integer, idProjekt));
            if (tab == null) return ids;
            foreach (DataRow r in tab.Rows) ids.Add(StilleDb.Zahl(StilleDb.Feld(r, "ID")));
            return ids;
        }

        /// <summary>Hinweis, wenn die Kaskade des Projekts keine Wärmepumpe
        /// enthält; <c>null</c> sonst oder wenn sie sich nicht lesen lässt.</summary>
        public static string WaermekaskadeHinweis(int idProjekt)
        {
            if (idProjekt <= 0) return null;
            try
            {
                // The hint appears only when the cascade can be read and contains no "Wärmepumpe".
                // A read error suppresses it.
                if (KonfigurationCtrl.KaskadeLesen(idProjekt).Contains("Wärmepumpe"))
                    return null;
            }
            catch { return null; }
            return Resource.KMA_MSG_WP_OHNE_KASKADE;
        }

        /// <summary>
        /// Namen der Wärmepumpen-Kopien des Projekts.
        /// </summary>
        public static IReadOnlyList<string> ProjektkopienNamen(int idProjekt)
        {
            var liste = new List<string>();
            if (idProjekt <= 0) return liste;
            DataTable tab = StilleDb.Tabelle(
                "SELECT Bezeichner FROM Tab_WP WHERE ID_Projekt = ?",
                StilleDb.Par("@p", DbParamTyp.Integer, idProjekt));
            if (tab == null) return liste;
            foreach (DataRow r in tab.Rows)
            {
                string b = StilleDb.Feld(r, "Bezeichner") as string;
                // Null and empty names are skipped.
                if (b != null && b.Length > 0) liste.Add(b);
            }
            return liste;
        }

        /// <summary>
        /// Die Energieerzeuger (Typ Wärmepumpe) einer übernommenen Geräte-Kopie,
        /// nach Id sortiert.
        /// </summary>
        public static List<int> AnlagenDerKopie(int idProjekt, int idWp)
        {
            var liste = new List<int>();
            DataTable tab = StilleDb.Tabelle(
                "SELECT ID FROM Tab_Energieanlagen " +
                "WHERE ID_Projekt = ? AND ID_WP = ? AND ID_Type = ? ORDER BY ID",
                StilleDb.Par("@p", DbParamTyp.Integer, idProjekt),
                StilleDb.Par("@wp", DbParamTyp.Integer, idWp),
                StilleDb.Par("@t", DbParamTyp.Integer, 1));
            if (tab == null) return liste;
            foreach (DataRow r in tab.Rows) liste.Add(StilleDb.Zahl(StilleDb.Feld(r, "ID")));
            return liste;
        }

        /// <summary>
        /// Kühlbetrieb der Kopie ein- oder ausschalten und den Rang ihrer
        /// Anlagen in der Kältefolge anhängen bzw. entfernen.
        /// Liefert <c>null</c> bei Erfolg, sonst eine Meldung.
        /// </summary>
        public static string KuehlbetriebSetzen(int idProjekt, int idWp, bool an, bool neueKopie = false)
        {
            // Switching on appends the rank, and switching off removes it. In both cases this
            // applies to all current suppliers of type 1 of the copy.
            if (idProjekt <= 0 || idWp <= 0) return Resource.KMA_MSG_WP_FEHLER;
            // Bei einer bestehenden Kopie die gespeicherten Kühlwerte behalten.
            int? kuehlVorlauf = null;
            double? hilfs = null;
            if (!neueKopie)
            {
                DataTable tW = StilleDb.Tabelle(
                    "SELECT Kuehl_Vorlauf, Kuehl_Hilfsstromanteil FROM Tab_WP WHERE ID = ?",
                    StilleDb.Par("@id", DbParamTyp.Integer, idWp));
                if (tW != null && tW.Rows.Count > 0)
                {
                    object kv = StilleDb.Feld(tW.Rows[0], "Kuehl_Vorlauf");
                    object hs = StilleDb.Feld(tW.Rows[0], "Kuehl_Hilfsstromanteil");
                    kuehlVorlauf = kv == null ? (int?)null : (int?)StilleDb.Zahl(kv);
                    hilfs = hs == null ? (double?)null : (double?)StilleDb.Kommazahl(hs);
                }
            }

            var erg = WPCtrl.KuehlkonfigurationSchreiben(idWp, idProjekt, an, kuehlVorlauf, hilfs);
            // If writing the cooling configuration fails, the follow-up order is not touched, and
            // the method returns the message or a general error text.
            if (!erg.Ok)
                return string.IsNullOrEmpty(erg.Meldung) ? Resource.KMA_MSG_WP_FEHLER : erg.Meldung;

            var anlagen = AnlagenDerKopie(idProjekt, idWp);
            if (!an)
                return KaeltefolgeCtrl.RangEntfernen(idProjekt, anlagen);
            return KaeltefolgeCtrl.RangAnhaengen(idProjekt, anlagen);
        }

        /// <summary>
        /// Übernahme wieder zurücknehmen (Verträge/27-26-01-09-Wa-kalkulation.md):
        /// die neu angelegten Anlagen und ihre Ränge entfernen; eine neue Kopie,
        /// die danach keine Anlage mehr hat, aus dem Projekt löschen.
        /// </summary>
        public static void UebernahmeZuruecknehmen(int idProjekt, Uebernahme u)
        {
            if (u == null || idProjekt <= 0) return;
            var wiz = new WizardCtrl();
            foreach (int id in u.NeueAnlagen ?? Array.Empty<int>())
            {
                if (id > 0) wiz.Del_Projekt_ID_Waermeerzeuger(idProjekt, id);
            }
            // Ranks are removed for the same Ids whose suppliers were just deleted. An empty or
            // null list removes nothing.
            KaeltefolgeCtrl.RangEntfernen(idProjekt, u.NeueAnlagen ?? Array.Empty<int>());
            // The copy is deleted only if this takeover created it and no supplier of type 1
            // refers to it after the new ones are removed. A copy that existed before, or one
            // still used by another plant, stays.
            if (u.KopieNeu && u.IdWp > 0 && AnlagenDerKopie(idProjekt, u.IdWp).Count == 0)
            {
                new WPCtrl().DeleteFromProjekt(u.Bezeichner, idProjekt);
            }
        }

        /// <summary>Ergebnis einer Übernahme aus dem Stamm.</summary>
        public sealed record Uebernahme(bool Ok, int IdWp, string Bezeichner,
                                        bool KopieNeu,
                                        IReadOnlyList<int> NeueAnlagen,
                                        bool SchonImProjekt, string Meldung,
                                        string Hinweis = null);

        /// <summary>Bezugspunkt der Auswahl: Kühlleistung in kW und Kennzahl.</summary>
        public sealed record Bezugswert(double KuehlleistungKw, double Eer,
                                        int KaltwasserC, double QuelleC, bool Rueckfall);

        /// <summary>Im Projekt vorhandene Wärmepumpe.</summary>
        public sealed record ProjektWaermepumpe(int IdWp, int? IdStamm,
                                                string Bezeichner, string Firma,
                                                string Bauart,
                                                IReadOnlyList<int> AnlagenIds,
                                                int? Rang, int? KuehlVorlauf,
                                                double? Hilfsstromanteil,
                                                string Kuehltraeger,
                                                bool EigenerZaehler,
                                                Bezugswert Kennwert);
    }
}
