/*
 * Edits one building component, identified by its ID. It reads where the component sits (zone,
 * building, project and room set-point), assigns or copies a layer assembly, saves the component's
 * own fields, and saves project or catalogue assemblies. It also rewrites the U-values of every
 * component that uses a given assembly. Most changing methods first call Lesen and return a
 * failure result through Fehler when the component is gone; exceptions from database work become
 * failure results instead of propagating. Assigning an assembly and saving fields record undo jobs
 * on a stack, and Zuruecknehmen replays the newest job in a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// An instance is bound to one component ID. The undo stack lives only in this instance, so a
    /// new instance starts with nothing to undo.
    /// </summary>
    public sealed class BauteileditorCtrl
    {
        /// <summary>
        /// Each entry is one undo job: a list of actions that each take the open transaction.
        /// Anwenden pushes the list filled by ModellpruefungCtrl.AufbauAnwenden.
        /// BauteilfelderSpeichern pushes a single action that writes back the old model. Saving,
        /// deleting and catalogue operations push nothing.
        /// </summary>
        private readonly Stack<List<Action<DbVorgang>>> _ruecknahme = new Stack<List<Action<DbVorgang>>>();

        public BauteileditorCtrl(int idBauteil)
        {
            IdBauteil = idBauteil;
        }

        public int IdBauteil { get; }

        /// <summary>
        /// Every result object carries this flag, so the caller can enable or disable its undo
        /// command after each call.
        /// </summary>
        public bool KannZuruecknehmen => _ruecknahme.Count > 0;

        /// <summary>
        /// Every call queries the database again, so callers get fresh models. The zone is looked
        /// up among all zones of the building loaded by GebaeudeZonenCtrl, and the component among
        /// that zone's components. The room set-point comes from
        /// Mindestwaermeschutz4108.Raumsollwert, using the zone and the building's daytime set
        /// temperature.
        /// </summary>
        public BauteileditorOrt? Lesen()
        {
            // Column positions used below: 0 zone ID, 1 zone name, 2 building ID, 3 project ID, 4
            // daytime set temperature. COALESCE prefers the project reached through the link table
            // over the building's own project column.
            DataTable tT = DataRepository.GetDataTable(
                "SELECT b.\"ID_Zone\", z.\"Bezeichner\", z.\"ID_Gebaeude\", COALESCE(pg.\"ID_Projekt\", g.\"ID_Projekt\"), g.\"Raumsolltemperatur_Tag\" "
                + "FROM \"Tab_Bauteil\" b INNER JOIN \"Tab_Zone\" z ON z.\"ID\" = b.\"ID_Zone\" "
                + "INNER JOIN \"Tab_Gebaeude\" g ON g.\"ID\" = z.\"ID_Gebaeude\" "
                + "LEFT JOIN \"Z_ProjektGebaeude\" pg ON pg.\"ID\" = g.\"ID_ProjektGebaeude\" WHERE b.\"ID\" = ?",
                new DbParam("@b", IdBauteil));
            // Null when the component, its zone or building is missing (the inner joins drop the
            // row) or the building has no project: neither a link in Z_ProjektGebaeude nor its own
            // ID_Projekt, as the project copies of the building page carry it.
            if (tT == null || tT.Rows.Count == 0 || tT.Rows[0][3] is DBNull) return null;
            DataRow r = tT.Rows[0];
            int idZone = Convert.ToInt32(r[0], CultureInfo.InvariantCulture);
            int idGebaeude = Convert.ToInt32(r[2], CultureInfo.InvariantCulture);
            ZoneModel? zone = new GebaeudeZonenCtrl().LesenJeGebaeude(idGebaeude)
                .FirstOrDefault(z => z.ID == idZone);
            // A missing zone yields an empty list, so the component lookup fails and the method
            // returns null as well.
            List<BauteilModel> bauteile = zone?.Bauteile ?? new List<BauteilModel>();
            BauteilModel? bauteil = bauteile.FirstOrDefault(x => x.ID == IdBauteil);
            if (bauteil == null) return null;
            // A NULL set temperature is passed on as null rather than zero.
            double? sollTag = r[4] != DBNull.Value ? Convert.ToDouble(r[4], CultureInfo.InvariantCulture) : null;
            return new BauteileditorOrt(bauteil, idZone, Convert.ToString(r[1], CultureInfo.InvariantCulture) ?? "",
                idGebaeude, Convert.ToInt32(r[3], CultureInfo.InvariantCulture),
                Mindestwaermeschutz4108.Raumsollwert(zone, sollTag));
        }

        /// <summary>Der am Bauteil hängende Projektaufbau (<c>null</c>, wenn keiner zugewiesen ist).</summary>
        public BauteilaufbauModel? Aufbau(BauteileditorOrt? ort = null)
        {
            // Callers that already hold a location pass it in and save a second round of queries.
            ort ??= Lesen();
            // Null when the location cannot be read or the component has no assembly ID. Otherwise
            // the assembly is read as a project record.
            return ort?.Bauteil.ID_Aufbau is int idAufbau
                ? new BauteilaufbauCtrl().LesenProjektsatz(idAufbau)
                : null;
        }

        public static Aufbauherleitungsergebnis? Herleitung(BauteilaufbauModel? aufbau, BauteilModel? bauteil)
            => Aufbauherleitung.AmBauteil(aufbau, bauteil);

        /// <summary>
        /// U depends on the component's type, boundary condition and inclination, not only on the
        /// layers. A null component gives null; a null assembly is passed through to
        /// KennwerteAmBauteil.
        /// </summary>
        public static double? UAmBauteil(BauteilaufbauModel? aufbau, BauteilModel? bauteil)
            => bauteil == null ? null
                : BauteilaufbauCtrl.KennwerteAmBauteil(aufbau, bauteil.Bauteilart, bauteil.Randbedingung,
                    bauteil.Neigung).U_WM2K;

        /// <summary>Den Projektaufbau <paramref name="idProjektaufbau"/> am Bauteil hängen und das Bauteil
        /// nachrechnen.</summary>
        public BauteileditorErgebnis AufbauZuweisen(int idProjektaufbau)
        {
            BauteileditorOrt? ort = Lesen();
            if (ort == null)
                return Fehler(Format(MyResource.Resource.BTE_MSG_BAUTEIL_FEHLT, IdBauteil));
            BauteilaufbauModel? aufbau = new BauteilaufbauCtrl().LesenProjektsatz(idProjektaufbau);
            // An assembly from a different project is rejected the same way as a missing one, and
            // the message names the requested ID.
            if (aufbau == null || aufbau.ID_Projekt != ort.IdProjekt)
                return Fehler(Format(MyResource.Resource.BTE_MSG_FEHLER, idProjektaufbau.ToString(CultureInfo.InvariantCulture)));
            return Anwenden(ort, Vorschlagsherkunft.Projektaufbau, aufbau, MyResource.Resource.BTE_MSG_ZUGEWIESEN);
        }

        /// <summary>Katalogaufbau als neuen Projektaufbau bearbeiten: nicht der Katalogsatz selbst,
        /// sondern eine Projektkopie am Bauteil.</summary>
        public BauteileditorErgebnis AlsProjektaufbauBearbeiten(int idKatalogaufbau)
        {
            BauteileditorOrt? ort = Lesen();
            if (ort == null)
                return Fehler(Format(MyResource.Resource.BTE_MSG_BAUTEIL_FEHLT, IdBauteil));
            // The ID here refers to the catalogue. Apart from the origin flag and the message
            // pattern, the path through Anwenden is the same as for assigning a project assembly.
            BauteilaufbauModel? aufbau = new BauteilaufbauCtrl().LesenKatalogsatz(idKatalogaufbau);
            if (aufbau == null)
                return Fehler(Modellpruefung.Ressource("MP_MSG_KATALOGKOPIE"));
            return Anwenden(ort, Vorschlagsherkunft.Katalogaufbau, aufbau, MyResource.Resource.BTE_MSG_KOPIE);
        }

        /// <summary>
        /// U is computed before the change, from this assembly on this component. The proposal
        /// carries only the name, assembly ID and U. ModellpruefungCtrl.AufbauAnwenden runs in one
        /// transaction and returns an error text or null. An error text rolls back the transaction.
        /// Success commits, pushes the undo list and reads the component again to report the
        /// assembly ID it now holds.
        /// </summary>
        private BauteileditorErgebnis Anwenden(BauteileditorOrt ort, Vorschlagsherkunft herkunft,
            BauteilaufbauModel aufbau, string muster)
        {
            double? u = UAmBauteil(aufbau, ort.Bauteil);
            var vorschlag = new Pruefvorschlag(Vorschlagsart.AufbauAnwenden, herkunft, aufbau.Bezeichner,
                aufbau.ID, null, null, null, null, u, null, null, null, null);
            var pruefstand = new Modellpruefstand { IdGebaeude = ort.IdGebaeude, IdProjekt = ort.IdProjekt };
            // AufbauAnwenden fills this list while it works. The list reaches the stack only after
            // the commit, so a failed or thrown run leaves the undo history unchanged.
            var ruecknahme = new List<Action<DbVorgang>>();
            try
            {
                using var v = DataRepository.Vorgang();
                // Declared after the transaction, so this is disposed before the transaction is.
                using var _ = Vorgangsklammer.Setzen(v);
                string? fehler = ModellpruefungCtrl.AufbauAnwenden(v, pruefstand, ort.Bauteil, vorschlag, ruecknahme,
                    new Dictionary<string, int>(StringComparer.Ordinal), true);
                if (fehler != null)
                {
                    v.Rollback();
                    return Fehler(fehler);
                }

                v.Commit();
            }
            catch (Exception ex)
            {
                return Fehler(Format(MyResource.Resource.BTE_MSG_FEHLER, ex.Message));
            }

            // The list is pushed even when it is empty, so the undo then replays nothing but still
            // counts as one step.
            _ruecknahme.Push(ruecknahme);
            int? idAufbau = Lesen()?.Bauteil.ID_Aufbau;
            // Rounded to three places and shown without trailing zeros: 0.23456 becomes "0.235"
            // (with the current culture's decimal sign). A null U shows "—".
            string kennzahl = u is double wert ? Math.Round(wert, 3).ToString("0.###", CultureInfo.CurrentCulture) : "—";
            return new BauteileditorErgebnis(true, Format(muster, aufbau.Bezeichner, kennzahl), idAufbau, u,
                KannZuruecknehmen, 1);
        }

        /// <summary>Projektaufbau aus <paramref name="m"/> heraus speichern (und die Bauteile nachrechnen),
        /// im Projekt des Bauteils.</summary>
        public BauteileditorErgebnis ProjektaufbauSpeichern(BauteilaufbauModel m)
        {
            BauteileditorOrt? ort = Lesen();
            // The assembly is saved into the project the component belongs to.
            return ort == null
                ? Fehler(Format(MyResource.Resource.BTE_MSG_BAUTEIL_FEHLT, IdBauteil))
                : ProjektaufbauSpeichern(ort.IdProjekt, m);
        }

        /// <summary>Projektaufbau <paramref name="m"/> speichern und die Bauteile mit diesem Aufbau nachrechnen;
        /// Schichten mit Katalogbaustoffen (ID&lt;0) bekommen vorher eine Projektkopie des Baustoffs.</summary>
        public BauteileditorErgebnis ProjektaufbauSpeichern(int idProjekt, BauteilaufbauModel m)
        {
            // Catalogue materials carry negative IDs. Each distinct one is copied into the project
            // once, and the layer then points at the copy. With layers -7, -7 and 12, where
            // copying 7 returns 45, both -7 layers become 45 and 12 is left as is. The layers of m
            // are changed in place and stay changed. After the save, the U-values are recomputed
            // in a transaction of their own; no undo job is recorded.
            if (m == null)
                return Fehler(MyResource.Resource.BAUTEIL_MSG_AUFBAU_NAME_LEER);
            var kopierKatalog = new Dictionary<int, int>();
            foreach (BauteilschichtModel schicht in m.Schichten ?? new List<BauteilschichtModel>())
            {
                // Null layers and null material IDs do not match this pattern and are skipped.
                if (schicht?.ID_Baustoff is < 0 and int idKatalog)
                {
                    if (!kopierKatalog.TryGetValue(idKatalog, out int idProjekt2))
                    {
                        idProjekt2 = new BaustoffCtrl().CopyFromStamm(-idKatalog, idProjekt);
                        // A copy ID of zero or less stops the method before the assembly is saved.
                        if (idProjekt2 <= 0)
                            return Fehler(Modellpruefung.Ressource("MP_MSG_KATALOGKOPIE"));
                        kopierKatalog[idKatalog] = idProjekt2;
                    }

                    schicht.ID_Baustoff = idProjekt2;
                }
            }

            BauteilaufbauCtrl.Ergebnis e = new BauteilaufbauCtrl().ProjektSpeichern(idProjekt, m);
            if (!e.Ok)
                return Fehler(e.Meldung);
            int vorgaben;
            try
            {
                using var v = DataRepository.Vorgang();
                // The count of rewritten components goes into both the message and the result.
                vorgaben = UNachrechnen(v, e.Id);
                v.Commit();
            }
            catch (Exception ex)
            {
                return Fehler(Format(MyResource.Resource.BTE_MSG_FEHLER, ex.Message));
            }

            return new BauteileditorErgebnis(true, Format(MyResource.Resource.BTE_MSG_GESPEICHERT, vorgaben),
                e.Id, null, KannZuruecknehmen, vorgaben);
        }

        /// <summary>Felder im Bauteil festschreiben (Flaeche, Neigung, Azimut, Randbedingung, U-Wert,
        /// Temperaturfaktor, Sonnenschutz, Fensterkennwerte und Angaben zum unbeheizten Raum).
        /// <paramref name="uWert"/> leer: der am zugewiesenen Aufbau anliegende U-Wert.</summary>
        public BauteileditorErgebnis BauteilfelderSpeichern(double flaeche, double? neigung, double? azimut,
            string? randbedingung, double? uWert, double? temperaturfaktor,
            GebaeudeZonenCtrl.Sonnenschutzwerte? sonnenschutz = null, Fensterwerte? fenster = null,
            Unbeheiztwerte? unbeheizt = null)
        {
            // The checks are written with negated comparisons, so NaN fails every range: area must
            // be finite and above 0, inclination within [0; 180], a manual U above 0, and the
            // temperature factor within [0; 1]. Null inclination, U or factor skip their check.
            BauteileditorOrt? ort = Lesen();
            if (ort == null)
                return Fehler(Format(MyResource.Resource.BTE_MSG_BAUTEIL_FEHLT, IdBauteil));
            if (!(flaeche > 0) || double.IsInfinity(flaeche))
                return Fehler(MyResource.Resource.BTE_MSG_FLAECHE);
            if (neigung is double neig && !(neig >= 0 && neig <= 180))
                return Fehler(MyResource.Resource.BTE_MSG_NEIGUNG);
            if (uWert is double uManuell && !(uManuell > 0))
                return Fehler(MyResource.Resource.BTE_MSG_U);
            if (temperaturfaktor is double tempFaktor && !(tempFaktor >= 0 && tempFaktor <= 1))
                return Fehler(MyResource.Resource.BTE_MSG_TEMPERATURFAKTOR);
            // Without sunscreen input, an all-null value set is used. The check and the write-back
            // below therefore always run, and such a call stores empty sunscreen fields.
            GebaeudeZonenCtrl.Sonnenschutzwerte? ss = sonnenschutz
                ?? new GebaeudeZonenCtrl.Sonnenschutzwerte(null, null, null, null, null, null);
            if (ss is GebaeudeZonenCtrl.Sonnenschutzwerte ssKlar)
            {
                string? pruefung = GebaeudeZonenCtrl.SonnenschutzPruefen(ort.Bauteil.Bezeichner, ssKlar.FcDirekt,
                    ssKlar.FcDiffus, ssKlar.Steuerung, ssKlar.Schwelle);
                if (pruefung != null)
                    return Fehler(pruefung);
            }
            // Fensterkennwerte nur an einer Fensterart pruefen: g ueber (0; 1], Rahmenanteil (1 − F_F) ueber [0,05; 0,6].
            bool fensterart = Fensterkennwerte.IstFensterart(ort.Bauteil.Bauteilart);
            // Window values given for a component that is not a window type are neither checked
            // nor stored.
            if (fenster is Fensterwerte fw && fensterart)
            {
                if (fw.GWert is double gWert && !(gWert > 0 && gWert <= 1))
                    return Fehler(Format(MyResource.Resource.BAUTEIL_MSG_BEREICH, ort.Bauteil.Bezeichner, "g",
                        gWert.ToString("0.###", CultureInfo.CurrentCulture), "(0; 1]"));
                if (fw.Rahmenanteil is double ra && !(ra >= 0.05 && ra <= 0.6))
                    return Fehler(Format(MyResource.Resource.BAUTEIL_MSG_BEREICH, ort.Bauteil.Bezeichner, "1 − F_F",
                        ra.ToString("0.###", CultureInfo.CurrentCulture),
                        "[" + 0.05.ToString("0.##", CultureInfo.CurrentCulture) + "; " + 0.6.ToString("0.##", CultureInfo.CurrentCulture) + "]"));
            }
            // An empty boundary condition is stored as null.
            string? randNeu = string.IsNullOrEmpty(randbedingung) ? null : randbedingung;
            // Switching a component to or from the ZONE boundary is refused; any change that keeps
            // it on the same side of ZONE passes.
            if ((ort.Bauteil.Randbedingung == "ZONE") != (randNeu == "ZONE"))
                return Fehler(MyResource.Resource.BTE_MSG_RAND_ZONE);
            // alt stays untouched as the image for undo. m comes from a second read, so editing it
            // cannot alter alt.
            BauteilModel alt = ort.Bauteil;
            BauteilModel m = Lesen()!.Bauteil;
            m.Flaeche = flaeche;
            m.Neigung = neigung;
            m.Azimut = azimut;
            m.Randbedingung = randNeu;
            // A manual U wins. Otherwise U is derived from the assigned assembly, using the new
            // inclination and boundary already set on m. Without either, the save is refused.
            double? uVorgabe = uWert ?? (Aufbau(ort) is BauteilaufbauModel aufbau ? UAmBauteil(aufbau, m) : null);
            if (uVorgabe is not double uNeu || uNeu <= 0)
                return Fehler(MyResource.Resource.BTE_MSG_U);
            bool uHergeleitet = uWert == null;
            m.U_Wert = uNeu;
            m.U_Herkunft = uHergeleitet ? "KATALOG" : "MANUELL";
            m.Temperaturfaktor = temperaturfaktor;
            // With the unheated-room default flag set, a factor given and the boundary UNBEHEIZT,
            // the origin becomes VORGABE whatever the helper returned.
            m.Temperaturfaktor_Herkunft = GebaeudeZonenCtrl.TemperaturfaktorHerkunftNachPflege(alt.Temperaturfaktor_Herkunft,
                alt.Temperaturfaktor, temperaturfaktor);
            if (unbeheizt != null && unbeheizt.Value.FxVorgabe && temperaturfaktor != null && randNeu == "UNBEHEIZT")
                m.Temperaturfaktor_Herkunft = "VORGABE";
            if (ss is GebaeudeZonenCtrl.Sonnenschutzwerte ss2)
            {
                m.Sonnenschutz_Fc_Direkt = ss2.FcDirekt;
                m.Sonnenschutz_Fc_Diffus = ss2.FcDiffus;
                m.Sonnenschutz_Steuerung = ss2.Steuerung;
                m.Sonnenschutz_Schwelle_Wm2 = ss2.Schwelle;
                m.Sonnenschutz_Heiztag_Offen = ss2.HeiztagOffen;
                m.Sonnenschutz_Automatik = ss2.Automatik;
                m.Sonnenschutz_Herkunft = GebaeudeZonenCtrl.SonnenschutzHerkunftNachPflege(alt.Sonnenschutz_Herkunft,
                    GebaeudeZonenCtrl.Sonnenschutzwerte.Aus(alt), ss2);
            }
            if (fenster is Fensterwerte fw2 && fensterart)
            {
                m.g_Wert = fw2.GWert;
                m.Rahmenanteil = fw2.Rahmenanteil;
            }
            if (unbeheizt is Unbeheiztwerte ub)
            {
                // Der Vorgabeschluessel traegt die Art bzw. NULL, die Perimeterdaemmung nur bei Keller.
                string? schluessel = TemperaturfaktorVorgaben.ArtZu(ub.Art)?.Schluessel;
                m.Unbeheizt_Art = schluessel;
                m.Keller_Perimeterdaemmung = schluessel == "KELLER" ? ub.Perimeterdaemmung : null;
            }
            // This runs after every field is set and before the write, so it sees the final values
            // next to the old ones.
            PsiLVorgabeNachzug.AmModell(alt, m);
            try
            {
                using var v = DataRepository.Vorgang();
                GebaeudeZonenCtrl.BauteilAktualisieren(v, m, true);
                v.Commit();
            }
            catch (Exception ex)
            {
                return Fehler(Format(MyResource.Resource.BTE_MSG_FEHLER, ex.Message));
            }

            // Pushed only after the commit. Undo writes alt back, with the flag false instead of
            // true.
            _ruecknahme.Push(new List<Action<DbVorgang>> { v => GebaeudeZonenCtrl.BauteilAktualisieren(v, alt, false) });
            // Value is present here, because a null or non-positive U returned earlier.
            string kennzahl = Math.Round(uVorgabe.Value, 3).ToString("0.###", CultureInfo.CurrentCulture);
            return new BauteileditorErgebnis(true, Format(MyResource.Resource.BTE_MSG_BAUTEIL_GESPEICHERT, kennzahl),
                m.ID_Aufbau, uVorgabe, KannZuruecknehmen, 1);
        }

        /// <summary>Einen Projektaufbau loeschen.</summary>
        public BauteileditorErgebnis ProjektaufbauLoeschen(int idProjektaufbau)
        {
            // This needs no location read and records no undo job. The ID is returned only on
            // success.
            BauteilaufbauCtrl.Ergebnis e = new BauteilaufbauCtrl().ProjektLoeschen(idProjektaufbau);
            return new BauteileditorErgebnis(e.Ok, e.Meldung ?? "", e.Ok ? e.Id : (int?)null, null, KannZuruecknehmen,
                0);
        }

        /// <summary>Den Satz aus dem Editor als Katalogaufbau speichern; die Schichten verweisen danach auf den
        /// Katalogbaustoff, aus dem ihr Projektbaustoff stammt, sonst auf keinen.</summary>
        public BauteileditorErgebnis AlsKatalogaufbauSpeichern(BauteilaufbauModel m, string name)
        {
            // The layers of m are changed only for the save. Each change is recorded in zurueck
            // and undone in the finally block, so the caller's model looks the same after success,
            // failure or an exception. For a project material, missing lambda, rho and cp are
            // filled from that material, so the catalogue layer keeps its values. The material ID
            // then becomes the negated catalogue ID from the back-reference, but only if that
            // catalogue record exists; otherwise it becomes null. For example, project material 12
            // with back-reference 5 becomes -5.
            if (m == null || string.IsNullOrWhiteSpace(name))
                return Fehler(MyResource.Resource.BAUTEIL_MSG_AUFBAU_NAME_LEER);
            var baustoffCtrl = new BaustoffCtrl();
            // The back-reference is only looked up when this reports it can be read.
            bool rueck = BauteilkatalogRueckverweisSchema.Lesbar();
            var schichten = new List<BauteilschichtModel>();
            var zurueck = new List<Action>();
            foreach (BauteilschichtModel s in m.Schichten ?? new List<BauteilschichtModel>())
            {
                if (s == null)
                    continue;
                var idAlt = s.ID_Baustoff;
                var lambdaAlt = s.Lambda;
                var rhoAlt = s.Rho;
                var cpAlt = s.Cp;
                zurueck.Add(() => { s.ID_Baustoff = idAlt; s.Lambda = lambdaAlt; s.Rho = rhoAlt; s.Cp = cpAlt; });
                // A negative ID already points at the catalogue (as the catalogue layers are read
                // and written) and stays.
                if (s.ID_Baustoff is int id && id > 0)
                {
                    BaustoffModel? baustoff = baustoffCtrl.LesenProjektsatz(id);
                    BauteilschichtModel x = s;
                    x.Lambda ??= baustoff?.Lambda;
                    x.Rho ??= baustoff?.Rho;
                    x.Cp ??= baustoff?.Cp;
                    int? idRueck = rueck && baustoff != null ? BauteilkatalogRueckverweisSchema.Lesen("Tab_Baustoff", id) : null;
                    s.ID_Baustoff = idRueck is int idKatalog && baustoffCtrl.LesenKatalogsatz(idKatalog) != null
                        ? -idKatalog : null;
                }

                schichten.Add(s);
            }

            // A new record (ID 0) with origin and source key cleared. It holds the same layer
            // objects, which is why the restore in the finally block matters.
            var muster = new BauteilaufbauModel
            {
                ID = 0,
                Bezeichner = name.Trim(),
                Beschreibung = m.Beschreibung,
                Bauteilart = m.Bauteilart,
                Quelle = m.Quelle,
                Herkunft = null,
                Quellkennung = null,
                Typaufbau = m.Typaufbau,
                Schichten = schichten,
                GruppeCode = m.GruppeCode,
            };
            // Additional values are copied key by key into the new record's own dictionary.
            foreach (KeyValuePair<string, object?> z in m.Zusatz ?? new Dictionary<string, object?>())
                muster.Zusatz[z.Key] = z.Value;
            BauteilaufbauCtrl.Ergebnis e;
            try
            {
                e = new BauteilaufbauCtrl().KatalogSpeichern(muster);
            }
            finally
            {
                foreach (Action a in zurueck)
                    a();
            }
            return e.Ok
                ? new BauteileditorErgebnis(true,
                    Format(MyResource.Resource.BTE_MSG_KATALOGAUFBAU_GESPEICHERT, muster.Bezeichner), e.Id, null,
                    KannZuruecknehmen, 0)
                : Fehler(e.Meldung);
        }

        /// <summary>Die U-Werte aller Bauteile mit dem Aufbau <paramref name="idAufbau"/> neu aus dem Aufbau schreiben
        /// (U_Herkunft KATALOG, sofern die Spalte vorhanden ist). Gibt die Zahl der geschriebenen Bauteile zurück.</summary>
        internal static int UNachrechnen(DbVorgang v, int idAufbau)
        {
            BauteilaufbauModel? aufbau = new BauteilaufbauCtrl().LesenProjektsatz(idAufbau);
            if (aufbau == null)
                return 0;
            DataTable tBauteil = v.Lese(
                "SELECT \"ID\", \"Bauteilart\", \"Randbedingung\", \"Neigung\" FROM \"Tab_Bauteil\" WHERE \"ID_Aufbau\" = ? ORDER BY \"ID\"",
                new DbParam("@a", idAufbau));
            bool uHerkunft = GebaeudeZonenanschluss.UHerkunftVorhanden();
            int vorgaben = 0;
            foreach (DataRow b in tBauteil.Rows)
            {
                string? art = b[1] is DBNull ? null : Convert.ToString(b[1], CultureInfo.InvariantCulture);
                string? rand = b[2] is DBNull ? null : Convert.ToString(b[2], CultureInfo.InvariantCulture);
                double? neigung = b[3] is DBNull ? null : Convert.ToDouble(b[3], CultureInfo.InvariantCulture);
                double? u = BauteilaufbauCtrl.KennwerteAmBauteil(aufbau, art, rand, neigung).U_WM2K;
                if (u is double uWert && uWert > 0)
                {
                    int idBauteil = Convert.ToInt32(b[0], CultureInfo.InvariantCulture);
                    var id = new DbParam("@b", idBauteil);
                    PsiLVorgabeNachzug.ImVorgang(v, idBauteil, uWert, null);
                    if (uHerkunft)
                        v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"U_Wert\" = ?, \"U_Herkunft\" = ? WHERE \"ID\" = ?", new DbParam("@u", uWert),
                            new DbParam("@h", "KATALOG"), id);
                    else
                        v.Ausfuehren("UPDATE \"Tab_Bauteil\" SET \"U_Wert\" = ? WHERE \"ID\" = ?", new DbParam("@u", uWert), id);
                    vorgaben++;
                }
            }

            return vorgaben;
        }

        /// <summary>Die letzte Uebernahme wieder aufheben (ein Auftrag je Uebernahme).</summary>
        public BauteileditorErgebnis Zuruecknehmen()
        {
            if (_ruecknahme.Count == 0)
                return Fehler(MyResource.Resource.BTE_MSG_KEINE_RUECKNAHME);
            // Peek, not Pop: the job leaves the stack only after the commit, so a failed undo
            // stays on the stack and can be tried again.
            List<Action<DbVorgang>> auftrag = _ruecknahme.Peek();
            try
            {
                using var v = DataRepository.Vorgang();
                using var _ = Vorgangsklammer.Setzen(v);
                // Replayed newest first, the reverse of the order in which the actions were
                // recorded.
                for (int i = auftrag.Count - 1; i >= 0; i--)
                    auftrag[i](v);
                v.Commit();
            }
            catch (Exception ex)
            {
                return Fehler(Format(MyResource.Resource.BTE_MSG_FEHLER, ex.Message));
            }

            _ruecknahme.Pop();
            return new BauteileditorErgebnis(true, MyResource.Resource.BTE_MSG_ZURUECK, Lesen()?.Bauteil.ID_Aufbau,
                null, KannZuruecknehmen, 1);
        }

        /// <summary>
        /// A null message becomes an empty string. Failure results carry no IDs and a count of 0.
        /// </summary>
        private BauteileditorErgebnis Fehler(string meldung)
            => new BauteileditorErgebnis(false, meldung ?? "", null, null, KannZuruecknehmen, 0);

        /// <summary>
        /// Numbers in messages follow the user's current culture, unlike the invariant parsing of
        /// database values.
        /// </summary>
        private static string Format(string muster, params object?[] werte)
            => string.Format(CultureInfo.CurrentCulture, muster, werte);
    }
}
