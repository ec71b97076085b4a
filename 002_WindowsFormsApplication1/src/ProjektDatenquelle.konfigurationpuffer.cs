using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wege der Simulationskonfiguration zu den Pufferspeichern, zum Trinkwarmwasser und zur
    /// Gebäudeauswahl: die Pufferverwaltung (<see cref="PufferspeicherDialog"/>) über die
    /// Pufferspeicher des Projekts (<c>Tab_Pufferspeicher</c>) und den Katalog
    /// (<c>Tab_Pufferspeicher_STAMM</c>), das Brauchwasserblatt aus den Brauchwasserprofilen des
    /// Projekts (<c>Z_Projekt_Brauchwasser</c>) und dem Weg des Trinkwarmwassers
    /// (<c>Tab_TwwProjekt</c>), die Pufferauslegung und die Gebäude der Startseite als Maskenziele.
    /// Zirkulation und Desinfektion stehen im Einstellungssatz (<c>ProjektDatenquelle.projektkonfiguration.cs</c>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Der Einstieg in die Pufferverwaltung, vorbelegt mit dem Puffer; <c>null</c> ohne
        /// <c>Tab_Pufferspeicher</c>. Aufnehmen und Entfernen schreiben sofort; der Abschluss meldet
        /// nach OK den gewählten Puffer, wenn er zum Projekt gehört, sonst 0.
        /// </summary>
        internal static PufferverwaltungEinstieg? PufferverwaltungGaben(int idProjekt, int idPuffer)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE)) return null;
            var profil = Katalogfilterprofil.Finde(Anlagenart.Pufferspeicher, s => Resource.ResourceManager.GetString(s) ?? s);
            var eigenschaften = PufferEigenschaftenWege(idProjekt);
            var gaben = new Dictionary<string, object>
            {
                [nameof(PufferspeicherDialog.Eigenschaften)] = eigenschaften.Gaben,
                [nameof(PufferspeicherDialog.Speichern)] = eigenschaften.Speichern,
                [nameof(PufferspeicherDialog.IdPuffer)] = idPuffer,
                [nameof(PufferspeicherDialog.Zeilen)] = Pufferzeilen(idProjekt),
                [nameof(PufferspeicherDialog.Katalogprofil)] = profil,
                [nameof(PufferspeicherDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)Pufferkatalog,
                [nameof(PufferspeicherDialog.KatalogDetail)] = (Func<int, ErzeugerDetail>)(id =>
                    Pufferdetail(profil, "SELECT \"Bezeichner\", \"Hersteller\", \"Speichertyp\", \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = ?",
                        new DbParam("?", id))),
                [nameof(PufferspeicherDialog.ProjektDetail)] = (Func<int, ErzeugerDetail>)(id =>
                    Pufferdetail(profil, "SELECT \"Bezeichner\", \"Hersteller\", \"Speichertyp\", \"Gesamtvolumen\" FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", id), new DbParam("?", idProjekt))),
                [nameof(PufferspeicherDialog.Aufnehmen)] = (Func<int, bool, AufnahmeErgebnis>)((idStamm, _) => PufferAufnehmen(idProjekt, idStamm)),
                [nameof(PufferspeicherDialog.EditorGaben)] = (Func<string, IReadOnlyDictionary<string, object>>)(name => Puffereditor(name, false)),
                [nameof(PufferspeicherDialog.KatalogLoeschen)] = (Func<int, string>)PufferkatalogLoeschen,
                [nameof(PufferspeicherDialog.Entfernen)] = (Action<ErzeugerZeile>)(z => PufferEntfernen(idProjekt, z)),
                [nameof(PufferspeicherDialog.SummeVolumen)] = (Func<string>)(() =>
                    (Zahl(DataRepository.ExecuteScalar("SELECT SUM(\"Gesamtvolumen\") FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ?",
                        new DbParam("?", idProjekt))) ?? 0).ToString("0", CultureInfo.CurrentCulture)),
                [nameof(PufferspeicherDialog.Projektangaben)] = (Func<ErzeugerZeile, Pufferangaben>)(z => Pufferanbindung(idProjekt, z.GeraetId)),
                [nameof(PufferspeicherDialog.ProjektsatzWege)] = new Satzbearbeitungswege
                {
                    Lesen = id => Pufferfelder(idProjekt, id),
                    Speichern = saetze => ProjektfelderSchreiben("Tab_Pufferspeicher", PUFFERFELDER.Select(f => f.Spalte).ToList(), idProjekt, saetze),
                },
                // Blatt, Vergleich und Kosten über die gemeinsamen Wege der Erzeugerseiten; die Kosten hängen an der Anlage des Puffers.
                [nameof(PufferspeicherDialog.Katalogfelder)] = Katalogfelderweg(KatalogBrowserArt.Pufferspeicher, Geraeteprofil.Pufferspeicher),
                [nameof(PufferspeicherDialog.KatalogfelderSpeichern)] = KatalogfelderSpeicherweg(Geraeteprofil.Pufferspeicher),
                [nameof(PufferspeicherDialog.Vergleichsparameter)] = Katalogparameterweg(Geraeteprofil.Pufferspeicher),
                [nameof(PufferspeicherDialog.VergleichsparameterProjekt)] = Projektparameterweg(Geraeteprofil.Pufferspeicher),
                [nameof(PufferspeicherDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Pufferspeicher, idProjekt),
                [nameof(PufferspeicherDialog.KatalogsatzWege)] = Katalogsatzwege(KatalogBrowserArt.Pufferspeicher, Geraeteprofil.Pufferspeicher),
                [nameof(PufferspeicherDialog.RueckwegWege)] = GeraeteRueckwegWege(Geraeteprofil.Pufferspeicher, idProjekt),
                [nameof(PufferspeicherDialog.Kostensumme)] = (Func<ErzeugerZeile, (double, double)>)(z => Anlagenkosten(idProjekt)(Ganz(DataRepository.ExecuteScalar(
                    "SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_PUFFER\" = ? ORDER BY \"ID\" LIMIT 1",
                    new DbParam("?", idProjekt), new DbParam("?", z.GeraetId))))),
                // Die Beschreibung der Projektkopie (Tab_Pufferspeicher.Beschreibung, Schritt 361).
                [nameof(PufferspeicherDialog.Geraetetext)] = (Func<int, string>)(id => PufferspeicherBeschreibungWerte.ProjektLesen(id, idProjekt) ?? ""),
                [nameof(PufferspeicherDialog.GeraetetextSpeichern)] = (Func<int, string, string>)((id, text) => PufferspeicherBeschreibungWerte.ProjektSpeichern(id, idProjekt, text)),
                [nameof(PufferspeicherDialog.ZeileBeschriften)] = (Action<ErzeugerZeile>)PufferzeileBeschriften,
                [nameof(PufferspeicherDialog.Entfernensperre)] = (Func<ErzeugerZeile, string>)(z => PufferEntfernensperre(idProjekt, z)),
                [nameof(PufferspeicherDialog.Dublettenfrage)] = (Func<int, string>)(idStamm => PufferDublettenfrage(idProjekt, idStamm)),
                [nameof(PufferspeicherDialog.ErneuernPruefen)] = (Func<int, string>)(id => PufferErneuernPruefen(idProjekt, id)),
                // The sizing is a mask of its own; the dialog waits for nothing.
                [nameof(PufferspeicherDialog.AuslegenOeffnen)] = (Func<int, Task>)(_ =>
                {
                    Dienste.Navigation.OeffneMaske(KiMaskenziele.PUFFER_AUSLEGUNG);
                    return Task.CompletedTask;
                }),
            };
            return new PufferverwaltungEinstieg(gaben, (ok, gewaehlt) =>
                ok && gewaehlt > 0 && PufferSpCtrl.Detail(gewaehlt, idProjekt) != null ? gewaehlt : 0);
        }

        /// <summary>Die Pufferspeicher des Projekts nach Id; Id, Gerät und Schlüssel sind die Id des Puffers.</summary>
        private static List<ErzeugerZeile> Pufferzeilen(int idProjekt, int nurPuffer = 0)
        {
            var werte = new List<DbParam> { new DbParam("?", idProjekt) };
            if (nurPuffer > 0) werte.Add(new DbParam("?", nurPuffer));
            return DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Vorlauf\", \"Ruecklauf\" FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ?"
                    + (nurPuffer > 0 ? " AND \"ID\" = ?" : "") + " ORDER BY \"ID\"", werte.ToArray())
                .Rows.Cast<DataRow>().Select(r => new ErzeugerZeile
                {
                    Id = Ganz(r[0]),
                    GeraetId = Ganz(r[0]),
                    Schluessel = Ganz(r[0]),
                    Bezeichner = Text(r[1]),
                    Vorlauf = Zahl(r[2]) is double v ? (int)Math.Round(v) : null,
                    Ruecklauf = Zahl(r[3]) is double rl ? (int)Math.Round(rl) : null,
                }).Select(z => { PufferzeileBeschriften(z); return z; }).ToList();
        }

        /// <summary>Die Behälter des Katalogs mit Hersteller, Bauform und Volumen [l]; ausgelieferte Sätze sind geschützt.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Pufferkatalog()
        {
            if (!DataRepository.TabelleVorhanden(PufferSpStammCtrl.TABLE)) return new List<Katalogfilterzeile>();
            return DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Hersteller\", \"Speichertyp\", \"Gesamtvolumen\", \"ReadOnly\" FROM \"Tab_Pufferspeicher_STAMM\" "
                    + "ORDER BY \"Bezeichner\", \"ID\"").Rows
                .Cast<DataRow>().Select(r => new Katalogfilterzeile(Ganz(r[0]), Text(r[1])) { Schluessel = Text(r[1]), Geschuetzt = Ganz(r[5]) != 0 }
                    .MitText("BEZEICHNER", Text(r[1])).MitText("HERSTELLER", Text(r[2])).MitText("TYP", Text(r[3])).MitZahl("VOLUMEN", Zahl(r[4]), 0))
                .ToList();
        }

        /// <summary>Die Detailseite eines Puffersatzes (Bezeichner, Hersteller, Bauform, Volumen); leer ohne Satz.</summary>
        private static ErzeugerDetail Pufferdetail(Katalogfilterprofil profil, string sql, params DbParam[] werte)
        {
            DataTable t = DataRepository.GetDataTable(sql, werte);
            if (t.Rows.Count == 0) return new ErzeugerDetail("", "", Array.Empty<(string, string)>());
            DataRow r = t.Rows[0];
            double? volumen = Zahl(r[3]);
            var felder = new List<(string, string)>
            {
                (Spaltentitel(profil, "HERSTELLER"), Text(r[1])),
                (Spaltentitel(profil, "TYP"), Text(r[2])),
                (Spaltentitel(profil, "VOLUMEN"), volumen?.ToString("0", CultureInfo.CurrentCulture) ?? ""),
            };
            return new ErzeugerDetail(Text(r[0]), "", felder, null, new ErzeugerKennwerte { VolumenLiter = volumen });
        }

        /// <summary>
        /// Nimmt den Katalogbehälter als neuen Puffer in das Projekt (<see cref="PufferSpCtrl.AuslegungSchreiben"/>:
        /// Name, Hersteller, Bauform und Volumen des Satzes) und als Anlage des Leseplans
        /// „Pufferspeicher“ mit seinem Namen (<c>Tab_Energieanlagen</c>, über die der Assistent seine Puffer liest);
        /// ein Trinkwasserspeicher bekommt seine Temperaturen vorbelegt
        /// (<see cref="TrinkwasserspeicherVorbelegung.Anwenden"/>). Ohne Katalogsatz ein Fehler.
        /// </summary>
        private static AufnahmeErgebnis PufferAufnehmen(int idProjekt, int idStamm)
        {
            int id = PufferSpCtrl.AuslegungSchreiben(idProjekt, null, "", 0, idStamm, null);
            if (id <= 0) throw new InvalidOperationException(Resource.FLOTTE_UEBERNAHME_FEHLER);
            PufferkopieErgaenzen(id, idStamm);
            if (DataRepository.TabelleVorhanden("Tab_Energieanlagen"))
                DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"ID_PUFFER\", \"Bezeichner\") VALUES (?, ?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", (int)WErzeugerTypCtrl.Erzeugertyp.Pufferspeicher), new DbParam("?", id), new DbParam("?", Pufferzeilen(idProjekt, id).Single().Bezeichner));
            TrinkwasserspeicherVorbelegung.Anwenden(id, idProjekt);
            return new AufnahmeErgebnis(Pufferzeilen(idProjekt, id).Single());
        }

        /// <summary>
        /// Nimmt den Puffer aus dem Projekt, in einem Vorgang mit seinen Verbindungen: die
        /// Senkenzeilen (<c>Z_AnlageSenke</c>), der Speicherverbund (<c>Z_AnlagePufferVerbund</c>)
        /// und seine Anlage (<c>Tab_Energieanlagen.ID_PUFFER</c>), die auf ihn zeigen. Ein Puffer, der nicht zum Projekt gehört, ist ein Fehler.
        /// </summary>
        private static void PufferEntfernen(int idProjekt, ErzeugerZeile z)
        {
            using DbVorgang v = DataRepository.Vorgang();
            if (v.Ausfuehren("DELETE FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", z.GeraetId), new DbParam("?", idProjekt)) == 0)
                throw new InvalidOperationException(z.Bezeichner);
            foreach (string verweis in new[] { "Z_AnlageSenke", "Z_AnlagePufferVerbund", "Tab_Energieanlagen" })
                if (DataRepository.TabelleVorhanden(verweis))
                    v.Ausfuehren("DELETE FROM \"" + verweis + "\" WHERE \"ID_Puffer\" = ?", new DbParam("?", z.GeraetId));
            v.Commit();
        }

        /// <summary>
        /// Die Bauformen des Katalogs in der Reihenfolge ihres Aufdrucks (<see cref="Speicherart.Anzeige"/>):
        /// der Index ist die Stelle im Auswahlfeld des Katalogdialogs (Trinkwasserspeicher an Stelle 3).
        /// </summary>
        private static readonly (string Typ, string Text)[] PUFFERBAUFORMEN =
        {
            ("Solarspeicher", nameof(Resource.PSPK_TYP_SOLAR)),
            ("Pufferspeicher", nameof(Resource.PSPK_TYP_PUFFER)),
            ("Kombispeicher", nameof(Resource.PSPK_TYP_KOMBI)),
            ("Trinkwasserspeicher", nameof(Resource.PSPK_TYP_TRINKWASSER)),
            ("Prozesswaermespeicher", nameof(Resource.PSPK_TYP_PROZESS)),
        };

        /// <summary>
        /// Der Katalogdialog zu einem Katalogsatz (nach Bezeichner): Überschreiben schreibt den
        /// Satz, Speichern unter legt einen neuen an; mit <paramref name="neu"/> ist der Name
        /// noch frei und der Dialog legt an. Einen ausgelieferten Satz öffnet der
        /// Dialog nicht zum Bearbeiten; er wird auch hier nicht überschrieben.
        /// </summary>
        private static IReadOnlyDictionary<string, object> Puffereditor(string bezeichner, bool neu) => new Dictionary<string, object>
        {
            [nameof(PufferSpKatalogDialog.Modus)] = neu ? KatalogModus.Neu : KatalogModus.Bearbeiten,
            [nameof(PufferSpKatalogDialog.Daten)] = Pufferkatalogdaten(bezeichner),
            [nameof(PufferSpKatalogDialog.Speichertypen)] = (IReadOnlyList<(int Index, string Bezeichnung)>)PUFFERBAUFORMEN
                .Select((b, i) => (i, Resource.ResourceManager.GetString(b.Text, Resource.Culture) ?? b.Typ)).ToList(),
            [nameof(PufferSpKatalogDialog.Ueberschreiben)] = (Func<PufferSpKatalogDaten, KatalogSpeicherErgebnis>)PufferkatalogUeberschreiben,
            [nameof(PufferSpKatalogDialog.Anlegen)] = (Func<PufferSpKatalogDaten, string, KatalogSpeicherErgebnis>)PufferkatalogAnlegen,
        };

        /// <summary>Der Katalogsatz mit dem Bezeichner als Felder des Dialogs; ohne Satz nur der Name.</summary>
        private static PufferSpKatalogDaten Pufferkatalogdaten(string bezeichner)
        {
            var daten = new PufferSpKatalogDaten { Name = bezeichner ?? "" };
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", daten.Name));
            if (t.Rows.Count == 0) return daten;
            DataRow r = t.Rows[0];
            int id = Ganz(r["ID"]);
            string typ = Text(r["Speichertyp"]).Trim();
            int index = Array.FindIndex(PUFFERBAUFORMEN, b => string.Equals(b.Typ, typ, StringComparison.OrdinalIgnoreCase));
            Waermetauscherpunkt? punkt = WaermetauscherWerte.AusZeile(r);
            daten.Firma = Text(r["Hersteller"]);
            daten.SpeichertypIndex = index >= 0 ? index : null;
            daten.Gesamtvolumen = Zahl(r["Gesamtvolumen"]) is double v ? (int)Math.Round(v) : null;
            daten.Bereitschaftsverluste = Zahl(StilleDb.Feld(r, "Betriebsbereitschaftverlust"));
            daten.Beschreibung = PufferspeicherBeschreibungWerte.AusZeile(r) ?? "";
            daten.WaermetauscherLeistung = punkt?.LeistungKw;
            daten.WaermetauscherVorlauf = punkt?.VorlaufC;
            daten.WaermetauscherWarmwasser = punkt?.WarmwasserC;
            daten.NurLesen = Ganz(r["ReadOnly"]) != 0;
            return daten;
        }

        /// <summary>Die Felder des Dialogs als Satz des Stammkatalogs; eine Bauform außerhalb der Liste bleibt leer.</summary>
        private static PufferSpStammCtrl Pufferkatalogsatz(PufferSpKatalogDaten d, string name)
        {
            var punkt = new Waermetauscherpunkt(d.WaermetauscherLeistung, d.WaermetauscherVorlauf, d.WaermetauscherWarmwasser);
            return new PufferSpStammCtrl
            {
                Name = name ?? "",
                Firma = d.Firma ?? "",
                Speichertyp = d.SpeichertypIndex is int i && i >= 0 && i < PUFFERBAUFORMEN.Length ? PUFFERBAUFORMEN[i].Typ : "",
                Gesamtvolumen = d.Gesamtvolumen ?? 0,
                Betriebsbereitschaftverlust = d.Bereitschaftsverluste ?? 0,
                Beschreibung = d.Beschreibung ?? "",
                Waermetauscher = punkt.Leer ? null : punkt,
            };
        }

        /// <summary>
        /// Überschreibt den Katalogsatz mit dem Namen der Daten; ein ausgelieferter Satz, eine zu
        /// lange Beschreibung oder ein fehlender Satz schreiben nichts und nennen den Grund.
        /// </summary>
        private static KatalogSpeicherErgebnis PufferkatalogUeberschreiben(PufferSpKatalogDaten d)
        {
            string name = d.Name ?? "";
            string grund = PufferSpStammCtrl.BeschreibungPruefung(d.Beschreibung ?? "");
            if (grund.Length > 0) return new KatalogSpeicherErgebnis(false, grund, name);
            DataTable t = DataRepository.GetDataTable("SELECT \"ID\", \"ReadOnly\" FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", name));
            if (t.Rows.Count == 0) return new KatalogSpeicherErgebnis(false, Resource.PSPD_MSG_NICHT_GEFUNDEN, name);
            if (Ganz(t.Rows[0][1]) != 0) return new KatalogSpeicherErgebnis(false, Resource.PSPK_MSG_SCHUTZ, name);
            bool ok = Pufferkatalogsatz(d, name).UpdateImport(Ganz(t.Rows[0][0]));
            return new KatalogSpeicherErgebnis(ok, ok ? string.Format(CultureInfo.CurrentCulture, Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name)
                : Resource.FLOTTE_UEBERNAHME_FEHLER, name);
        }

        /// <summary>
        /// Legt die Daten unter dem Namen als neuen (nicht ausgelieferten) Katalogsatz an; ein
        /// leerer oder schon belegter Name und eine zu lange Beschreibung schreiben nichts.
        /// </summary>
        private static KatalogSpeicherErgebnis PufferkatalogAnlegen(PufferSpKatalogDaten d, string name)
        {
            name = (name ?? "").Trim();
            if (name.Length == 0) return new KatalogSpeicherErgebnis(false, Resource.PSP_FEHLER_BEZEICHNER_FEHLT, name);
            string grund = PufferSpStammCtrl.BeschreibungPruefung(d.Beschreibung ?? "");
            if (grund.Length > 0) return new KatalogSpeicherErgebnis(false, grund, name);
            return new PufferSpStammCtrl().ImportUebernehmen(Pufferkatalogsatz(d, name), "") switch
            {
                VdiUebernahmeErgebnis.Gespeichert => new KatalogSpeicherErgebnis(true,
                    string.Format(CultureInfo.CurrentCulture, Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name), name),
                VdiUebernahmeErgebnis.Duplikat => new KatalogSpeicherErgebnis(false,
                    string.Format(CultureInfo.CurrentCulture, Resource.IMPORT_MSG_BEREITS_VORHANDEN, name), name),
                _ => new KatalogSpeicherErgebnis(false, Resource.FLOTTE_UEBERNAHME_FEHLER, name),
            };
        }

        /// <summary>
        /// Löscht einen Katalogsatz für alle Projekte; ein ausgelieferter (<c>ReadOnly</c>) bleibt
        /// und nennt den Schutz. Leer, wenn gelöscht. Die Projektkopien behalten ihre Werte.
        /// </summary>
        private static string PufferkatalogLoeschen(int id)
        {
            object ro = DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (ro == null) return Resource.PSPD_MSG_NICHT_GEFUNDEN;
            if (Ganz(ro) != 0) return Resource.PSPK_MSG_SCHUTZ_LOESCHEN;
            return DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Pufferspeicher_STAMM\" WHERE \"ID\" = ? AND COALESCE(\"ReadOnly\", 0) = 0",
                new DbParam("?", id)) > 0 ? "" : Resource.PSPD_MSG_NICHT_GEFUNDEN;
        }

        /// <summary>Die Felder einer Projektkopie: Spalte in <c>Tab_Pufferspeicher</c>, Beschriftung (wie im Katalogsatz), Art, Einheit.</summary>
        private static readonly (string Spalte, string Text, BrowserFeldArt Art, string Einheit)[] PUFFERFELDER =
        {
            ("Bezeichner", nameof(Resource.PSPK_LBL_NAME), BrowserFeldArt.Text, ""),
            ("Hersteller", nameof(Resource.PSPK_LBL_HERSTELLER), BrowserFeldArt.Text, ""),
            ("Speichertyp", nameof(Resource.PSPK_LBL_SPEICHERTYP), BrowserFeldArt.Text, ""),
            ("Gesamtvolumen", nameof(Resource.PSPK_LBL_VOLUMEN), BrowserFeldArt.Zahl, "l"),
        };

        /// <summary>Die Felder der Projektkopie zum Bearbeiten; leer, wenn sie nicht zum Projekt gehört.</summary>
        private static IReadOnlyList<BrowserFeldwert> Pufferfelder(int idProjekt, int idPuffer)
        {
            DataTable t = DataRepository.GetDataTable("SELECT " + string.Join(", ", PUFFERFELDER.Select(f => "\"" + f.Spalte + "\""))
                + " FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", new DbParam("?", idPuffer), new DbParam("?", idProjekt));
            if (t.Rows.Count == 0) return Array.Empty<BrowserFeldwert>();
            DataRow r = t.Rows[0];
            return PUFFERFELDER.Select((f, i) => new BrowserFeldwert
            {
                Schluessel = f.Spalte,
                Bezeichnung = Resource.ResourceManager.GetString(f.Text, Resource.Culture) ?? f.Spalte,
                Art = f.Art,
                Einheit = f.Einheit,
                Wert = f.Art == BrowserFeldArt.Zahl ? Zahl(r[i])?.ToString(CultureInfo.CurrentCulture) ?? "" : Text(r[i]),
                Editierbar = true,
            }).ToList();
        }

        /// <summary>Die Anbindung des Puffers: Vor-/Rücklauf, Schaltschwellen und Verwendung; ohne Puffer leer.</summary>
        private static Pufferangaben Pufferanbindung(int idProjekt, int idPuffer)
        {
            if (PufferSpCtrl.Detail(idPuffer, idProjekt) == null || WaermesenkeClass.PufferLesen(idPuffer) is not { } p)
                return new Pufferangaben(null, null, null, null, "");
            return new Pufferangaben(p.Vorlauf != 0 ? p.Vorlauf : null, p.Ruecklauf != 0 ? p.Ruecklauf : null,
                p.SchwelleEin, p.SchwelleAus, WaermesenkeClass.WirksameVerwendung(p));
        }

        /// <summary>
        /// Die Gaben des Brauchwasserblatts: der Stand (Profile und Weg des Projekts), die Verwaltung
        /// der Profile (die Bedarfsseite der Art Brauchwasser mit Speicherleiste), der Zapfprofildialog und das
        /// Schreiben von Zirkulation und Desinfektion (<see cref="BrauchwasserKonfigSchreiben"/>).
        /// </summary>
        internal static BrauchwasserBlattGaben? Brauchwasserblatt(int idProjekt)
        {
            if (idProjekt <= 0) return null;
            return new BrauchwasserBlattGaben
            {
                StandLaden = () => Brauchwasserstand(idProjekt),
                // The page of the assistant, but with its save bar: the sheet closes the dialog through it.
                ProfileVerwalten = () => new Dictionary<string, object>(BedarfsseiteGaben(BedarfsArt.Brauchwasser, idProjekt, Bedarfszeilen(BedarfsArt.Brauchwasser, idProjekt), () => { }))
                {
                    [nameof(EPOS.UI.Dialoge.Bedarf.BedarfsProfileDialog.Wizard)] = false,
                },
                ZapfprofilOeffnen = ZapfprofilOeffnenWeg(idProjekt),
                KonfigSchreiben = k => BrauchwasserKonfigSchreiben(idProjekt, k),
            };
        }

        /// <summary>
        /// Der Stand des Trinkwarmwassers: die Profile des Projekts mit Jahresbedarf [MWh] und
        /// Eingabeart (ohne Spalte „jahr“), der Steckbrief mit dem Weg (<c>Tab_TwwProjekt.Weg</c>;
        /// <c>GENERATOR</c> heißt Zapfprofil) und der Summe der Profile, auf dem Weg des Zapfprofils dem
        /// Jahresbedarf seiner Zonen (<see cref="TwwZonenbedarf"/>).
        /// </summary>
        private static BrauchwasserstandDaten Brauchwasserstand(int idProjekt)
        {
            var arten = BedarfsprofilEingabeartSchema.EingabeartenDerZuordnungen(BedarfsprofilEingabeartSchema.TAB_BRAUCHWASSER, idProjekt);
            var profile = Bedarfszeilen(BedarfsArt.Brauchwasser, idProjekt).Select(z => new BrauchwasserProfilDaten
            {
                IdZ = z.IdZ,
                Name = z.Name,
                JahresMwh = z.Summe,
                Eingabeart = arten.TryGetValue(z.IdZ, out string? art) ? art : BedarfsprofilEingabeartSchema.Eingabeart(null),
            }).ToList();
            string weg = DataRepository.TabelleVorhanden("Tab_TwwProjekt")
                ? Text(DataRepository.ExecuteScalar("SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", idProjekt)))
                : "";
            bool zapfprofil = string.Equals(weg, "GENERATOR", StringComparison.OrdinalIgnoreCase);
            var zonen = new double[8760];
            if (zapfprofil) TwwZonenbedarf.Addieren(idProjekt, zonen);
            return new BrauchwasserstandDaten
            {
                Konfig = BrauchwasserKonfig(idProjekt),
                Profile = profile,
                Steckbrief = new BrauchwasserSteckbriefDaten
                {
                    Zapfprofil = zapfprofil,
                    Weg = weg,
                    JahresMwh = zapfprofil ? zonen.Sum() / 1000.0 : profile.Count > 0 ? profile.Sum(p => p.JahresMwh) : null,
                },
            };
        }

        /// <summary>Öffnet die Pufferauslegung (dort wählt man den Puffer des Trinkwarmwassers); ohne Projekt nichts.</summary>
        internal static void PufferauslegungBrauchwasser(int idProjekt)
        {
            if (idProjekt > 0) Dienste.Navigation.OeffneMaske(KiMaskenziele.PUFFER_AUSLEGUNG);
        }

        /// <summary>
        /// Öffnet die Gebäude des Projekts auf dem Reiter Wärmebedarf der Startseite; die Seite wird
        /// verlassen, der Nachzug bleibt ungerufen. Ohne Weg der Grund.
        /// </summary>
        internal static string? Gebaeudeauswahl(int idProjekt) =>
            idProjekt > 0 && Dienste.Navigation.OeffneMaske(KiMaskenziele.STARTSEITE, KiMaskenziele.REITER_WAERMEBEDARF)
                ? null : Resource.SIMKONF_ANL_OHNE_WEG;
    }
}
