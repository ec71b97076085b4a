using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Teile der Bedarfsseiten des Assistenten, die der Dialog je Bedarfsart verlangt: Titel und
    /// Listenköpfe der Art, das Spaltenprofil des Katalogs (Schlüssel <c>BEDARF_</c> + Art, den der
    /// Dialog für seinen Filterstand nimmt) und die Gaben des Typstamm-Dialogs, mit dem „Neu“ und
    /// „Ändern“ einen Katalogsatz (Name, Typ, Beschreibung, zwölf Monatswerte, bei der Prozesswärme
    /// Vor- und Rücklauf) in die Kopftabelle der Art schreiben, und die des Typprofils, in dem „Neu“
    /// einen Verbrauchertyp anlegt. Katalogprofil, Typstamm und Typprofil nimmt auch der
    /// Bedarfskatalog des Menüs.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Ergänzt die Gaben einer Bedarfsseite um Titel, Listenköpfe, die Bezeichnungen von Jahresverbrauch und Summe,
        /// Kopf und Jahressumme des gewählten Katalogsatzes, Katalogprofil, Typstamm und Typprofil, bei
        /// Stromverbrauchern und Kälte um das Aufnehmen aus dem Katalog.
        /// </summary>
        private static void BedarfsseiteErgaenzen(BedarfsArt art, int idProjekt, Dictionary<string, object> gaben)
        {
            gaben[nameof(BedarfsProfileDialog.TitelText)] = Bedarfstext("BPF_TITEL_", art);
            gaben[nameof(BedarfsProfileDialog.LabelProjektliste)] = Bedarfstext("BPF_LBL_PROJEKTLISTE_", art);
            gaben[nameof(BedarfsProfileDialog.LabelKatalog)] = Bedarfstext("BPF_LBL_KATALOG_", art);
            gaben[nameof(BedarfsProfileDialog.LabelJahresverbrauch)] = Bedarfstext("BPF_LBL_JAHRESVERBRAUCH_", art);
            gaben[nameof(BedarfsProfileDialog.LabelSumme)] = Bedarfstext("BPF_LBL_SUMME_", art);
            // Kopf und Jahressumme des gewählten Katalogsatzes für Satzfeld und Gruppe „Profil“.
            string stamm = BedarfStammCtrl.KopfTabelle(art);
            DataRow? Satz(string name) => DataRepository.TabelleVorhanden(stamm) && DataRepository.GetDataTable("SELECT * FROM \"" + stamm
                + "\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", name ?? "")).Rows is { Count: > 0 } zeilen ? zeilen[0] : null;
            double? Spalte(DataRow r, string spalte) => r.Table.Columns.Contains(spalte) ? Zahl(r[spalte]) : null;
            gaben[nameof(BedarfsProfileDialog.Info)] = (Func<string, BedarfsProfilInfo>)(name => Satz(name) is DataRow r
                ? new BedarfsProfilInfo(Text(r["Bezeichner"]), Text(r["Beschreibung"]), Text(r["Typ"]), Spalte(r, "Vorlauf"), Spalte(r, "Ruecklauf"))
                : null!);
            gaben[nameof(BedarfsProfileDialog.Jahressumme)] = (Func<string, double>)(name => Satz(name) is DataRow r ? Katalogsumme(r) : 0);
            BedarfskatalogErgaenzen(art, gaben);
            if (art is BedarfsArt.Stromverbraucher or BedarfsArt.Kaelte or BedarfsArt.Brauchwasser && !gaben.ContainsKey(nameof(BedarfsProfileDialog.Aufnehmen)) && idProjekt > 0)
                gaben[nameof(BedarfsProfileDialog.Aufnehmen)] = (Func<string, BedarfsProfilZeile>)(name => StromverbraucherAufnehmen(idProjekt, name, art));
            BedarfsseiteMitKalenderUndWeg(art, idProjekt, gaben);
        }

        /// <summary>
        /// Der Ressourcentext aus <paramref name="vorsilbe"/> und dem Kürzel der Art (die Bedarfsseite
        /// BW/PROZ/KAELTE/STROM, der Bedarfskatalog des Menüs <paramref name="katalog"/>
        /// BRAUCHWASSER/PROZESS/KAELTE/STROM); ohne Text die Vorsilbe.
        /// </summary>
        private static string Bedarfstext(string vorsilbe, BedarfsArt art, bool katalog = false)
            => MyResource.Resource.ResourceManager.GetString(vorsilbe + art switch
            {
                BedarfsArt.Stromverbraucher => "STROM",
                BedarfsArt.Brauchwasser => katalog ? "BRAUCHWASSER" : "BW",
                BedarfsArt.Kaelte => "KAELTE",
                _ => katalog ? "PROZESS" : "PROZ",
            }, MyResource.Resource.Culture) ?? vorsilbe;

        /// <summary>
        /// Was Bedarfsseite und Bedarfskatalog des Menüs teilen: das Spaltenprofil des Katalogs, den
        /// Typstamm, mit dem „Neu“ und „Ändern“ einen Katalogsatz schreiben, und das Typprofil, in dem
        /// „Neu“ einen Verbrauchertyp anlegt (<see cref="BedarfstypProfilGaben"/>).
        /// </summary>
        private static void BedarfskatalogErgaenzen(BedarfsArt art, IDictionary<string, object> gaben)
        {
            gaben[nameof(BedarfsProfileDialog.Katalogprofil)] = Katalogfilterprofil.AusSpalten("BEDARF_" + art, new[]
            {
                new Katalogspalte("BEZEICHNER", MyResource.Resource.ResourceManager.GetString("KFLT_SP_BEZEICHNER", MyResource.Resource.Culture) ?? "BEZEICHNER", "",
                    Katalogspaltenart.Text, true, true, Katalogspaltenrang.Immer),
            });
            if (DataRepository.TabelleVorhanden(BedarfStammCtrl.KopfTabelle(art)))
                gaben[nameof(BedarfsProfileDialog.TypStammGaben)] = (Func<string, string, string, bool, IReadOnlyDictionary<string, object>>)((name, beschreibung, typ, neu) =>
                    BedarfstypGaben(art, name, beschreibung, typ, neu));
            if (DataRepository.TabelleVorhanden(BedarfStammCtrl.TypKatalog(art).Item1))
                gaben[nameof(BedarfsProfileDialog.TypProfilGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() => BedarfstypProfilGaben(art));
        }

        /// <summary>Die Verbrauchertypen der Art aus ihrem Typkatalog, nach Namen.</summary>
        private static List<string> Bedarfstypen(BedarfsArt art)
        {
            var (typStamm, spalte) = BedarfStammCtrl.TypKatalog(art);
            return DataRepository.TabelleVorhanden(typStamm)
                ? DataRepository.GetDataTable("SELECT DISTINCT \"" + spalte + "\" FROM \"" + typStamm + "\" WHERE IFNULL(\"" + spalte + "\", '') <> '' ORDER BY 1").Rows
                    .Cast<DataRow>().Select(r => Text(r[0])).ToList()
                : new List<string>();
        }

        /// <summary>
        /// Die Gaben des Typprofils (<see cref="TypProfilDialog"/>) über dem Typkatalog der Art:
        /// Name, Beschreibung und die Woche in den Spalten „1“ bis „168“ (Tag · 24 + Stunde + 1), die
        /// das Aufnehmen in die Projektkopie übernimmt. „Neu“ legt den Typ an, bei der Prozesswärme
        /// über <see cref="ProzesswaermeStammCtrl.TypNew"/>; ein ausgelieferter Typ (<c>ReadOnly</c>)
        /// wird weder geschrieben noch gelöscht.
        /// </summary>
        private static IReadOnlyDictionary<string, object> BedarfstypProfilGaben(BedarfsArt art)
        {
            var (typStamm, spalte) = BedarfStammCtrl.TypKatalog(art);
            string[] stunden = Enumerable.Range(1, 168).Select(h => h.ToString(CultureInfo.InvariantCulture)).ToArray();
            DataRow? Satz(string typ)
            {
                DataTable t = DataRepository.GetDataTable("SELECT * FROM \"" + typStamm + "\" WHERE \"" + spalte + "\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", typ ?? ""));
                return t.Rows.Count == 0 ? null : t.Rows[0];
            }
            bool Geschuetzt(string typ) => Satz(typ) is DataRow r && Ganz(r["ReadOnly"]) != 0;
            bool Anlegen(string typ) => Satz(typ) == null && (art == BedarfsArt.Prozesswaerme ? ProzesswaermeStammCtrl.TypNew(typ) > 0
                : DataRepository.ExecuteNonQuery("INSERT INTO \"" + typStamm + "\" (\"" + spalte + "\", \"ReadOnly\") VALUES (?, 0)", new DbParam("?", typ)) > 0);
            bool Schreiben(string typ, double[,] werte, string beschreibung) => !Geschuetzt(typ) && DataRepository.ExecuteNonQuery(
                "UPDATE \"" + typStamm + "\" SET \"Beschreibung\" = ?, " + string.Join(", ", stunden.Select(s => "\"" + s + "\" = ?")) + " WHERE \"" + spalte + "\" = ?",
                new[] { new DbParam("?", beschreibung ?? "") }.Concat(stunden.Select((_, i) => new DbParam("?", werte[i / 24, i % 24])))
                    .Append(new DbParam("?", typ)).ToArray()) > 0;
            return new Dictionary<string, object>
            {
                [nameof(TypProfilDialog.Typen)] = (Func<IReadOnlyList<string>>)(() => Bedarfstypen(art)),
                [nameof(TypProfilDialog.Lies)] = (Func<string, (string Beschreibung, double[,] Werte)?>)(typ =>
                {
                    if (Satz(typ) is not DataRow r) return null;
                    var werte = new double[7, 24];
                    for (int i = 0; i < 168; i++) werte[i / 24, i % 24] = Zahl(r[stunden[i]]) ?? 0;
                    return (Text(r["Beschreibung"]), werte);
                }),
                [nameof(TypProfilDialog.Speichern)] = (Func<string, double[,], string, bool>)Schreiben,
                [nameof(TypProfilDialog.Neu)] = (Func<string, bool>)Anlegen,
                [nameof(TypProfilDialog.SpeichernUnter)] = (Func<string, double[,], string, bool>)((typ, werte, beschreibung) => Anlegen(typ) && Schreiben(typ, werte, beschreibung)),
                [nameof(TypProfilDialog.Loeschen)] = (Func<string, bool>)(typ => !Geschuetzt(typ) && DataRepository.ExecuteNonQuery(
                    "DELETE FROM \"" + typStamm + "\" WHERE \"" + spalte + "\" = ?", new DbParam("?", typ ?? "")) > 0),
                [nameof(TypProfilDialog.IstReadOnly)] = (Func<string, bool>)Geschuetzt,
                [nameof(TypProfilDialog.Existiert)] = (Func<string, bool>)(typ => Satz(typ) != null),
            };
        }

        /// <summary>
        /// Nimmt den Stromverbraucher <paramref name="name"/> des Katalogs ins Projekt, in einem Vorgang:
        /// die Kopie des Kopfes (<c>Tab_Stromverbraucher</c>, die Spalten beider Tabellen, mit
        /// <c>ID_Stamm</c>), die Kopie seines Verbrauchertyps (Wochenprofil, <c>Tab_Stromverbrauchertyp</c>)
        /// und die Zuordnung mit der Jahressumme des Satzes. Der Kältebedarf (<paramref name="art"/>) hat
        /// dieselbe Gestalt (<c>Tab_Kaeltebedarf</c>, <c>Tab_Kaeltetyp</c>, <c>Z_Projekt_Kaeltebedarf</c>).
        /// </summary>
        private static BedarfsProfilZeile StromverbraucherAufnehmen(int idProjekt, string name, BedarfsArt art = BedarfsArt.Stromverbraucher)
        {
            var (kopie, typKopie, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(art);
            var (typStamm, _) = BedarfStammCtrl.TypKatalog(art);
            string stamm = BedarfStammCtrl.KopfTabelle(art);
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"" + stamm + "\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\"", new DbParam("?", name ?? ""));
            if (t.Rows.Count == 0) throw new InvalidOperationException(name);
            DataRow r = t.Rows[0];
            var spalten = DataRepository.SpaltenVonTabelle(kopie).Where(c => t.Columns.Contains(c) && c is not ("ID" or "ID_Projekt" or "ID_Stamm" or "ReadOnly")).ToList();
            double summe = Katalogsumme(r);
            int id;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                int idKopie = v.EinfuegenUndId("INSERT INTO \"" + kopie + "\" (\"ID_Projekt\", \"ID_Stamm\", " + string.Join(", ", spalten.Select(c => "\"" + c + "\""))
                    + ") VALUES (?, ?, " + string.Join(", ", spalten.Select(_ => "?")) + ")",
                    new[] { new DbParam("?", idProjekt), new DbParam("?", r["ID"]) }.Concat(spalten.Select(c => new DbParam("?", r[c]))).ToArray());
                string typ = Text(r["Typ"]);
                if (typ.Length > 0 && DataRepository.TabelleVorhanden(typStamm) && DataRepository.TabelleVorhanden(typKopie))
                {
                    var stunden = DataRepository.SpaltenVonTabelle(typKopie).Where(c => int.TryParse(c, out _) && DataRepository.SpalteVorhanden(typStamm, c)).ToList();
                    v.Ausfuehren("INSERT INTO \"" + typKopie + "\" (\"" + bezug + "\", \"ID_Projekt\", \"Typname\", \"Beschreibung\", " + string.Join(", ", stunden.Select(c => "\"" + c + "\""))
                        + ") SELECT ?, ?, \"Bezeichner\", \"Beschreibung\", " + string.Join(", ", stunden.Select(c => "\"" + c + "\"")) + " FROM \"" + typStamm + "\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                        new DbParam("?", idKopie), new DbParam("?", idProjekt), new DbParam("?", typ));
                }
                id = v.EinfuegenUndId("INSERT INTO \"" + zuordnung + "\" (\"ID_Projekt\", \"" + bezug + "\", \"Summe\") VALUES (?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", idKopie), new DbParam("?", summe));
                v.Commit();
            }
            return Bedarfszeilen(art, idProjekt, id).First();
        }

        /// <summary>Die Jahressumme eines Katalogsatzes [MWh]: seine Summe, wo er sie führt, sonst die seiner Monatswerte.</summary>
        private static double Katalogsumme(DataRow r)
            => r.Table.Columns.Contains("Summe") && r["Summe"] is not DBNull ? Zahl(r["Summe"]) ?? 0
                : Enumerable.Range(1, 12).Sum(m => Zahl(r["Monat_" + m.ToString(CultureInfo.InvariantCulture)]) ?? 0);

        /// <summary>
        /// Die Gaben des Typstamm-Dialogs zu einem Katalogsatz der Art: neu mit dem erfragten Namen und
        /// leeren Monatswerten, sonst mit den Werten des Satzes; die Typen aus dem Typkatalog der Art.
        /// </summary>
        private static IReadOnlyDictionary<string, object> BedarfstypGaben(BedarfsArt art, string name, string beschreibung, string typ, bool neu)
        {
            string stamm = BedarfStammCtrl.KopfTabelle(art);
            var daten = new TypStammDaten { Art = art, Name = name ?? "", Beschreibung = beschreibung ?? "", Typ = typ ?? "" };
            bool temperatur = art == BedarfsArt.Prozesswaerme && DataRepository.SpalteVorhanden(stamm, "Vorlauf") && DataRepository.SpalteVorhanden(stamm, "Ruecklauf");
            if (!neu)
            {
                DataTable t = DataRepository.GetDataTable("SELECT * FROM \"" + stamm + "\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\"", new DbParam("?", daten.Name));
                if (t.Rows.Count > 0)
                {
                    DataRow r = t.Rows[0];
                    for (int m = 0; m < 12; m++) daten.Monat[m] = Zahl(r["Monat_" + (m + 1).ToString(CultureInfo.InvariantCulture)]);
                    if (temperatur) (daten.Vorlauf, daten.Ruecklauf) = (Zahl(r["Vorlauf"]), Zahl(r["Ruecklauf"]));
                }
            }
            var gaben = new Dictionary<string, object>
            {
                [nameof(TypStammDialog.Modus)] = neu ? KatalogModus.Neu : KatalogModus.Bearbeiten,
                [nameof(TypStammDialog.Daten)] = daten,
                [nameof(TypStammDialog.Typen)] = (Func<IReadOnlyList<string>>)(() => Bedarfstypen(art)),
                [nameof(TypStammDialog.Exists)] = (Func<string, bool>)(n => Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"" + stamm + "\" WHERE \"Bezeichner\" = ?", new DbParam("?", (n ?? "").Trim()))) > 0),
                [nameof(TypStammDialog.Speichern)] = (Func<TypStammDaten, bool, string, KatalogSpeicherErgebnis>)((d, anlegen, unter) =>
                    BedarfstypSchreiben(stamm, temperatur, d, anlegen, unter)),
            };
            if (temperatur)
                gaben[nameof(TypStammDialog.TemperaturPruefen)] = (Func<double?, double?, string>)((v, r) => Prozesstemperatur.Paarpruefung(v, r) ?? "");
            return gaben;
        }

        /// <summary>
        /// Schreibt den Satz in die Kopftabelle: angelegt unter <paramref name="unter"/> (ein belegter
        /// Name wird abgelehnt) oder überschrieben, solange der Satz nicht ausgeliefert ist. Die Summe
        /// der Monatswerte geht in <c>Summe</c>, wo die Tabelle sie führt.
        /// </summary>
        private static KatalogSpeicherErgebnis BedarfstypSchreiben(string stamm, bool temperatur, TypStammDaten d, bool anlegen, string unter)
        {
            string name = (unter ?? "").Trim();
            var muster = new TypStammDialog();
            if (name.Length == 0) return new KatalogSpeicherErgebnis(false, muster.MeldungNameFehlt, name);
            int belegt = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + stamm + "\" WHERE \"Bezeichner\" = ?", new DbParam("?", name)));
            if (anlegen && belegt > 0) return new KatalogSpeicherErgebnis(false, muster.MeldungNameBelegt, name);
            if (!anlegen && Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + stamm + "\" WHERE \"Bezeichner\" = ? AND IFNULL(\"ReadOnly\", 0) <> 0",
                    new DbParam("?", name))) > 0)
                return new KatalogSpeicherErgebnis(false, MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN, name);
            var spalten = new List<string> { "Typ", "Beschreibung" };
            var werte = new List<object> { d.Typ ?? "", d.Beschreibung ?? "" };
            for (int m = 0; m < 12; m++)
            {
                spalten.Add("Monat_" + (m + 1).ToString(CultureInfo.InvariantCulture));
                werte.Add((object?)d.Monat[m] ?? DBNull.Value);
            }
            if (temperatur)
            {
                spalten.AddRange(new[] { "Vorlauf", "Ruecklauf" });
                werte.Add((object?)d.Vorlauf ?? DBNull.Value);
                werte.Add((object?)d.Ruecklauf ?? DBNull.Value);
            }
            if (DataRepository.SpalteVorhanden(stamm, "Summe"))
            {
                spalten.Add("Summe");
                werte.Add(d.Monat.Sum(w => w ?? 0));
            }
            var p = werte.Select(w => new DbParam("?", w)).ToList();
            using DbVorgang v = DataRepository.Vorgang();
            if (anlegen)
            {
                p.Insert(0, new DbParam("?", name));
                v.Ausfuehren("INSERT INTO \"" + stamm + "\" (\"Bezeichner\", " + string.Join(", ", spalten.Select(s => "\"" + s + "\""))
                    + ", \"ReadOnly\") VALUES (?, " + string.Join(", ", spalten.Select(_ => "?")) + ", 0)", p.ToArray());
            }
            else
            {
                p.Add(new DbParam("?", name));
                if (v.Ausfuehren("UPDATE \"" + stamm + "\" SET " + string.Join(", ", spalten.Select(s => "\"" + s + "\" = ?")) + " WHERE \"Bezeichner\" = ?", p.ToArray()) == 0)
                    return new KatalogSpeicherErgebnis(false, muster.MeldungNameFehlt, name);
            }
            v.Commit();
            d.Name = name;
            return new KatalogSpeicherErgebnis(true, "", name);
        }
    }
}
