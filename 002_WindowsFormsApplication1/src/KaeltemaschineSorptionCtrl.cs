/*
 * Keeps the sorption record of a chiller, which is the catalog or project child row plus its
 * support points, and checks it, fits its characteristic curve and builds runtime objects from it.
 * It also manages how an energy installation drives a sorption chiller: the drive columns on
 * Tab_Energieanlagen, source rows in Z_AnlageSenke with Ziel "Sorptionsantrieb", drive-buffer load
 * rows with Ziel "PufferSorption", and an optional waste-heat profile binding. Nearly every
 * database method first asks a schema probe and returns an empty or neutral result when the needed
 * columns are absent. Checks return null when they accept and otherwise the first message they
 * hit; hints are soft and joined into one text. Speichern runs Vorbereiten before Schreiben, and
 * AnlageSpeichern runs AnlagePruefen, AbwaermePruefen and DirektTraegerPruefen before
 * AntriebsspaltenSchreiben.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Sorptionskältemaschine (Typ 13, eigene Kindtabellen, alle Pflegeorte).
    ///
    /// Im STAMM hängt das Fachdatum an einer Kältemaschine aus dem GERÄTEKATALOG
    /// (Tab_Kaeltemaschine_Sorption_STAMM). Im PROJEKT hängt es am NUTZUNGSFALL
    /// (Tab_Kaeltemaschine_Sorption). Gemeinsam sind die Stützstellen
    /// (Tab_Kenndaten_Sorption(_STAMM)).
    ///
    /// Ein EER oder eine elektrische Kennlinie am Kopfsatz ist für eine
    /// Sorptionsmaschine nicht zulässig. Die Bauart unterscheidet Adsorptions-,
    /// LiBr- und NH3-Maschinen.
    /// </summary>
    public static class KaeltemaschineSorptionCtrl
    {
        /// <summary>Die Wärmeziele eines Pufferspeichers (Z_AnlageSenke.Ziel).</summary>
        private static readonly string[] WAERME_PUFFERZIELE =
            { "PufferHeizung", "PufferBrauchwasser", "PufferKombi", "PufferProzess" };

        /// <summary>Die als Antriebsquelle zulässigen Anlagentypen.</summary>
        public static readonly IReadOnlyList<int> QUELLTYPEN = new[] { 2, 10, 11 };

        /// <summary>Die Energieträgerkategorien eines direkt befeuerten Antriebs.</summary>
        public static readonly IReadOnlyList<string> BRENNSTOFF_KATEGORIEN =
            new[] { "GASEOUS_FUEL", "LIQUID_FUEL", "SOLID_FUEL", "ANIMAL_FAT" };

        #region Abwärmebindung (Quellprofile am externen Antrieb)

        /// <summary>
        /// Copies the two profile-id columns of the installation row into the model. AnlageLaden
        /// calls it last, so a loaded model carries its binding, and AbwaermePruefen and
        /// AbwaermeHinweis read it from there.
        /// </summary>
        private static void AbwaermeBindungLesen(SorptionsanlageModel m)
        {
            // Without the binding columns the model's profile fields are left as they are, and no
            // query runs.
            if (m == null || !SorptionAbwaermeSchema.BindungVorhanden())
            {
                return;
            }
            // A single row is looked up by installation ID; no type filter is applied here, unlike
            // the UPDATE in AbwaermeBindungSchreiben.
            var tabelle = DataRepository.GetDataTable(
                "SELECT \"Antrieb_ID_Quellprofil\", \"Antrieb_ID_Quellprofil_Temp\" "
                + "FROM Tab_Energieanlagen WHERE ID = ?",
                new DbParam("?", m.AnlagenId));
            // When no row is found the fields are left untouched rather than cleared.
            if (tabelle == null || tabelle.Rows.Count == 0)
            {
                return;
            }
            // Id turns DBNull, zero and negative numbers into null, so a stored 0 reads back as
            // "not bound".
            m.Antrieb_ID_Quellprofil = Id(tabelle.Rows[0]["Antrieb_ID_Quellprofil"]);
            // The temperature profile goes through the same conversion, so each of the two
            // bindings can be null on its own.
            m.Antrieb_ID_Quellprofil_Temp = Id(tabelle.Rows[0]["Antrieb_ID_Quellprofil_Temp"]);
        }

        /// <summary>Die Profilbindung schreiben — nur der externe Antrieb trägt sie.</summary>
        private static void AbwaermeBindungSchreiben(SorptionsanlageModel a, bool extern_)
        {
            // If the binding columns are missing, nothing is written and the method returns
            // quietly. The drive columns were already written by the caller in that case.
            if (!SorptionAbwaermeSchema.BindungVorhanden())
            {
                return;
            }
            // The UPDATE is limited to ID_Type 13, so a row of another type is left unchanged. A
            // profile id is stored only for an external drive and only when it is positive; in
            // every other case NULL is written. Example: the model holds profile 5 but extern_ is
            // false, so the column becomes NULL, and switching a drive to GEKOPPELT clears its
            // binding.
            DataRepository.ExecuteNonQuery(
                "UPDATE Tab_Energieanlagen SET \"Antrieb_ID_Quellprofil\" = ?, "
                + "\"Antrieb_ID_Quellprofil_Temp\" = ? WHERE ID = ? AND ID_Type = ?",
                new DbParam("?", extern_ && a.Antrieb_ID_Quellprofil > 0
                    ? (object)a.Antrieb_ID_Quellprofil.Value : DBNull.Value),
                new DbParam("?", extern_ && a.Antrieb_ID_Quellprofil_Temp > 0
                    ? (object)a.Antrieb_ID_Quellprofil_Temp.Value : DBNull.Value),
                new DbParam("?", a.AnlagenId),
                new DbParam("?", 13));
        }

        /// <summary>Die gebundenen Profile einer Anlage lesen und prüfen — null bei Freigabe.</summary>
        public static string AbwaermePruefen(SorptionsanlageModel a)
        {
            // An installation without any bound profile passes at once, with no schema probe and
            // no database read.
            if (a == null || (a.Antrieb_ID_Quellprofil == null && a.Antrieb_ID_Quellprofil_Temp == null))
            {
                // Null here means acceptance, which is also what a null model gets.
                return null;
            }
            // A binding is set but the columns to keep it are missing, so the binding is rejected
            // with the schema message and its number argument.
            if (!SorptionAbwaermeSchema.BindungVorhanden())
            {
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_MSG_SCHEMA_FEHLT, 271);
            }
            // ProfilLesen gives (null, null) for an unbound or non-positive id, so the overload
            // below sees a missing header only where an id was actually bound.
            var (abwaerme, werteAbwaerme) = ProfilLesen(a.Antrieb_ID_Quellprofil);
            var (temperatur, werteTemperatur) = ProfilLesen(a.Antrieb_ID_Quellprofil_Temp);
            // Delegates to the overload that works on already read headers and values, so a form
            // can check its own loaded data without reading it again.
            return AbwaermePruefen(a, abwaerme, werteAbwaerme, temperatur, werteTemperatur);
        }

        /// <summary>
        /// Checks the heat profile before the temperature profile and returns the first message
        /// found. Both must exist, belong to the project and carry the right unit and value count;
        /// only the heat values must also be non-negative.
        /// </summary>
        public static string AbwaermePruefen(SorptionsanlageModel a, QuellprofilCtrl.Kopf abwaerme,
            double[] werteAbwaerme, QuellprofilCtrl.Kopf temperatur, double[] werteTemperatur)
        {
            if (a == null)
            {
                return null;
            }
            // HasValue is tested here, not > 0. A bound id of 0 reaches ProfilPruefen with a null
            // header (ProfilLesen skips it) and is reported as a missing profile.
            if (a.Antrieb_ID_Quellprofil.HasValue)
            {
                // The final true selects the kW unit test for the heat profile.
                var meldung = ProfilPruefen(a, a.Antrieb_ID_Quellprofil.Value, abwaerme, werteAbwaerme, true);
                if (meldung != null)
                {
                    // Any header, project, unit or count problem returns here, before the values
                    // are scanned.
                    return meldung;
                }
                // werteAbwaerme cannot be null here: ProfilPruefen has already required its length
                // to equal a positive Werteanzahl.
                foreach (var wert in werteAbwaerme)
                {
                    // NaN needs its own test because NaN < 0.0 is false. The first negative or NaN
                    // value rejects the whole profile, and the message is formatted with the
                    // header object.
                    if (wert < 0.0 || double.IsNaN(wert))
                    {
                        return string.Format(CultureInfo.CurrentCulture,
                            MyResource.Resource.SOK_MSG_ABWAERME_NEGATIV, abwaerme);
                    }
                }
            }
            // The temperature profile is checked only for header, project, unit (°C) and count;
            // its values are not range-checked here, which is left to AbwaermeHinweis.
            if (a.Antrieb_ID_Quellprofil_Temp.HasValue)
            {
                // false selects the degree-unit test in ProfilPruefen.
                var meldung = ProfilPruefen(a, a.Antrieb_ID_Quellprofil_Temp.Value, temperatur,
                    werteTemperatur, false);
                if (meldung != null)
                {
                    return meldung;
                }
            }
            // Null means both bound profiles passed, or neither was bound.
            return null;
        }

        /// <summary>Die weichen Hinweise zu den gebundenen Profilen.</summary>
        public static string AbwaermeHinweis(SorptionsanlageModel a)
        {
            // As in AbwaermePruefen, nothing is read when neither profile is bound.
            if (a == null || (a.Antrieb_ID_Quellprofil == null && a.Antrieb_ID_Quellprofil_Temp == null))
            {
                return null;
            }
            // A missing schema gives no hint, because AbwaermePruefen already reports it as an
            // error.
            if (!SorptionAbwaermeSchema.BindungVorhanden())
            {
                return null;
            }
            // The same reads as in AbwaermePruefen, repeated here because the two methods are
            // called separately.
            var (abwaerme, werteAbwaerme) = ProfilLesen(a.Antrieb_ID_Quellprofil);
            var (temperatur, werteTemperatur) = ProfilLesen(a.Antrieb_ID_Quellprofil_Temp);
            // Delegates to the overload that works on given data, which is shared with callers
            // that already hold the profiles.
            return AbwaermeHinweis(abwaerme, werteAbwaerme, temperatur, werteTemperatur);
        }

        /// <summary>
        /// Returns at most one soft hint. A temperature outside 50–130 °C wins over a heat profile
        /// that never shows any power, and a missing header or value array skips its check.
        /// </summary>
        public static string AbwaermeHinweis(QuellprofilCtrl.Kopf abwaerme, double[] werteAbwaerme,
            QuellprofilCtrl.Kopf temperatur, double[] werteTemperatur)
        {
            if (temperatur != null && werteTemperatur != null)
            {
                // The scan stops at the first temperature out of range.
                foreach (var wert in werteTemperatur)
                {
                    // Both bounds are inclusive: 50.0 and 130.0 pass, while 49.9 or 130.5 produce
                    // the hint with the bounds 50 and 130 as format arguments.
                    if (wert < 50.0 || wert > 130.0)
                    {
                        return string.Format(CultureInfo.CurrentCulture,
                            MyResource.Resource.SOK_HINWEIS_ABWAERME_TEMPERATUR, temperatur, 50.0, 130.0);
                    }
                }
            }
            // Only a heat profile that was actually read is looked at.
            if (abwaerme != null && werteAbwaerme != null)
            {
                // leistung becomes true at the first strictly positive value. An all-zero profile
                // such as {0, 0, 0}, or an empty array, leaves it false.
                var leistung = false;
                foreach (var wert in werteAbwaerme)
                {
                    if (wert > 0.0)
                    {
                        leistung = true;
                        break;
                    }
                }
                // A profile without any positive value gives the "no power" hint, which is soft,
                // unlike the negative-value rejection in AbwaermePruefen.
                if (!leistung)
                {
                    return string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.SOK_HINWEIS_ABWAERME_OHNE_LEISTUNG, abwaerme);
                }
            }
            return null;
        }

        /// <summary>
        /// Checks one bound profile in a fixed order: existence, project, unit, value count. The kw
        /// flag chooses between the kW and the degree unit test.
        /// </summary>
        private static string ProfilPruefen(SorptionsanlageModel a, int id, QuellprofilCtrl.Kopf k,
            double[] werte, bool kw)
        {
            // A null header means the id points to no readable profile; the message shows the id
            // itself.
            if (k == null)
            {
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_MSG_ABWAERME_PROFIL_FEHLT, id);
            }
            // The project check only runs when the model knows a positive project. A model with
            // IdProjekt 0 accepts a profile from any project.
            if (a.IdProjekt > 0 && k.ID_Projekt != a.IdProjekt)
            {
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_MSG_ABWAERME_PROFIL_PROJEKT, k);
            }
            // DbWerte decides which unit strings count as kW or °C; this method only chooses the
            // test.
            var einheitPasst = kw
                ? DbWerte.IstQuellprofilEinheitKw(k.Einheit)
                : DbWerte.IstQuellprofilEinheitGrad(k.Einheit);
            if (!einheitPasst)
            {
                // A blank unit is shown as "°C" in the message, and the expected unit is named
                // after the kw flag.
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_MSG_ABWAERME_EINHEIT, k,
                    string.IsNullOrWhiteSpace(k.Einheit) ? "°C" : k.Einheit.Trim(),
                    kw ? "kW" : "°C");
            }
            // soll is the header's declared count and ist is the count actually read; a missing
            // array counts as 0.
            int soll = k.Werteanzahl;
            int ist = werte != null ? werte.Length : 0;
            // A declared count of zero or less fails even when no values exist. Example:
            // Werteanzahl 8760 with 8759 values read gives a message with 8759, the Betriebsart
            // and 8760.
            if (soll <= 0 || ist != soll)
            {
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_MSG_ABWAERME_WERTEANZAHL, k, ist, k.Betriebsart, soll);
            }
            // Null means this profile passed all four checks.
            return null;
        }

        /// <summary>Die Jahresreihen der Bindung — false, wenn ein Profil nicht lesbar ist.</summary>
        private static bool AbwaermeReihenLesen(SorptionsanlageModel a, out double[] verfuegbar,
            out double[] vorlauf)
        {
            // The outputs start as null so that an unbound profile reaches the run as a null
            // series.
            verfuegbar = null;
            vorlauf = null;
            // true with both series null means "no binding" rather than failure; LaufBilden only
            // gives up on false.
            if (a == null || !SorptionAbwaermeSchema.BindungVorhanden())
            {
                return true;
            }
            // The lifted comparison is false for null, so an unbound id skips the read.
            if (a.Antrieb_ID_Quellprofil > 0)
            {
                verfuegbar = QuellprofilCtrl.Jahresprofil(a.Antrieb_ID_Quellprofil.Value);
                // A bound profile whose annual series cannot be built makes the whole read fail,
                // and LaufBilden then builds no run.
                if (verfuegbar == null)
                {
                    return false;
                }
            }
            // The flow-temperature series is read the same way and independently of the heat
            // series.
            if (a.Antrieb_ID_Quellprofil_Temp > 0)
            {
                vorlauf = QuellprofilCtrl.Jahresprofil(a.Antrieb_ID_Quellprofil_Temp.Value);
                if (vorlauf == null)
                {
                    // false here also means the heat series read just before is dropped by the
                    // caller.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// !(id &gt; 0) covers both null and non-positive ids. The values are only read when the
        /// header exists, so a missing profile never triggers a second query.
        /// </summary>
        private static (QuellprofilCtrl.Kopf Kopf, double[] Werte) ProfilLesen(int? id)
        {
            if (!(id > 0))
            {
                return (null, null);
            }
            var kopf = QuellprofilCtrl.Lesen(id.Value);
            return (kopf, kopf == null ? null : QuellprofilCtrl.WerteLesen(id.Value));
        }

        /// <summary>
        /// Converts a database value through KaeltemaschineStammCtrl.Zahl and keeps only positive
        /// numbers. The cast truncates, so 7.0 becomes 7.
        /// </summary>
        private static int? Id(object o)
        {
            var zahl = KaeltemaschineStammCtrl.Zahl(o);
            // Null, zero and negative all become null, which the binding code treats as "unbound".
            if (zahl == null || !(zahl.Value > 0))
            {
                return null;
            }
            return (int)zahl.Value;
        }

        #endregion

        #region Antriebspuffer (Z_AnlageSenke-Laden 'PufferSorption')

        /// <summary>
        /// Drive buffers need two schema parts: the target-installation column for drive rows and
        /// the Nutzung_Sorption column for buffers. Every buffer method checks both through this
        /// probe before touching those tables.
        /// </summary>
        public static bool AntriebspufferSchemaVorhanden()
        {
            return SorptionsantriebSchema.ZielanlageVorhanden()
                   && SorptionAntriebspufferSchema.SpalteVorhanden();
        }

        /// <summary>
        /// Alle Laden einer Senkensammlung in einer Datenbankabfrage — für den Lade-
        /// plan jeder Senkensammlung des Projekts, geordnet nach Anlage und Rang.
        /// </summary>
        public static IReadOnlyList<SorptionsPufferladung> PufferladungenLesen(int idProjekt)
        {
            // A non-positive project or a missing schema yields an empty list, never null, so
            // callers can iterate without a check.
            if (idProjekt <= 0 || !AntriebspufferSchemaVorhanden())
            {
                return Array.Empty<SorptionsPufferladung>();
            }

            // One query for the whole project. The join supplies the source type that later
            // separates boilers, rows without a buffer are skipped, and the rows are ordered by
            // source installation, then rank.
            var tabelle = DataRepository.GetDataTable(
                "SELECT s.ID_Anlage, s.ID_Puffer, a.ID_Type, s.Rang "
                + "FROM Z_AnlageSenke s "
                + "INNER JOIN Tab_Energieanlagen a ON a.ID = s.ID_Anlage "
                + "WHERE a.ID_Projekt = ? AND s.Ziel = ? AND s.ID_Puffer IS NOT NULL "
                + "ORDER BY s.ID_Anlage, s.Rang",
                new DbParam("?", idProjekt),
                new DbParam("?", "PufferSorption"));
            // The list stays empty when the query returns null.
            var liste = new List<SorptionsPufferladung>();
            if (tabelle != null)
            {
                foreach (System.Data.DataRow z in tabelle.Rows)
                {
                    // Each row becomes one load record of source id, buffer id, source type and
                    // rank, converted through KaeltemaschineStammCtrl.Ganz.
                    liste.Add(new SorptionsPufferladung(
                        KaeltemaschineStammCtrl.Ganz(z["ID_Anlage"]),
                        KaeltemaschineStammCtrl.Ganz(z["ID_Puffer"]),
                        KaeltemaschineStammCtrl.Ganz(z["ID_Type"]),
                        KaeltemaschineStammCtrl.Ganz(z["Rang"])));
                }
            }
            // A source with two load rows appears twice, and callers reduce it with Distinct where
            // needed.
            return liste;
        }

        /// <summary>
        /// Der Antriebspuffer der Sorptionsanlage — null ohne oder bei mehr als einem
        /// distinkten ID_Puffer unter den Ladern; der Grund nennt dann die Ablehnung.
        /// </summary>
        public static SorptionsAntriebspuffer AntriebspufferLesen(
            int sorptionsAnlageId, out string grund)
        {
            // grund stays null for the quiet outcomes (no schema, no installation, no buffer), so
            // a caller can tell "no buffer" from "rejected buffer".
            grund = null;
            if (sorptionsAnlageId <= 0 || !AntriebspufferSchemaVorhanden())
            {
                return null;
            }
            // The installation header supplies the project whose load rows are read next.
            var kopf = Anlagenkopf(sorptionsAnlageId);
            if (kopf == null)
            {
                return null;
            }
            // The sources are the installations that drive this sorption installation through
            // Sorptionsantrieb rows; a set makes the filter below a lookup.
            var quellen = new HashSet<int>(
                QuellenLesen(sorptionsAnlageId).Select(q => q.QuellAnlageId));
            // Keeps only the buffer loads of those sources. Example: sources {4, 7} with load rows
            // 4→20, 7→20 and 9→21 keep the first two, so the buffers found are {20}.
            var zeilen = PufferladungenLesen(kopf.Value.Projekt)
                .Where(z => quellen.Contains(z.QuellAnlageId)).ToList();
            var puffer = zeilen.Select(z => z.PufferId).Distinct().ToList();
            // None of the sources loads a buffer, so the result is null with no reason.
            if (puffer.Count == 0)
            {
                return null;
            }
            // Two or more distinct buffers cannot be mapped to one drive buffer, so the result is
            // null with the ambiguity reason.
            if (puffer.Count > 1)
            {
                grund = MyResource.Resource.SOK_MSG_PUFFER_MEHRDEUTIG;
                return null;
            }
            // The single buffer must also pass PufferPruefen, and its message becomes the reason.
            grund = PufferPruefen(puffer[0]);
            if (grund != null)
            {
                return null;
            }
            // Kesselzeilen zählen nicht; eine Anlage mit zwei Zeilen bleibt EINE Quelle.
            var anlagen = zeilen.Where(z => z.QuellTyp != 10)
                .Select(z => z.QuellAnlageId).Distinct().ToList();
            // If every loader of the buffer is a boiler (type 10), there is no valid loader left
            // and the buffer is rejected.
            if (anlagen.Count == 0)
            {
                grund = MyResource.Resource.SOK_MSG_PUFFER_KESSEL;
                return null;
            }
            // The buffer is read again only for its name; an unreadable buffer gives an empty name
            // rather than a failure.
            var puf = WaermesenkeClass.PufferLesen(puffer[0]);
            return new SorptionsAntriebspuffer(
                puffer[0], puf?.Bezeichner ?? "", anlagen);
        }

        /// <summary>
        /// Der Antriebspuffer der Sorptionsanlage für den Lauf (<see cref="AntriebspufferLesen"/>): Kapazität
        /// aus Volumen und Spreizung, Bereitschaftsverlust je Stunde, Vorlauf des Puffers, seine Lader mit
        /// ihrem Vorlauf aus <paramref name="ladeVorlaufC"/>; null ohne gültigen Puffer.
        /// </summary>
        public static Antriebspuffer AntriebspufferBilden(int sorptionsAnlageId, IReadOnlyDictionary<int, double> ladeVorlaufC)
        {
            // The rejection reason is dropped. Both the checked drive buffer and the buffer record
            // must exist, or no run buffer is built.
            if (AntriebspufferLesen(sorptionsAnlageId, out _) is not { } a || WaermesenkeClass.PufferLesen(a.PufferId) is not { } p)
            {
                return null;
            }
            // The capacity is the buffer's Q_max. The standby loss is spread evenly over the day:
            // Bereitschaftsverluste 4.8 gives 0.2 per hour. The flow temperature is the buffer's
            // own Vorlauf.
            var puffer = new Antriebspuffer { PufferId = a.PufferId, Bezeichner = a.Bezeichner, KapazitaetKwh = p.Q_max, VerlustProStundeKwh = p.Bereitschaftsverluste / 24, VorlaufC = p.Vorlauf };
            // The non-boiler loaders found by AntriebspufferLesen become the buffer's load
            // sources.
            puffer.Ladequellen.UnionWith(a.Ladequellen);
            // Only flow temperatures of installations that really load this buffer are copied;
            // other keys in the dictionary are ignored. The dictionary must not be null, because
            // Where throws on a null source.
            foreach (var q in ladeVorlaufC.Where(q => puffer.GeladenVon(q.Key)))
            {
                puffer.LadeVorlaufC[q.Key] = q.Value;
            }
            return puffer;
        }

        /// <summary>Die Puffer-Vorprüfung — null bei Freigabe.</summary>
        public static string PufferPruefen(int pufferId)
        {
            // Checks a buffer for drive use in a fixed order: flag, cold use, other heat use, at
            // least one load row, capacity. A non-positive id or a missing schema is reported as
            // "without use".
            if (pufferId <= 0 || !AntriebspufferSchemaVorhanden())
            {
                return MyResource.Resource.SOK_MSG_PUFFER_OHNE_NUTZUNG;
            }
            // Reads the use text and the drive-buffer flag of the buffer row.
            var tab = DataRepository.GetDataTable(
                "SELECT Verwendung, Nutzung_Sorption FROM Tab_Pufferspeicher WHERE ID = ?",
                new DbParam("?", pufferId));
            if (tab == null || tab.Rows.Count == 0)
            {
                return MyResource.Resource.SOK_MSG_PUFFER_OHNE_NUTZUNG;
            }
            // The flag must be exactly 1. DBNull or 0 fails with the same "without use" message.
            if (KaeltemaschineStammCtrl.Ganz(tab.Rows[0]["Nutzung_Sorption"]) != 1)
            {
                return MyResource.Resource.SOK_MSG_PUFFER_OHNE_NUTZUNG;
            }
            // A buffer whose use counts as cold use cannot drive a sorption machine.
            if (WaermesenkeClass.IstKaelteVerwendung(
                KaeltemaschineStammCtrl.Text(tab.Rows[0]["Verwendung"])))
            {
                return MyResource.Resource.SOK_MSG_PUFFER_KAELTE;
            }
            // Counts rows that already use the buffer as a heating, hot-water, combined or process
            // buffer target.
            var anZiel = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM Z_AnlageSenke WHERE ID_Puffer = ? AND Ziel IN (?, ?, ?, ?)",
                new DbParam("?", pufferId),
                new DbParam("?", WAERME_PUFFERZIELE[0]),
                new DbParam("?", WAERME_PUFFERZIELE[1]),
                new DbParam("?", WAERME_PUFFERZIELE[2]),
                new DbParam("?", WAERME_PUFFERZIELE[3]));
            // Installations that draw heat from the buffer as their source are also counted.
            var quell = QuellenAufPuffer(pufferId);
            // Any heat-sink use elsewhere rejects the buffer, so a buffer is either a drive buffer
            // or part of a heat cascade, never both.
            if (Anzahl(anZiel) > 0 || Anzahl(quell) > 0)
            {
                return MyResource.Resource.SOK_MSG_PUFFER_ZUGLEICH_SENKE;
            }
            // A flagged buffer still needs at least one PufferSorption load row.
            if (Anzahl(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM Z_AnlageSenke WHERE ID_Puffer = ? AND Ziel = ?",
                new DbParam("?", pufferId),
                new DbParam("?", "PufferSorption"))) == 0)
            {
                return MyResource.Resource.SOK_MSG_PUFFER_OHNE_QUELLE;
            }
            var puf = WaermesenkeClass.PufferLesen(pufferId);
            // !(Q_max > 0) catches zero and negative capacity as well as NaN, since comparisons
            // with NaN are false.
            if (puf == null || !(puf.Q_max > 0))
            {
                return MyResource.Resource.SOK_MSG_PUFFER_KAPAZITAET;
            }
            // Null means the buffer may serve as a drive buffer.
            return null;
        }

        /// <summary>
        /// Ob die Kältezeilen einer Anlage einen Kältespeicher des Projekts laden —
        /// ohne Kältespeicher, ohne Senkenspalte oder ohne Kältezeilen gilt sie als zulässig.
        /// </summary>
        internal static bool KaeltespeicherZulaessig(int idProjekt, int anlagenId)
        {
            // Collects the cold buffers of the project; their ids are what the installation's cold
            // rows are matched against.
            var speicher = WaermesenkeClass.ProjektPufferListe(idProjekt, "Kaelte")
                .Select(p => p.ID).ToList();
            // A project without cold storage has nothing to check, so every installation passes.
            if (speicher.Count == 0)
            {
                return true;
            }
            // Without the sink column cold rows cannot be told apart, so the check is skipped.
            if (!KaeltelieferungSchema.SenkenspalteVorhanden())
            {
                return true;
            }
            // A null result from the reader is treated as an empty list.
            var senken = new Z_AnlageSenkeCtrl()
                .LesenKaelteJeProjekt(idProjekt) ?? new List<Z_AnlageSenkeModel>();
            // A cold row counts only if it is a cold sink, not a coupling row, targets exactly
            // "PufferKaelte" after trimming (case-sensitive), and belongs to the given
            // installation.
            var kaeltezeilen = senken
                .Where(z => z != null && z.Kaeltesenke && !z.IstKopplungszeile
                            && string.Equals((z.Ziel ?? "").Trim(),
                                "PufferKaelte",
                                StringComparison.Ordinal))
                .Where(z => z.ID_Anlage == anlagenId).ToList();
            // An installation with no cold rows passes, even when the project has cold storage.
            if (kaeltezeilen.Count == 0)
            {
                return true;
            }
            // One cold row pointing at a project cold store is enough. Example: stores {30} with
            // rows only to 31 gives false, and AntriebspufferHinweise then adds a hint.
            return kaeltezeilen.Any(z => speicher.Contains(z.ID_Puffer));
        }

        /// <summary>
        /// COUNT(*) and flag values can arrive as different numeric types, or as null or DBNull.
        /// Both of the latter count as 0, and the rest is converted culture-neutrally to long.
        /// </summary>
        private static long Anzahl(object o)
        {
            return o == null || o == DBNull.Value
                ? 0
                : Convert.ToInt64(o, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Die Projektprüfung der Antriebspuffer — keine harte Ablehnung, nur Hinweise.
        /// </summary>
        public static IReadOnlyList<string> AntriebspufferHinweise(int idProjekt)
        {
            // Collects soft hints for a whole project in four passes: flagged buffers that fail
            // PufferPruefen, coupled heat-led installations without a valid drive buffer, sources
            // driving more than one sorption installation, and coupled installations whose cold
            // rows miss the project's cold stores.
            var liste = new List<string>();
            if (idProjekt <= 0 || !AntriebspufferSchemaVorhanden())
            {
                // A non-positive project or a missing schema returns an empty list, not null.
                return liste;
            }
            // Only buffers flagged for drive use are checked, in ID order so the hints come out in
            // a stable order.
            var puffer = DataRepository.GetDataTable(
                "SELECT ID, Bezeichner FROM Tab_Pufferspeicher "
                + "WHERE ID_Projekt = ? AND Nutzung_Sorption = 1 ORDER BY ID",
                new DbParam("?", idProjekt));
            if (puffer != null)
            {
                foreach (System.Data.DataRow z in puffer.Rows)
                {
                    var grund = PufferPruefen(KaeltemaschineStammCtrl.Ganz(z["ID"]));
                    if (grund != null)
                    {
                        // Each hint is prefixed with the buffer's name and a colon.
                        liste.Add(KaeltemaschineStammCtrl.Text(z["Bezeichner"]) + ": " + grund);
                    }
                }
            }
            // Projects without installations simply produce no hints in this pass.
            foreach (var a in KaeltemaschineAnlageCtrl.ListeStill(idProjekt))
            {
                // An installation without readable drive columns is skipped.
                var kopf = a == null ? null : AnlageLaden(a.AnlagenId);
                if (kopf == null)
                {
                    continue;
                }
                // Only coupled drives can be led by heat and need a buffer; EXTERN drives are
                // skipped.
                if (string.Equals(kopf.Antrieb_Weg?.Trim(), "GEKOPPELT",
                        StringComparison.Ordinal))
                {
                    string grund;
                    // Because && short-circuits, AntriebspufferLesen runs, and so assigns grund,
                    // only for heat-led drives, and grund is read only inside the branch.
                    if (string.Equals(kopf.Antrieb_Fuehrung?.Trim(), "WAERME",
                            StringComparison.Ordinal)
                        && AntriebspufferLesen(a.AnlagenId, out grund) == null)
                    {
                        // With a rejection reason that reason is shown; when no buffer exists at
                        // all (null reason), the generic "heat-led without buffer" hint is used.
                        liste.Add(a.Bezeichner + ": "
                            + (grund ?? MyResource.Resource.SOK_HINWEIS_MITNAHME_OHNE_PUFFER));
                    }
                }
            }
            // Every load row is checked on its own, so a source loading two buffers and driving
            // two sorption installations is reported once per row.
            foreach (var z in PufferladungenLesen(idProjekt))
            {
                var anlagen = SorptionsanlagenDerQuelle(z.QuellAnlageId);
                // More than one sorption installation on the same source means the buffer load is
                // shared between them.
                if (anlagen.Count > 1)
                {
                    liste.Add(LadungGeteiltText(z.PufferId, z.QuellAnlageId, anlagen));
                }
            }
            // A second pass over the installations for the cold-storage check, again limited to
            // coupled drives.
            foreach (var a in KaeltemaschineAnlageCtrl.ListeStill(idProjekt))
            {
                var kopf = a == null ? null : AnlageLaden(a.AnlagenId);
                if (kopf == null)
                {
                    continue;
                }
                if (string.Equals(kopf.Antrieb_Weg?.Trim(), "GEKOPPELT", StringComparison.Ordinal))
                {
                    // KaeltespeicherZulaessig is false only when the installation has cold rows
                    // and none of them reaches a project cold store.
                    if (!KaeltespeicherZulaessig(idProjekt, a.AnlagenId))
                    {
                        liste.Add(a.Bezeichner + ": "
                            + MyResource.Resource.SOK_HINWEIS_SPEICHER_KEIN_LADER);
                    }
                }
            }
            // The list may be empty; nothing in it blocks saving.
            return liste;
        }

        /// <summary>Das Kennzeichen des Antriebspuffers am Wärmespeicher (Speichern).</summary>
        public static SorptionsErgebnis NutzungSorptionSetzen(int pufferId, bool antriebspuffer)
        {
            // Writes the drive-buffer flag as 1 or 0. A missing schema is reported with its
            // numbered schema message instead of a silent no-op.
            if (!AntriebspufferSchemaVorhanden())
            {
                return new SorptionsErgebnis(false, string.Format(
                    CultureInfo.CurrentCulture, MyResource.Resource.SOK_MSG_SCHEMA_FEHLT, 267));
            }
            var betroffen = DataRepository.ExecuteNonQuery(
                "UPDATE Tab_Pufferspeicher SET Nutzung_Sorption = ? WHERE ID = ?",
                new DbParam("?", antriebspuffer ? 1 : 0),
                new DbParam("?", pufferId));
            // No affected row means no buffer with that ID, reported as "without use".
            if (betroffen <= 0)
            {
                return new SorptionsErgebnis(
                    false, MyResource.Resource.SOK_MSG_PUFFER_OHNE_NUTZUNG);
            }
            // Success carries an empty message.
            return new SorptionsErgebnis(true, "");
        }

        /// <summary>Die Ladung einer Quelle am Speicher anlegen.</summary>
        public static SorptionsErgebnis PufferladungAnlegen(int quellAnlageId, int pufferId)
        {
            // Adds a PufferSorption load row for a source. It checks existence, same project,
            // allowed source type and that the source is not a boiler, and it does nothing if the
            // row already exists.
            if (!AntriebspufferSchemaVorhanden())
            {
                return new SorptionsErgebnis(false, string.Format(
                    CultureInfo.CurrentCulture, MyResource.Resource.SOK_MSG_SCHEMA_FEHLT, 267));
            }
            // Both the source installation and the buffer must be readable.
            var kopf = Anlagenkopf(quellAnlageId);
            var puffer = WaermesenkeClass.PufferLesen(pufferId);
            if (kopf == null || puffer == null)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.KM_ANLAGE_FEHLT);
            }
            // The buffer and the source must belong to the same project.
            if (puffer.ID_Projekt != kopf.Value.Projekt)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.SOK_MSG_QUELLE_FREMD);
            }
            // QuelltypPruefen allows types 2, 10 and 11 and gives heat pumps (type 1) their own
            // message.
            var typ = QuelltypPruefen(kopf.Value.Typ);
            if (typ != null)
            {
                return new SorptionsErgebnis(false, typ);
            }
            // Type 10 passes QuelltypPruefen but is still refused here: a boiler may drive a
            // sorption installation through a source row, yet not load its drive buffer.
            if (kopf.Value.Typ == 10)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.SOK_MSG_PUFFER_KESSEL);
            }
            // All rows of the source are read, one row is appended and the whole list is written
            // back through SchreibenJeAnlage.
            var senken = new Z_AnlageSenkeCtrl();
            var zeilen = senken.LesenBestandJeAnlage(quellAnlageId) ?? new List<Z_AnlageSenkeModel>();
            // An existing row for the same buffer makes the call succeed without writing, so
            // repeated calls add no duplicate.
            if (!zeilen.Any(z => z.Ziel == "PufferSorption"
                                 && z.ID_Puffer == pufferId))
            {
                // The new row goes last: with three existing rows it gets rank 4. It targets the
                // buffer with demand type "Beides".
                zeilen.Add(new Z_AnlageSenkeModel
                {
                    ID_Anlage = quellAnlageId,
                    Rang = zeilen.Count + 1,
                    Ziel = "PufferSorption",
                    Bedarfsart = "Beides",
                    ID_Puffer = pufferId
                });
                // A failed write is returned as the sink-write message, and nothing else is
                // changed.
                if (!senken.SchreibenJeAnlage(quellAnlageId, zeilen))
                {
                    return new SorptionsErgebnis(
                        false, MyResource.Resource.SOK_MSG_SENKE_SCHREIBEN);
                }
            }
            return new SorptionsErgebnis(true, "");
        }

        /// <summary>Das Löschen einer Ladung, sobald keine Zeile mehr verbindet.</summary>
        public static SorptionsErgebnis PufferladungLoeschen(int quellAnlageId, int pufferId)
        {
            // Without the schema there is nothing to remove, so the call counts as success.
            if (!AntriebspufferSchemaVorhanden())
            {
                return new SorptionsErgebnis(true, "");
            }
            var senken = new Z_AnlageSenkeCtrl();
            var zeilen = senken.LesenBestandJeAnlage(quellAnlageId) ?? new List<Z_AnlageSenkeModel>();
            // The count before removal tells whether anything matched.
            var vorher = zeilen.Count;
            // Every row of this source that loads this buffer is removed, duplicates included.
            zeilen.RemoveAll(z => z.Ziel == "PufferSorption"
                                  && z.ID_Puffer == pufferId);
            // No matching row means no write at all and still success.
            if (zeilen.Count == vorher)
            {
                return new SorptionsErgebnis(true, "");
            }
            // The remaining rows are written back in their old order and with their old ranks.
            if (!senken.SchreibenJeAnlage(quellAnlageId, zeilen))
            {
                return new SorptionsErgebnis(false, MyResource.Resource.SOK_MSG_SENKE_SCHREIBEN);
            }
            return new SorptionsErgebnis(true, "");
        }

        /// <summary>Die prüffähigen Antriebspuffer des Projekts für die Maske.</summary>
        public static IReadOnlyList<(int Wert, string Bezeichner)> AntriebspufferKandidaten(int idProjekt)
        {
            // Offers the project's heating buffers that are not already used as heat-cascade sinks
            // or heat sources; the result is empty without schema or project.
            if (idProjekt <= 0 || !AntriebspufferSchemaVorhanden())
            {
                return Array.Empty<(int, string)>();
            }
            // A null buffer entry is skipped, and a missing name becomes an empty string.
            return WaermesenkeClass.ProjektPufferListe(idProjekt, "Heizung")
                .Where(p => p != null && !ZugleichWaermekaskade(p.ID))
                .Select(p => (p.ID, p.Bezeichner ?? "")).ToList();
        }

        /// <summary>
        /// True when the buffer already serves a heat cascade, either as a target of a heating-type
        /// row or as a heat source of an installation, using the same two counts as PufferPruefen.
        /// </summary>
        private static bool ZugleichWaermekaskade(int pufferId)
        {
            var an = DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM Z_AnlageSenke WHERE ID_Puffer = ? AND Ziel IN (?, ?, ?, ?)",
                new DbParam("?", pufferId),
                new DbParam("?", WAERME_PUFFERZIELE[0]), new DbParam("?", WAERME_PUFFERZIELE[1]),
                new DbParam("?", WAERME_PUFFERZIELE[2]), new DbParam("?", WAERME_PUFFERZIELE[3]));
            var quell = QuellenAufPuffer(pufferId);
            // Either count above zero is enough.
            return Anzahl(an) > 0 || Anzahl(quell) > 0;
        }

        /// <summary>Die Anzahl der Anlagen, die den Speicher als Wärmequelle nutzen.</summary>
        private static object QuellenAufPuffer(int pufferId)
        {
            // Returns the raw scalar; callers pass it through Anzahl, which also handles null and
            // DBNull.
            return DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM Tab_Energieanlagen WHERE WQ_ID_Puffer = ? AND WQ_Typ = ?",
                new DbParam("?", pufferId),
                new DbParam("?", "Pufferspeicher"));
        }

        /// <summary>
        /// Einen Antriebspuffer und seine Lader vor dem Schreiben prüfen — null bei Freigabe.
        /// </summary>
        public static string AntriebspufferVorpruefen(
            int idProjekt, int pufferId, IReadOnlyCollection<int> lader)
        {
            // Checks a planned buffer assignment from the form's loader list before anything is
            // written, in the order: schema, buffer in project, not cold use, still a candidate,
            // loaders present, no boiler loader, positive capacity.
            if (!AntriebspufferSchemaVorhanden())
            {
                return string.Format(
                    CultureInfo.CurrentCulture, MyResource.Resource.SOK_MSG_SCHEMA_FEHLT, 267);
            }
            var puffer = WaermesenkeClass.PufferLesen(pufferId);
            // A buffer from another project is reported with the same "without use" message as a
            // missing one.
            if (puffer == null || puffer.ID_Projekt != idProjekt)
            {
                return MyResource.Resource.SOK_MSG_PUFFER_OHNE_NUTZUNG;
            }
            // Unlike PufferPruefen, which reads the stored Verwendung column, the use here comes
            // from WaermesenkeClass.WirksameVerwendung.
            if (WaermesenkeClass.IstKaelteVerwendung(WaermesenkeClass.WirksameVerwendung(puffer)))
            {
                return MyResource.Resource.SOK_MSG_PUFFER_KAELTE;
            }
            // Reuses the candidate list. A buffer missing from it, whether tied up in a heat
            // cascade or simply not in the heating list, gets the "also a sink" message.
            if (!AntriebspufferKandidaten(idProjekt).Any(k => k.Wert == pufferId))
            {
                return MyResource.Resource.SOK_MSG_PUFFER_ZUGLEICH_SENKE;
            }
            // A drive buffer needs at least one planned loader.
            if (lader == null || lader.Count == 0)
            {
                return MyResource.Resource.SOK_MSG_PUFFER_OHNE_QUELLE;
            }
            // Boiler ids come from the project's source candidates of type 10.
            var kessel = new HashSet<int>(QuellKandidaten(idProjekt)
                .Where(k => k.QuellTyp == 10).Select(k => k.AnlagenId));
            // A single boiler among the planned loaders rejects the whole assignment.
            if (lader.Any(kessel.Contains))
            {
                return MyResource.Resource.SOK_MSG_PUFFER_KESSEL;
            }
            // !(Q_max > 0) also rejects NaN capacity.
            if (!(puffer.Q_max > 0))
            {
                return MyResource.Resource.SOK_MSG_PUFFER_KAPAZITAET;
            }
            // Null means AntriebspufferSchreiben may apply this assignment.
            return null;
        }

        #endregion

        #region Antriebspuffer — Schreiben und Anzeige

        /// <summary>
        /// Der rohe Stand des Antriebspuffers: der kleinste geladene Puffer und die
        /// Quellen, die ihn laden — ohne Prüfung.
        /// </summary>
        public static (int? PufferId, IReadOnlyList<int> Quellen) AntriebspufferRoh(int sorptionsAnlageId)
        {
            // Picks the drive buffer and its loaders the same way AntriebspufferLesen does, but
            // skips every check. It is used for snapshots, where the stored state must be captured
            // even when it is invalid.
            if (sorptionsAnlageId <= 0 || !AntriebspufferSchemaVorhanden())
            {
                return (null, Array.Empty<int>());
            }
            var kopf = Anlagenkopf(sorptionsAnlageId);
            if (kopf == null)
            {
                return (null, Array.Empty<int>());
            }
            // The same source filter as in AntriebspufferLesen: the installations that drive this
            // sorption installation.
            var quellen = new HashSet<int>(
                QuellenLesen(sorptionsAnlageId).Select(q => q.QuellAnlageId));
            var zeilen = PufferladungenLesen(kopf.Value.Projekt)
                .Where(z => quellen.Contains(z.QuellAnlageId)).ToList();
            // No loads gives a null buffer and an empty loader list.
            if (zeilen.Count == 0)
            {
                return (null, Array.Empty<int>());
            }
            // With several buffers the smallest ID wins. Example: loads to 20 and 18 give buffer
            // 18 and only the sources that load 18.
            var puffer = zeilen.Min(z => z.PufferId);
            return (puffer, zeilen.Where(z => z.PufferId == puffer)
                .Select(z => z.QuellAnlageId).Distinct().ToList());
        }

        /// <summary>
        /// Den Antriebspuffer schreiben: überzählige Ladungen lösen, sofern keine andere
        /// Sorptionsanlage an derselben Quelle hängt (dann nur ein Hinweis), das
        /// Kennzeichen freigewordener Puffer zurücksetzen und die fehlenden Ladungen anlegen.
        /// </summary>
        public static string AntriebspufferSchreiben(
            int sorptionsAnlageId, int? pufferId, IReadOnlyCollection<int> lader,
            IEnumerable<int> weitereQuellen, out string hinweis)
        {
            // Brings the stored loads in line with the wanted buffer and loaders. It removes every
            // other load of the known sources unless another sorption installation depends on it,
            // resets the flag of buffers left without loads, and flags the target before adding
            // the missing loads.
            hinweis = null;
            if (sorptionsAnlageId <= 0 || !AntriebspufferSchemaVorhanden())
            {
                // Without schema or installation id there is nothing to write, and null counts as
                // success.
                return null;
            }
            var kopf = Anlagenkopf(sorptionsAnlageId);
            if (kopf == null)
            {
                return MyResource.Resource.KM_ANLAGE_FEHLT;
            }
            // Without a positive target the wanted loader list is empty, so every current load
            // becomes surplus. Duplicates in the input are merged.
            var soll = pufferId.GetValueOrDefault() > 0
                ? (lader ?? (IEnumerable<int>)Array.Empty<int>()).Distinct().ToList()
                : new List<int>();
            // The known sources are the current drive sources plus the wanted loaders and any
            // extra ids. Loads of sources that are being dropped are therefore still found and
            // removed.
            var bekannt = new HashSet<int>(
                QuellenLesen(sorptionsAnlageId).Select(q => q.QuellAnlageId));
            bekannt.UnionWith(soll);
            if (weitereQuellen != null)
            {
                bekannt.UnionWith(weitereQuellen);
            }
            // ist holds every load of those sources, including loads into buffers other than the
            // target.
            var ist = PufferladungenLesen(kopf.Value.Projekt)
                .Where(z => bekannt.Contains(z.QuellAnlageId)).ToList();
            var geteilt = new List<string>();
            // Surplus is every load that is not "target buffer from a wanted loader". Example:
            // target 20 with wanted {4} and loads 4→20, 7→20, 4→21 leaves 7→20 and 4→21 as
            // surplus.
            foreach (var z in ist.Where(z =>
                !(z.PufferId == pufferId && soll.Contains(z.QuellAnlageId))))
            {
                // If the source also drives another sorption installation, the load is kept and
                // only described in the hint.
                var anlagen = SorptionsanlagenDerQuelle(z.QuellAnlageId, sorptionsAnlageId);
                if (anlagen.Count > 0)
                {
                    geteilt.Add(LadungGeteiltText(z.PufferId, z.QuellAnlageId, anlagen));
                }
                else
                {
                    // Otherwise the load row is removed; a failed removal returns its message at
                    // once, and the later steps do not run.
                    var weg = PufferladungLoeschen(z.QuellAnlageId, z.PufferId);
                    if (!weg.Ok)
                    {
                        return weg.Meldung;
                    }
                }
            }
            if (geteilt.Count > 0)
            {
                // All shared-load hints are joined with line breaks into the out parameter.
                hinweis = string.Join(Environment.NewLine, geteilt);
            }
            // Every other buffer touched by these loads loses its drive flag once no
            // PufferSorption row points to it anymore. A buffer whose shared load was kept still
            // has a row and stays flagged.
            foreach (var puf in ist.Select(z => z.PufferId).Where(id => id != pufferId).Distinct())
            {
                if (Anzahl(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM Z_AnlageSenke WHERE ID_Puffer = ? AND Ziel = ?",
                    new DbParam("?", puf),
                    new DbParam("?", "PufferSorption"))) == 0)
                {
                    NutzungSorptionSetzen(puf, false);
                }
            }
            // No target buffer: the cleanup is all there is to do.
            if (pufferId == null || pufferId.Value <= 0)
            {
                return null;
            }
            // The target is flagged before any load is added; if flagging fails, no load is
            // written.
            var r = NutzungSorptionSetzen(pufferId.Value, true);
            if (!r.Ok)
            {
                return r.Meldung;
            }
            // Only loads not yet present are added. PufferladungAnlegen re-checks project and type
            // and refuses boilers, and the first refusal ends the method with its message.
            foreach (var q in soll.Where(q => !ist.Any(z =>
                z.PufferId == pufferId && z.QuellAnlageId == q)))
            {
                var netz = PufferladungAnlegen(q, pufferId.Value);
                if (!netz.Ok)
                {
                    return netz.Meldung;
                }
            }
            return null;
        }

        /// <summary>Den Antriebspuffer schreiben, ohne den Hinweis zurückzugeben.</summary>
        public static string AntriebspufferSchreiben(
            int sorptionsAnlageId, int? pufferId, IReadOnlyCollection<int> lader,
            IEnumerable<int> weitereQuellen = null)
        {
            // For callers that do not show the hint: the out value is discarded and only the error
            // message or null is returned.
            return AntriebspufferSchreiben(sorptionsAnlageId, pufferId, lader,
                weitereQuellen, out _);
        }

        /// <summary>
        /// Die an einer Quelle hängenden Sorptionsanlagen als Anzeige, auf Wunsch ohne
        /// eine bestimmte Anlage.
        /// </summary>
        public static IReadOnlyList<string> SorptionsanlagenDerQuelle(int quellAnlageId,
            int ausserAnlageId = 0)
        {
            // Lists the names of the installations this source drives through Sorptionsantrieb
            // rows, sorted and without repeats. ausserAnlageId leaves one installation out; the
            // default 0 leaves out no installation with a positive ID.
            var liste = new List<string>();
            if (quellAnlageId <= 0 || !SorptionsantriebSchema.ZielanlageVorhanden())
            {
                return liste;
            }
            // The join reads the target's name through ID_Zielanlage.
            var z = DataRepository.GetDataTable(
                "SELECT DISTINCT z.Bezeichner FROM Z_AnlageSenke s "
                + "INNER JOIN Tab_Energieanlagen z ON z.ID = s.\"ID_Zielanlage\" "
                + "WHERE s.ID_Anlage = ? AND s.Ziel = ? AND z.ID <> ? ORDER BY z.Bezeichner",
                new DbParam("?", quellAnlageId),
                new DbParam("?", "Sorptionsantrieb"),
                new DbParam("?", ausserAnlageId));
            if (z != null)
            {
                foreach (System.Data.DataRow row in z.Rows)
                {
                    // A missing name is shown as an empty string, so the count still matches the
                    // number of targets.
                    liste.Add(KaeltemaschineStammCtrl.Text(row["Bezeichner"]) ?? "");
                }
            }
            return liste;
        }

        /// <summary>
        /// Builds the "shared load" hint from the buffer name, the source name and the affected
        /// installations. The IDs stand in when a name cannot be read.
        /// </summary>
        private static string LadungGeteiltText(
            int pufferId, int quellAnlageId, IReadOnlyList<string> anlagen)
        {
            var puf = WaermesenkeClass.PufferLesen(pufferId);
            var name = DataRepository.ExecuteScalar(
                "SELECT Bezeichner FROM Tab_Energieanlagen WHERE ID = ?",
                new DbParam("?", quellAnlageId));
            return string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.SOK_HINWEIS_PUFFER_LADUNG_GETEILT,
                puf?.Bezeichner ?? pufferId.ToString(CultureInfo.InvariantCulture),
                KaeltemaschineStammCtrl.Text(name) ?? quellAnlageId.ToString(CultureInfo.InvariantCulture),
                string.Join(", ", anlagen));
        }

        /// <summary>
        /// Die Anzeige "Antriebspuffer: …" am Pufferspeicher — null ohne
        /// Antriebspuffer-Kennzeichen; sonst die Anlagen, deren Ladung an diesem
        /// Speicher hängt.
        /// </summary>
        public static string AntriebspufferAnzeige(int pufferId)
        {
            // Gives the text shown at a buffer: null when the buffer is not flagged, otherwise the
            // sorption installations whose drive sources load it.
            if (pufferId <= 0 || !AntriebspufferSchemaVorhanden())
            {
                return null;
            }
            // Anzahl is used on the flag value: DBNull or a missing row gives 0, so only an exact
            // 1 continues.
            if (Anzahl(DataRepository.ExecuteScalar(
                "SELECT Nutzung_Sorption FROM Tab_Pufferspeicher WHERE ID = ?",
                new DbParam("?", pufferId))) != 1)
            {
                return null;
            }
            // Self-join: l finds the sources that load this buffer, s finds the drive rows of
            // those same sources, and z gives the driven installations' names. Example: source 4
            // loads buffer 20 and drives installation 13; the buffer then shows that
            // installation's name.
            var tab = DataRepository.GetDataTable(
                "SELECT DISTINCT z.Bezeichner FROM Z_AnlageSenke l "
                + "INNER JOIN Z_AnlageSenke s ON s.ID_Anlage = l.ID_Anlage AND s.Ziel = ? "
                + "INNER JOIN Tab_Energieanlagen z ON z.ID = s.\"ID_Zielanlage\" "
                + "WHERE l.ID_Puffer = ? AND l.Ziel = ? ORDER BY z.Bezeichner",
                new DbParam("?", "Sorptionsantrieb"),
                new DbParam("?", pufferId),
                new DbParam("?", "PufferSorption"));
            var namen = new List<string>();
            if (tab != null)
            {
                foreach (System.Data.DataRow z in tab.Rows)
                {
                    namen.Add(KaeltemaschineStammCtrl.Text(z["Bezeichner"]) ?? "");
                }
            }
            // A flagged buffer that is not connected to any drive shows the "unused" text rather
            // than null.
            return namen.Count == 0
                ? MyResource.Resource.SOK_UI_PUFFER_VERWENDUNG_OHNE
                : string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_UI_PUFFER_VERWENDUNG, string.Join(", ", namen));
        }

        /// <summary>
        /// Ob der Rang vor allen übrigen Wärmezeilen der Quelle liegt (ohne Antriebs-,
        /// Puffer-, Kopplungs- und Kältezeilen).
        /// </summary>
        public static bool AntriebVorrang(int quellAnlageId, int rang)
        {
            // True when the given rank is strictly smaller than every other heat row of the
            // source, not counting drive, drive-buffer, coupling and cold rows. Without such rows
            // MIN is NULL and the answer is false.
            if (quellAnlageId <= 0 || !SorptionsantriebSchema.ZielanlageVorhanden())
            {
                return false;
            }
            // MIN over the rows that compete for heat; coupling rows (non-null Kopplungsseite) and
            // cold sinks are left out in SQL.
            var minimum = DataRepository.ExecuteScalar(
                "SELECT MIN(Rang) FROM Z_AnlageSenke WHERE ID_Anlage = ? AND Ziel "
                + "NOT IN (?, ?) AND Kopplungsseite IS NULL AND Kaeltesenke = 0",
                new DbParam("?", quellAnlageId),
                new DbParam("?", "Sorptionsantrieb"),
                new DbParam("?", "PufferSorption"));
            if (minimum == null || minimum == DBNull.Value)
            {
                return false;
            }
            // Example: the other rows have ranks 2 and 3, so rank 1 gives true and rank 2 gives
            // false.
            return rang < Convert.ToInt32(minimum, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Schicht
        /// <summary>
        /// Probe for the sorption child table; Laden, Speichern and SorptionsanlagenDesProjekts
        /// depend on it.
        /// </summary>
        public static bool SchemaVorhanden() => SorptionskaelteSchema.TabelleVorhanden();

        /// <summary>Kindtabelle des Satzes.</summary>
        private static string Kindtabelle(bool katalog) =>
            katalog ? "Tab_Kaeltemaschine_Sorption_STAMM" : "Tab_Kaeltemaschine_Sorption";

        /// <summary>Stützstellen-Tabelle des Satzes.</summary>
        private static string Stuetztabelle(bool katalog) =>
            katalog ? "Tab_Kenndaten_Sorption_STAMM" : "Tab_Kenndaten_Sorption";

        /// <summary>
        /// Den Sorptionssatz aus dem Gerätekatalog (Stammdaten) oder aus dem Nutzungsfall
        /// (Projektdaten) lesen.
        /// </summary>
        public static KaeltemaschineSorptionModel Laden(int idKaeltemaschine, bool katalog)
        {
            // Reads the record of one chiller from the catalog or the project tables, chosen by
            // katalog. Returns null when the schema or the row is missing.
            if (idKaeltemaschine <= 0 || !SchemaVorhanden())
            {
                return null;
            }
            // Only the first row is used, in line with at most one record per chiller.
            var tabelle = DataRepository.GetDataTable(
                "SELECT * FROM \"" + Kindtabelle(katalog) + "\" WHERE \"ID_Kaeltemaschine\" = ?",
                new DbParam("?", idKaeltemaschine));
            if (tabelle == null || tabelle.Rows.Count == 0)
            {
                return null;
            }
            var r = tabelle.Rows[0];
            // Local readers for the current row, so the initializer below can name columns
            // directly.
            double? Z(string s) => KaeltemaschineStammCtrl.Zahl(r[s]);
            string T(string s) => KaeltemaschineStammCtrl.Text(r[s]);
            // IdProjekt stays null for catalog records and for a project row with DBNull; the
            // chiller id is taken from the parameter, not from the row.
            var s = new KaeltemaschineSorptionModel
            {
                Id = KaeltemaschineStammCtrl.Ganz(r["ID"]),
                IdProjekt = katalog || r["ID_Projekt"] == DBNull.Value
                    ? (int?)null : KaeltemaschineStammCtrl.Ganz(r["ID_Projekt"]),
                IdKaeltemaschine = idKaeltemaschine,
                Sorption_Bauart = T("Sorption_Bauart"),
                Antriebsmedium = T("Antriebsmedium"),
                Nenn_Waermeverhaeltnis = Z("Nenn_Waermeverhaeltnis"),
                Nenn_Antrieb_C = Z("Nenn_Antrieb_C"),
                Nenn_Antrieb_Spreizung_K = Z("Nenn_Antrieb_Spreizung_K"),
                Nenn_Kuehlwasser_C = Z("Nenn_Kuehlwasser_C"),
                Nenn_Kuehlwasser_Spreizung_K = Z("Nenn_Kuehlwasser_Spreizung_K"),
                Nenn_Kaltwasser_C = Z("Nenn_Kaltwasser_C"),
                Nenn_Kaltwasser_Spreizung_K = Z("Nenn_Kaltwasser_Spreizung_K"),
                Antrieb_Min_C = Z("Antrieb_Min_C"),
                Antrieb_Max_C = Z("Antrieb_Max_C"),
                Kuehlwasser_Min_C = Z("Kuehlwasser_Min_C"),
                Kuehlwasser_Max_C = Z("Kuehlwasser_Max_C"),
                Hilfsstrom_kW = Z("Hilfsstrom_kW"),
                Anfahrverlust_kWh = Z("Anfahrverlust_kWh"),
                Mindestlaufzeit_min = r["Mindestlaufzeit_min"] == DBNull.Value
                    ? (int?)null : KaeltemaschineStammCtrl.Ganz(r["Mindestlaufzeit_min"]),
                Kennlinie_a = Z("Kennlinie_a"),
                Kennlinie_e = Z("Kennlinie_e"),
                Kennlinie_sE_rel = Z("Kennlinie_sE_rel"),
                Kennlinie_rE_rel = Z("Kennlinie_rE_rel"),
                Kennlinie_sG_rel = Z("Kennlinie_sG_rel"),
                Kennlinie_rG_rel = Z("Kennlinie_rG_rel"),
                Kennlinie_Herkunft = T("Kennlinie_Herkunft"),
                Kennlinie_Guete = Z("Kennlinie_Guete"),
                Brenner_Wirkungsgrad = Z("Brenner_Wirkungsgrad")
            };
            // Support points are ordered by drive, cooling-water and chilled-water temperature, so
            // they load in a repeatable order.
            var stuetzen = DataRepository.GetDataTable(
                "SELECT * FROM \"" + Stuetztabelle(katalog) + "\" WHERE \"ID_Kaeltemaschine\" = ? "
                + "ORDER BY \"Antrieb_C\", \"Kuehlwasser_C\", \"Kaltwasser_C\"",
                new DbParam("?", idKaeltemaschine));
            if (stuetzen != null)
            {
                foreach (System.Data.DataRow z in stuetzen.Rows)
                {
                    // A missing temperature becomes 0.0 through GetValueOrDefault, while the two
                    // power values stay nullable for Strukturpruefen to reject.
                    s.Stuetzstellen.Add(new KenndatenSorptionModel
                    {
                        Id = KaeltemaschineStammCtrl.Ganz(z["ID"]),
                        IdKaeltemaschine = idKaeltemaschine,
                        Antrieb_C = KaeltemaschineStammCtrl.Zahl(z["Antrieb_C"]).GetValueOrDefault(),
                        Kuehlwasser_C = KaeltemaschineStammCtrl.Zahl(z["Kuehlwasser_C"]).GetValueOrDefault(),
                        Kaltwasser_C = KaeltemaschineStammCtrl.Zahl(z["Kaltwasser_C"]).GetValueOrDefault(),
                        Kaelteleistung_kW = KaeltemaschineStammCtrl.Zahl(z["Kaelteleistung_kW"]),
                        Antriebswaerme_kW = KaeltemaschineStammCtrl.Zahl(z["Antriebswaerme_kW"])
                    });
                }
            }
            // The record may hold zero support points; that is a valid state for LiBr types that
            // fall back to parameters or the type map.
            return s;
        }

        /// <summary>Wert für eine SQL-Anweisung: NULL ist DBNull.</summary>
        private static object W(object o)
        {
            // Null becomes DBNull so parameters are written as SQL NULL.
            return o ?? (object)DBNull.Value;
        }

        /// <summary>Die Fachwerte in Spaltenfolge.</summary>
        private static object[] Fachwerte(KaeltemaschineSorptionModel s)
        {
            // Exactly 25 values in a fixed order. The INSERT in Schreiben pairs them by position
            // with SorptionskaelteSchema.Fachspalten, so both must list the same columns in the
            // same order.
            return new object[]
            {
                W(Leer(s.Sorption_Bauart)),
                W(Leer(s.Antriebsmedium)),
                W(s.Nenn_Waermeverhaeltnis),
                W(s.Nenn_Antrieb_C),
                W(s.Nenn_Antrieb_Spreizung_K),
                W(s.Nenn_Kuehlwasser_C),
                W(s.Nenn_Kuehlwasser_Spreizung_K),
                W(s.Nenn_Kaltwasser_C),
                W(s.Nenn_Kaltwasser_Spreizung_K),
                W(s.Antrieb_Min_C),
                W(s.Antrieb_Max_C),
                W(s.Kuehlwasser_Min_C),
                W(s.Kuehlwasser_Max_C),
                W(s.Hilfsstrom_kW),
                W(s.Anfahrverlust_kWh),
                W(s.Mindestlaufzeit_min),
                W(s.Kennlinie_a),
                W(s.Kennlinie_e),
                W(s.Kennlinie_sE_rel),
                W(s.Kennlinie_rE_rel),
                W(s.Kennlinie_sG_rel),
                W(s.Kennlinie_rG_rel),
                W(Leer(s.Kennlinie_Herkunft)),
                W(s.Kennlinie_Guete),
                W(s.Brenner_Wirkungsgrad)
            };
        }

        /// <summary>
        /// Blank text becomes null and other text is trimmed, so whitespace is never stored as a
        /// value.
        /// </summary>
        private static string Leer(string s) => string.IsNullOrWhiteSpace(s) ? null : s.Trim();

        /// <summary>
        /// Den Satz schreiben oder entfernen — Bestand erst entfernen, dann eine neue
        /// Kennzeile je Stützstelle. Der Sorptionssatz ist je Katalogsatz
        /// höchstens ein Datensatz.
        /// </summary>
        internal static void Schreiben(DbVorgang v, bool katalog, int idKaeltemaschine,
            KaeltemaschineSorptionModel s, int? projekt)
        {
            // Replaces the whole record of one chiller inside the caller's transaction: support
            // points are deleted first, then the head row, then the head and one row per support
            // point are inserted again.
            var tab = Kindtabelle(katalog);
            var stuetzen = Stuetztabelle(katalog);
            var feld = "\"ID_Kaeltemaschine\"";
            // The support points are deleted before the head, so no support point outlives its
            // head row.
            v.Ausfuehren("DELETE FROM \"" + stuetzen + "\" WHERE " + feld + " = ?",
                new DbParam("?", idKaeltemaschine));
            v.Ausfuehren("DELETE FROM \"" + tab + "\" WHERE " + feld + " = ?",
                new DbParam("?", idKaeltemaschine));
            // A null record means the deletes above are the whole job, which removes the sorption
            // record.
            if (s == null)
            {
                return;
            }
            // ID_Projekt is written only to the project tables and only when a project is given.
            var imProjekt = !katalog && projekt.HasValue;
            var spalten = new List<string> { feld };
            var werte = new List<DbParam> { new DbParam("?", idKaeltemaschine) };
            // The project column goes right after the key, matching the order of its parameter.
            if (imProjekt)
            {
                spalten.Add("\"ID_Projekt\"");
                werte.Add(new DbParam("?", projekt.Value));
            }
            // The specialist columns and their values are appended in the same positional order.
            spalten.AddRange(SorptionskaelteSchema.Fachspalten.Select(c => "\"" + c + "\""));
            werte.AddRange(Fachwerte(s).Select(o => new DbParam("?", o)));
            // One placeholder per column, so column and parameter counts always match.
            v.Ausfuehren("INSERT INTO \"" + tab + "\" (" + string.Join(", ", spalten) + ") VALUES ("
                         + string.Join(", ", spalten.Select(_ => "?")) + ")", werte.ToArray());
            // Support-point columns: key, the schema's curve columns, and ID_Projekt last for
            // project records. The six placeholders require KennlinienSpalten to list exactly five
            // columns in the order drive, cooling water, chilled water, cooling power, drive heat.
            var cols = feld + ", " + string.Join(", ",
                SorptionskaelteSchema.KennlinienSpalten.Select(c => "\"" + c + "\"")) +
                (imProjekt ? ", \"ID_Projekt\"" : "");
            // One extra placeholder exactly when the project column is appended.
            var ph = "?, ?, ?, ?, ?, ?" + (imProjekt ? ", ?" : "");
            // Each support point becomes its own INSERT in list order; an empty list leaves only
            // the head row.
            foreach (var p in s.Stuetzstellen)
            {
                var param = new List<DbParam>
                {
                    new DbParam("?", idKaeltemaschine),
                    new DbParam("?", p.Antrieb_C),
                    new DbParam("?", p.Kuehlwasser_C),
                    new DbParam("?", p.Kaltwasser_C),
                    new DbParam("?", W(p.Kaelteleistung_kW)),
                    new DbParam("?", W(p.Antriebswaerme_kW))
                };
                // The project id goes last, matching the column order built above.
                if (imProjekt)
                {
                    param.Add(new DbParam("?", projekt.Value));
                }
                v.Ausfuehren(
                    "INSERT INTO \"" + stuetzen + "\" (" + cols + ") VALUES (" + ph + ")",
                    param.ToArray());
            }
        }

        /// <summary>
        /// Speichern der beiden Sorptionsseiten. Die Anpassung wird vor dem Schreiben
        /// gerechnet; eine Ablehnung verhindert das Schreiben.
        /// </summary>
        public static SorptionsErgebnis Speichern(int idKaeltemaschine, bool katalog,
            KaeltemaschineSorptionModel s)
        {
            // Saves one record for a catalog or project chiller: loads the head, refuses locked
            // catalog entries, prepares the record and writes it in one transaction. Hints are
            // computed after writing.
            if (!SchemaVorhanden())
            {
                return new SorptionsErgebnis(false, SchemaFehlt());
            }
            // The head comes from the catalog or the project controller, according to katalog.
            var kopf = katalog
                ? KaeltemaschineStammCtrl.Laden(idKaeltemaschine)
                : KaeltemaschineCtrl.Laden(idKaeltemaschine);
            if (kopf == null)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.KM_ANLAGE_FEHLT);
            }
            // A catalog chiller that is locked as delivered cannot be changed.
            if (katalog && KaeltemaschineStammCtrl.Gesperrt(idKaeltemaschine))
            {
                return new SorptionsErgebnis(false, MyResource.Resource.KM_MSG_AUSGELIEFERT);
            }
            // The record is attached to the head first, because Vorbereiten and GeraetHinweis read
            // it from there. Vorbereiten can also change it (fitted parameters, quality, origin),
            // so the fitted values are what gets written.
            kopf.Sorption = s;
            if (s != null)
            {
                // A rejection from preparation stops the save before any database change.
                var b = Vorbereiten(kopf);
                if (b != null)
                {
                    return new SorptionsErgebnis(false, b);
                }
            }
            // Any exception rolls back both deletes and inserts and is then rethrown to the
            // caller.
            using (var v = DataRepository.Vorgang())
            {
                try
                {
                    // The project id is passed only for project records, so catalog rows never get
                    // an ID_Projekt.
                    Schreiben(v, katalog, idKaeltemaschine, s, katalog ? (int?)null : kopf.IdProjekt);
                    v.Commit();
                }
                catch
                {
                    v.Rollback();
                    throw;
                }
            }
            // Success returns the soft device hints, for example the burner or NH3 notes.
            return new SorptionsErgebnis(true, "", GeraetHinweis(kopf));
        }

        /// <summary>Die Meldung, wenn das Sorptionsschema nicht vorhanden ist.</summary>
        public static string SchemaFehlt()
        {
            // The schema message for the sorption table, formatted with its number argument.
            return string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.SOK_MSG_SCHEMA_FEHLT, 260);
        }

        /// <summary>
        /// Das Gerät für ein Speichern vorbereiten. Aus den Stützstellen wird die
        /// Kennlinie angepasst; ohne Stützstellen gilt eine bereits gepflegte
        /// Parameterkennlinie oder das Typkennfeld. Die Herkunftskennung
        /// wird entsprechend gesetzt.
        /// </summary>
        public static string Vorbereiten(KaeltemaschineModel kopf)
        {
            // Prepares a record for saving. After the structure check, support points lead to a
            // fitted curve; without them, maintained parameters are kept and otherwise the type
            // map is used. A final device check runs in every case.
            var s = kopf?.Sorption;
            if (s == null)
            {
                return null;
            }
            // Strukturpruefen has made sure that Bauart, the nominal power and the nominal
            // temperatures are set, so the .Value calls below do not throw for missing values.
            var meldung = Strukturpruefen(kopf, s);
            if (meldung != null)
            {
                return meldung;
            }
            var bauart = s.Bauart.Value;
            var adsorption = Sorptionskaeltemaschine.IstAdsorption(bauart);
            var nh3 = Sorptionskaeltemaschine.IstNh3(bauart);
            var nenn = kopf.Nennkaelteleistung_kW.Value;
            // Support points always refit the curve, even when parameters were already maintained.
            if (s.Stuetzstellen.Count > 0)
            {
                // The nominal point is placed first; without a nominal support point or a heat
                // ratio no fit is possible.
                var punkte = Datenblattpunkte(kopf, s, out meldung);
                if (meldung != null)
                {
                    return meldung;
                }
                // Adsorption needs at least five points on two drive and two cooling-water levels;
                // NH3 needs six points with two levels on each of the three temperatures.
                if (adsorption && !AdsorptionspunkteReichen(punkte))
                {
                    return MyResource.Resource.SOK_MSG_ADSORPTION_PUNKTE;
                }
                if (nh3 && !Nh3PunkteReichen(punkte))
                {
                    return MyResource.Resource.SOK_MSG_NH3_PUNKTE;
                }
                // The fit uses the device template for spreads, limits and similar values.
                var anpassung = SorptionsAnpassung.Anpassen(bauart, punkte, Geraetevorlage(kopf, s));
                if (!anpassung.Ok)
                {
                    return string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.SOK_MSG_ANPASSUNG_ABGELEHNT,
                        anpassung.Ablehnung);
                }
                // Powers are stored relative to the nominal cooling power, the inverse of the
                // scaling in Geraet.
                ParameterSetzen(s, anpassung.Parameter, nenn);
                // The quality is the largest deviation in percent, rounded to four places:
                // 0.034567891 becomes 3.4568.
                s.Kennlinie_Guete = Math.Round(anpassung.GroessteAbweichung * 100.0, 4);
                // An origin of Tabelle or Kurven is kept, and every other origin becomes
                // DATENBLATT after a fit.
                if (s.Herkunft != SorptionsKennlinienherkunft.Tabelle
                    && s.Herkunft != SorptionsKennlinienherkunft.Kurven)
                {
                    s.Kennlinie_Herkunft = "DATENBLATT";
                }
            }
            else if (!ParameterGepflegt(s))
            {
                // Ohne Punkte und ohne Parameter gilt das Typkennfeld der Bauart; die
                // Güte wird geleert.
                if (adsorption)
                {
                    // Adsorption cannot fall back to a type map, so it needs points.
                    return MyResource.Resource.SOK_MSG_ADSORPTION_PUNKTE;
                }
                // NH3 cannot fall back to a type map either.
                if (nh3)
                {
                    return MyResource.Resource.SOK_MSG_NH3_PUNKTE;
                }
                // Other types fall back to the type map, marked as such, with the quality cleared
                // because nothing was fitted.
                s.Kennlinie_Herkunft = "TYPKENNFELD";
                s.Kennlinie_Guete = null;
            }
            else if (string.IsNullOrWhiteSpace(s.Kennlinie_Herkunft))
            {
                // Maintained parameters with no origin are marked as coming from a data sheet.
                s.Kennlinie_Herkunft = "DATENBLATT";
            }
            // The prepared record must also yield a device that passes its own checks.
            return Geraetepruefen(kopf, s);
        }

        /// <summary>
        /// Den Satz prüfen, ohne ihn zu bearbeiten. Anders als
        /// <see cref="Vorbereiten"/> wird eine Parameterkennlinie unverändert
        /// gegen das Gerät geprüft.
        /// </summary>
        public static string Pruefen(KaeltemaschineModel kopf)
        {
            // Checks a record without changing it: structure, then the point counts for adsorption
            // and NH3, then the device check for maintained parameters or for the type-map
            // fallback.
            var s = kopf?.Sorption;
            if (s == null)
            {
                return null;
            }
            var meldung = Strukturpruefen(kopf, s);
            if (meldung != null)
            {
                return meldung;
            }
            // The point counts are checked here too, since no fit runs that would enforce them.
            if (Sorptionskaeltemaschine.IstAdsorption(s.Bauart.Value))
            {
                var punkte = Datenblattpunkte(kopf, s, out meldung);
                if (meldung != null)
                {
                    return meldung;
                }
                if (!AdsorptionspunkteReichen(punkte))
                {
                    return MyResource.Resource.SOK_MSG_ADSORPTION_PUNKTE;
                }
            }
            else if (Sorptionskaeltemaschine.IstNh3(s.Bauart.Value))
            {
                var punkte = Datenblattpunkte(kopf, s, out meldung);
                if (meldung != null)
                {
                    return meldung;
                }
                if (!Nh3PunkteReichen(punkte))
                {
                    return MyResource.Resource.SOK_MSG_NH3_PUNKTE;
                }
            }
            // Points without parameters mean a fit is still due, so the device check is skipped;
            // it would otherwise test a record not yet prepared.
            return ParameterGepflegt(s) || s.Stuetzstellen.Count == 0
                ? Geraetepruefen(kopf, s) : null;
        }

        /// <summary>Das Gerät aus dem unveränderten Satz bilden.</summary>
        public static Sorptionskaeltemaschine Geraet(KaeltemaschineModel kopf)
        {
            // Builds the runtime device from the stored record without fitting. Returns null
            // without a type, without positive nominal power or, without parameters, without the
            // nominal temperatures.
            var s = kopf?.Sorption;
            if (s == null || s.Bauart == null || !(kopf.Nennkaelteleistung_kW > 0))
            {
                return null;
            }
            var bauart = s.Bauart.Value;
            var nenn = kopf.Nennkaelteleistung_kW.Value;
            var vorlage = Geraetevorlage(kopf, s);
            var kaltwasserFest = KaltwasserFest(s);
            // Relative parameters are scaled back by the nominal power: nominal 100 kW with sE_rel
            // 0.2 gives 20 kW.
            if (ParameterGepflegt(s))
            {
                var parameter = new SorptionsParameter(
                    s.Kennlinie_a.Value,
                    s.Kennlinie_e.Value,
                    s.Kennlinie_sE_rel.Value * nenn,
                    s.Kennlinie_rE_rel.Value * nenn,
                    s.Kennlinie_sG_rel.Value * nenn,
                    s.Kennlinie_rG_rel.Value * nenn);
                // A copy of the template with these parameters; an unset origin counts as
                // Datenblatt, and adsorption may get a fixed chilled-water temperature.
                return SorptionsTypkennfelder.Kopie(vorlage, bauart, nenn, parameter,
                    s.Herkunft.GetValueOrDefault(SorptionsKennlinienherkunft.Datenblatt),
                    kaltwasserFest, null);
            }
            // Without parameters the nominal temperatures are required to derive the device.
            if (s.Nenn_Antrieb_C == null || s.Nenn_Kuehlwasser_C == null
                || s.Nenn_Kaltwasser_C == null)
            {
                return null;
            }
            // Derives the device from the nominal values, with the heat ratio passed even when
            // null.
            return SorptionsTypkennfelder.AusNennwerten(bauart, nenn, s.Nenn_Waermeverhaeltnis,
                s.Nenn_Antrieb_C.Value, s.Nenn_Kuehlwasser_C.Value, s.Nenn_Kaltwasser_C.Value,
                vorlage);
        }

        /// <summary>Das Typkennfeld, auf das ein Satz ohne Parameterkennlinie zurückfällt.</summary>
        public static SorptionsTypkennfeld Rueckfall(KaeltemaschineModel kopf)
        {
            // Only a record with type, positive nominal power and no maintained parameters has a
            // type-map fallback.
            var s = kopf?.Sorption;
            if (s == null || s.Bauart == null || ParameterGepflegt(s)
                || !(kopf.Nennkaelteleistung_kW > 0))
            {
                return null;
            }
            return SorptionsTypkennfelder.Waehlen(s.Bauart.Value, kopf.Nennkaelteleistung_kW.Value);
        }

        /// <summary>Ob alle sechs Kennlinienparameter gepflegt sind.</summary>
        public static bool ParameterGepflegt(KaeltemaschineSorptionModel s)
        {
            // All six parameters must be present; five out of six count as not maintained.
            return s != null
                   && s.Kennlinie_a.HasValue
                   && s.Kennlinie_e.HasValue
                   && s.Kennlinie_sE_rel.HasValue
                   && s.Kennlinie_rE_rel.HasValue
                   && s.Kennlinie_sG_rel.HasValue
                   && s.Kennlinie_rG_rel.HasValue;
        }

        /// <summary>
        /// Counts the maintained parameters, so Strukturpruefen can reject partial sets of one to
        /// five.
        /// </summary>
        private static int ParameterAnzahl(KaeltemaschineSorptionModel s)
        {
            return new[]
            {
                s.Kennlinie_a, s.Kennlinie_e, s.Kennlinie_sE_rel,
                s.Kennlinie_rE_rel, s.Kennlinie_sG_rel, s.Kennlinie_rG_rel
            }.Count(x => x.HasValue);
        }

        /// <summary>Die angepassten Parameter setzen — Leistungsgrößen relativ zur Nennleistung.</summary>
        private static void ParameterSetzen(KaeltemaschineSorptionModel s, SorptionsParameter p, double nenn)
        {
            // The inverse of the scaling in Geraet. Strukturpruefen has ensured nenn > 0, so the
            // divisions are defined.
            s.Kennlinie_a = p.A;
            s.Kennlinie_e = p.E;
            s.Kennlinie_sE_rel = p.SE / nenn;
            s.Kennlinie_rE_rel = p.RE / nenn;
            s.Kennlinie_sG_rel = p.SG / nenn;
            s.Kennlinie_rG_rel = p.RG / nenn;
        }

        /// <summary>
        /// Die feste Kaltwassertemperatur einer Adsorptionsmaschine, deren Punkte alle
        /// bei derselben Kaltwassertemperatur liegen — sonst null.
        /// </summary>
        private static double? KaltwasserFest(KaeltemaschineSorptionModel s)
        {
            // Only adsorption records with support points can have a fixed chilled-water
            // temperature.
            if (s?.Bauart == null || !Sorptionskaeltemaschine.IstAdsorption(s.Bauart.Value)
                || s.Stuetzstellen.Count == 0)
            {
                return null;
            }
            // The nominal chilled-water temperature counts as one more value.
            var werte = s.Stuetzstellen.Select(p => p.Kaltwasser_C).ToList();
            if (s.Nenn_Kaltwasser_C.HasValue)
            {
                werte.Add(s.Nenn_Kaltwasser_C.Value);
            }
            // One level within tolerance means a fixed value, and the first support point's value
            // is returned. Example: 7.00, 7.03 and nominal 7.02 give 7.00.
            if (Verschiedene(werte) != 1)
            {
                return null;
            }
            return werte[0];
        }

        /// <summary>Die Anzahl unterscheidbarer Werte (Toleranz 0,05).</summary>
        private static int Verschiedene(IEnumerable<double> werte)
        {
            // Counts levels in ascending order. A new level starts when a value lies more than
            // 0.05 above the start of the current level, so 7.00, 7.04, 7.08 form two levels,
            // because 7.08 − 7.00 > 0.05.
            var stufen = new List<double>();
            foreach (var x in werte.OrderBy(x => x))
            {
                if (stufen.Count == 0 || x - stufen[stufen.Count - 1] > 0.05)
                {
                    stufen.Add(x);
                }
            }
            return stufen.Count;
        }

        private static bool Gleich(double a, double b)
        {
            // The same 0.05 tolerance, inclusive, used for matching the nominal point and for
            // duplicate support points.
            return Math.Abs(a - b) <= 0.05;
        }

        private static bool AdsorptionspunkteReichen(IReadOnlyList<SorptionsDatenblattpunkt> punkte)
        {
            // At least five points and at least two levels each for drive and cooling-water
            // temperature.
            return punkte.Count >= 5
                   && Verschiedene(punkte.Select(p => p.AntriebC)) >= 2
                   && Verschiedene(punkte.Select(p => p.KuehlwasserC)) >= 2;
        }

        /// <summary>
        /// Die Datenblattpunkte für die Anpassung — der Nennpunkt zuerst, entweder als
        /// Stützstelle oder aus dem Nenn-Wärmeverhältnis gebildet.
        /// </summary>
        private static List<SorptionsDatenblattpunkt> Datenblattpunkte(KaeltemaschineModel kopf,
            KaeltemaschineSorptionModel s, out string grund)
        {
            // The list always begins with the nominal point. Without a matching support point it
            // is built from the heat ratio, and without either the method stops with a reason.
            grund = null;
            var punkte = new List<SorptionsDatenblattpunkt>();
            // The .Value calls rely on Strukturpruefen having required the nominal temperatures.
            double ta = s.Nenn_Antrieb_C.Value;
            double tk = s.Nenn_Kuehlwasser_C.Value;
            double t0 = s.Nenn_Kaltwasser_C.Value;
            // The first support point matching all three nominal temperatures within 0.05 K counts
            // as the nominal point.
            var amNenn = s.Stuetzstellen.FirstOrDefault(p =>
                Gleich(p.Antrieb_C, ta) && Gleich(p.Kuehlwasser_C, tk) && Gleich(p.Kaltwasser_C, t0));
            if (amNenn != null)
            {
                punkte.Add(Punkt(amNenn));
            }
            else if (s.Nenn_Waermeverhaeltnis > 0)
            {
                // A built nominal point has the nominal power as cooling power and nominal/zeta as
                // drive heat: 100 kW with zeta 0.7 gives about 142.86 kW.
                punkte.Add(new SorptionsDatenblattpunkt(ta, tk, t0,
                    kopf.Nennkaelteleistung_kW.Value,
                    kopf.Nennkaelteleistung_kW.Value / s.Nenn_Waermeverhaeltnis.Value));
            }
            else
            {
                // Neither a nominal support point nor a positive heat ratio: the reason is set and
                // the empty list returned.
                grund = MyResource.Resource.SOK_MSG_NENNPUNKT_ZETA;
                return punkte;
            }
            // All other support points follow. ReferenceEquals leaves out only the matched object,
            // so a second point with the same temperatures would still be added.
            punkte.AddRange(s.Stuetzstellen.Where(p => !ReferenceEquals(p, amNenn)).Select(Punkt));
            return punkte;
        }

        private static SorptionsDatenblattpunkt Punkt(KenndatenSorptionModel p)
        {
            // Missing powers become 0; Strukturpruefen rejects such points before a fit.
            return new SorptionsDatenblattpunkt(p.Antrieb_C, p.Kuehlwasser_C, p.Kaltwasser_C,
                p.Kaelteleistung_kW.GetValueOrDefault(), p.Antriebswaerme_kW.GetValueOrDefault());
        }

        /// <summary>
        /// Die vorgegebenen Maße des Geräts aus Kopf- und Sorptionssatz.
        /// </summary>
        private static Sorptionskaeltemaschine Geraetevorlage(
            KaeltemaschineModel kopf, KaeltemaschineSorptionModel s)
        {
            // Builds the device template from head and record. The minimum partial load is turned
            // from percent into a fraction. Without maintained auxiliary power it falls back to
            // HilfsstromVorgabeRel times nominal power, so NH3 at 200 kW gives 4 kW. The burner
            // efficiency is set only for directly fired devices.
            return new Sorptionskaeltemaschine
            {
                Bauart = s.Bauart.GetValueOrDefault(),
                Antriebsmedium = s.Medium.GetValueOrDefault(),
                NennkaelteleistungKw = kopf.Nennkaelteleistung_kW.GetValueOrDefault(),
                SpreizungAntriebK = s.Nenn_Antrieb_Spreizung_K,
                SpreizungKuehlwasserK = s.Nenn_Kuehlwasser_Spreizung_K,
                SpreizungKaltwasserK = s.Nenn_Kaltwasser_Spreizung_K,
                AntriebMinC = s.Antrieb_Min_C,
                AntriebMaxC = s.Antrieb_Max_C,
                KuehlwasserMinC = s.Kuehlwasser_Min_C,
                KuehlwasserMaxC = s.Kuehlwasser_Max_C,
                KaltwasserMinC = kopf.Kaltwasser_Vorlauf_Min,
                SoleMinPunktC = SoleMinPunkte(s),
                // Die Mindestteillast als Anteil 0–1, nicht als Prozentzahl.
                Mindestteillast = kopf.Mindestteillast_Prozent == null
                    ? (double?)null : kopf.Mindestteillast_Prozent.Value / 100.0,
                HilfsstromKw = s.Hilfsstrom_kW
                    ?? HilfsstromVorgabeRel(s) * (kopf.Nennkaelteleistung_kW ?? 0.0),
                AnfahrverlustKwh = s.Anfahrverlust_kWh,
                MindestlaufzeitMin = s.Mindestlaufzeit_min,
                BrennerWirkungsgrad = IstDirekt(s) ? s.Brenner_Wirkungsgrad : null
            };
        }

        /// <summary>
        /// Die Grenztemperaturen des Geräts. Eine im Satz gepflegte Grenze gilt;
        /// sonst die Rückfallwerte der Bauart (NH3/Wasser, LiBr ein- und zweistufig).
        /// </summary>
        public static (double? AntriebMin, double? AntriebMax, double? KuehlMin, double? KuehlMax) Grenzen(
            KaeltemaschineSorptionModel s)
        {
            // Limits for drive and cooling water: a maintained value wins, otherwise the type's
            // fallback. The flag named adsorption is true for SorptionsBauart.LibrEinstufig; for
            // types without a fallback the unset limits stay null.
            bool adsorption = s?.Bauart == SorptionsBauart.LibrEinstufig;
            bool zweistufig = s?.Bauart == SorptionsBauart.LibrZweistufig;
            // NH3/water falls back to 80–150 °C drive and 15–45 °C cooling water.
            if (s?.Bauart == SorptionsBauart.Nh3Wasser)
            {
                return (s.Antrieb_Min_C ?? 80.0, s.Antrieb_Max_C ?? 150.0,
                        s.Kuehlwasser_Min_C ?? 15.0, s.Kuehlwasser_Max_C ?? 45.0);
            }
            // Example: LibrZweistufig without maintained limits gives 140–190 °C drive and 20–40
            // °C cooling water; LibrEinstufig gives 70–120 °C and 20–40 °C.
            double? min = s?.Antrieb_Min_C ?? (adsorption ? 70.0
                : zweistufig ? 140.0 : (double?)null);
            double? max = s?.Antrieb_Max_C ?? (adsorption ? 120.0
                : zweistufig ? 190.0 : (double?)null);
            double? kmin = s?.Kuehlwasser_Min_C ?? ((adsorption || zweistufig) ? 20.0 : (double?)null);
            double? kmax = s?.Kuehlwasser_Max_C ?? ((adsorption || zweistufig) ? 40.0 : (double?)null);
            return (min, max, kmin, kmax);
        }

        /// <summary>Eine Zahl für Meldungen und Hinweise.</summary>
        private static string Zahltext(double x)
        {
            // Up to three decimals in the current culture: 0.5 gives "0.5" in English and "0,5" in
            // German.
            return x.ToString("0.###", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Die Meldung zum Wärmeverhältnis mit dem zulässigen Band der Bauart.
        /// </summary>
        private static string ZetaBandMeldung(string text, double zeta, SorptionsBauart b)
        {
            // The band comes from the device class; the message shows the value and both band
            // limits.
            var (von, bis) = Sorptionskaeltemaschine.ZetaBand(b);
            return string.Format(CultureInfo.CurrentCulture, text,
                Zahltext(zeta), Zahltext(von), Zahltext(bis));
        }

        /// <summary>
        /// Die Struktur- und Wertebereichsprüfungen ohne Anpassung:
        /// Gerätebedingung, Kopfsätze, Medium, Nennpunkt, Grenzen, Wärmeverhältnisband,
        /// Stützstellen. Lücken im Stützstellenpaar (Kälteleistung und
        /// Antriebswärme je Stützstelle) sind hier Eingabefehler.
        /// </summary>
        private static string Strukturpruefen(KaeltemaschineModel kopf,
            KaeltemaschineSorptionModel s)
        {
            // Checks head and record in a fixed order and returns the first failure: device kind,
            // EER or electric curve, cooling type, nominal power, type, medium, burner, origin,
            // nominal point, heat-ratio band, limits, parameter completeness, support points,
            // point presence. Every check here uses only the values as given.
            if (!Warnkriterien.SorptionAlsElektrisch(kopf.Geraeteart))
            {
                return MyResource.Resource.SOK_MSG_KOPF_GERAETEART;
            }
            // An EER or an electric characteristic curve on the head is refused for sorption
            // machines.
            if (kopf.Nenn_EER.HasValue || (kopf.Kennlinie != null && kopf.Kennlinie.Count > 0))
            {
                return MyResource.Resource.SOK_MSG_KOPF_EER;
            }
            // Air-cooled heat rejection is refused.
            if (KaeltemaschineSchema.IstLuftgekuehlt(kopf.Rueckkuehlart))
            {
                return MyResource.Resource.SOK_MSG_RUECKKUEHLART;
            }
            // !(... > 0) also refuses a null or zero nominal power.
            if (!(kopf.Nennkaelteleistung_kW > 0))
            {
                return MyResource.Resource.SOK_MSG_NENNLEISTUNG_FEHLT;
            }
            if (s.Bauart == null)
            {
                return MyResource.Resource.SOK_MSG_BAUART_FEHLT;
            }
            var bauart = s.Bauart.Value;
            var nh3 = Sorptionskaeltemaschine.IstNh3(bauart);
            // A null Medium means the stored medium text was not recognized.
            if (s.Medium == null)
            {
                return MyResource.Resource.SOK_MSG_WERT_UNBEKANNT;
            }
            // Heating water is always allowed. Direct firing is allowed only for LiBr or NH3
            // types.
            if (s.Medium != SorptionsAntriebsmedium.Heizwasser
                && !(IstDirekt(s) && (Sorptionskaeltemaschine.IstLibr(bauart) || nh3)))
            {
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_MSG_MEDIUM_NICHT_FREIGEGEBEN,
                    (s.Antriebsmedium ?? "").Trim());
            }
            var brenner = BrennerPruefen(s);
            if (brenner != null)
            {
                return brenner;
            }
            // An origin text that does not map to a known origin is refused.
            if (!string.IsNullOrWhiteSpace(s.Kennlinie_Herkunft) && s.Herkunft == null)
            {
                return MyResource.Resource.SOK_MSG_WERT_UNBEKANNT;
            }
            // Adsorption and NH3 may not use a type-map or curve origin; they need measured
            // points.
            if (Sorptionskaeltemaschine.IstAdsorption(bauart)
                && (s.Herkunft == SorptionsKennlinienherkunft.Typkennfeld
                    || s.Herkunft == SorptionsKennlinienherkunft.Kurven))
            {
                return MyResource.Resource.SOK_MSG_ADSORPTION_HERKUNFT;
            }
            if (nh3 && (s.Herkunft == SorptionsKennlinienherkunft.Typkennfeld
                        || s.Herkunft == SorptionsKennlinienherkunft.Kurven))
            {
                return MyResource.Resource.SOK_MSG_NH3_HERKUNFT;
            }
            // All three nominal temperatures are needed for every later step.
            if (s.Nenn_Antrieb_C == null || s.Nenn_Kuehlwasser_C == null
                || s.Nenn_Kaltwasser_C == null)
            {
                return MyResource.Resource.SOK_MSG_NENNPUNKT_FEHLT;
            }
            // A maintained nominal heat ratio must lie inside the type's band; a missing one skips
            // this check.
            var band = Sorptionskaeltemaschine.ZetaBand(bauart);
            if (s.Nenn_Waermeverhaeltnis != null
                && (s.Nenn_Waermeverhaeltnis.Value < band.Item1
                    || s.Nenn_Waermeverhaeltnis.Value > band.Item2))
            {
                return ZetaBandMeldung(MyResource.Resource.SOK_MSG_ZETA_BAND,
                    s.Nenn_Waermeverhaeltnis.Value, bauart);
            }
            // Adsorption has no fallback limits, so all four limits must be maintained.
            if (adsorption_fehlt(s))
            {
                return MyResource.Resource.SOK_MSG_ADSORPTION_GRENZEN;
            }
            var grenzen = Grenzen(s);
            // Each pair of limits must be strictly increasing; equal limits fail.
            if ((grenzen.AntriebMin != null && grenzen.AntriebMax != null
                 && !(grenzen.AntriebMin.Value < grenzen.AntriebMax.Value))
                || (grenzen.KuehlMin != null && grenzen.KuehlMax != null
                    && !(grenzen.KuehlMin.Value < grenzen.KuehlMax.Value)))
            {
                return MyResource.Resource.SOK_MSG_GRENZEN_ORDNUNG;
            }
            // Without a maintained minimum, the lowest chilled-water temperature is −30 °C for NH3
            // and 5 °C otherwise; a LiBr nominal point at 4 °C would be refused.
            double kaltmin = kopf.Kaltwasser_Vorlauf_Min ?? (nh3 ? -30.0 : 5.0);
            if ((grenzen.AntriebMin != null && s.Nenn_Antrieb_C.Value < grenzen.AntriebMin.Value)
                || (grenzen.AntriebMax != null && s.Nenn_Antrieb_C.Value > grenzen.AntriebMax.Value)
                || (grenzen.KuehlMin != null && s.Nenn_Kuehlwasser_C.Value < grenzen.KuehlMin.Value)
                || (grenzen.KuehlMax != null && s.Nenn_Kuehlwasser_C.Value > grenzen.KuehlMax.Value)
                || s.Nenn_Kaltwasser_C.Value < kaltmin)
            {
                return MyResource.Resource.SOK_MSG_NENNPUNKT_AUSSERHALB;
            }
            // A partial parameter set is refused; zero or all six are accepted.
            int parameter = ParameterAnzahl(s);
            if (parameter > 0 && parameter < 6)
            {
                return MyResource.Resource.SOK_MSG_KENNLINIE_UNVOLLSTAENDIG;
            }
            // Keys of the points seen so far, for duplicate detection within 0.05 K per axis.
            var schluessel = new List<(double, double, double)>();
            foreach (var p in s.Stuetzstellen)
            {
                // Both powers must be positive and no temperature may be NaN.
                if (!(p.Kaelteleistung_kW > 0 && p.Antriebswaerme_kW > 0)
                    || double.IsNaN(p.Antrieb_C) || double.IsNaN(p.Kuehlwasser_C)
                    || double.IsNaN(p.Kaltwasser_C))
                {
                    return MyResource.Resource.SOK_MSG_STUETZSTELLE_UNVOLLSTAENDIG;
                }
                if (schluessel.Any(t => Gleich(t.Item1, p.Antrieb_C)
                                        && Gleich(t.Item2, p.Kuehlwasser_C)
                                        && Gleich(t.Item3, p.Kaltwasser_C)))
                {
                    return MyResource.Resource.SOK_MSG_STUETZSTELLE_DOPPELT;
                }
                schluessel.Add((p.Antrieb_C, p.Kuehlwasser_C, p.Kaltwasser_C));
                // Each point's own heat ratio must lie in the band: 50 kW cooling from 70 kW heat
                // gives about 0.714.
                var zeta = p.Kaelteleistung_kW.Value / p.Antriebswaerme_kW.Value;
                if (zeta < band.Item1 || zeta > band.Item2)
                {
                    return ZetaBandMeldung(MyResource.Resource.SOK_MSG_ZETA_BAND_PUNKT,
                        zeta, bauart);
                }
                // NH3 points below −30 °C chilled water are refused with the value and the limit.
                if (nh3 && p.Kaltwasser_C < -30.0)
                {
                    return string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.SOK_MSG_NH3_SOLE_UNTERGRENZE,
                        Zahltext(p.Kaltwasser_C), Zahltext(-30.0));
                }
            }
            // Adsorption and NH3 without any point are refused here already, whether or not
            // parameters exist.
            if (Sorptionskaeltemaschine.IstAdsorption(bauart) && s.Stuetzstellen.Count == 0)
            {
                return MyResource.Resource.SOK_MSG_ADSORPTION_PUNKTE;
            }
            if (nh3 && s.Stuetzstellen.Count == 0)
            {
                return MyResource.Resource.SOK_MSG_NH3_PUNKTE;
            }
            return null;
            // Local helper used above: adsorption requires all four limits to be maintained.
            bool adsorption_fehlt(KaeltemaschineSorptionModel m)
            {
                return Sorptionskaeltemaschine.IstAdsorption(m.Bauart.Value)
                       && (m.Antrieb_Min_C == null || m.Antrieb_Max_C == null
                           || m.Kuehlwasser_Min_C == null || m.Kuehlwasser_Max_C == null);
            }
        }

        private static string Geraetepruefen(KaeltemaschineModel kopf, KaeltemaschineSorptionModel s)
        {
            // A device that cannot be built is reported as a missing nominal point; the device's
            // own check supplies any other reason.
            var geraet = Geraet(kopf);
            if (geraet == null)
            {
                return MyResource.Resource.SOK_MSG_NENNPUNKT_FEHLT;
            }
            var fehlt = geraet.Pruefen();
            return fehlt == null
                ? null
                : string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_MSG_GERAET_ABGELEHNT, fehlt);
        }
        #endregion

        #region Schicht 2 — Anlage (Z_AnlageSenke-Sorptionsspalten, Tab_Energieanlagen)
        /// <summary>
        /// Den Sorptionsantrieb einer Energieanlage lesen, samt Abwärmebindung.
        /// </summary>
        public static SorptionsanlageModel AnlageLaden(int anlagenId)
        {
            // Reads the drive columns of one installation plus its waste-heat binding. Returns
            // null without the schema or the row.
            if (anlagenId <= 0 || !SorptionsantriebSchema.AnlagenspaltenVorhanden())
            {
                return null;
            }
            // The selected columns come from SorptionsantriebSchema.SPALTEN_ANLAGE. The
            // initializer below reads them by name, so that list must contain all of them.
            var spalten = string.Join(", ", SorptionsantriebSchema.SPALTEN_ANLAGE
                .Select(s => "\"" + s.Item2 + "\""));
            var tabelle = DataRepository.GetDataTable(
                "SELECT ID, ID_Projekt, " + spalten + " FROM Tab_Energieanlagen WHERE ID = ?",
                new DbParam("?", anlagenId));
            if (tabelle == null || tabelle.Rows.Count == 0)
            {
                return null;
            }
            var z = tabelle.Rows[0];
            // The carrier is read as a number and truncated to int.
            var traeger = KaeltemaschineStammCtrl.Zahl(z["Antrieb_ID_Carrier"]);
            var a = new SorptionsanlageModel
            {
                AnlagenId = anlagenId,
                IdProjekt = KaeltemaschineStammCtrl.Ganz(z["ID_Projekt"]),
                Antrieb_Weg = KaeltemaschineStammCtrl.Text(z["Antrieb_Weg"]),
                Antrieb_ID_Carrier = traeger == null ? (int?)null : (int)traeger.Value,
                Antrieb_Vorlauf_C = KaeltemaschineStammCtrl.Zahl(z["Antrieb_Vorlauf_C"]),
                Antrieb_Leistung_Max_kW = KaeltemaschineStammCtrl.Zahl(z["Antrieb_Leistung_Max_kW"]),
                Antrieb_Fuehrung = KaeltemaschineStammCtrl.Text(z["Antrieb_Fuehrung"]),
                Freigabe_Aussen_C = KaeltemaschineStammCtrl.Zahl(z["Freigabe_Aussen_C"]),
                Kaelte_Art_Bindung = KaeltemaschineStammCtrl.Text(z["Kaelte_Art_Bindung"])
            };
            // The binding is read last; without binding columns the profile fields stay unset.
            AbwaermeBindungLesen(a);
            return a;
        }

        /// <summary>
        /// Die Plausibilisierung des Sorptionsantriebs einer Anlage gegen ihr Gerät
        /// und ihre Quellen — null bei Freigabe.
        /// </summary>
        public static string AnlagePruefen(SorptionsanlageModel a, KaeltemaschineModel geraet,
            IReadOnlyList<SorptionsAntriebsquelle> quellen, bool kopplungAktiv, string stufe)
        {
            // Checks the drive of one installation against its device and sources and returns the
            // first failure. Without a sorption record every drive setting is refused; with one,
            // the way, control and binding must be known and any active coupling is refused,
            // followed by checks for the external and coupled cases.
            if (a == null)
            {
                return MyResource.Resource.KM_ANLAGE_FEHLT;
            }
            var sorption = geraet?.Sorption != null;
            var weg = string.IsNullOrWhiteSpace(a.Antrieb_Weg);
            var abwaermeGesetzt = a.Antrieb_ID_Quellprofil != null
                                  || a.Antrieb_ID_Quellprofil_Temp != null;
            // An installation whose device has no sorption record passes only when way, waste heat
            // and sources are all empty.
            if (!sorption)
            {
                if (!weg || abwaermeGesetzt || (quellen != null && quellen.Count > 0))
                {
                    return MyResource.Resource.SOK_MSG_WEG_OHNE_SORPTION;
                }
                return null;
            }
            if (weg)
            {
                return MyResource.Resource.SOK_MSG_WEG_FEHLT;
            }
            // Control and binding may be blank, but any value given must be one of the known
            // keywords.
            if (!SorptionsantriebSchema.IstWeg(a.Antrieb_Weg)
                || (!string.IsNullOrWhiteSpace(a.Antrieb_Fuehrung)
                    && !SorptionsantriebSchema.IstFuehrung(a.Antrieb_Fuehrung))
                || (!string.IsNullOrWhiteSpace(a.Kaelte_Art_Bindung)
                    && !SorptionsantriebSchema.IstBindung(a.Kaelte_Art_Bindung)))
            {
                return MyResource.Resource.SOK_MSG_WERT_UNBEKANNT;
            }
            // An active plant coupling excludes a sorption drive.
            if (kopplungAktiv)
            {
                return MyResource.Resource.SOK_MSG_KOPPLUNG_UNZULAESSIG;
            }
            bool extern_ = a.Antrieb_Weg.Trim() == "EXTERN";
            bool direkt = IstDirekt(geraet.Sorption);
            // A directly fired device must be driven externally and cannot use waste-heat
            // profiles.
            if (direkt && !extern_)
            {
                return MyResource.Resource.SOK_MSG_DIREKT_NUR_EXTERN;
            }
            if (direkt && abwaermeGesetzt)
            {
                return MyResource.Resource.SOK_MSG_DIREKT_ABWAERME;
            }
            // Two-stage LiBr heated by water also needs an external drive.
            if (!direkt && geraet.Sorption.Bauart == SorptionsBauart.LibrZweistufig
                && !extern_)
            {
                return MyResource.Resource.SOK_MSG_ZWEISTUFIG_NUR_EXTERN;
            }
            bool waermefuehrt = string.Equals(a.Antrieb_Fuehrung?.Trim(),
                "WAERME", StringComparison.Ordinal);
            var linie = (quellen ?? Array.Empty<SorptionsAntriebsquelle>()).ToList();
            if (extern_)
            {
                // An external drive needs a positive energy carrier and may not be heat-led.
                if (a.Antrieb_ID_Carrier == null || a.Antrieb_ID_Carrier <= 0)
                {
                    return MyResource.Resource.SOK_MSG_EXTERN_TRAEGER;
                }
                if (waermefuehrt)
                {
                    return MyResource.Resource.SOK_MSG_FUEHRUNG_WAERME_EXTERN;
                }
            }
            else
            {
                // A coupled drive may not bind waste-heat profiles, needs at least one source,
                // each of an allowed type, and refuses boilers when heat-led.
                if (abwaermeGesetzt)
                {
                    return MyResource.Resource.SOK_MSG_ABWAERME_NUR_EXTERN;
                }
                if (linie.Count == 0)
                {
                    return MyResource.Resource.SOK_MSG_GEKOPPELT_QUELLE;
                }
                foreach (var q in linie)
                {
                    var typ = QuelltypPruefen(q.QuellTyp);
                    if (typ != null)
                    {
                        return typ;
                    }
                }
                if (waermefuehrt && linie.Any(q => q.QuellTyp == 10))
                {
                    return MyResource.Resource.SOK_MSG_FUEHRUNG_WAERME_KESSEL;
                }
            }
            // A maintained maximum power must be positive; null means no limit.
            if (a.Antrieb_Leistung_Max_kW != null && !(a.Antrieb_Leistung_Max_kW.Value > 0))
            {
                return MyResource.Resource.SOK_MSG_LEISTUNG_UNGUELTIG;
            }
            var grenzen = Grenzen(geraet.Sorption);
            // The flow temperature must lie inside the drive limits, except for direct firing.
            // Example: LibrEinstufig without limits refuses 65 °C, since the fallback is 70–120
            // °C.
            if (!direkt && a.Antrieb_Vorlauf_C != null
                && ((grenzen.AntriebMin != null && a.Antrieb_Vorlauf_C.Value < grenzen.AntriebMin.Value)
                    || (grenzen.AntriebMax != null && a.Antrieb_Vorlauf_C.Value > grenzen.AntriebMax.Value)))
            {
                return MyResource.Resource.SOK_MSG_VORLAUF_AUSSERHALB;
            }
            return null;
        }

        /// <summary>
        /// Die Typprüfung einer angetragenen Quelle nach dem Anlagentyp, nicht nach
        /// dem Bezeichner — eine Wärmepumpe wird mit eigener Meldung abgelehnt.
        /// </summary>
        public static string QuelltypPruefen(int typ)
        {
            // Type 1 gets its own heat-pump message; only the types in QUELLTYPEN are accepted.
            if (typ == 1)
            {
                return MyResource.Resource.SOK_MSG_QUELLE_WAERMEPUMPE;
            }
            return QUELLTYPEN.Contains(typ)
                ? null : MyResource.Resource.SOK_MSG_QUELLE_UNTAUGLICH;
        }

        /// <summary>
        /// Anlage, Gerät und Quellen aus der Datenbank lesen und gemeinsam prüfen.
        /// </summary>
        public static string AnlagePruefen(int anlagenId)
        {
            // Loads installation, head, device and sources and runs the three checks in order. ??
            // returns the first message.
            var anlage = AnlageLaden(anlagenId);
            var kopf = KaeltemaschineAnlageCtrl.Laden(anlagenId);
            if (anlage == null || kopf == null)
            {
                return MyResource.Resource.KM_ANLAGE_FEHLT;
            }
            // A head without a chiller id yields no device, which AnlagePruefen treats as "no
            // sorption record".
            var geraet = kopf.IdKaeltemaschine.HasValue
                ? KaeltemaschineCtrl.Laden(kopf.IdKaeltemaschine.Value) : null;
            return AnlagePruefen(anlage, geraet, QuellenLesen(anlagenId), kopf.KopplungAktiv,
                    KonfigurationCtrl.AnlagenkopplungLesen(anlage.IdProjekt))
                ?? AbwaermePruefen(anlage)
                ?? DirektTraegerPruefen(anlage, geraet);
        }

        /// <summary>
        /// Eine Sorptionsanlage prüfen und den Satz schreiben; die Hinweise werden
        /// zusammengefasst zurückgegeben.
        /// </summary>
        public static SorptionsErgebnis AnlageSpeichern(SorptionsanlageModel a)
        {
            // Checks and saves the drive of one installation: project from the head, then
            // structure, waste-heat and carrier checks, then the columns; hints are joined with
            // spaces.
            if (!SorptionsantriebSchema.AnlagenspaltenVorhanden())
            {
                return new SorptionsErgebnis(false, string.Format(
                    CultureInfo.CurrentCulture, MyResource.Resource.SOK_MSG_SCHEMA_FEHLT, 261));
            }
            var kopf = a == null ? null : KaeltemaschineAnlageCtrl.Laden(a.AnlagenId);
            if (kopf == null)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.KM_ANLAGE_FEHLT);
            }
            // The project id is taken from the head before the checks, because ProfilPruefen
            // compares profiles against it.
            a.IdProjekt = kopf.IdProjekt;
            var geraet = kopf.IdKaeltemaschine.HasValue
                ? KaeltemaschineCtrl.Laden(kopf.IdKaeltemaschine.Value) : null;
            var quellen = QuellenLesen(a.AnlagenId);
            var meldung = AnlagePruefen(a, geraet, quellen, kopf.KopplungAktiv,
                KonfigurationCtrl.AnlagenkopplungLesen(kopf.IdProjekt));
            if (meldung != null)
            {
                return new SorptionsErgebnis(false, meldung);
            }
            meldung = AbwaermePruefen(a) ?? DirektTraegerPruefen(a, geraet);
            if (meldung != null)
            {
                return new SorptionsErgebnis(false, meldung);
            }
            // Columns and binding are written only after every check has passed.
            AntriebsspaltenSchreiben(a);
            // The first of boiler, waste-heat and direct hints is kept; the NH3 minimum-drive and
            // binding hints are appended after it.
            var hinweis = KesselHinweis(quellen) ?? AbwaermeHinweis(a) ?? DirektHinweis(a, geraet);
            var fehlt = MindestantriebHinweis(a, geraet, quellen);
            if (fehlt != null)
            {
                hinweis = hinweis == null ? fehlt : hinweis + " " + fehlt;
            }
            var bindung = BindungHinweis(a, geraet);
            if (bindung != null)
            {
                hinweis = hinweis == null ? bindung : hinweis + " " + bindung;
            }
            return new SorptionsErgebnis(true, "", hinweis);
        }

        /// <summary>Den Sorptionsantrieb einer Anlage schreiben.</summary>
        private static void AntriebsspaltenSchreiben(SorptionsanlageModel a)
        {
            // Writes the seven drive columns in the order of SPALTEN_ANLAGE: way, carrier, flow,
            // maximum power, control, release temperature, binding. The parameters below must
            // follow the same order.
            bool extern_ = string.Equals(a.Antrieb_Weg?.Trim(),
                "EXTERN", StringComparison.Ordinal);
            var fuehrung = Leer(a.Antrieb_Fuehrung);
            var sql = "UPDATE Tab_Energieanlagen SET " + string.Join(", ",
                SorptionsantriebSchema.SPALTEN_ANLAGE.Select(s => "\"" + s.Item2 + "\" = ?"))
                + " WHERE ID = ? AND ID_Type = ?";
            // The carrier is cleared unless the drive is external with a positive id, and control
            // "KAELTE" is stored as NULL, so it reads back the same as an empty control.
            DataRepository.ExecuteNonQuery(sql,
                new DbParam("?", W(Leer(a.Antrieb_Weg))),
                new DbParam("?", extern_ ? (a.Antrieb_ID_Carrier != null && a.Antrieb_ID_Carrier > 0
                    ? (object)a.Antrieb_ID_Carrier.Value : DBNull.Value) : DBNull.Value),
                new DbParam("?", W(a.Antrieb_Vorlauf_C)),
                new DbParam("?", W(a.Antrieb_Leistung_Max_kW)),
                new DbParam("?", fuehrung == "KAELTE"
                    ? DBNull.Value : W(fuehrung)),
                new DbParam("?", W(a.Freigabe_Aussen_C)),
                new DbParam("?", W(Leer(a.Kaelte_Art_Bindung))),
                new DbParam("?", a.AnlagenId),
                new DbParam("?", 13));
            // The binding follows the same external rule, so a coupled drive also loses its
            // profiles.
            AbwaermeBindungSchreiben(a, extern_);
            if (extern_ && a.Antrieb_ID_Carrier != null && a.Antrieb_ID_Carrier > 0)
            {
                // An external carrier is registered with the project's energy carriers.
                ProjektEnergietraegerCtrl.TraegerDerAnlageAufnehmen(a.AnlagenId);
            }
        }

        /// <summary>
        /// Der gesicherte Stand eines Sorptionsantriebs: Anlage, Quellen und Antriebspuffer.
        /// </summary>
        public sealed record SorptionsantriebStand(
            int AnlagenId, SorptionsanlageModel Anlage, IReadOnlyList<int> Quellen,
            int? PufferId = null, IReadOnlyList<int> PufferLader = null);

        /// <summary>
        /// Captures the drive columns, distinct drive sources and raw buffer state, invalid or not,
        /// so AntriebWiederherstellen can restore them later.
        /// </summary>
        public static SorptionsantriebStand AntriebSchnappschuss(int anlagenId)
        {
            var a = AnlageLaden(anlagenId);
            if (a == null)
            {
                return null;
            }
            var roh = AntriebspufferRoh(anlagenId);
            return new SorptionsantriebStand(anlagenId, a, QuellenLesen(anlagenId)
                .Select(q => q.QuellAnlageId).Distinct().ToList(),
                roh.PufferId, roh.Quellen);
        }

        /// <summary>
        /// Restores a snapshot: buffer loads first, then drive sources are removed and columns
        /// written, and finally missing sources are added. The first failing step returns its
        /// message.
        /// </summary>
        public static string AntriebWiederherstellen(SorptionsantriebStand stand)
        {
            if (stand == null)
            {
                return null;
            }
            if (!SorptionsantriebSchema.AnlagenspaltenVorhanden())
            {
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_MSG_SCHEMA_FEHLT, 261);
            }
            if (KaeltemaschineAnlageCtrl.Laden(stand.AnlagenId) == null)
            {
                return MyResource.Resource.KM_ANLAGE_FEHLT;
            }
            if (AntriebspufferSchemaVorhanden())
            {
                // The snapshot's sources are passed as extra sources, so loads of sources being
                // restored are recognized and not removed by mistake.
                var fehler = AntriebspufferSchreiben(stand.AnlagenId, stand.PufferId,
                    stand.PufferLader ?? Array.Empty<int>(), stand.Quellen);
                if (fehler != null)
                {
                    return fehler;
                }
            }
            var soll = stand.Quellen;
            var alt = QuellenLesen(stand.AnlagenId).Select(q => q.QuellAnlageId).Distinct().ToList();
            // Sources present now but missing from the snapshot are unlinked first.
            foreach (var q in alt.Except(soll))
            {
                var weg = QuelleLoeschen(q, stand.AnlagenId);
                if (!weg.Ok)
                {
                    return weg.Meldung;
                }
            }
            // Without a saved model an empty one is written, which stores NULL in every drive
            // column and clears the binding.
            AntriebsspaltenSchreiben(stand.Anlage ?? new SorptionsanlageModel { AnlagenId = stand.AnlagenId });
            // Sources from the snapshot that are missing now are linked again through
            // QuelleAnlegen, with its checks.
            foreach (var q in soll.Except(alt))
            {
                var netz = QuelleAnlegen(q, stand.AnlagenId);
                if (!netz.Ok)
                {
                    return netz.Meldung;
                }
            }
            return null;
        }

        /// <summary>
        /// Die Quellen eines Sorptionssatzes, geordnet nach Quellanlage und Rang.
        /// </summary>
        public static IReadOnlyList<SorptionsAntriebsquelle> QuellenLesen(int sorptionsAnlageId)
        {
            // Lists the drive sources of one installation with row id, source id, type, name and
            // rank; empty without schema or positive id.
            if (sorptionsAnlageId <= 0 || !SorptionsantriebSchema.ZielanlageVorhanden())
            {
                return Array.Empty<SorptionsAntriebsquelle>();
            }
            // The join supplies type and name of each source; rows are ordered by source, then
            // rank.
            var tabelle = DataRepository.GetDataTable(
                "SELECT s.ID, s.ID_Anlage, a.ID_Type, a.Bezeichner, s.Rang FROM Z_AnlageSenke s "
                + "INNER JOIN Tab_Energieanlagen a ON a.ID = s.ID_Anlage "
                + "WHERE s.Ziel = ? AND s.\"ID_Zielanlage\" = ? "
                + "ORDER BY s.ID_Anlage, s.Rang",
                new DbParam("?", "Sorptionsantrieb"),
                new DbParam("?", sorptionsAnlageId));
            var liste = new List<SorptionsAntriebsquelle>();
            if (tabelle != null)
            {
                foreach (System.Data.DataRow z in tabelle.Rows)
                {
                    liste.Add(new SorptionsAntriebsquelle(
                        KaeltemaschineStammCtrl.Ganz(z["ID"]),
                        KaeltemaschineStammCtrl.Ganz(z["ID_Anlage"]),
                        KaeltemaschineStammCtrl.Ganz(z["ID_Type"]),
                        KaeltemaschineStammCtrl.Text(z["Bezeichner"]) ?? "",
                        KaeltemaschineStammCtrl.Ganz(z["Rang"])));
                }
            }
            return liste;
        }

        /// <summary>
        /// Der Hinweis, solange ein Heizkessel den Sorptionsantrieb speist.
        /// </summary>
        public static string KesselHinweis(IReadOnlyList<SorptionsAntriebsquelle> quellen)
        {
            // The hint names the first boiler among the sources; without one it is null.
            var kessel = quellen?.FirstOrDefault(q => q.QuellTyp == 10);
            return kessel == null
                ? null
                : string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_HINWEIS_ANTRIEB_KESSEL, kessel.QuellName);
        }

        /// <summary>
        /// Project and type of one installation, or null when the row is missing.
        /// </summary>
        private static (int Projekt, int Typ)? Anlagenkopf(int anlagenId)
        {
            var tabelle = DataRepository.GetDataTable(
                "SELECT ID_Projekt, ID_Type FROM Tab_Energieanlagen WHERE ID = ?",
                new DbParam("?", anlagenId));
            return tabelle == null || tabelle.Rows.Count == 0 ? null
                : (KaeltemaschineStammCtrl.Ganz(tabelle.Rows[0]["ID_Projekt"]),
                   KaeltemaschineStammCtrl.Ganz(tabelle.Rows[0]["ID_Type"]));
        }

        /// <summary>
        /// Eine Quelle an eine Sorptionsanlage binden. Geprüft wird: Ziel ist eine
        /// Sorptionsanlage mit Satz, die Quelle gehört zum selben Projekt, ihr Typ ist
        /// zulässig; eine neue Zeile kommt ans Ende der Senkenliste der Quelle.
        /// </summary>
        public static SorptionsErgebnis QuelleAnlegen(int quellAnlageId, int sorptionsAnlageId)
        {
            // Links a source to a sorption installation after checking: target of type 13 with a
            // record, same project, not itself, allowed source type, and no boiler at a heat-led
            // target. An existing link is left as it is.
            if (!SorptionsantriebSchema.ZielanlageVorhanden())
            {
                return new SorptionsErgebnis(false, string.Format(
                    CultureInfo.CurrentCulture, MyResource.Resource.SOK_MSG_SCHEMA_FEHLT, 261));
            }
            var ziel = Anlagenkopf(sorptionsAnlageId);
            var quelle = Anlagenkopf(quellAnlageId);
            if (ziel == null || quelle == null)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.KM_ANLAGE_FEHLT);
            }
            // The target must be of type 13.
            if (ziel.Value.Typ != 13)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.SOK_MSG_ZIEL_KEINE_SORPTION);
            }
            var kopf = KaeltemaschineAnlageCtrl.Laden(sorptionsAnlageId);
            var satz = kopf?.IdKaeltemaschine == null
                ? null : KaeltemaschineCtrl.Laden(kopf.IdKaeltemaschine.Value);
            // A sorption installation whose chiller has no project record cannot be a target.
            if (satz?.Sorption == null)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.SOK_MSG_ZIEL_KEINE_SORPTION);
            }
            // Linking an installation to itself is refused with the same message as a foreign
            // project.
            if (quellAnlageId == sorptionsAnlageId || quelle.Value.Projekt != ziel.Value.Projekt)
            {
                return new SorptionsErgebnis(false, MyResource.Resource.SOK_MSG_QUELLE_FREMD);
            }
            var quelltyp = QuelltypPruefen(quelle.Value.Typ);
            if (quelltyp != null)
            {
                return new SorptionsErgebnis(false, quelltyp);
            }
            // Ein Kessel am wärmegeführten Antrieb wird abgelehnt.
            var sorptionsAnlage = AnlageLaden(sorptionsAnlageId);
            // A heat-led drive refuses boilers; when the drive cannot be read, the boiler is
            // allowed.
            if (quelle.Value.Typ == 10
                && string.Equals(sorptionsAnlage?.Antrieb_Fuehrung?.Trim(),
                    "WAERME", StringComparison.Ordinal))
            {
                return new SorptionsErgebnis(false,
                    MyResource.Resource.SOK_MSG_FUEHRUNG_WAERME_KESSEL);
            }
            var netz = new Z_AnlageSenkeCtrl();
            var zeilen = netz.LesenBestandJeAnlage(quellAnlageId) ?? new List<Z_AnlageSenkeModel>();
            // Existing link: no write, and success with a possible boiler hint.
            if (!zeilen.Any(z => z.Ziel == "Sorptionsantrieb"
                                 && z.ID_Zielanlage == sorptionsAnlageId))
            {
                // The new row goes last, with rank = count + 1.
                zeilen.Add(new Z_AnlageSenkeModel
                {
                    ID_Anlage = quellAnlageId,
                    Rang = zeilen.Count + 1,
                    Ziel = "Sorptionsantrieb",
                    Bedarfsart = "Beides",
                    ID_Zielanlage = sorptionsAnlageId
                });
                if (!netz.SchreibenJeAnlage(quellAnlageId, zeilen))
                {
                    return new SorptionsErgebnis(false, MyResource.Resource.SOK_MSG_SENKE_SCHREIBEN);
                }
            }
            // After linking a boiler, the hint is based on all current sources.
            var hinweis = quelle.Value.Typ == 10
                ? KesselHinweis(QuellenLesen(sorptionsAnlageId)) : null;
            return new SorptionsErgebnis(true, "", hinweis);
        }

        /// <summary>Eine Quelle lösen — eine fehlende Zeile ist kein Fehler.</summary>
        public static SorptionsErgebnis QuelleLoeschen(int quellAnlageId, int sorptionsAnlageId)
        {
            // Removes all rows linking this source to this installation; a missing schema or
            // missing rows count as success.
            if (!SorptionsantriebSchema.ZielanlageVorhanden())
            {
                return new SorptionsErgebnis(true, "");
            }
            var netz = new Z_AnlageSenkeCtrl();
            var zeilen = netz.LesenBestandJeAnlage(quellAnlageId) ?? new List<Z_AnlageSenkeModel>();
            var vorher = zeilen.Count;
            zeilen.RemoveAll(z => z.Ziel == "Sorptionsantrieb"
                                  && z.ID_Zielanlage == sorptionsAnlageId);
            if (zeilen.Count == vorher)
            {
                return new SorptionsErgebnis(true, "");
            }
            if (!netz.SchreibenJeAnlage(quellAnlageId, zeilen))
            {
                return new SorptionsErgebnis(false, MyResource.Resource.SOK_MSG_SENKE_SCHREIBEN);
            }
            return new SorptionsErgebnis(true, "");
        }

        /// <summary>
        /// Alle Quellzeilen einer Sorptionsanlage im Vorgang lösen und die Altspalten
        /// der betroffenen Quellen nachführen.
        /// </summary>
        internal static void QuellenLoesen(DbVorgang v, int sorptionsAnlageId)
        {
            // Inside the caller's transaction, removes every row that targets this sorption
            // installation and then updates the older columns of each affected source.
            if (!SorptionsantriebSchema.ZielanlageVorhanden())
            {
                return;
            }
            var quellen = v.Lese(
                "SELECT DISTINCT ID_Anlage FROM Z_AnlageSenke WHERE \"ID_Zielanlage\" = ?",
                new DbParam("?", sorptionsAnlageId));
            if (quellen == null || quellen.Rows.Count == 0)
            {
                return;
            }
            // The DELETE matches only ID_Zielanlage, without any condition on Ziel.
            v.Ausfuehren("DELETE FROM Z_AnlageSenke WHERE \"ID_Zielanlage\" = ?",
                new DbParam("?", sorptionsAnlageId));
            foreach (System.Data.DataRow z in quellen.Rows)
            {
                var quelle = KaeltemaschineStammCtrl.Ganz(z["ID_Anlage"]);
                // A row whose source is the installation itself is not updated.
                if (quelle != sorptionsAnlageId)
                {
                    SenkenAltspalten.NachfuehrenAnlage(v, quelle);
                }
            }
        }

        /// <summary>Der Antriebsweg einer Anlage — null, wenn keiner gepflegt ist.</summary>
        public static string Weg(int anlagenId)
        {
            // The trimmed way, or null when blank or when the installation cannot be read.
            var weg = AnlageLaden(anlagenId)?.Antrieb_Weg;
            return string.IsNullOrWhiteSpace(weg) ? null : weg.Trim();
        }

        /// <summary>
        /// Den Lauf eines extern angetriebenen Sorptionsgeräts bilden — null, wenn Gerät
        /// oder Anlage die Prüfung nicht bestehen.
        /// </summary>
        public static Sorptionsantrieb LaufBilden(KaeltemaschineModel kopf, int anlagenId)
        {
            // Builds the run for an external drive. It needs the EXTERN way, a record and
            // installation that pass every check, a device, a flow temperature and a positive
            // carrier.
            if (kopf?.Sorption == null || anlagenId <= 0)
            {
                return null;
            }
            var a = AnlageLaden(anlagenId);
            if (a == null || !string.Equals(a.Antrieb_Weg?.Trim(), "EXTERN", StringComparison.Ordinal))
            {
                return null;
            }
            // Any failing check, on the device or the installation, means no run.
            if (Pruefen(kopf) != null || AnlagePruefen(anlagenId) != null)
            {
                return null;
            }
            var geraet = Geraet(kopf);
            bool direkt = geraet != null && geraet.Direkt;
            // Direct firing always uses the nominal drive temperature; otherwise a maintained flow
            // wins over the nominal one.
            double? vorlauf = direkt
                ? kopf.Sorption.Nenn_Antrieb_C
                : a.Antrieb_Vorlauf_C ?? kopf.Sorption.Nenn_Antrieb_C;
            if (geraet == null || vorlauf == null || !(a.Antrieb_ID_Carrier > 0))
            {
                return null;
            }
            var bindung = a.Kaelte_Art_Bindung?.Trim();
            // An unreadable profile stops the run; an unbound one gives null series.
            if (!AbwaermeReihenLesen(a, out var verfuegbar, out var vorlaufReihe))
            {
                return null;
            }
            // Direct firing drops the power limit and takes the burner efficiency from the device.
            // Binding "PROZESS" clears the room flag and "RAUM" clears the process flag; blank or
            // other values keep both.
            return new Sorptionsantrieb
            {
                Geraet = geraet,
                AnlagenId = anlagenId,
                AntriebTraegerId = a.Antrieb_ID_Carrier.Value,
                AntriebVorlaufC = vorlauf.Value,
                AntriebLeistungMaxKw = direkt ? null : a.Antrieb_Leistung_Max_kW,
                BrennerWirkungsgrad = direkt ? geraet.BrennerWirkungsgrad : null,
                FreigabeAussenC = a.Freigabe_Aussen_C,
                BindungRaum = !string.Equals(bindung, "PROZESS", StringComparison.Ordinal),
                BindungProzess = !string.Equals(bindung, "RAUM", StringComparison.Ordinal),
                VerfuegbarKw = verfuegbar,
                VorlaufC = vorlaufReihe
            };
        }

        /// <summary>
        /// Den Lauf eines gekoppelt angetriebenen Sorptionsgeräts bilden; meldet, ob
        /// der Antrieb wärmegeführt ist.
        /// </summary>
        public static Sorptionsantrieb LaufBildenGekoppelt(KaeltemaschineModel kopf, int anlagenId,
            out bool waermegefuehrt)
        {
            // Builds the run for a coupled drive. waermegefuehrt reports heat-led control and
            // stays false whenever null is returned before that point.
            waermegefuehrt = false;
            if (kopf?.Sorption == null || anlagenId <= 0)
            {
                return null;
            }
            var a = AnlageLaden(anlagenId);
            if (a == null || !string.Equals(a.Antrieb_Weg?.Trim(), "GEKOPPELT", StringComparison.Ordinal))
            {
                return null;
            }
            if (Pruefen(kopf) != null || AnlagePruefen(anlagenId) != null)
            {
                return null;
            }
            waermegefuehrt = string.Equals(a.Antrieb_Fuehrung?.Trim(), "WAERME", StringComparison.Ordinal);
            var geraet = Geraet(kopf);
            // The flow is the maintained value or the nominal drive temperature.
            var vorlauf = a.Antrieb_Vorlauf_C ?? kopf.Sorption.Nenn_Antrieb_C;
            if (geraet == null || vorlauf == null)
            {
                return null;
            }
            var bindung = a.Kaelte_Art_Bindung?.Trim();
            // A coupled run has carrier 0, no power limit and no waste-heat series.
            return new Sorptionsantrieb
            {
                Geraet = geraet,
                AnlagenId = anlagenId,
                AntriebTraegerId = 0,
                AntriebVorlaufC = vorlauf.Value,
                AntriebLeistungMaxKw = null,
                FreigabeAussenC = a.Freigabe_Aussen_C,
                BindungRaum = !string.Equals(bindung, "PROZESS", StringComparison.Ordinal),
                BindungProzess = !string.Equals(bindung, "RAUM", StringComparison.Ordinal)
            };
        }

        /// <summary>Die Vorlauftemperatur einer Quellanlage — null, wenn nicht positiv gepflegt.</summary>
        public static double? QuellVorlauf(int quellAnlageId)
        {
            // The source's Vorlauf column; only positive values count.
            if (quellAnlageId <= 0)
            {
                return null;
            }
            var tabelle = DataRepository.GetDataTable(
                "SELECT Vorlauf FROM Tab_Energieanlagen WHERE ID = ?",
                new DbParam("?", quellAnlageId));
            if (tabelle == null || tabelle.Rows.Count == 0)
            {
                return null;
            }
            var vorlauf = KaeltemaschineStammCtrl.Zahl(tabelle.Rows[0]["Vorlauf"]);
            // The lifted comparison turns null, zero and negative values into null.
            return vorlauf > 0 ? vorlauf : null;
        }

        public static bool RechnetExtern(KaeltemaschineModel kopf, int anlagenId)
        {
            // Builds the whole external run only to learn whether it can be built.
            return LaufBilden(kopf, anlagenId) != null;
        }

        /// <summary>
        /// Der Antriebsträger eines Ergebnisses — aus dem Ergebnis selbst oder, bei
        /// älterem Schema, aus der Anlage derselben Maschine; sonst 0.
        /// </summary>
        public static int AntriebTraeger(int idProjekt, ErgebnisKaeltemaschineModel km)
        {
            // The carrier from the result, or from an installation of the same machine when the
            // result schema is incomplete; otherwise 0.
            if (km == null)
            {
                return 0;
            }
            if (km.Sorption_Antrieb_CarrierId > 0)
            {
                return km.Sorption_Antrieb_CarrierId.Value;
            }
            // With the complete result schema the stored value is final, so missing means 0.
            if (SorptionErgebnisTraegerSchema.Vollstaendig())
            {
                return 0;
            }
            if (idProjekt <= 0 || !km.ID_Kaeltemaschine.HasValue)
            {
                return 0;
            }
            // The first installation of the project with the same machine and a positive carrier
            // is used.
            foreach (var k in KaeltemaschineAnlageCtrl.ListeStill(idProjekt))
            {
                if (k != null && k.IdKaeltemaschine == km.ID_Kaeltemaschine)
                {
                    var traeger = AnlageLaden(k.AnlagenId)?.Antrieb_ID_Carrier;
                    if (traeger > 0)
                    {
                        return traeger.Value;
                    }
                }
            }
            return 0;
        }

        public static bool IstDirekt(KaeltemaschineSorptionModel s)
        {
            // A null record is never direct.
            return s != null && s.Medium == SorptionsAntriebsmedium.Direkt;
        }

        public static bool IstBrennstoffKategorie(string kategorie)
        {
            // Trimmed, case-sensitive comparison with the four fuel categories; null becomes empty
            // and matches none of them.
            var k = kategorie?.Trim() ?? "";
            foreach (var c in BRENNSTOFF_KATEGORIEN)
            {
                if (string.Equals(k, c, StringComparison.Ordinal))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Der Brennerwirkungsgrad eines direkt befeuerten Geräts liegt in 0,5–1.</summary>
        private static string BrennerPruefen(KaeltemaschineSorptionModel s)
        {
            // Direct firing needs an efficiency between 0.5 and 1 inclusive; null also fails,
            // since lifted comparisons are false.
            if (!IstDirekt(s))
            {
                return null;
            }
            var eta = s.Brenner_Wirkungsgrad;
            if (eta >= 0.5 && eta <= 1.0)
            {
                return null;
            }
            return string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.SOK_MSG_BRENNER_WIRKUNGSGRAD, Zahltext(0.5), Zahltext(1.0));
        }

        /// <summary>Die weichen Hinweise zum Gerät nach dem Speichern.</summary>
        public static string GeraetHinweis(KaeltemaschineModel kopf)
        {
            // Soft device hints after saving, joined with spaces; null when there are none.
            var s = kopf?.Sorption;
            if (s == null)
            {
                return null;
            }
            var nh3Hinweis = Nh3Hinweis(kopf);
            if (!IstDirekt(s))
            {
                // A burner efficiency on a device heated by water is ignored, and the hint says
                // so, with the NH3 hint appended.
                var ignoriert = s.Medium == SorptionsAntriebsmedium.Heizwasser
                                && s.Brenner_Wirkungsgrad.HasValue
                    ? MyResource.Resource.SOK_HINWEIS_BRENNER_IGNORIERT
                    : null;
                if (ignoriert != null)
                {
                    return nh3Hinweis != null ? ignoriert + " " + nh3Hinweis : ignoriert;
                }
                return nh3Hinweis;
            }
            var liste = new List<string>();
            var eta = s.Brenner_Wirkungsgrad;
            // An efficiency outside the usual 0.8–0.95 only produces a hint, since the hard limit
            // is 0.5–1.
            if (eta.HasValue && (eta.Value < 0.8 || eta.Value > 0.95))
            {
                liste.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_HINWEIS_BRENNER_UEBLICH,
                    Zahltext(eta.Value), Zahltext(0.8), Zahltext(0.95)));
            }
            var gue = GueNenn(kopf);
            bool zweistufig = s.Bauart == SorptionsBauart.LibrZweistufig;
            bool nh3 = s.Bauart == SorptionsBauart.Nh3Wasser;
            // Fuel heat-ratio bands by type: NH3 0.4–0.65, two-stage 0.95–1.25, otherwise
            // 0.55–0.7. Example: zeta 0.7 × efficiency 0.9 = 0.63 lies in the single-stage band.
            double von = nh3 ? 0.4 : zweistufig ? 0.95 : 0.55;
            double bis = nh3 ? 0.65 : zweistufig ? 1.25 : 0.7;
            if (gue.HasValue && s.Bauart.HasValue
                && (Sorptionskaeltemaschine.IstLibr(s.Bauart.Value) || nh3)
                && (gue.Value < von || gue.Value > bis))
            {
                liste.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_HINWEIS_GUE_BAND,
                    Zahltext(gue.Value), Zahltext(von), Zahltext(bis)));
            }
            // Without maintained auxiliary power, direct non-NH3 firing hints at the 1.5 %
            // default; NH3 gets its own hint.
            if (!s.Hilfsstrom_kW.HasValue && !nh3)
            {
                liste.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_HINWEIS_HILFSSTROM_DIREKT, Zahltext(1.5)));
            }
            if (nh3Hinweis != null)
            {
                liste.Add(nh3Hinweis);
            }
            return liste.Count == 0 ? null : string.Join(" ", liste);
        }

        /// <summary>
        /// Das Brennstoff-Wärmeverhältnis im Nennpunkt eines direkt befeuerten Geräts —
        /// Wärmeverhältnis mal Brennerwirkungsgrad.
        /// </summary>
        public static double? GueNenn(KaeltemaschineModel kopf)
        {
            // Heat ratio times burner efficiency, only for direct firing with positive efficiency.
            var s = kopf?.Sorption;
            if (!IstDirekt(s) || !(s.Brenner_Wirkungsgrad > 0))
            {
                return null;
            }
            var zeta = s.Nenn_Waermeverhaeltnis;
            if (!(zeta > 0))
            {
                // Without a maintained heat ratio the device's nominal value is used, and NaN
                // without a device leads to null.
                var geraet = Geraet(kopf);
                double nennZeta = geraet == null ? double.NaN : geraet.NennWaermeverhaeltnis;
                if (!(nennZeta > 0))
                {
                    return null;
                }
                zeta = nennZeta;
            }
            return zeta.Value * s.Brenner_Wirkungsgrad.Value;
        }

        /// <summary>Ein direkt befeuertes Gerät braucht einen Brennstoff als Antriebsträger.</summary>
        public static string DirektTraegerPruefen(KaeltemaschineModel geraet, string kategorie)
        {
            // Only direct firing needs a fuel carrier; other devices always pass.
            if (!IstDirekt(geraet?.Sorption) || IstBrennstoffKategorie(kategorie))
            {
                return null;
            }
            return MyResource.Resource.SOK_MSG_DIREKT_BRENNSTOFF;
        }

        public static string DirektTraegerPruefen(SorptionsanlageModel a, KaeltemaschineModel geraet)
        {
            if (a == null || !IstDirekt(geraet?.Sorption))
            {
                return null;
            }
            // An unset carrier is looked up as 0.
            return DirektTraegerPruefen(geraet,
                EnergietraegerRueckfall.Kategorie(a.Antrieb_ID_Carrier.GetValueOrDefault()));
        }

        /// <summary>Der Hinweis, dass Vorlauf und Höchstleistung am direkten Antrieb nicht wirken.</summary>
        public static string DirektHinweis(SorptionsanlageModel a, KaeltemaschineModel geraet)
        {
            // A hint only for direct firing with a flow temperature or power limit set, since
            // neither affects that drive.
            if (a == null || !IstDirekt(geraet?.Sorption))
            {
                return null;
            }
            if (a.Antrieb_Vorlauf_C == null && a.Antrieb_Leistung_Max_kW == null)
            {
                return null;
            }
            return MyResource.Resource.SOK_HINWEIS_DIREKT_ANLAGE;
        }

        public static bool Nh3PunkteReichen(IReadOnlyList<SorptionsDatenblattpunkt> punkte)
        {
            // Six points and at least two levels on each of the three temperatures.
            return punkte != null && punkte.Count >= 6
                   && Verschiedene(punkte.Select(p => p.AntriebC)) >= 2
                   && Verschiedene(punkte.Select(p => p.KuehlwasserC)) >= 2
                   && Verschiedene(punkte.Select(p => p.KaltwasserC)) >= 2;
        }

        /// <summary>Die tiefste belegte Soletemperatur einer NH3-Maschine.</summary>
        public static double? SoleMinPunkte(KaeltemaschineSorptionModel s)
        {
            // The lowest chilled-water temperature of an NH3 record, nominal point included; null
            // without points.
            if (s?.Bauart != SorptionsBauart.Nh3Wasser || s.Stuetzstellen == null
                || s.Stuetzstellen.Count == 0)
            {
                return null;
            }
            var minimum = s.Stuetzstellen.Min(p => p.Kaltwasser_C);
            if (s.Nenn_Kaltwasser_C.HasValue)
            {
                minimum = Math.Min(minimum, s.Nenn_Kaltwasser_C.Value);
            }
            return minimum;
        }

        /// <summary>Der Hilfsstrom relativ zur Nennkälteleistung, wenn keiner gepflegt ist.</summary>
        public static double HilfsstromVorgabeRel(KaeltemaschineSorptionModel s)
        {
            // Default auxiliary power as a share of nominal power: 2 % for NH3, 1.5 % for direct
            // firing, otherwise 0.
            if (s?.Bauart == SorptionsBauart.Nh3Wasser)
            {
                return 0.02;
            }
            return IstDirekt(s) ? 0.015 : 0.0;
        }

        /// <summary>
        /// NH3 hints: chilled water below −10 °C, and missing auxiliary power with its 2 % default.
        /// </summary>
        public static string Nh3Hinweis(KaeltemaschineModel kopf)
        {
            var s = kopf?.Sorption;
            if (s?.Bauart != SorptionsBauart.Nh3Wasser)
            {
                return null;
            }
            var liste = new List<string>();
            // The lowest point is used, or the nominal value when there are no points.
            var kalt = SoleMinPunkte(s) ?? s.Nenn_Kaltwasser_C;
            if (kalt.HasValue && kalt.Value < -10.0)
            {
                liste.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_HINWEIS_NH3_SOLE_UNBELEGT,
                    Zahltext(-10.0), Zahltext(kalt.Value)));
            }
            if (!s.Hilfsstrom_kW.HasValue)
            {
                liste.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_HINWEIS_HILFSSTROM_NH3, Zahltext(2.0)));
            }
            return liste.Count == 0 ? null : string.Join(" ", liste);
        }

        /// <summary>Die Mindest-Antriebstemperatur einer NH3-Maschine im Nennpunkt.</summary>
        public static double? Mindestantrieb(KaeltemaschineModel geraet)
        {
            // Asks the built device for the lowest drive temperature at the nominal cooling-water
            // and chilled-water temperatures; null for other types or when no device can be built.
            var s = geraet?.Sorption;
            if (s?.Bauart != SorptionsBauart.Nh3Wasser
                || s.Nenn_Kuehlwasser_C == null || s.Nenn_Kaltwasser_C == null)
            {
                return null;
            }
            var maschine = Geraet(geraet);
            if (maschine == null)
            {
                return null;
            }
            var t = maschine.MindestantriebC(s.Nenn_Kuehlwasser_C.Value, s.Nenn_Kaltwasser_C.Value);
            // NaN or infinite results are treated as "no value".
            if (double.IsNaN(t) || double.IsInfinity(t))
            {
                return null;
            }
            return t;
        }

        /// <summary>
        /// A hint only when the flow lies strictly below the minimum; direct firing and a missing
        /// flow produce none.
        /// </summary>
        public static string MindestantriebHinweis(KaeltemaschineModel geraet, double? quellVorlaufC)
        {
            if (quellVorlaufC == null || IstDirekt(geraet?.Sorption))
            {
                return null;
            }
            var minimum = Mindestantrieb(geraet);
            if (minimum == null || !(quellVorlaufC.Value < minimum.Value))
            {
                return null;
            }
            var s = geraet.Sorption;
            return string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.SOK_HINWEIS_NH3_MINDESTANTRIEB,
                Zahltext(s.Nenn_Kuehlwasser_C.Value),
                Zahltext(s.Nenn_Kaltwasser_C.Value),
                Zahltext(Math.Round(minimum.Value, 1)),
                Zahltext(quellVorlaufC.Value));
        }

        /// <summary>
        /// Der Mindestantriebshinweis einer NH3-Anlage — extern gegen den gepflegten
        /// Vorlauf, gekoppelt gegen den kältesten Quellvorlauf.
        /// </summary>
        public static string MindestantriebHinweis(SorptionsanlageModel a, KaeltemaschineModel geraet,
            IReadOnlyList<SorptionsAntriebsquelle> quellen)
        {
            // External drives compare the maintained flow. Coupled drives compare the coldest
            // positive source flow, because the weakest source sets the limit.
            if (a == null || geraet?.Sorption?.Bauart != SorptionsBauart.Nh3Wasser
                || string.IsNullOrWhiteSpace(a.Antrieb_Weg))
            {
                return null;
            }
            double? vorlauf;
            if (a.Antrieb_Weg.Trim() == "EXTERN")
            {
                vorlauf = a.Antrieb_Vorlauf_C;
            }
            else
            {
                vorlauf = null;
                // Sources without a positive flow are skipped; with none left the flow stays null
                // and no hint is given.
                foreach (var q in quellen ?? Array.Empty<SorptionsAntriebsquelle>())
                {
                    var quellVorlauf = q == null ? null : QuellVorlauf(q.QuellAnlageId);
                    if (quellVorlauf.HasValue
                        && (!vorlauf.HasValue || quellVorlauf.Value < vorlauf.Value))
                    {
                        vorlauf = quellVorlauf;
                    }
                }
            }
            return MindestantriebHinweis(geraet, vorlauf);
        }

        /// <summary>Der Hinweis zur Kältebindung einer NH3-Anlage.</summary>
        public static string BindungHinweis(SorptionsanlageModel a, KaeltemaschineModel geraet)
        {
            // For NH3 only: blank binding and room binding each get their own hint, and process
            // binding gets none.
            if (a == null || geraet?.Sorption?.Bauart != SorptionsBauart.Nh3Wasser
                || string.IsNullOrWhiteSpace(a.Antrieb_Weg))
            {
                return null;
            }
            var bindung = a.Kaelte_Art_Bindung?.Trim();
            if (string.IsNullOrEmpty(bindung))
            {
                return MyResource.Resource.SOK_HINWEIS_NH3_BINDUNG_LEER;
            }
            if (!string.Equals(bindung, "RAUM", StringComparison.Ordinal))
            {
                return null;
            }
            return MyResource.Resource.SOK_HINWEIS_NH3_BINDUNG_RAUM;
        }

        /// <summary>
        /// Die Soleuntergrenze einer NH3-Maschine — Kaltwasser-Mindestvorlauf (sonst −30 °C),
        /// höchstens 2 K unter dem tiefsten belegten Punkt.
        /// </summary>
        public static double? Nh3Soleuntergrenze(KaeltemaschineModel kopf)
        {
            // Lower brine limit: the maintained minimum (or −30 °C), raised to 2 K below the
            // lowest point. Example: point −12 °C gives max(−30, −14) = −14 °C.
            var s = kopf?.Sorption;
            if (s?.Bauart != SorptionsBauart.Nh3Wasser)
            {
                return null;
            }
            double grenze = kopf.Kaltwasser_Vorlauf_Min ?? -30.0;
            var punkt = SoleMinPunkte(s);
            if (punkt.HasValue)
            {
                grenze = Math.Max(grenze, punkt.Value - 2.0);
            }
            return grenze;
        }

        /// <summary>Die Lesezeilen einer NH3-Maschine für die Maske.</summary>
        public static IReadOnlyList<string> Nh3Lesezeilen(KaeltemaschineModel kopf)
        {
            var s = kopf?.Sorption;
            if (s?.Bauart != SorptionsBauart.Nh3Wasser)
            {
                return Array.Empty<string>();
            }
            var zeilen = new List<string>();
            // .Value does not throw here, because an NH3 record always gets a limit.
            double grenze = Nh3Soleuntergrenze(kopf).Value;
            double? punkt = s.Stuetzstellen == null || s.Stuetzstellen.Count <= 0
                ? null : SoleMinPunkte(s);
            // The point-based text appears only when the lowest point actually raised the limit;
            // otherwise the default text is shown.
            if (punkt.HasValue && grenze > (kopf.Kaltwasser_Vorlauf_Min ?? -30.0))
            {
                zeilen.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_UI_NH3_SOLEGRENZE,
                    Zahltext(grenze), Zahltext(punkt.Value), Zahltext(2.0)));
            }
            else
            {
                zeilen.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_UI_NH3_SOLEGRENZE_VORGABE,
                    Zahltext(grenze), Zahltext(2.0)));
            }
            double? mindest;
            // Any exception from the minimum calculation simply leaves the line out.
            try
            {
                mindest = Mindestantrieb(kopf);
            }
            catch (Exception)
            {
                mindest = null;
            }
            if (mindest.HasValue)
            {
                zeilen.Add(string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SOK_UI_NH3_MINDESTANTRIEB,
                    Zahltext(s.Nenn_Kuehlwasser_C.Value),
                    Zahltext(s.Nenn_Kaltwasser_C.Value),
                    Zahltext(Math.Round(mindest.Value, 1))));
            }
            return zeilen;
        }

        /// <summary>
        /// Die im Projekt geführten Energieträger ohne Strom — die Auswahl des
        /// Antriebsträgers der Sorptionsmaschine.
        /// </summary>
        public static List<KeyValuePair<int, string>> AntriebstraegerDesProjekts(int idProjekt)
        {
            // Energy carriers set up in the project, other than electricity, as the choice of
            // drive carrier; empty for non-positive projects.
            var liste = new List<KeyValuePair<int, string>>();
            if (idProjekt <= 0)
            {
                return liste;
            }
            try
            {
                // SQL drops carriers priced as ELECTRICITY, and the loop also drops those whose
                // category counts as electricity.
                var tab = DataRepository.GetDataTable(
                    "SELECT DISTINCT c.id AS id, c.name AS name "
                    + "FROM energy_project_settings s "
                    + "INNER JOIN energy_carrier c ON c.id = s.\"ID_Energieträger\" "
                    + "WHERE s.ID_Projekt = ? "
                    + "AND COALESCE(c.pricing_model, '') <> 'ELECTRICITY' "
                    + "ORDER BY c.name, c.id",
                    new DbParam("?", idProjekt));
                if (tab == null)
                {
                    return liste;
                }
                foreach (System.Data.DataRow r in tab.Rows)
                {
                    // Ein Stromträger, den erst sein Name (oder seine Kategorie) als Strom ausweist, bleibt draußen.
                    if (r["id"] != DBNull.Value && EnergietraegerRueckfall.Kategorie(Convert.ToInt32(r["id"], CultureInfo.InvariantCulture)) != KostenEmissionRechner.PREISMODELL_STROM)
                    {
                        liste.Add(new KeyValuePair<int, string>(
                            Convert.ToInt32(r["id"], CultureInfo.InvariantCulture),
                            r["name"] == DBNull.Value ? "" : r["name"].ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the console, and the entries collected so far are
                // returned.
                Console.WriteLine("Die Antriebsträger des Projekts ließen sich nicht lesen: " + ex.Message);
            }
            return liste;
        }

        /// <summary>Die prüffähigen Antriebsquellen des Projekts für die Maske.</summary>
        public static IReadOnlyList<SorptionsQuellkandidat> QuellKandidaten(int idProjekt)
        {
            // Source candidates of the three allowed types, ordered by name and then ID.
            var liste = new List<SorptionsQuellkandidat>();
            if (idProjekt <= 0)
            {
                return liste;
            }
            var tabelle = DataRepository.GetDataTable(
                "SELECT ID, ID_Type, Bezeichner FROM Tab_Energieanlagen "
                + "WHERE ID_Projekt = ? AND ID_Type IN (?, ?, ?) ORDER BY Bezeichner, ID",
                new DbParam("?", idProjekt),
                new DbParam("?", QUELLTYPEN[0]),
                new DbParam("?", QUELLTYPEN[1]),
                new DbParam("?", QUELLTYPEN[2]));
            if (tabelle != null)
            {
                foreach (System.Data.DataRow z in tabelle.Rows)
                {
                    liste.Add(new SorptionsQuellkandidat(
                        KaeltemaschineStammCtrl.Ganz(z["ID"]),
                        KaeltemaschineStammCtrl.Ganz(z["ID_Type"]),
                        KaeltemaschineStammCtrl.Text(z["Bezeichner"]) ?? ""));
                }
            }
            return liste;
        }

        /// <summary>
        /// Die Sorptionsanlagen des Projekts mit Satz, je mit dem Kennzeichen
        /// "wärmegeführt".
        /// </summary>
        public static IReadOnlyList<Sorptionszielanlage> SorptionsanlagenDesProjekts(int idProjekt)
        {
            // Installations whose chiller has a project sorption record, each with its heat-led
            // flag.
            var liste = new List<Sorptionszielanlage>();
            if (idProjekt <= 0 || !SchemaVorhanden())
            {
                return liste;
            }
            foreach (var k in KaeltemaschineAnlageCtrl.ListeStill(idProjekt))
            {
                if (k?.IdKaeltemaschine != null
                    && Laden(k.IdKaeltemaschine.Value, false) != null)
                {
                    var waermegefuehrt = string.Equals(AnlageLaden(k.AnlagenId)?.Antrieb_Fuehrung?.Trim(),
                        "WAERME", StringComparison.Ordinal);
                    liste.Add(new Sorptionszielanlage(k.AnlagenId, k.Bezeichner ?? "", waermegefuehrt));
                }
            }
            return liste;
        }

        /// <summary>
        /// Die Antriebszeilen einer Quelle vor dem Schreiben prüfen: Ziel ist eine
        /// Sorptionsanlage des Projekts, jedes Ziel nur einmal, kein Kessel an einem
        /// wärmegeführten Ziel.
        /// </summary>
        public static string SenkenzeilenPruefen(int idProjekt, int quellAnlageId,
            int quellTyp, IEnumerable<Z_AnlageSenkeModel> zeilen)
        {
            // Checks a source's drive rows before they are written: allowed source type, each
            // target a distinct sorption installation of the project other than the source itself,
            // and no boiler at a target with ziel.Mitnahme set.
            var antrieb = (zeilen ?? Enumerable.Empty<Z_AnlageSenkeModel>())
                .Where(z => z != null && z.Ziel == "Sorptionsantrieb").ToList();
            // Without drive rows there is nothing to check.
            if (antrieb.Count == 0)
            {
                return null;
            }
            var quell = QuelltypPruefen(quellTyp);
            if (quell != null)
            {
                return quell;
            }
            var ziele = SorptionsanlagenDesProjekts(idProjekt);
            var doppelt = new HashSet<int>();
            foreach (var z in antrieb)
            {
                var ziel = ziele.FirstOrDefault(x => x.AnlagenId == z.ID_Zielanlage);
                // An unknown target or the source itself is refused.
                if (ziel == null || z.ID_Zielanlage == quellAnlageId)
                {
                    return MyResource.Resource.SOK_MSG_ZIEL_KEINE_SORPTION;
                }
                // A second row for the same target is refused by name; a missing target id counts
                // as 0.
                if (!doppelt.Add(z.ID_Zielanlage.GetValueOrDefault()))
                {
                    return string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.SOK_MSG_ZIEL_DOPPELT, ziel.Name);
                }
                if (quellTyp == 10 && ziel.Mitnahme)
                {
                    return MyResource.Resource.SOK_MSG_FUEHRUNG_WAERME_KESSEL;
                }
            }
            return null;
        }

        /// <summary>
        /// Der Kesselhinweis für die Senkenzeilen einer Quelle.
        /// </summary>
        public static string KesselHinweisSenken(int quellTyp, string quellName,
            IEnumerable<Z_AnlageSenkeModel> zeilen)
        {
            // A hint only for a boiler source with at least one drive row.
            if (quellTyp != 10
                || !(zeilen ?? Enumerable.Empty<Z_AnlageSenkeModel>())
                    .Any(z => z != null && z.Ziel == "Sorptionsantrieb"))
            {
                return null;
            }
            return string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.SOK_HINWEIS_ANTRIEB_KESSEL, quellName ?? "");
        }

        /// <summary>
        /// Die Rückfallanzeige zum Typkennfeld — nur lesen, nie schreiben.
        /// </summary>
        public static string RueckfallText(KaeltemaschineModel kopf)
        {
            // Exceptions from the lookup give no text rather than an error.
            SorptionsTypkennfeld feld;
            try
            {
                feld = Rueckfall(kopf);
            }
            catch
            {
                feld = null;
            }
            // Shows the type map's name and its reference power with at most one decimal.
            return feld == null ? null : string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.SOK_UI_RUECKFALL, feld.Bezeichner,
                feld.QuellNennKw.ToString("0.#", CultureInfo.CurrentCulture));
        }
        #endregion
    }
}
