using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Konfiguration der Wärmepumpen im Assistenten, soweit der erste Stand ihre Daten führt:
    /// die Anlagenfelder einer Zeile (<see cref="WaermepumpenDialog.AnlageGaben"/>), der Satz der
    /// Projektkopie (<c>Tab_WP</c>) und des Katalogs (<c>Tab_WP_STAMM</c>), das Speichern und Löschen
    /// eines Katalogsatzes, „In Stamm übernehmen“, die Kennlinien (<c>Tab_Kenndaten</c>, Katalog
    /// <c>Tab_Kenndaten_STAMM</c>) und das Schreiben der bearbeiteten Zeilen beim Speichern des Assistenten
    /// (Gerätefelder und Kältemittel der Kopie; Heizstab, Vor-/Rücklauf, Energieträger und Sperrzeit der Anlage)
    /// und der Arbeitspunkt der Anlage bei ihrem Vorlauf (<see cref="Kennlinienarbeitspunkt.Rechnen"/>);
    /// dieselben Werte lädt und schreibt die Simulationsseite je Anlage (<see cref="SimulationParameter"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Spalten eines Wärmepumpensatzes, die Projektkopie und Katalog gleich führen.</summary>
        private const string WP_SATZFELDER = "\"ID\", \"Bezeichner\", \"Firma\", \"Beschreibung\", \"Typ\", \"Regelung\", \"Aufstellung\", \"Baujahr\", "
            + "\"Nennleistung\", \"Heizstab\", \"Kuehlleistung\", \"Mindestleistung_kW\", \"Taktverlustfaktor_Cd\", \"Kaeltemittel\", \"Bauart\"";

        /// <summary>Die Kennlinien (Wärme) der Projektkopien.</summary>
        private const string KENNLINIEN_PROJEKT = "Tab_Kenndaten";

        /// <summary>Die Kennlinien (Wärme) der Katalogsätze.</summary>
        private const string KENNLINIEN_STAMM = "Tab_Kenndaten_STAMM";

        /// <summary>Die Kühlkennlinien der Projektkopien und der Katalogsätze.</summary>
        private const string KENNLINIEN_KUEHLUNG = "Tab_Kenndaten_Kuehlung", KENNLINIEN_KUEHLUNG_STAMM = "Tab_Kenndaten_Kuehlung_STAMM";

        /// <summary>
        /// Ergänzt die Gaben der Wärmepumpenseite um die Wege der Konfiguration und merkt die Zeilen
        /// der Seite in <paramref name="zeilen"/> (das Speichern des Assistenten schreibt sie);
        /// <c>null</c> ohne Gaben.
        /// </summary>
        private static IReadOnlyDictionary<string, object> WaermepumpenKonfigGaben(IReadOnlyDictionary<string, object> gaben, int idProjekt,
            ref List<WaermepumpeAnlageDaten>? zeilen)
        {
            if (gaben == null) return null!;
            zeilen = (List<WaermepumpeAnlageDaten>)gaben[nameof(WaermepumpenDialog.Zeilen)];
            return new Dictionary<string, object>(gaben)
            {
                [nameof(WaermepumpenDialog.AnlageGaben)] = (Func<WaermepumpeAnlageDaten, IReadOnlyDictionary<string, object>?>)(z => WaermepumpeAnlagenwege(new Dictionary<string, object>
                {
                    [nameof(WaermepumpeAnlageFelder.Daten)] = z,
                    [nameof(WaermepumpeAnlageFelder.Traegerkatalog)] = WaermepumpeTraegerkatalog(),
                    // Kosten hat erst eine gespeicherte Anlage; ihre Summe wie auf der Kostenseite.
                    [nameof(WaermepumpeAnlageFelder.KostenBereit)] = (Func<bool>)(() => WaermepumpenAnlage(idProjekt, z.IdWp) > 0),
                    [nameof(WaermepumpeAnlageFelder.Kostensumme)] = (Func<(double, double)>)(() => Anlagenkosten(idProjekt)(WaermepumpenAnlage(idProjekt, z.IdWp))),
                    [nameof(WaermepumpeAnlageFelder.ProjektkopieVorhanden)] = (Func<int, bool>)(id => WaermepumpenSatz(WPCtrl.TABLE, id, idProjekt) != null),
                    [nameof(WaermepumpeAnlageFelder.Kennlinien)] = (Func<int, IReadOnlyList<KennlinienZeile>>)(id => WaermepumpenKennlinien(KENNLINIEN_PROJEKT, id, idProjekt)),
                    [nameof(WaermepumpeAnlageFelder.KennlinienAbgleichen)] = (Func<int, IReadOnlyList<KennlinienZeile>, bool>)((id, stand) =>
                        WaermepumpenKennlinienAbgleichen(KENNLINIEN_PROJEKT, id, idProjekt, stand)),
                    [nameof(WaermepumpeAnlageFelder.UebernahmeVorschau)] = (Func<int, WaermepumpeUebernahmeVorschau>)(id => WaermepumpenUebernahmeVorschau(idProjekt, id)),
                    [nameof(WaermepumpeAnlageFelder.InStammUebernehmen)] = (Func<int, bool, KatalogSpeicherErgebnis>)((id, mitKennlinien) =>
                        WaermepumpenInStammUebernehmen(idProjekt, id, mitKennlinien)),
                    // Heizleistung und COP bei diesem Vorlauf am Normpunkt der Quelle, aus den Kennlinien der Kopie.
                    [nameof(WaermepumpeAnlageFelder.Arbeitspunkt)] = (Func<int, int, string, WaermepumpeArbeitspunkt>)((id, vorlauf, typ) =>
                        Kennlinienarbeitspunkt.Rechnen(id, vorlauf, typ) is { } punkt
                            ? new WaermepumpeArbeitspunkt(vorlauf, punkt.Heizleistung, punkt.Cop)
                            : new WaermepumpeArbeitspunkt(vorlauf, null, null)),
                }, idProjekt, z)),
                [nameof(WaermepumpenDialog.ProjektSatz)] = (Func<WaermepumpeAnlageDaten, WaermepumpeStammDaten?>)(z => WaermepumpenSatz(WPCtrl.TABLE, z.IdWp, idProjekt)),
                [nameof(WaermepumpenDialog.KatalogSatz)] = (Func<int, WaermepumpeStammDaten?>)(id => WaermepumpenSatz(WPCtrl.TABLE_STAMM, id, 0)),
                [nameof(WaermepumpenDialog.KatalogSpeichern)] = (Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)((satz, _) => WaermepumpenKatalogSpeichern(satz)),
                [nameof(WaermepumpenDialog.KatalogLoeschen)] = (Func<int, string>)WaermepumpenKatalogLoeschen,
                [nameof(WaermepumpenDialog.Umstellen)] = (Func<WaermepumpeAnlageDaten, int, bool>)((z, idStamm) => WaermepumpeUmstellen(idProjekt, z, idStamm)),
                [nameof(WaermepumpenDialog.NeuGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() => new Dictionary<string, object>
                {
                    [nameof(WaermepumpeStammDialog.NeuBeimStart)] = true,
                    [nameof(WaermepumpeStammDialog.Kaeltemittelliste)] = Kaeltemittelwahl(),
                    [nameof(WaermepumpeStammDialog.GesperrtDurch)] = (Func<string, string?>)WaermepumpeGesperrtDurch,
                    [nameof(WaermepumpeStammDialog.Liste)] = gaben[nameof(WaermepumpenDialog.Katalog)],
                    [nameof(WaermepumpeStammDialog.Satz)] = (Func<int, WaermepumpeStammDaten>)(id => WaermepumpenSatz(WPCtrl.TABLE_STAMM, id, 0)!),
                    [nameof(WaermepumpeStammDialog.Speichern)] = (Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)((satz, neu) =>
                    {
                        if (neu) satz.Id = 0;
                        return WaermepumpenKatalogSpeichern(satz);
                    }),
                    [nameof(WaermepumpeStammDialog.Loeschen)] = (Func<string, bool>)(name => WaermepumpenKatalogLoeschen(Ganz(DataRepository.ExecuteScalar(
                        "SELECT \"ID\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", name ?? "")))).Length == 0),
                    // Kühlung hat ein Gerät mit Kühlleistung oder mit Kühlkennlinie.
                    [nameof(WaermepumpeStammDialog.HatKuehlung)] = (Func<int, bool>)(id => Zahl(DataRepository.ExecuteScalar(
                        "SELECT \"Kuehlleistung\" FROM \"" + WPCtrl.TABLE_STAMM + "\" WHERE \"ID\" = ?", new DbParam("?", id))) > 0
                        || DataRepository.TabelleVorhanden(KENNLINIEN_KUEHLUNG_STAMM)
                        && Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + KENNLINIEN_KUEHLUNG_STAMM + "\" WHERE \"ID_WP\" = ?", new DbParam("?", id))) > 0),
                    [nameof(WaermepumpeStammDialog.Kennlinien)] = (Func<int, bool, IReadOnlyList<KennlinienZeile>>)((id, kuehlung) =>
                        WaermepumpenKennlinien(kuehlung ? KENNLINIEN_KUEHLUNG_STAMM : KENNLINIEN_STAMM, id, 0)),
                    [nameof(WaermepumpeStammDialog.Bilder)] = (Func<int, bool, KennlinienBilder>)((id, kuehlung) => WaermepumpenBilder(id, kuehlung)),
                    [nameof(WaermepumpeStammDialog.KennlinienAbgleichen)] = (Func<int, bool, IReadOnlyList<KennlinienZeile>, bool>)((id, kuehlung, stand) =>
                        WaermepumpenKennlinienAbgleichen(kuehlung ? KENNLINIEN_KUEHLUNG_STAMM : KENNLINIEN_STAMM, id, 0, stand)),
                    [nameof(WaermepumpeStammDialog.R744Gaben)] = WaermepumpeR744KatalogGaben()!,
                    [nameof(WaermepumpeStammDialog.ImportGaben)] = (Func<IReadOnlyDictionary<string, object>?>)WaermepumpeR744ImportGaben,
                }),
                [nameof(WaermepumpenDialog.KatalogKennlinien)] = (Func<int, IReadOnlyList<KennlinienZeile>?>)(id => WaermepumpenKennlinien(KENNLINIEN_STAMM, id, 0)),
                [nameof(WaermepumpenDialog.KatalogKennlinienAbgleichen)] = (Func<int, IReadOnlyList<KennlinienZeile>, bool>)((id, stand) =>
                    WaermepumpenKennlinienAbgleichen(KENNLINIEN_STAMM, id, 0, stand)),
                [nameof(WaermepumpenDialog.Kostensumme)] = (Func<WaermepumpeAnlageDaten, (double, double)>)(z => Anlagenkosten(idProjekt)(WaermepumpenAnlage(idProjekt, z.IdWp))),
                [nameof(WaermepumpenDialog.VergleichsparameterProjekt)] = Projektparameterweg(Geraeteprofil.Waermepumpe),
                [nameof(WaermepumpenDialog.RueckwegWege)] = GeraeteRueckwegWege(Geraeteprofil.Waermepumpe, idProjekt),
                [nameof(WaermepumpenDialog.Vergleichsparameter)] = Katalogparameterweg(Geraeteprofil.Waermepumpe),
                [nameof(WaermepumpenDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Waermepumpe, idProjekt),
                [nameof(WaermepumpenDialog.ProjektBilder)] = (Func<WaermepumpeAnlageDaten, KennlinienBilder?>)(z => WaermepumpenBilder(z.IdWp, false, idProjekt)),
                [nameof(WaermepumpenDialog.KatalogBilder)] = (Func<int, KennlinienBilder?>)(id => WaermepumpenBilder(id, false)),
            };
        }

        /// <summary>
        /// Der Satz <paramref name="id"/> aus <c>Tab_WP</c> (nur die Kopie des Projekts
        /// <paramref name="idProjekt"/>) oder <c>Tab_WP_STAMM</c> (mit seinem Schreibschutz),
        /// mit seinen R744-Werten und den wählbaren Kältemitteln (<see cref="KaeltemittelCtrl.Liste"/>); <c>null</c>, wenn es ihn nicht gibt.
        /// </summary>
        private static WaermepumpeStammDaten? WaermepumpenSatz(string tabelle, int id, int idProjekt)
        {
            bool stamm = tabelle == WPCtrl.TABLE_STAMM;
            if (id <= 0 || !DataRepository.TabelleVorhanden(tabelle)) return null;
            DataTable t = stamm
                ? DataRepository.GetDataTable("SELECT " + WP_SATZFELDER + ", \"ReadOnly\" FROM \"Tab_WP_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id))
                : DataRepository.GetDataTable("SELECT " + WP_SATZFELDER + ", 0 FROM \"Tab_WP\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                    new DbParam("?", id), new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            return new WaermepumpeStammDaten
            {
                Id = Ganz(r[0]),
                Name = Text(r[1]),
                Firma = Text(r[2]),
                Beschreibung = Text(r[3]),
                Typ = Text(r[4]),
                Regelung = Text(r[5]),
                Aufstellung = Text(r[6]),
                Baujahr = r[7] is DBNull ? null : Ganz(r[7]),
                Nennleistung = Gerundet(r[8]),
                Heizstab = Gerundet(r[9]),
                Kuehlleistung = Zahl(r[10]) ?? 0,
                MindestleistungKw = Zahl(r[11]),
                TaktverlustfaktorCd = Zahl(r[12]),
                Kaeltemittel = Text(r[13]),
                Kaeltemittelliste = Kaeltemittelwahl(),
                Bauart = Text(r[14]),
                NurLesen = Ganz(r[15]) != 0,
                R744 = WaermepumpeR744Werte(WaermepumpeR744Ctrl.Laden(Ganz(r[0]), stamm)),
            };
        }

        /// <summary>Die Wahl des Kältemittels aus seinem Katalog, wie beim Katalog der Kältemaschinen.</summary>
        private static List<KaeltemittelEintrag> Kaeltemittelwahl() => KaeltemittelCtrl.Liste().Select(k => new KaeltemittelEintrag
            { Id = k.Id, Code = k.Code, Bezeichner = k.Bezeichnung ?? k.Code, Lesewerte = KaeltemittelZulaessigkeitszeile.Lesewerte(k) }).ToList();

        /// <summary>
        /// Schreibt einen Katalogsatz nach <c>Tab_WP_STAMM</c>: ein vorhandener Satz (Id) wird
        /// geändert, sonst neu angelegt, mit seinen R744-Werten. Ohne Namen, mit dem Namen eines anderen
        /// Satzes, mit ungültigen R744-Werten oder auf einen schreibgeschützten Satz wird nichts geschrieben.
        /// </summary>
        private static KatalogSpeicherErgebnis WaermepumpenKatalogSpeichern(WaermepumpeStammDaten satz)
        {
            string name = (satz.Name ?? "").Trim();
            if (name.Length == 0) return new KatalogSpeicherErgebnis(false, MyResource.Resource.WPS_MSG_NAME_FEHLT, name);
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = ? AND \"ID\" <> ?",
                    new DbParam("?", name), new DbParam("?", satz.Id))) > 0)
                return new KatalogSpeicherErgebnis(false, MyResource.Resource.WPS_MSG_NAME_BELEGT, name);
            if (satz.Id > 0 && Ganz(DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_WP_STAMM\" WHERE \"ID\" = ?", new DbParam("?", satz.Id))) != 0)
                return new KatalogSpeicherErgebnis(false, MyResource.Resource.WPS_MSG_STAMM_READONLY_SPEICHERN, name);
            object Wert(object? w) => w ?? DBNull.Value;
            var werte = new List<DbParam>
            {
                new("?", name), new("?", satz.Firma ?? ""), new("?", satz.Beschreibung ?? ""), new("?", satz.Typ ?? ""),
                new("?", satz.Regelung ?? ""), new("?", satz.Aufstellung ?? ""), new("?", Wert(satz.Baujahr)), new("?", Wert(satz.Nennleistung)),
                new("?", Wert(satz.Heizstab)), new("?", satz.Kuehlleistung), new("?", Wert(satz.MindestleistungKw)),
                new("?", Wert(satz.TaktverlustfaktorCd)), new("?", satz.Kaeltemittel ?? ""), new("?", satz.Bauart ?? ""),
            };
            const string SPALTEN = "\"Bezeichner\", \"Firma\", \"Beschreibung\", \"Typ\", \"Regelung\", \"Aufstellung\", \"Baujahr\", \"Nennleistung\", "
                + "\"Heizstab\", \"Kuehlleistung\", \"Mindestleistung_kW\", \"Taktverlustfaktor_Cd\", \"Kaeltemittel\", \"Bauart\"";
            if (WaermepumpeR744Fehler(satz) is string r744) return new KatalogSpeicherErgebnis(false, r744, name);
            using DbVorgang v = DataRepository.Vorgang();
            if (satz.Id > 0)
            {
                werte.Add(new DbParam("?", satz.Id));
                if (v.Ausfuehren("UPDATE \"Tab_WP_STAMM\" SET " + string.Join(", ", SPALTEN.Split(", ").Select(s => s + " = ?")) + " WHERE \"ID\" = ?", werte.ToArray()) == 0)
                    return new KatalogSpeicherErgebnis(false, MyResource.Resource.WPS_MSG_FEHLER, name);
            }
            else
                satz.Id = v.EinfuegenUndId("INSERT INTO \"Tab_WP_STAMM\" (" + SPALTEN + ") VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")", werte.ToArray());
            WaermepumpeR744Schreiben(v, satz);
            v.Commit();
            return new KatalogSpeicherErgebnis(true, "", name);
        }

        /// <summary>
        /// Stellt die Anlagen der Zeile auf eine Kopie des Katalogsatzes <paramref name="idStamm"/> um
        /// (<see cref="WPCtrl.CopyFromStamm"/>); die bisherige Kopie geht mit ihren Kennlinien, wenn
        /// keine Anlage mehr auf sie zeigt. Die Zeile bekommt die Gerätewerte der neuen Kopie, ihre
        /// Betriebsdaten bleiben. <c>false</c>, wenn sich keine Kopie anlegen lässt.
        /// </summary>
        private static bool WaermepumpeUmstellen(int idProjekt, WaermepumpeAnlageDaten z, int idStamm)
        {
            int alt = z.IdWp, neu = new WPCtrl().CopyFromStamm(idStamm, idProjekt);
            if (neu <= 0) return false;
            if (neu == alt) return true;
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_WP\" = ? WHERE \"ID_Projekt\" = ? AND \"ID_WP\" = ? AND \"ID_Type\" = ?",
                new DbParam("?", neu), new DbParam("?", idProjekt), new DbParam("?", alt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe));
            WaermepumpenkopieOhneAnlageLoeschen(idProjekt, alt);
            WaermepumpeAnlageDaten g = Waermepumpenzeilen(idProjekt, neu).First();
            (z.IdWp, z.Bezeichner, z.Firma, z.Typ, z.Regelung, z.Aufstellung, z.Beschreibung) = (g.IdWp, g.Bezeichner, g.Firma, g.Typ, g.Regelung, g.Aufstellung, g.Beschreibung);
            (z.Baujahr, z.Nennleistung, z.Kuehlleistung, z.HeizstabLeistung) = (g.Baujahr, g.Nennleistung, g.Kuehlleistung, g.HeizstabLeistung);
            (z.MindestleistungKw, z.TaktverlustfaktorCd) = (g.MindestleistungKw, g.TaktverlustfaktorCd);
            return true;
        }

        /// <summary>Löscht die Projektkopie <paramref name="idWp"/> mit ihren Kennlinien, wenn keine Anlage des Projekts mehr auf sie zeigt.</summary>
        private static void WaermepumpenkopieOhneAnlageLoeschen(int idProjekt, int idWp)
        {
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_WP\" = ?",
                    new DbParam("?", idProjekt), new DbParam("?", idWp))) > 0) return;
            using DbVorgang v = DataRepository.Vorgang();
            foreach (string tabelle in new[] { KENNLINIEN_PROJEKT, KENNLINIEN_KUEHLUNG }.Where(DataRepository.TabelleVorhanden))
                v.Ausfuehren("DELETE FROM \"" + tabelle + "\" WHERE \"ID_WP\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", idWp), new DbParam("?", idProjekt));
            v.Ausfuehren("DELETE FROM \"Tab_WP\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", idWp), new DbParam("?", idProjekt));
            v.Commit();
        }

        /// <summary>
        /// Löscht den Katalogsatz <paramref name="id"/> mit seinen Kennlinien; die Kopien in den
        /// Projekten bleiben. Leer bei Erfolg, sonst die Meldung (ein schreibgeschützter Satz bleibt).
        /// </summary>
        private static string WaermepumpenKatalogLoeschen(int id)
        {
            WaermepumpeStammDaten? satz = WaermepumpenSatz(WPCtrl.TABLE_STAMM, id, 0);
            if (satz == null) return MyResource.Resource.WPS_MSG_FEHLER;
            if (satz.NurLesen) return MyResource.Resource.WPS_MSG_STAMM_READONLY_LOESCHEN;
            using DbVorgang v = DataRepository.Vorgang();
            foreach (string tabelle in new[] { KENNLINIEN_STAMM, KENNLINIEN_KUEHLUNG_STAMM }.Where(DataRepository.TabelleVorhanden))
                v.Ausfuehren("DELETE FROM \"" + tabelle + "\" WHERE \"ID_WP\" = ?", new DbParam("?", id));
            v.Ausfuehren("DELETE FROM \"Tab_WP_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
            v.Commit();
            return "";
        }

        /// <summary>Der Katalogsatz einer Projektkopie: der, aus dem sie stammt, sonst der gleichen Namens; 0 ohne.</summary>
        private static int WaermepumpenStammDerKopie(int idProjekt, int idWp, string name)
        {
            int idStamm = Ganz(DataRepository.ExecuteScalar("SELECT s.\"ID\" FROM \"Tab_WP\" w JOIN \"Tab_WP_STAMM\" s ON s.\"ID\" = w.\"ID_Stamm\" "
                + "WHERE w.\"ID\" = ? AND w.\"ID_Projekt\" = ?", new DbParam("?", idWp), new DbParam("?", idProjekt)));
            return idStamm > 0 ? idStamm
                : Ganz(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", name)));
        }

        /// <summary>
        /// Was „In Stamm übernehmen“ mit der Projektkopie <paramref name="idWp"/> tut: ihr Name, ob es
        /// ihren Katalogsatz gibt (<see cref="WaermepumpenStammDerKopie"/>), ob er geschützt ist, wie
        /// viele andere Projekte eine Kopie von ihm führen und sein Name; ohne Kopie ohne Namen.
        /// </summary>
        private static WaermepumpeUebernahmeVorschau WaermepumpenUebernahmeVorschau(int idProjekt, int idWp)
        {
            WaermepumpeStammDaten? kopie = WaermepumpenSatz(WPCtrl.TABLE, idWp, idProjekt);
            if (kopie == null) return new WaermepumpeUebernahmeVorschau("", false, false, 0);
            WaermepumpeStammDaten? stamm = WaermepumpenSatz(WPCtrl.TABLE_STAMM, WaermepumpenStammDerKopie(idProjekt, idWp, kopie.Name), 0);
            if (stamm == null) return new WaermepumpeUebernahmeVorschau(kopie.Name, false, false, 0);
            int andere = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(DISTINCT \"ID_Projekt\") FROM \"Tab_WP\" WHERE \"ID_Stamm\" = ? AND \"ID_Projekt\" <> ?",
                new DbParam("?", stamm.Id), new DbParam("?", idProjekt)));
            return new WaermepumpeUebernahmeVorschau(kopie.Name, true, stamm.NurLesen, andere, stamm.Name);
        }

        /// <summary>
        /// Schreibt die Werte der Projektkopie in ihren Katalogsatz (ohne ihn: als neuen Satz, mit dem
        /// die Kopie danach verbunden ist); mit <paramref name="mitKennlinien"/> ersetzen ihre Wärme-
        /// und Kühlkennlinien die des Satzes.
        /// </summary>
        private static KatalogSpeicherErgebnis WaermepumpenInStammUebernehmen(int idProjekt, int idWp, bool mitKennlinien)
        {
            WaermepumpeStammDaten? satz = WaermepumpenSatz(WPCtrl.TABLE, idWp, idProjekt);
            if (satz == null) return new KatalogSpeicherErgebnis(false, MyResource.Resource.WPS_MSG_FEHLER, "");
            satz.Id = WaermepumpenStammDerKopie(idProjekt, idWp, satz.Name);
            KatalogSpeicherErgebnis e = WaermepumpenKatalogSpeichern(satz);
            if (!e.Ok) return e;
            using DbVorgang v = DataRepository.Vorgang();
            v.Ausfuehren("UPDATE \"Tab_WP\" SET \"ID_Stamm\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", satz.Id), new DbParam("?", idWp), new DbParam("?", idProjekt));
            if (mitKennlinien)
                foreach (var (projekt, stamm, werte) in new[] { (KENNLINIEN_PROJEKT, KENNLINIEN_STAMM, "\"COP\", \"Ptherm\""),
                             (KENNLINIEN_KUEHLUNG, KENNLINIEN_KUEHLUNG_STAMM, "\"EER\", \"Pkaelte\"") })
                {
                    if (!DataRepository.TabelleVorhanden(projekt) || !DataRepository.TabelleVorhanden(stamm)) continue;
                    v.Ausfuehren("DELETE FROM \"" + stamm + "\" WHERE \"ID_WP\" = ?", new DbParam("?", satz.Id));
                    v.Ausfuehren("INSERT INTO \"" + stamm + "\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", " + werte + ", \"ReadOnly\") SELECT ?, \"Vorlauf\", \"Temperatur\", "
                        + werte + ", 0 FROM \"" + projekt + "\" WHERE \"ID_WP\" = ? AND \"ID_Projekt\" = ? ORDER BY \"ID\"",
                        new DbParam("?", satz.Id), new DbParam("?", idWp), new DbParam("?", idProjekt));
                }
            v.Commit();
            return e;
        }

        /// <summary>
        /// Die Punkte der Wärme- oder Kühlkennlinie (<c>EER</c> und <c>Pkaelte</c> als Leistungszahl und
        /// Leistung) der Wärmepumpe <paramref name="idWp"/> (im Projekt nur die der Kopie des Projekts),
        /// nach Vorlauf und Quellentemperatur; Vorlauf und Temperatur gerundet.
        /// </summary>
        private static List<KennlinienZeile> WaermepumpenKennlinien(string tabelle, int idWp, int idProjekt)
        {
            var zeilen = new List<KennlinienZeile>();
            if (idWp <= 0 || !DataRepository.TabelleVorhanden(tabelle)) return zeilen;
            bool projekt = tabelle is KENNLINIEN_PROJEKT or KENNLINIEN_KUEHLUNG;
            var (zahl, leistung) = Kennlinienspalten(tabelle);
            foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\", \"Vorlauf\", \"Temperatur\", " + zahl + ", " + leistung + " FROM \"" + tabelle + "\" WHERE \"ID_WP\" = ?"
                         + (projekt ? " AND \"ID_Projekt\" = ?" : "") + " ORDER BY \"Vorlauf\", \"Temperatur\", \"ID\"",
                         projekt ? new[] { new DbParam("?", idWp), new DbParam("?", idProjekt) } : new[] { new DbParam("?", idWp) }).Rows)
                zeilen.Add(new KennlinienZeile { Id = Ganz(r[0]), Vorlauf = Gerundet(r[1]) ?? 0, Temperatur = Gerundet(r[2]), Cop = Zahl(r[3]), Ptherm = Zahl(r[4]) });
            return zeilen;
        }

        /// <summary>Die Spalten von Leistungszahl und Leistung einer Kennlinientabelle: COP und Ptherm, bei Kühlung EER und Pkaelte.</summary>
        private static (string Zahl, string Leistung) Kennlinienspalten(string tabelle) =>
            tabelle is KENNLINIEN_KUEHLUNG or KENNLINIEN_KUEHLUNG_STAMM ? ("\"EER\"", "\"Pkaelte\"") : ("\"COP\"", "\"Ptherm\"");

        /// <summary>
        /// Bringt die Kennlinie der Wärmepumpe auf den Stand <paramref name="stand"/>: Punkte, die nicht
        /// mehr darin stehen, gehen, vorhandene (Id) bekommen ihre Werte, neue (Id 0) werden angelegt.
        /// Eine schreibgeschützte Kennlinie des Katalogs bleibt (<c>false</c>).
        /// </summary>
        private static bool WaermepumpenKennlinienAbgleichen(string tabelle, int idWp, int idProjekt, IReadOnlyList<KennlinienZeile> stand)
        {
            if (idWp <= 0 || stand == null || !DataRepository.TabelleVorhanden(tabelle)) return false;
            bool projekt = tabelle is KENNLINIEN_PROJEKT or KENNLINIEN_KUEHLUNG;
            var (zahl, leistung) = Kennlinienspalten(tabelle);
            if (!projekt && (WaermepumpenSatz(WPCtrl.TABLE_STAMM, idWp, 0) is not { NurLesen: false }
                    || Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"ID_WP\" = ? AND \"ReadOnly\" <> 0", new DbParam("?", idWp))) > 0))
                return false;
            if (projekt && WaermepumpenSatz(WPCtrl.TABLE, idWp, idProjekt) == null) return false;
            var bleiben = new HashSet<int>(stand.Where(z => z.Id > 0).Select(z => z.Id));
            object Wert(object? w) => w ?? DBNull.Value;
            using DbVorgang v = DataRepository.Vorgang();
            foreach (KennlinienZeile alt in WaermepumpenKennlinien(tabelle, idWp, idProjekt).Where(a => !bleiben.Contains(a.Id)))
                v.Ausfuehren("DELETE FROM \"" + tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", alt.Id));
            foreach (KennlinienZeile z in stand)
            {
                var werte = new List<DbParam> { new("?", z.Vorlauf), new("?", Wert(z.Temperatur)), new("?", Wert(z.Cop)), new("?", Wert(z.Ptherm)) };
                // Ein Punkt, den es nicht mehr gibt (ein zurückgesetzter Stand), wird neu angelegt.
                if (z.Id > 0 && v.Ausfuehren("UPDATE \"" + tabelle + "\" SET \"Vorlauf\" = ?, \"Temperatur\" = ?, " + zahl + " = ?, " + leistung + " = ? WHERE \"ID\" = ? AND \"ID_WP\" = ?",
                        werte.Concat(new[] { new DbParam("?", z.Id), new DbParam("?", idWp) }).ToArray()) > 0)
                    continue;
                werte.Add(new DbParam("?", idWp));
                if (projekt) werte.Add(new DbParam("?", idProjekt));
                z.Id = v.EinfuegenUndId("INSERT INTO \"" + tabelle + "\" (\"Vorlauf\", \"Temperatur\", " + zahl + ", " + leistung + ", \"ID_WP\"" + (projekt ? ", \"ID_Projekt\"" : "")
                    + ") VALUES (?, ?, ?, ?, ?" + (projekt ? ", ?" : "") + ")", werte.ToArray());
            }
            v.Commit();
            return true;
        }

        /// <summary>Die Werte einer Zeile, die das Projekt führt (Kopie und Anlage).</summary>
        private static (int?, bool, int?, int?, int, bool, int?, int?, (bool, string, double?, bool, string?), (string, string, string, string, string, int?, int?, double?, string?))
            WaermepumpenWerte(WaermepumpeAnlageDaten z) =>
            (z.HeizstabLeistung, z.Heizstab, z.Vorlauf, z.Ruecklauf, z.CarrierId, z.Sperrung, z.SperrzeitVon, z.SperrzeitBis,
                (z.BivalenterBetrieb, z.Betriebsart, z.Abschaltpunkt, z.Vorwaermbetrieb, z.Einbindung),
                (z.Firma, z.Beschreibung, z.Typ, z.Regelung, z.Aufstellung, z.Baujahr, z.Nennleistung, z.Kuehlleistung, z.Kaeltemittel));

        /// <summary>Die Spalten der Bivalenz und Einbindung einer Anlage (<see cref="WaermepumpeBivalenzSchema"/>), in der Folge von <see cref="BivalenzSetzen"/>.</summary>
        private const string BIVALENZ_SPALTEN = "\"Bivalent\", \"Betriebsart\", \"Abschaltpunkt\", \"Vorwaermbetrieb\", \"Einbindung\"";

        /// <summary>
        /// Bivalenz und Einbindung aus den <see cref="BIVALENZ_SPALTEN"/> ab der Spalte <paramref name="ab"/>;
        /// ohne Betriebsart die Vorgabe, die auch die Maske einsetzt.
        /// </summary>
        private static void BivalenzSetzen(WaermepumpeAnlageDaten z, DataRow r, int ab)
        {
            z.BivalenterBetrieb = Ganz(r[ab]) != 0;
            z.Betriebsart = DbWerte.BetriebsartOderDefault(Text(r[ab + 1]));
            z.Abschaltpunkt = Zahl(r[ab + 2]);
            z.Vorwaermbetrieb = Ganz(r[ab + 3]) != 0;
            z.Einbindung = r[ab + 4] is DBNull ? null : Text(r[ab + 4]);
        }

        /// <summary>Weicht eine Zeile in den Werten, die das Projekt führt, vom gespeicherten Stand ab?</summary>
        private static bool WaermepumpenGeaendert(int idProjekt, List<WaermepumpeAnlageDaten> zeilen)
        {
            var gespeichert = Waermepumpenzeilen(idProjekt).ToDictionary(z => z.IdWp, WaermepumpenWerte);
            return zeilen.Any(z => gespeichert.TryGetValue(z.IdWp, out var alt) && !alt.Equals(WaermepumpenWerte(z)));
        }

        /// <summary>
        /// Schreibt die Zeilen der Wärmepumpenseite: je Zeile <see cref="WaermepumpeZeileSchreiben"/>
        /// in die Anlagen des Projekts mit ihrer Kopie.
        /// </summary>
        private static void WaermepumpenSchreiben(int idProjekt, List<WaermepumpeAnlageDaten> zeilen)
        {
            using DbVorgang v = DataRepository.Vorgang();
            foreach (WaermepumpeAnlageDaten z in zeilen.Where(z => z.IdWp > 0)) WaermepumpeZeileSchreiben(v, idProjekt, z, 0);
            v.Commit();
        }

        /// <summary>
        /// Schreibt eine Zeile: die Gerätefelder der Anlagenfelder (Firma, Beschreibung, Typ, Regelung, Aufstellung, Baujahr,
        /// Nennleistung, Heizstab- und Kühlleistung, Mehrleitergerät) und das Kältemittel der Konfiguration in die Projektkopie (<c>Tab_WP</c>;
        /// eine Nennleistung, die gerundet gleich bleibt, behält ihre Nachkommastellen),
        /// Heizstab an/aus, Vor- und Rücklauf, Energieträger, Sperrzeit, Bivalenz und Einbindung in die Anlage, ihr Zeitprogramm und ihre Sperrfenster nach <c>Tab_Sperrfenster</c>
        /// <paramref name="idAnlage"/> (0: in alle Anlagen des Projekts mit der Kopie). Der eingetragene
        /// Höchstvorlauf (<see cref="WaermepumpeAnlageDaten.VorlaufMax"/>, das Feld der Simulationsseite) kommt in die
        /// Kopie (<c>Tab_WP.Vorlauf_Max</c>), ohne Vorlauf der Zeile auch als ihr Vorlauf. Die Zahl der geschriebenen
        /// Anlagen.
        /// </summary>
        private static int WaermepumpeZeileSchreiben(DbVorgang v, int idProjekt, WaermepumpeAnlageDaten z, int idAnlage)
        {
            object Wert(int? w) => w.HasValue ? w.Value : DBNull.Value;
            v.Ausfuehren("UPDATE \"Tab_WP\" SET \"Firma\" = ?, \"Beschreibung\" = ?, \"Typ\" = ?, \"Regelung\" = ?, \"Aufstellung\" = ?, \"Baujahr\" = ?, "
                + "\"Nennleistung\" = CASE WHEN ROUND(\"Nennleistung\") = ? THEN \"Nennleistung\" ELSE ? END, \"Heizstab\" = ?, \"Kuehlleistung\" = ?, \"Kaeltemittel\" = ? "
                + "WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", z.Firma ?? ""), new DbParam("?", z.Beschreibung ?? ""), new DbParam("?", z.Typ ?? ""), new DbParam("?", z.Regelung ?? ""),
                new DbParam("?", z.Aufstellung ?? ""), new DbParam("?", Wert(z.Baujahr)), new DbParam("?", Wert(z.Nennleistung)), new DbParam("?", Wert(z.Nennleistung)),
                new DbParam("?", Wert(z.HeizstabLeistung)), new DbParam("?", z.Kuehlleistung ?? (object)DBNull.Value), new DbParam("?", z.Kaeltemittel ?? (object)DBNull.Value),
                new DbParam("?", z.IdWp), new DbParam("?", idProjekt));
            int n = v.Ausfuehren("UPDATE \"Tab_Energieanlagen\" SET \"Heizstab\" = ?, \"Vorlauf\" = ?, \"Ruecklauf\" = ?, \"ID_Carrier\" = ?, \"Sperrung\" = ?, "
                + "\"Sperrzeit_von\" = ?, \"Sperrzeit_bis\" = ?, \"Bivalent\" = ?, \"Betriebsart\" = ?, \"Abschaltpunkt\" = ?, \"Vorwaermbetrieb\" = ?, \"Einbindung\" = ? "
                + "WHERE \"ID_Projekt\" = ? AND \"ID_Type\" = ? AND " + (idAnlage > 0 ? "\"ID\"" : "\"ID_WP\"") + " = ?",
                new DbParam("?", z.Heizstab ? 1 : 0), new DbParam("?", Wert(z.Vorlauf ?? (int?)z.VorlaufMax)), new DbParam("?", Wert(z.Ruecklauf)),
                new DbParam("?", z.CarrierId > 0 ? z.CarrierId : DBNull.Value), new DbParam("?", z.Sperrung ? 1 : 0),
                new DbParam("?", Wert(z.SperrzeitVon)), new DbParam("?", Wert(z.SperrzeitBis)),
                new DbParam("?", z.BivalenterBetrieb ? 1 : 0), new DbParam("?", z.Betriebsart ?? ""), new DbParam("?", z.Abschaltpunkt ?? (object)DBNull.Value),
                new DbParam("?", z.Vorwaermbetrieb ? 1 : 0), new DbParam("?", z.Einbindung ?? (object)DBNull.Value),
                new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe), new DbParam("?", idAnlage > 0 ? idAnlage : z.IdWp));
            WaermepumpeVorlaufMaxWerte.Schreiben(WPCtrl.TABLE, z.IdWp, z.VorlaufMax, v);
            WaermepumpeMehrleiterWerte.Schreiben(WPCtrl.TABLE, z.IdWp, z.Mehrleiter, v);
            SperrfensterSchreiben(v, v.Lese("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_Type\" = ? AND " + (idAnlage > 0 ? "\"ID\"" : "\"ID_WP\"") + " = ?",
                new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe), new DbParam("?", idAnlage > 0 ? idAnlage : z.IdWp)).Rows.Cast<DataRow>().Select(r => Ganz(r[0])), z);
            return n;
        }

        /// <summary>
        /// Die Konfiguration der Wärmepumpen-Anlage <paramref name="idAnlage"/> für die Simulationsseite:
        /// die Werte ihrer Projektkopie mit denen ihrer Zeile in <c>Tab_Energieanlagen</c>; <c>null</c>
        /// ohne Anlage oder Kopie.
        /// </summary>
        private static WaermepumpeAnlageDaten? WaermepumpeKonfigurationLesen(int idProjekt, int idAnlage)
        {
            DataTable t = DataRepository.GetDataTable("SELECT \"ID_WP\", \"Bezeichner\", \"ID_Carrier\", \"Vorlauf\", \"Ruecklauf\", \"Heizstab\", \"Sperrung\", "
                + "\"Sperrzeit_von\", \"Sperrzeit_bis\", " + BIVALENZ_SPALTEN + " FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ? AND \"ID_Type\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Waermepumpe));
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            WaermepumpeAnlageDaten? z = Waermepumpenzeilen(idProjekt, Ganz(r[0])).FirstOrDefault();
            if (z == null) return null;
            if (z.Bezeichner.Length == 0) z.Bezeichner = Text(r[1]);
            z.CarrierId = Ganz(r[2]);
            (z.Vorlauf, z.Ruecklauf) = (Gerundet(r[3]), Gerundet(r[4]));
            z.Heizstab = r[5] is DBNull || Ganz(r[5]) != 0;
            z.Sperrung = !(r[6] is DBNull) && Ganz(r[6]) != 0;
            (z.SperrzeitVon, z.SperrzeitBis) = (r[7] is DBNull ? null : Ganz(r[7]), r[8] is DBNull ? null : Ganz(r[8]));
            BivalenzSetzen(z, r, 9);
            z.Sperrfenster = SperrfensterZeilen(idAnlage, z.Sperrung);
            z.Zeitprogramm = ZeitprogrammLesen(idAnlage);
            return z;
        }

        /// <summary>Schreibt die Konfiguration der Simulationsseite in die Anlage (<see cref="WaermepumpeZeileSchreiben"/>).</summary>
        private static EPOS.UI.Seiten.Simulation.AnlagenkonfigErgebnis WaermepumpeKonfigurationSchreiben(int idProjekt, int idAnlage, WaermepumpeAnlageDaten d)
        {
            using DbVorgang v = DataRepository.Vorgang();
            if (d == null || d.IdWp <= 0 || WaermepumpeZeileSchreiben(v, idProjekt, d, idAnlage) == 0)
                return new EPOS.UI.Seiten.Simulation.AnlagenkonfigErgebnis(false, MyResource.Resource.KMA_MSG_WP_FEHLER);
            v.Commit();
            return new EPOS.UI.Seiten.Simulation.AnlagenkonfigErgebnis(true, "");
        }

        /// <summary>Die Energieträger des Katalogs zur Wahl, gruppiert nach ihrer Kategorie (<see cref="EnergietraegerRueckfall.Kategorie"/>).</summary>
        private static IReadOnlyList<EPOS.UI.Bausteine.EnergietraegerWahl.Eintrag> WaermepumpeTraegerkatalog() =>
            new ProjektDatenquelle().Energietraeger().Select(t => new EPOS.UI.Bausteine.EnergietraegerWahl.Eintrag(t.Id, EnergietraegerRueckfall.Kategorie(t.Id), t.Name)).ToList();
    }
}
