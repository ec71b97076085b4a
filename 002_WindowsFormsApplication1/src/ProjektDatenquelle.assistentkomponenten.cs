using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Strom;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Seiten.Assistent;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Seiten des Projektassistenten nach dem Gebäude, soweit der Kern ihre Daten
    /// trägt: die Komponentenauswahl (Seite 0) aus den Energieanlagen des Projekts
    /// (<see cref="KomponentenUebernahmeCtrl"/>, <see cref="WizardCtrl"/>), die Wärmepumpen
    /// (Seite 7) aus <c>Tab_WP</c> mit dem Stamm <see cref="WPStammCtrl"/>, die Bedarfe Prozesswärme
    /// (Seite 4) und Stromlastprofil (Seite 5) aus ihren Zuordnungen (<see cref="BedarfStammCtrl"/>,
    /// <see cref="ProzesswaermeStammCtrl"/>) und der Stromlastgang (Seite 6) aus den Stromganglinien
    /// des Projekts mit dem Stamm <see cref="StromganglinieStammCtrl"/>, die Puffer mit ihren Ladern
    /// (Seite 13) aus einem Lauf von <see cref="AssistentCtrl"/>. Eine Komponente, die auf Seite 0
    /// abgeschaltet ist, hat keine aktive Seite; ihre Anlagen gehen beim Speichern.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Seite des Stromlastgangs (Stromganglinien des Projekts) im Assistenten.</summary>
        private const int ASSISTENT_STROMLASTGANG = 6;

        /// <summary>Die Seite der Wärmepumpen im Assistenten.</summary>
        private const int ASSISTENT_WAERMEPUMPE = 7;

        /// <summary>Die Seite der Solarthermie im Assistenten.</summary>
        private const int ASSISTENT_SOLARTHERMIE = 8;

        /// <summary>Die Seite der Photovoltaik im Assistenten.</summary>
        private const int ASSISTENT_PHOTOVOLTAIK = 9;

        /// <summary>Die Seite der Stromspeicher im Assistenten.</summary>
        private const int ASSISTENT_STROMSPEICHER = 10;

        /// <summary>Die Seite der BHKW im Assistenten.</summary>
        private const int ASSISTENT_BHKW = 12;

        /// <summary>Die Seite der Pufferspeicher und ihrer Lader im Assistenten.</summary>
        private const int ASSISTENT_PUFFER = 13;

        /// <summary>Die Bedarfsseiten des Assistenten (Prozesswärme, Stromlastprofil) mit ihrer Bedarfsart.</summary>
        private static readonly (int Seite, BedarfsArt Art)[] BEDARFSSEITEN =
        {
            (4, BedarfsArt.Prozesswaerme),
            (5, BedarfsArt.Stromverbraucher),
        };

        /// <summary>Die Gewerke der Komponentenauswahl (Namen des Leseplans) mit ihrer Seite im Assistenten.</summary>
        private static readonly (string Gewerk, int Seite)[] KOMPONENTEN =
        {
            ("Wärmepumpe", ASSISTENT_WAERMEPUMPE),
            ("Solarthermie", ASSISTENT_SOLARTHERMIE),
            ("Photovoltaik", ASSISTENT_PHOTOVOLTAIK),
            ("Stromspeicher", ASSISTENT_STROMSPEICHER),
            ("Spitzenkessel", ASSISTENT_HEIZKESSEL),
            ("BHKW", ASSISTENT_BHKW),
            ("Pufferspeicher", ASSISTENT_PUFFER),
            ("Kältemaschine", KomponentenZeile.OHNE_SEITE),
        };

        /// <summary>Die Anlagen (Id, Bezeichner) des Gewerks im Projekt, nach Id.</summary>
        private static List<(int Id, string Bezeichner)> Anlagen(int idProjekt, string gewerk)
        {
            var anlagen = new List<(int, string)>();
            KomponentenUebernahmeCtrl.Plan plan = KomponentenUebernahmeCtrl.Leseplan(gewerk);
            if (idProjekt <= 0 || plan == null || !DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return anlagen;
            var werte = new List<DbParam> { new DbParam("?", idProjekt) };
            werte.AddRange(plan.AnlagenTypen.Select(t => new DbParam("?", t)));
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" IN ("
                         + string.Join(", ", plan.AnlagenTypen.Select(_ => "?")) + ") ORDER BY \"ID\"", werte.ToArray()).Rows)
                anlagen.Add((Ganz(r[0]), Text(r[1])));
            return anlagen;
        }

        /// <summary>
        /// Nimmt die Anlage aus dem Projekt (<see cref="WizardCtrl.Del_Projekt_ID_Waermeerzeuger"/>);
        /// eine Wärmepumpenkopie in <c>Tab_WP</c>, auf die danach keine Anlage mehr zeigt, geht mit,
        /// ebenso der Puffer einer Pufferanlage mit den Senkenzeilen seiner Lader (<see cref="PufferEntfernen"/>).
        /// </summary>
        private static bool AnlageEntfernen(int idProjekt, int idAnlage)
        {
            int idWp = Ganz(DataRepository.ExecuteScalar("SELECT \"ID_WP\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idProjekt)));
            int idPuffer = Ganz(DataRepository.ExecuteScalar("SELECT \"ID_PUFFER\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ? AND \"ID_Type\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher)));
            if (!new WizardCtrl().Del_Projekt_ID_Waermeerzeuger(idProjekt, idAnlage)) return false;
            // Nach der Id, nicht nach dem Bezeichner: eine zweite Anlage desselben Geräts behält ihre Kopie.
            if (idWp > 0) WaermepumpenkopieOhneAnlageLoeschen(idProjekt, idWp);
            if (idPuffer > 0) PufferEntfernen(idProjekt, new ErzeugerZeile { GeraetId = idPuffer });
            return true;
        }

        /// <summary>
        /// Löscht die Projektkopie <paramref name="idKopie"/> in <paramref name="tabelle"/>, wenn keine Anlage des
        /// Projekts mehr über die Spalte <paramref name="verweis"/> von <c>Tab_Energieanlagen</c> auf sie zeigt.
        /// </summary>
        private static void KopieOhneAnlageLoeschen(int idProjekt, string tabelle, string verweis, int idKopie) =>
            DataRepository.ExecuteNonQuery("DELETE FROM \"" + tabelle + "\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ? AND NOT EXISTS "
                + "(SELECT 1 FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"" + verweis + "\" = ?)",
                new DbParam("?", idKopie), new DbParam("?", idProjekt), new DbParam("?", idProjekt), new DbParam("?", idKopie));

        /// <summary>Ein Wert auf eine ganze Zahl gerundet (Temperaturen, Leistungen); <c>null</c> ohne Wert.</summary>
        private static int? Gerundet(object w) => w == null || w is DBNull
            ? null : (int)Math.Round(Convert.ToDouble(w, System.Globalization.CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero);

        /// <summary>
        /// Die Wärmepumpenseite: die Wärmepumpen-Anlagen des Projekts mit ihrem Gerät, der Stamm als
        /// Katalog, das Anlegen einer Projektkopie aus dem Stamm, ihr Eintrag als Anlage und das
        /// Entfernen; <c>null</c> ohne gespeichertes Projekt oder ohne <c>Tab_WP</c>.
        /// </summary>
        private static IReadOnlyDictionary<string, object> WaermepumpenSeiteGaben(int idProjekt, List<WaermepumpeAnlageDaten>? zeilen = null)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(WPCtrl.TABLE)) return null!;
            return new Dictionary<string, object>
            {
                [nameof(WaermepumpenDialog.Wizard)] = true,
                [nameof(WaermepumpenDialog.Zeilen)] = zeilen ?? Waermepumpenzeilen(idProjekt),
                [nameof(WaermepumpenDialog.Katalog)] = (Func<IReadOnlyList<Katalogfilterzeile>>)WaermepumpenKatalog,
                [nameof(WaermepumpenDialog.Katalogprofil)] = Katalogfilterprofil.Finde(Anlagenart.Waermepumpe, s => MyResource.Resource.ResourceManager.GetString(s) ?? s),
                [nameof(WaermepumpenDialog.Anlegen)] = (Func<string, WaermepumpeAnlageDaten?>)(name =>
                {
                    int idStamm = Ganz(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                        new DbParam("?", name ?? "")));
                    // Jede Anlage bekommt ihre eigene Kopie, auch dasselbe Gerät ein zweites Mal.
                    int idWp = new WPCtrl().CopyFromStamm(idStamm, idProjekt, true);
                    if (idWp <= 0) throw new InvalidOperationException(MyResource.Resource.KMA_MSG_WP_FEHLER);
                    return Waermepumpenzeilen(idProjekt, idWp).FirstOrDefault();
                }),
                [nameof(WaermepumpenDialog.Uebernehmen)] = (Action<WaermepumpeAnlageDaten>)(z =>
                {
                    var anlage = new WErzeugerModel
                    {
                        ID_Type = (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe, Bezeichner = z.Bezeichner, ID_WP = z.IdWp, ID_Carrier = z.CarrierId,
                    };
                    if (!new WizardCtrl().Add_WP_Waermeerzeuger(idProjekt, new List<WErzeugerModel> { anlage }))
                        throw new InvalidOperationException(MyResource.Resource.KMA_MSG_WP_FEHLER);
                }),
                [nameof(WaermepumpenDialog.Entfernen)] = (Action<WaermepumpeAnlageDaten>)(z =>
                {
                    foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_WP\" = ?",
                                 new DbParam("?", idProjekt), new DbParam("?", z.IdWp)).Rows)
                        AnlageEntfernen(idProjekt, Ganz(r[0]));
                }),
            };
        }

        /// <summary>
        /// Der Wärmepumpenkatalog (<c>Tab_WP_STAMM</c>) als Filterzeilen mit Firma, Typ und Nennleistung,
        /// Firma und Nennleistung auch unter den Spalten des Profils (Hersteller, Heizleistung).
        /// </summary>
        private static IReadOnlyList<Katalogfilterzeile> WaermepumpenKatalog()
        {
            var stamm = new WPStammCtrl();
            stamm.ReadAll("");
            // Die Seite wählt über den Bezeichner (wie der Stammdialog).
            return stamm.items.Select(m => new Katalogfilterzeile(m.ID, m.Bezeichner) { Schluessel = m.Bezeichner }
                .MitText("FIRMA", m.Firma).MitText("TYP", m.Typ).MitZahl("NENNLEISTUNG", m.Nennleistung, 1)
                .MitText("HERSTELLER", m.Firma).MitZahl("HEIZLEISTUNG", m.Nennleistung, 1)).ToList();
        }

        /// <summary>
        /// Die Wärmepumpen des Projekts: eine Zeile je Anlage des Typs Wärmepumpe mit den Werten ihrer
        /// Projektkopie (mit ihrem Kältemittel, ihrem Höchstvorlauf, Mindestleistung und Cd und der Wahl aus dem Kältemittelkatalog) und Sperrfenstern und Zeitprogramm der Anlage; mit <paramref name="nurKopie"/> statt dessen die noch nicht eingetragene Kopie.
        /// </summary>
        private static List<WaermepumpeAnlageDaten> Waermepumpenzeilen(int idProjekt, int nurKopie = 0)
        {
            const string FELDER = "w.\"ID\", w.\"Bezeichner\", w.\"Firma\", w.\"Typ\", w.\"Regelung\", w.\"Aufstellung\", w.\"Beschreibung\", w.\"Baujahr\", w.\"Nennleistung\", w.\"Kuehlleistung\"";
            DataTable t = nurKopie > 0
                ? DataRepository.GetDataTable("SELECT " + FELDER + ", NULL, NULL, NULL, NULL, w.\"Heizstab\", NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, w.\"Kaeltemittel\", NULL AS \"ID_Anlage\", w.\"Mindestleistung_kW\", w.\"Taktverlustfaktor_Cd\" FROM \"Tab_WP\" w WHERE w.\"ID\" = ? AND w.\"ID_Projekt\" = ?",
                    new DbParam("?", nurKopie), new DbParam("?", idProjekt))
                : DataRepository.GetDataTable("SELECT " + FELDER + ", a.\"Bezeichner\", a.\"ID_Carrier\", a.\"Vorlauf\", a.\"Ruecklauf\", w.\"Heizstab\", a.\"Heizstab\", "
                    + "a.\"Sperrung\", a.\"Sperrzeit_von\", a.\"Sperrzeit_bis\", " + BIVALENZ_SPALTEN + ", w.\"Kaeltemittel\", a.\"ID\" AS \"ID_Anlage\", w.\"Mindestleistung_kW\", w.\"Taktverlustfaktor_Cd\" FROM \"Tab_Energieanlagen\" a "
                    + "JOIN \"Tab_WP\" w ON w.\"ID\" = a.\"ID_WP\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ? ORDER BY a.\"ID\"",
                    new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe));
            var zeilen = new List<WaermepumpeAnlageDaten>();
            List<KaeltemittelEintrag> kaeltemittelliste = Kaeltemittelwahl();
            foreach (DataRow r in t.Rows)
                zeilen.Add(new WaermepumpeAnlageDaten
                {
                    IdWp = Ganz(r[0]),
                    Bezeichner = Text(r[1]).Length > 0 ? Text(r[1]) : Text(r[10]),
                    Firma = Text(r[2]),
                    Typ = Text(r[3]),
                    Regelung = Text(r[4]),
                    Aufstellung = Text(r[5]),
                    Beschreibung = Text(r[6]),
                    Baujahr = r[7] is DBNull ? null : Ganz(r[7]),
                    Nennleistung = Gerundet(r[8]),
                    Kuehlleistung = r[9] is DBNull ? null : Convert.ToDouble(r[9], System.Globalization.CultureInfo.InvariantCulture),
                    Mehrleiter = WaermepumpeMehrleiterWerte.Lesen(Ganz(r[0])),
                    CarrierId = Ganz(r[11]),
                    Vorlauf = Gerundet(r[12]),
                    Ruecklauf = Gerundet(r[13]),
                    HeizstabLeistung = Gerundet(r[14]),
                    Heizstab = r[15] is DBNull || Ganz(r[15]) != 0,
                    Sperrung = !(r[16] is DBNull) && Ganz(r[16]) != 0,
                    SperrzeitVon = r[17] is DBNull ? null : Ganz(r[17]),
                    SperrzeitBis = r[18] is DBNull ? null : Ganz(r[18]),
                    // Das Kältemittel der Kopie mit der Wahl aus seinem Katalog, wie beim Satz (WaermepumpenSatz).
                    Kaeltemittel = Text(r[24]).Length > 0 ? Text(r[24]) : null,
                    // Mindestleistung und Cd der Kopie, wie sie der Lauf nimmt (TaktEinrichten).
                    MindestleistungKw = Zahl(r["Mindestleistung_kW"]),
                    TaktverlustfaktorCd = Zahl(r["Taktverlustfaktor_Cd"]),
                    Kaeltemittelliste = kaeltemittelliste,
                    // Das Urteil der Kältemittel-Zulässigkeit über die Anlage der Kopie, mit dem gewählten Kältemittel.
                    ZulaessigkeitRechnen = kaeltemittel => KaeltemittelZulaessigkeitszeile.Anlage(idProjekt, WaermepumpenAnlage(idProjekt, Ganz(r[0])), true, kaeltemittel!),
                });
            for (int i = 0; i < zeilen.Count; i++)
            {
                BivalenzSetzen(zeilen[i], t.Rows[i], 19);
                zeilen[i].Sperrfenster = SperrfensterZeilen(Ganz(t.Rows[i]["ID_Anlage"]), zeilen[i].Sperrung);
                zeilen[i].Zeitprogramm = ZeitprogrammLesen(Ganz(t.Rows[i]["ID_Anlage"]));
                zeilen[i].VorlaufMax = WaermepumpeVorlaufMaxWerte.Lesen(WPCtrl.TABLE, zeilen[i].IdWp);
            }
            return zeilen;
        }

        /// <summary>
        /// Die Bedarfe der Art im Projekt: eine Zeile je Zuordnung (<see cref="BedarfStammCtrl.ProjektTabellen"/>)
        /// mit Summe, Kalender und dem Namen ihrer Projektkopie, die Prozesswärme mit deren Temperaturen, die Kälte mit ihrer Kälteart.
        /// </summary>
        private static List<BedarfsProfilZeile> Bedarfszeilen(BedarfsArt art, int idProjekt, int nurZuordnung = 0)
        {
            var (kopie, _, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(art);
            var zeilen = new List<BedarfsProfilZeile>();
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(zuordnung) || !DataRepository.TabelleVorhanden(kopie)) return zeilen;
            var werte = new List<DbParam> { new DbParam("?", idProjekt) };
            if (nurZuordnung > 0) werte.Add(new DbParam("?", nurZuordnung));
            foreach (DataRow r in DataRepository.GetDataTable("SELECT z.\"ID\", z.\"" + bezug + "\", z.\"Summe\", z.\"ID_Betriebskalender\", k.\"Bezeichner\" FROM \""
                         + zuordnung + "\" z LEFT JOIN \"" + kopie + "\" k ON k.\"ID\" = z.\"" + bezug + "\" WHERE z.\"ID_Projekt\" = ?"
                         + (nurZuordnung > 0 ? " AND z.\"ID\" = ?" : "") + " ORDER BY z.\"ID\"", werte.ToArray()).Rows)
            {
                var z = new BedarfsProfilZeile
                {
                    IdZ = Ganz(r[0]),
                    IdStamm = Ganz(r[1]),
                    Summe = r[2] is DBNull ? 0 : Convert.ToDouble(r[2], System.Globalization.CultureInfo.InvariantCulture),
                    KalenderId = r[3] is DBNull ? null : Ganz(r[3]),
                    Name = Text(r[4]),
                };
                if (art == BedarfsArt.Prozesswaerme) (z.Vorlauf, z.Ruecklauf) = ProzesswaermeStammCtrl.ProjektTemperaturpaar(z.IdStamm);
                zeilen.Add(z);
            }
            if (art == BedarfsArt.Kaelte) { KaeltedeckungLesen(idProjekt, zeilen); KaelteartLesen(idProjekt, zeilen); KaelteprofilLesen(zeilen); }
            return zeilen;
        }

        /// <summary>
        /// Die Seite eines Bedarfs: die Zuordnungen des Projekts, der Katalog der Art, bei der
        /// Prozesswärme das Aufnehmen aus dem Katalog (Projektkopie und Zuordnung mit der Summe ihrer Monatswerte) und das
        /// Speichern der Liste; <c>null</c> ohne gespeichertes Projekt.
        /// </summary>
        private static IReadOnlyDictionary<string, object> BedarfsseiteGaben(BedarfsArt art, int idProjekt, List<BedarfsProfilZeile> zeilen, Action geaendert)
        {
            if (idProjekt <= 0) return null!;
            var gaben = new Dictionary<string, object>
            {
                [nameof(BedarfsProfileDialog.Art)] = art,
                [nameof(BedarfsProfileDialog.Wizard)] = true,
                [nameof(BedarfsProfileDialog.Zeilen)] = zeilen,
                [nameof(BedarfsProfileDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                {
                    string stamm = BedarfStammCtrl.KopfTabelle(art);
                    if (!DataRepository.TabelleVorhanden(stamm)) return new List<Katalogfilterzeile>();
                    return DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"" + stamm + "\" ORDER BY \"Bezeichner\", \"ID\"").Rows
                        .Cast<DataRow>().Select(r => new Katalogfilterzeile(Ganz(r[0]), Text(r[1])) { Schluessel = Text(r[1]) }.MitText("BEZEICHNER", Text(r[1]))).ToList();
                }),
                [nameof(BedarfsProfileDialog.Speichern)] = (Func<string>)(() => BedarfeSchreiben(art, idProjekt, zeilen)),
                [nameof(BedarfsProfileDialog.Geaendert)] = geaendert,
                [nameof(BedarfsProfileDialog.CsvSpeichern)] = (Func<Zeichnung.Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
            };
            if (art == BedarfsArt.Prozesswaerme)
                gaben[nameof(BedarfsProfileDialog.Aufnehmen)] = (Func<string, BedarfsProfilZeile>)(name =>
                {
                    int idKopie = ProzesswaermeStammCtrl.CopyFromStamm(name, idProjekt);
                    if (idKopie <= 0) throw new InvalidOperationException(name);
                    using DbVorgang v = DataRepository.Vorgang();
                    int id = v.EinfuegenUndId("INSERT INTO \"Z_Projekt_Prozesswaerme\" (\"ID_Projekt\", \"ID_Prozesswaerme\", \"Summe\") VALUES (?, ?, ?)",
                        new DbParam("?", idProjekt), new DbParam("?", idKopie), new DbParam("?", Bedarfsprofilkopie.Monate(Bedarfsprofilkopie.Prozesswaerme, idKopie)?.Sum() ?? 0d));
                    v.Commit();
                    return Bedarfszeilen(art, idProjekt, id).First();
                });
            if (art == BedarfsArt.Brauchwasser) ZapfprofilGabenSetzen(gaben, idProjekt);
            if (art == BedarfsArt.Kaelte) { KaeltedeckungTraegerGaben(idProjekt, gaben); KaelteartGaben(idProjekt, gaben); }
            BedarfsseiteErgaenzen(art, idProjekt, gaben);
            BedarfssimulationGaben(art, idProjekt, zeilen, gaben);
            GebaeudeferienGaben(art, idProjekt, zeilen, gaben);
            return gaben;
        }

        /// <summary>
        /// Schreibt die Liste der Seite: Zuordnungen, die nicht mehr in der Liste stehen, gehen (ihre
        /// Projektkopie mit, wenn keine andere Zuordnung sie nutzt); die übrigen bekommen Summe und
        /// Kalender, die Prozesswärme ihre geänderten Temperaturen, die Kälte ihre Kälteart und ihr eigenes Profil. Leer bei Erfolg.
        /// </summary>
        private static string BedarfeSchreiben(BedarfsArt art, int idProjekt, List<BedarfsProfilZeile> zeilen)
        {
            var (_, _, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(art);
            var bleiben = new HashSet<int>(zeilen.Select(z => z.IdZ));
            var alt = Bedarfszeilen(art, idProjekt);
            using (DbVorgang v = DataRepository.Vorgang())
            {
                foreach (BedarfsProfilZeile z in alt.Where(a => !bleiben.Contains(a.IdZ)))
                {
                    v.Ausfuehren("DELETE FROM \"" + zuordnung + "\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", z.IdZ), new DbParam("?", idProjekt));
                    if (Ganz(v.Skalar("SELECT COUNT(*) FROM \"" + zuordnung + "\" WHERE \"" + bezug + "\" = ? AND \"ID_Projekt\" = ?",
                            new DbParam("?", z.IdStamm), new DbParam("?", idProjekt))) == 0)
                        BedarfStammCtrl.KopieLoeschen(v, art, z.IdStamm, idProjekt);
                }
                foreach (BedarfsProfilZeile z in zeilen)
                    v.Ausfuehren("UPDATE \"" + zuordnung + "\" SET \"Summe\" = ?, \"ID_Betriebskalender\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", z.Summe), new DbParam("?", (object?)z.KalenderId ?? DBNull.Value), new DbParam("?", z.IdZ), new DbParam("?", idProjekt));
                v.Commit();
            }
            foreach (BedarfsProfilZeile z in zeilen.Where(z => art == BedarfsArt.Prozesswaerme && z.TemperaturGeaendert))
                if (ProzesswaermeStammCtrl.ProjektTemperaturSetzen(z.IdStamm, z.Vorlauf, z.Ruecklauf)) z.TemperaturGeaendert = false;
            BedarfsinhalteSchreiben(art, zeilen);
            if (art == BedarfsArt.Kaelte) { KaeltedeckungSchreiben(idProjekt, zeilen); KaelteartSchreiben(idProjekt, zeilen); KaelteprofilSchreiben(idProjekt, zeilen); }
            return "";
        }

        /// <summary>Die Stromganglinien des Projekts (<c>Tab_Stromganglinie</c>) nach Id; die Id ist der Schlüssel der Zeile.</summary>
        private static List<GanglinienProjektZeile> Stromganglinienzeilen(int idProjekt)
        {
            var zeilen = new List<GanglinienProjektZeile>();
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Stromganglinie")) return zeilen;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Stromganglinie\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                         new DbParam("?", idProjekt)).Rows)
                zeilen.Add(new GanglinienProjektZeile(Ganz(r[0]), Ganz(r[0]), Text(r[1])));
            return zeilen;
        }

        /// <summary>
        /// Die Seite des Stromlastgangs: die Ganglinien des Projekts und der Stamm als Katalog, zur gewählten
        /// Ganglinie Kennzahlen und Bild (<see cref="Stromganglinienansicht"/>; eine noch nicht gespeicherte
        /// Projektzeile ist die gleichnamige Stammganglinie), Einlesen und Verwaltung wie in der Administration.
        /// </summary>
        private static IReadOnlyDictionary<string, object> StromlastgangGaben(List<GanglinienProjektZeile> zeilen, Action geaendert, int idProjekt)
        {
            Dictionary<string, object> verwaltung = new ProjektDatenquelle().StromganglinieAdminGaben()!.ToDictionary(g => g.Key, g => g.Value!);
            return new Dictionary<string, object>
            {
                [nameof(StromganglinieDialog.Wizard)] = true,
                [nameof(StromganglinieDialog.Zeilen)] = zeilen,
                [nameof(StromganglinieDialog.Katalogzeilen)] = (Func<Task<IReadOnlyList<Katalogfilterzeile>>>)(() => Task.FromResult(Stromganglinienkatalog())),
                [nameof(StromganglinieDialog.Katalogprofil)] = Stromganglinienprofil(),
                [nameof(StromganglinieDialog.Geaendert)] = geaendert,
                [nameof(StromganglinieDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Stromganglinie, idProjekt),
                [nameof(StromganglinieDialog.Kennzahlen)] = (Func<EPOS.UI.Bausteine.GanglinienWahl, Task<EPOS.UI.Bausteine.GanglinienKennzahlen>>)(w =>
                    Task.FromResult(Stromganglinienansicht(w.Bezeichner, w.AusKatalog ? 0 : w.GanglinieId).Kennzahlen!)),
                [nameof(StromganglinieDialog.Bildauftrag)] = (Func<EPOS.UI.Bausteine.GanglinienWahl, bool, Zeichnung.Zeichenmodell>)((w, sortiert) =>
                    Stromganglinienansicht(w.Bezeichner, w.AusKatalog ? 0 : w.GanglinieId, sortiert).Modell!),
                [nameof(StromganglinieDialog.DateiWaehlen)] = verwaltung[nameof(StromganglinieAdminDialog.DateiWaehlen)],
                [nameof(StromganglinieDialog.Einlesen)] = verwaltung[nameof(StromganglinieAdminDialog.Einlesen)],
                [nameof(StromganglinieDialog.Vorschau)] = verwaltung[nameof(StromganglinieAdminDialog.Vorschau)],
                [nameof(StromganglinieDialog.Verwaltung)] = verwaltung,
            };
        }

        /// <summary>
        /// Schreibt die Liste des Stromlastgangs: Ganglinien des Projekts, die nicht mehr in der Liste
        /// stehen, gehen mit ihren Werten; eine neue Zeile (Ganglinie 0) wird als Kopie der
        /// gleichnamigen Stammganglinie mit ihren Werten angelegt und trägt danach deren Id.
        /// </summary>
        private static void StromganglinienSchreiben(int idProjekt, List<GanglinienProjektZeile> zeilen)
        {
            var bleiben = new HashSet<int>(zeilen.Select(z => z.GanglinieId));
            using DbVorgang v = DataRepository.Vorgang();
            foreach (GanglinienProjektZeile alt in Stromganglinienzeilen(idProjekt).Where(a => !bleiben.Contains(a.GanglinieId)))
            {
                v.Ausfuehren("DELETE FROM \"Tab_StromganglinieDaten\" WHERE \"ID_Ganglinie\" = ?", new DbParam("?", alt.GanglinieId));
                v.Ausfuehren("DELETE FROM \"Tab_Stromganglinie\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", alt.GanglinieId), new DbParam("?", idProjekt));
            }
            for (int i = 0; i < zeilen.Count; i++)
            {
                if (zeilen[i].GanglinieId > 0) continue;
                int idStamm = StromganglinieStammCtrl.STAMM.StammId(zeilen[i].Bezeichner);
                if (idStamm <= 0) continue;
                int id = v.EinfuegenUndId("INSERT INTO \"Tab_Stromganglinie\" (\"ID_Projekt\", \"Bezeichner\", \"Zeitinterval\") "
                    + "SELECT ?, \"Bezeichner\", \"Zeitinterval\" FROM \"Tab_Stromganglinie_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idProjekt), new DbParam("?", idStamm));
                v.Ausfuehren("INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") "
                    + "SELECT ?, \"Stunde\", \"Wert\" FROM \"Tab_StromganglinieDaten_STAMM\" WHERE \"ID_Ganglinie\" = ? ORDER BY \"Stunde\"",
                    new DbParam("?", id), new DbParam("?", idStamm));
                zeilen[i] = zeilen[i] with { GanglinieId = id };
            }
            v.Commit();
        }

        /// <summary>
        /// Die Energieerzeuger des Projekts (<c>Tab_Energieanlagen</c>) in ihrer Reihenfolge; ohne
        /// eigenen Bezeichner tragen sie den ihrer Wärmepumpe oder ihres Puffers.
        /// </summary>
        private static List<WErzeugerModel> Erzeugerliste(int idProjekt)
        {
            var liste = new List<WErzeugerModel>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT a.\"ID\", a.\"ID_Type\", COALESCE(NULLIF(a.\"Bezeichner\", ''), w.\"Bezeichner\", p.\"Bezeichner\"), "
                         + "a.\"ID_WP\", a.\"ID_PUFFER\", a.\"ID_Carrier\", a.\"WQ_Typ\", a.\"WQ_ID_Puffer\" FROM \"Tab_Energieanlagen\" a "
                         + "LEFT JOIN \"Tab_WP\" w ON w.\"ID\" = a.\"ID_WP\" LEFT JOIN \"Tab_Pufferspeicher\" p ON p.\"ID\" = a.\"ID_PUFFER\" "
                         + "WHERE a.\"ID_Projekt\" = ? ORDER BY a.\"ID\"", new DbParam("?", idProjekt)).Rows)
                liste.Add(new WErzeugerModel
                {
                    ID = Ganz(r[0]), ID_Projekt = idProjekt, ID_Type = Ganz(r[1]), Bezeichner = Text(r[2]), ID_WP = Ganz(r[3]),
                    ID_PUFFER = Ganz(r[4]), ID_Carrier = Ganz(r[5]), WQ_Typ = Text(r[6]), WQ_ID_Puffer = Ganz(r[7]),
                });
            return liste;
        }

        /// <summary>
        /// Die Pufferwege eines Assistentenlaufs (<see cref="AssistentCtrl"/>): die Puffer des Laufs,
        /// als Lader die Erzeuger, die sie nach ihrem Kanal-Set laden können, die Kanäle des Sets,
        /// Verbinden nach der Prüfung von <see cref="AssistentPufferzuordnung.Pruefen"/> und Trennen.
        /// Puffer, die die Pufferverwaltung der Seite (oder <see cref="AssistentPufferwege.PufferAnlegen"/>
        /// aus dem Katalog) ins Projekt nimmt, kommen über <see cref="AssistentPufferwege.PufferZu"/>
        /// in den Lauf und sind bis zum Speichern neu: sie bekommen ihre Verwendung (<see cref="PUFFERVERWENDUNGEN"/>).
        /// Ein entfernter Puffer verlässt den Lauf mit seiner Wahl; lädt ihn noch ein Erzeuger, fragt die Seite
        /// vorher mit WIZP_ENTFERNEN_HINWEIS. Der Senkentext eines Erzeugers nennt seinen Pufferweg (WIZP_SENKE_PUFFER).
        /// Neue Erzeuger sind die des Projekts, die seit <see cref="AssistentPufferwege.StandMerken"/> hinzukamen.
        /// </summary>
        private static AssistentPufferwege Pufferwege(AssistentCtrl lauf, int idProjekt, HashSet<int> gemerkt) => new AssistentPufferwege
        {
            Puffer = () => lauf.Erzeuger.Where(e => e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher).ToList(),
            Lader = p => lauf.Erzeuger.Where(e => e.ID_Type != (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher
                && (AssistentPufferzuordnung.KlassenSet(lauf, p).Kaelte ? AssistentPufferzuordnung.IstKaeltespeicherLader(lauf, e) : AssistentPufferzuordnung.IstWaermeerzeuger(e))).ToList(),
            Kanaele = p => AssistentPufferzuordnung.Ziele(AssistentPufferzuordnung.KlassenSet(lauf, p)).Select(Kanalanzeige).ToList(),
            Verwendungen = Pufferverwendungen(),
            Verwendung = p => AssistentPufferzuordnung.Vorbelegung(AssistentPufferzuordnung.KlassenSet(lauf, p)) ?? "",
            VerwendungSetzen = (p, ziel) => PufferVerwendungSetzen(lauf, p, ziel),
            Ziel = (e, p) => lauf.Pufferwahl.FirstOrDefault(w => ReferenceEquals(w.Erzeuger, e) && ReferenceEquals(w.Puffer, p))?.Ziel,
            Verbinden = (e, p, ziel) =>
            {
                ziel ??= AssistentPufferzuordnung.Vorbelegung(AssistentPufferzuordnung.KlassenSet(lauf, p));
                if (AssistentPufferzuordnung.Pruefen(lauf, e, p, ziel) is PufferwahlBefund befund) return Pufferwahlgrund(befund);
                lauf.Pufferwahl.RemoveAll(w => ReferenceEquals(w.Erzeuger, e) && ReferenceEquals(w.Puffer, p));
                lauf.Pufferwahl.Add(new AssistentPufferwahl(e, p, ziel));
                return null;
            },
            Trennen = (e, p) => lauf.Pufferwahl.RemoveAll(w => ReferenceEquals(w.Erzeuger, e) && ReferenceEquals(w.Puffer, p)),
            IstNeu = p => !lauf.IstGespeichert(p),
            GeladenVonText = p => lauf.Pufferwahl.Where(w => ReferenceEquals(w.Puffer, p)).Select(w => w.Erzeuger.Bezeichner).ToList() is { Count: > 0 } namen
                ? string.Join(", ", namen) : MyResource.Resource.WIZP_NIEMAND,
            PufferZu = idPuffer => PufferImLauf(lauf, idProjekt, idPuffer),
            PufferAnlegen = (name, ziel) =>
            {
                int idStamm = DataRepository.TabelleVorhanden(PufferSpStammCtrl.TABLE) ? Ganz(DataRepository.ExecuteScalar(
                    "SELECT \"ID\" FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", name ?? ""))) : 0;
                if (idStamm <= 0) return (null, MyResource.Resource.WIZP_KATALOG_LEER);
                WErzeugerModel? puffer = PufferImLauf(lauf, idProjekt, PufferAufnehmen(idProjekt, idStamm).Zeile.Schluessel);
                PufferVerwendungSetzen(lauf, puffer, ziel);
                return (puffer, null);
            },
            PufferEntfernt = p =>
            {
                lauf.Pufferwahl.RemoveAll(w => ReferenceEquals(w.Puffer, p));
                lauf.PufferVerwendungSetzen(p, null);
                lauf.Erzeuger.Remove(p);
            },
            PufferText = e => Pufferweg(lauf, e) is { Length: > 0 } weg ? weg : MyResource.Resource.WIZP_DIREKT,
            SenkenText = (zeile, e) => Pufferweg(lauf, e) is { Length: > 0 } weg
                ? string.Join("; ", new[] { zeile, MyResource.Resource.WIZP_SENKE_PUFFER + ": " + weg }.Where(t => !string.IsNullOrEmpty(t))) : zeile,
            EntfernenHinweis = p => lauf.Pufferwahl.Where(w => ReferenceEquals(w.Puffer, p)).Select(w => w.Erzeuger.Bezeichner).ToList() is { Count: > 0 } lader
                ? string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.WIZP_ENTFERNEN_HINWEIS, p.Bezeichner, string.Join(", ", lader)) : "",
            FrageStellen = () => lauf.Erzeuger.Any(e => e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher) || Pufferkatalog().Count > 0,
            StandMerken = () =>
            {
                ErzeugerNachlesen(lauf, idProjekt);
                gemerkt.Clear();
                gemerkt.UnionWith(lauf.Erzeuger.Select(e => e.ID));
            },
            NeueErzeuger = () =>
            {
                ErzeugerNachlesen(lauf, idProjekt);
                var neu = lauf.Erzeuger.Where(e => !gemerkt.Contains(e.ID) && e.ID_Type != (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher
                    && (AssistentPufferzuordnung.IstWaermeerzeuger(e) || AssistentPufferzuordnung.IstKaeltespeicherLader(lauf, e))).ToList();
                gemerkt.UnionWith(lauf.Erzeuger.Select(e => e.ID));
                return neu;
            },
        };

        /// <summary>
        /// Die Verwendungen, die ein neuer Puffer im Assistenten bekommen kann (<see cref="AssistentPufferwege.Verwendungen"/>):
        /// Heizung, Brauchwasser, beides (Kombi), Prozess und Kälte; angeboten unter dem Ziel, das ihr Kanal-Set vorbelegt
        /// (<see cref="AssistentPufferzuordnung.Vorbelegung"/>).
        /// </summary>
        private static readonly PufferSpCtrl.KlassenSet[] PUFFERVERWENDUNGEN =
        {
            new(true, false, false), new(false, true, false), new(true, true, false), new(false, false, true), new(false, false, false, true),
        };

        /// <summary>Die Verwendungen als angebotene Ziele mit ihrem Text.</summary>
        private static IReadOnlyList<Pufferkanal> Pufferverwendungen() =>
            PUFFERVERWENDUNGEN.Select(v => Kanalanzeige(AssistentPufferzuordnung.Vorbelegung(v))).ToList();

        /// <summary>Ein Pufferziel mit seinem Text (<c>WIZP_KANAL_*</c>, ohne Text das Ziel selbst).</summary>
        private static Pufferkanal Kanalanzeige(string ziel) =>
            new(ziel, MyResource.Resource.ResourceManager.GetString("WIZP_KANAL_" + ziel.Replace("Puffer", "").ToUpperInvariant(), MyResource.Resource.Culture) ?? ziel);

        /// <summary>
        /// Setzt im Lauf die Verwendung, die <paramref name="ziel"/> vorbelegt (<see cref="AssistentCtrl.PufferVerwendungSetzen"/>;
        /// das Speichern schreibt sie mit <see cref="AssistentPufferzuordnung.VerwendungSchreiben"/>); Verbindungen des Puffers
        /// über einen Kanal, den die neue Verwendung nicht hat, fallen weg. Ein unbekanntes Ziel ändert nichts.
        /// </summary>
        private static void PufferVerwendungSetzen(AssistentCtrl lauf, WErzeugerModel? puffer, string? ziel)
        {
            if (puffer == null || PUFFERVERWENDUNGEN.FirstOrDefault(v => AssistentPufferzuordnung.Vorbelegung(v) == ziel) is not { } set) return;
            lauf.PufferVerwendungSetzen(puffer, set);
            lauf.Pufferwahl.RemoveAll(w => ReferenceEquals(w.Puffer, puffer) && !AssistentPufferzuordnung.Ziele(set).Contains(w.Ziel));
        }

        /// <summary>Der Pufferweg eines Erzeugers im Lauf: je gewähltem Puffer „Puffer (Ziel)“; leer ohne Puffer.</summary>
        private static string Pufferweg(AssistentCtrl lauf, WErzeugerModel e) =>
            string.Join(", ", lauf.Pufferwahl.Where(w => ReferenceEquals(w.Erzeuger, e)).Select(w => w.Puffer.Bezeichner + " (" + w.Ziel + ")"));

        /// <summary>
        /// Nimmt die Erzeuger des Projekts, die der Lauf noch nicht kennt (nach Nummer), in den Lauf;
        /// einer, den eine Erzeugerseite aus dem Projekt nahm, verlässt ihn mit seiner Wahl.
        /// </summary>
        private static void ErzeugerNachlesen(AssistentCtrl lauf, int idProjekt)
        {
            List<WErzeugerModel> projekt = Erzeugerliste(idProjekt);
            foreach (WErzeugerModel m in projekt)
                if (!lauf.Erzeuger.Any(e => e.ID == m.ID)) lauf.Erzeuger.Add(m);
            foreach (WErzeugerModel weg in lauf.Erzeuger.Where(e => e.ID > 0 && !projekt.Any(m => m.ID == e.ID)).ToList())
            {
                lauf.Pufferwahl.RemoveAll(w => ReferenceEquals(w.Erzeuger, weg) || ReferenceEquals(w.Puffer, weg));
                lauf.Erzeuger.Remove(weg);
            }
        }

        /// <summary>Der Puffer des Laufs zur Projektkopie; einer, den das Projekt seit dem Lesen bekam, kommt dazu. <c>null</c> ohne ihn.</summary>
        private static WErzeugerModel? PufferImLauf(AssistentCtrl lauf, int idProjekt, int idPuffer)
        {
            bool Passt(WErzeugerModel e) => e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher && e.ID_PUFFER == idPuffer;
            if (lauf.Erzeuger.FirstOrDefault(Passt) is { } p) return p;
            ErzeugerNachlesen(lauf, idProjekt);
            return lauf.Erzeuger.FirstOrDefault(Passt);
        }

        /// <summary>Der Grund, aus dem eine Pufferwahl abgelehnt wird.</summary>
        private static string Pufferwahlgrund(PufferwahlBefund befund) => befund switch
        {
            PufferwahlBefund.ErzeugerFehlt => MyResource.Resource.WIZP_GRUND_ERZEUGER_FEHLT,
            PufferwahlBefund.PufferFehlt => MyResource.Resource.WIZP_GRUND_PUFFER_FEHLT,
            PufferwahlBefund.KanalNichtImSet => MyResource.Resource.WIZP_GRUND_KANAL,
            PufferwahlBefund.Quellspeicher => MyResource.Resource.WIZP_GRUND_QUELLSPEICHER,
            PufferwahlBefund.KeinKaelteerzeuger => MyResource.Resource.WIZP_GRUND_KEIN_KAELTEERZEUGER,
            PufferwahlBefund.KeinWaermeerzeuger => MyResource.Resource.WIZP_GRUND_KEIN_WAERMEERZEUGER,
            _ => MyResource.Resource.WIZP_GRUND_ZU_VIELE,
        };

        /// <summary>
        /// Die Komponenten eines Assistentenlaufs: je Gewerk, ob es im Projekt ist (zuerst: ob es
        /// Anlagen hat), wie die Komponentenauswahl es geschaltet hat und welche Seiten danach offen
        /// sind. Der Stand gilt dem Projekt, zu dem er zuletzt gelesen wurde; ein anderes Projekt
        /// liest ihn neu.
        /// </summary>
        private sealed class AssistentKomponenten
        {
            private readonly bool _bearbeiten;
            private int _idProjekt = -1;
            private readonly Dictionary<string, bool> _an = new();
            private readonly Dictionary<string, bool> _gemerkt = new();

            /// <summary>Die Listen der Bedarfsseiten, die die Dialoge bearbeiten; das Speichern des Assistenten schreibt sie.</summary>
            private readonly Dictionary<BedarfsArt, List<BedarfsProfilZeile>> _bedarfe = new();
            private bool _bedarfGeaendert;
            private List<GanglinienProjektZeile>? _stromganglinien;
            private List<WaermepumpeAnlageDaten>? _waermepumpen;
            private AssistentCtrl? _lauf;
            /// <summary>Die Erzeuger (Nummern), die die Pufferwege zuletzt gemerkt haben; was danach kommt, ist neu.</summary>
            private readonly HashSet<int> _gemerkteErzeuger = new();
            private string _laufAbdruck = "";

            public AssistentKomponenten(bool bearbeiten) => _bearbeiten = bearbeiten;

            private void Lesen(int idProjekt)
            {
                if (_idProjekt == idProjekt) return;
                _idProjekt = idProjekt;
                _bedarfe.Clear();
                _stromganglinien = null;
                _waermepumpen = null;
                _lauf = null;
                _gemerkteErzeuger.Clear();
                _bedarfGeaendert = false;
                foreach (var (gewerk, _) in KOMPONENTEN)
                    _an[gewerk] = _gemerkt[gewerk] = Anlagen(idProjekt, gewerk).Count > 0;
            }

            /// <summary>Die Gaben der Seite: Seite 0 die Komponentenauswahl, die Seiten eingeschalteter Komponenten ihre Dialoge.</summary>
            public IReadOnlyDictionary<string, object> SeiteGaben(int nr, int idProjekt)
            {
                if (nr == 0) return Auswahl(idProjekt);
                if (nr == ASSISTENT_STROMLASTGANG && idProjekt > 0)
                {
                    Lesen(idProjekt);
                    return StromlastgangGaben(_stromganglinien ??= Stromganglinienzeilen(idProjekt), () => _bedarfGeaendert = true, idProjekt);
                }
                foreach (var (seite, art) in BEDARFSSEITEN)
                {
                    if (seite != nr || idProjekt <= 0) continue;
                    Lesen(idProjekt);
                    if (!_bedarfe.TryGetValue(art, out var zeilen)) _bedarfe[art] = zeilen = Bedarfszeilen(art, idProjekt);
                    return BedarfsseiteGaben(art, idProjekt, zeilen, () => _bedarfGeaendert = true);
                }
                if (nr == ASSISTENT_WAERMEBEDARF && idProjekt > 0) return WaermebedarfSeiteGaben(idProjekt)!;
                if (!SeiteAktiv(nr, idProjekt)) return null!;
                if (nr == ASSISTENT_WAERMEPUMPE) return MitZeilenmodell(WaermepumpenKonfigGaben(WaermepumpenSeiteGaben(idProjekt, _waermepumpen), idProjekt, ref _waermepumpen), idProjekt);
                if (nr == ASSISTENT_HEIZKESSEL) return MitZeilenmodell(HeizkesselSeiteGaben(idProjekt), idProjekt);
                if (nr == ASSISTENT_PHOTOVOLTAIK) return PhotovoltaikSeiteGaben(idProjekt)!;
                if (nr == ASSISTENT_STROMSPEICHER) return StromspeicherSeiteGaben(idProjekt)!;
                if (nr == ASSISTENT_SOLARTHERMIE) return MitZeilenmodell(SolarkollektorenSeiteGaben(idProjekt), idProjekt);
                if (nr == ASSISTENT_BHKW) return MitZeilenmodell(BhkwSeiteGaben(idProjekt), idProjekt);
                if (nr != ASSISTENT_PUFFER) return null!;
                var gaben = new Dictionary<string, object> { [nameof(AssistentPufferSeite.Wege)] = Pufferwege(Lauf(idProjekt), idProjekt, _gemerkteErzeuger) };
                // Die Seite zeigt die Pufferverwaltung des Projekts mit dem Lauf daneben.
                if (PufferverwaltungGaben(idProjekt, 0) is { } verwaltung) gaben[nameof(AssistentPufferSeite.DialogGaben)] = verwaltung.Gaben;
                return gaben;
            }

            /// <summary>Der Lauf des Assistenten zum Projekt; er entsteht, sobald die Pufferseite oder eine Erzeugerseite ihn braucht.</summary>
            private AssistentCtrl Lauf(int idProjekt)
            {
                Lesen(idProjekt);
                if (_lauf == null)
                {
                    _lauf = new AssistentCtrl(Erzeugerliste(idProjekt));
                    _laufAbdruck = AssistentPufferzuordnung.Abdruck(_lauf);
                }
                return _lauf;
            }

            /// <summary>
            /// Die Gaben einer Erzeugerseite, die einen Puffer lädt (Wärmepumpe, Heizkessel, BHKW,
            /// Solarthermie), mit dem Zeilenmodell (<see cref="AssistentSeite.ZEILENMODELL"/>): zu jeder
            /// Zeile ihr Erzeuger im Lauf (die Anlage, bei der Wärmepumpe die Anlage ihrer Kopie), damit
            /// die Seite die Pufferspalte zeigt und nach einem neuen Erzeuger die Pufferfrage stellt.
            /// </summary>
            private IReadOnlyDictionary<string, object> MitZeilenmodell(IReadOnlyDictionary<string, object>? gaben, int idProjekt)
            {
                if (gaben == null) return null!;
                return new Dictionary<string, object>(gaben)
                {
                    [AssistentSeite.ZEILENMODELL] = (Func<object, WErzeugerModel>)(zeile => zeile switch
                    {
                        ErzeugerZeile z => Lauf(idProjekt).Erzeuger.FirstOrDefault(e => e.ID == z.Id)!,
                        WaermepumpeAnlageDaten w => Lauf(idProjekt).Erzeuger.FirstOrDefault(e => e.ID_Type == (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe && e.ID_WP == w.IdWp)!,
                        _ => null!,
                    }),
                };
            }

            /// <summary>
            /// Die Pufferwege der Assistentenseite (<see cref="AssistentSeite.Pufferwege"/>, Pufferspalte
            /// und Pufferfrage der Erzeugerseiten): jeder Weg geht an die Wege des Laufs zum Projekt, das
            /// <paramref name="projekt"/> gerade nennt, so auch nach dem Speichern (neuer Lauf); der
            /// Katalog der Frage ist der Pufferkatalog. Ohne gespeichertes Projekt sind die Wege leer.
            /// </summary>
            public AssistentPufferwege Wege(Func<int> projekt)
            {
                AssistentPufferwege W() => projekt() is int id && id > 0 ? Pufferwege(Lauf(id), id, _gemerkteErzeuger) : new AssistentPufferwege();
                return new AssistentPufferwege
                {
                    Katalog = Pufferkatalog,
                    Katalogprofil = Katalogfilterprofil.Finde(Anlagenart.Pufferspeicher, s => MyResource.Resource.ResourceManager.GetString(s) ?? s),
                    Puffer = () => W().Puffer(),
                    Lader = p => W().Lader(p),
                    Kanaele = p => W().Kanaele(p),
                    Ziel = (e, p) => W().Ziel(e, p),
                    Verbinden = (e, p, ziel) => W().Verbinden(e, p, ziel),
                    Trennen = (e, p) => W().Trennen(e, p),
                    IstNeu = p => W().IstNeu(p),
                    Verwendungen = Pufferverwendungen(),
                    Verwendung = p => W().Verwendung(p),
                    VerwendungSetzen = (p, ziel) => W().VerwendungSetzen(p, ziel),
                    GeladenVonText = p => W().GeladenVonText(p),
                    PufferZu = id => W().PufferZu(id),
                    PufferAnlegen = (name, ziel) =>
                    {
                        // Ein Puffer aus der Pufferfrage schaltet seine Komponente ein; abgeschaltet ginge er beim Speichern.
                        var angelegt = W().PufferAnlegen(name, ziel);
                        if (angelegt.Item1 != null) _an["Pufferspeicher"] = true;
                        return angelegt;
                    },
                    PufferEntfernt = p => W().PufferEntfernt(p),
                    PufferText = e => W().PufferText(e),
                    SenkenText = (zeile, e) => W().SenkenText(zeile, e),
                    EntfernenHinweis = p => W().EntfernenHinweis(p),
                    FrageStellen = () => W().FrageStellen(),
                    StandMerken = () => W().StandMerken(),
                    NeueErzeuger = () => W().NeueErzeuger(),
                };
            }

            /// <summary>Offen sind im gespeicherten Projekt die Bedarfsseiten, der Stromlastgang und die Seiten eingeschalteter Komponenten.</summary>
            public bool SeiteAktiv(int nr, int idProjekt)
            {
                if (idProjekt <= 0) return false;
                Lesen(idProjekt);
                if (nr == ASSISTENT_WAERMEBEDARF) return true;
                return nr == ASSISTENT_STROMLASTGANG || BEDARFSSEITEN.Any(b => b.Seite == nr) || KOMPONENTEN.Any(k => k.Seite == nr && nr != KomponentenZeile.OHNE_SEITE && _an[k.Gewerk]);
            }

            private IReadOnlyDictionary<string, object> Auswahl(int idProjekt)
            {
                Lesen(idProjekt);
                var zeilen = new List<KomponentenZeile>();
                foreach (var (gewerk, seite) in KOMPONENTEN)
                {
                    var anlagen = Anlagen(idProjekt, gewerk);
                    zeilen.Add(new KomponentenZeile
                    {
                        Kennung = zeilen.Count + 1,
                        Titel = gewerk,
                        SeitenIndex = seite,
                        Anzahl = anlagen.Count,
                        Namen = anlagen.Select(a => a.Bezeichner).ToList(),
                        An = _an[gewerk],
                    });
                }
                return new Dictionary<string, object>
                {
                    [nameof(KomponentenauswahlDialog.Zeilen)] = zeilen,
                    [nameof(KomponentenauswahlDialog.BearbeitenModus)] = _bearbeiten,
                    [nameof(KomponentenauswahlDialog.Geschaltet)] = (Action<int, bool>)((seite, an) =>
                    {
                        foreach (var (gewerk, s) in KOMPONENTEN)
                            if (s == seite) _an[gewerk] = an;
                    }),
                };
            }

            public bool Geaendert() => _bedarfGeaendert || (_waermepumpen != null && WaermepumpenGeaendert(_idProjekt, _waermepumpen)) || (_lauf != null && AssistentPufferzuordnung.Abdruck(_lauf) != _laufAbdruck) || _an.Any(a => _gemerkt.TryGetValue(a.Key, out bool g) && g != a.Value);

            /// <summary>
            /// Nimmt die Anlagen der abgeschalteten Komponenten aus dem Projekt, schreibt die Listen
            /// der Bedarfsseiten und des Stromlastgangs, die Pufferwahl des Laufs und merkt den Stand;
            /// (Name der Anlage, Titel), wenn eine Anlage nicht entfernt werden konnte, sonst <c>null</c>.
            /// </summary>
            public (string, string)? Speichern(int idProjekt)
            {
                if (idProjekt <= 0 || idProjekt != _idProjekt) return null;
                if (_lauf != null) ErzeugerNachlesen(_lauf, idProjekt);
                if (_lauf != null && (!AssistentPufferzuordnung.VerwendungSchreiben(_lauf, idProjekt) || !AssistentPufferzuordnung.Anwenden(_lauf, idProjekt, false)))
                    return (_lauf.PufferzuordnungFehler, MyResource.Resource.WIZP_SCHRITT_TITEL);
                foreach (var (gewerk, _) in KOMPONENTEN)
                {
                    if (_an[gewerk]) continue;
                    foreach (var (id, name) in Anlagen(idProjekt, gewerk))
                        if (!AnlageEntfernen(idProjekt, id))
                            return (name, MyResource.Resource.WIZP_ENTFERNEN_TITEL);
                }
                foreach (var b in _bedarfe) BedarfeSchreiben(b.Key, idProjekt, b.Value);
                if (_stromganglinien != null) StromganglinienSchreiben(idProjekt, _stromganglinien);
                if (_waermepumpen != null) WaermepumpenSchreiben(idProjekt, _waermepumpen);
                // Der Lauf wird nach dem Speichern neu gelesen: entfernte Anlagen fallen heraus.
                _lauf = null;
                foreach (var a in _an) _gemerkt[a.Key] = a.Value;
                _bedarfGeaendert = false;
                return null;
            }
        }
    }
}
