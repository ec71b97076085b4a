using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Photovoltaik;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Geräteimport des PV-Modulkatalogs (<see cref="ModulImportDialog"/>, Knopf „Import“ im
    /// <see cref="ModulKatalogDialog"/>): PAN-Dateien aus der Dateiwahl des Programms, gelesen mit
    /// <see cref="PanDateiLeser"/>, geprüft gegen <c>Tab_PV_STAMM</c> und dort als eigene Sätze
    /// angelegt oder über einen eigenen Satz geschrieben. Die CEC-Liste aus dem Netz hat keinen Weg
    /// (der Baum kennt keinen Abruf); ihr Knopf bleibt darum aus. Dazu der Hinweis des
    /// Kältemaschinenkatalogs, wenn der Nenn-EER nicht zur Kennlinie am Nennpunkt passt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Filter der Dateiwahl für PAN-Dateien.</summary>
        private const string PAN_FILTER = "PAN (*.pan)|*.pan";

        /// <summary>
        /// Größte relative Abweichung des Nenn-EER vom EER der Kennlinie am Nennpunkt, ohne Hinweis
        /// (wie die Nennpunktgrenze der R744-Anpassung, <see cref="R744Anpassung.NENNPUNKT_MAX"/>).
        /// </summary>
        internal const double NENN_EER_TOLERANZ = R744Anpassung.NENNPUNKT_MAX;

        /// <summary>
        /// Der Hinweis zum Nenn-EER: der erste Punkt der Kennlinie gibt den Nennpunkt vor (wie bei
        /// der R744-Vorschau und den Importlesern); weicht der Nenn-EER um mehr als
        /// <see cref="NENN_EER_TOLERANZ"/> von dessen EER ab, nennt der Hinweis Abweichung, Nenn-EER
        /// und Kennlinien-EER. <c>null</c> ohne Nenn-EER, ohne gültigen Punkt oder in der Toleranz.
        /// </summary>
        internal static string? NennEerHinweis(KaeltemaschineModel m)
        {
            var punkt = m?.Kennlinie?.FirstOrDefault(p => p != null && p.EER > 0);
            if (m?.Nenn_EER is not double nenn || !(nenn > 0) || punkt?.EER is not double eer) return null;
            double abweichung = nenn / eer - 1.0;
            if (Math.Abs(abweichung) <= NENN_EER_TOLERANZ) return null;
            return string.Format(CultureInfo.CurrentCulture, Resource.KM_MSG_NENN_EER_ABWEICHUNG,
                (100.0 * abweichung).ToString("+0.0;-0.0", CultureInfo.CurrentCulture), nenn.ToString("0.00", CultureInfo.CurrentCulture),
                eer.ToString("0.00", CultureInfo.CurrentCulture));
        }

        /// <summary>Die Gaben des Geräteimports der PV-Module über <c>Tab_PV_STAMM</c>.</summary>
        private static IReadOnlyDictionary<string, object> PvModulImportGaben() => new Dictionary<string, object>
        {
            [nameof(ModulImportDialog.Art)] = ModulImportArt.Photovoltaikmodul,
            [nameof(ModulImportDialog.ProfilVorgabe)] = ModulImportProfil.Finde(ModulImportArt.Photovoltaikmodul, s => Resource.ResourceManager.GetString(s) ?? s),
            [nameof(ModulImportDialog.Quelle)] = PanDateiLeser.QUELLE,
            [nameof(ModulImportDialog.Wege)] = new ModulImportWege
            {
                Meldungstext = f => string.Format(CultureInfo.CurrentCulture, Resource.ResourceManager.GetString(f.Schluessel) ?? f.Schluessel, f.Werte.Cast<object>().ToArray()),
                DateienWaehlen = async quelle =>
                    await Dienste.Datei.Oeffnen(quelle.Beschriftung, PAN_FILTER) is { Length: > 0 } pfad ? new[] { pfad } : Array.Empty<string>(),
                DateiLaden = (quelle, pfad) => Task.FromResult(PanLaden(pfad)),
                Vorpruefen = satz => Task.FromResult(PvVorpruefen(satz)),
                NameVergeben = name => Task.FromResult(PvSatzId(name) > 0),
                Anlegen = (satz, name) => Task.FromResult(PvSchreiben(satz, name, 0)),
                Ueberschreiben = (satz, id) => Task.FromResult(PvSchreiben(satz, null, id)),
            },
        };

        /// <summary>Liest eine PAN-Datei; eine fehlende, unlesbare oder modulfremde Datei meldet den Lesefehler.</summary>
        internal static ImportLeseErgebnis PanLaden(string pfad)
        {
            string datei = Path.GetFileName(pfad ?? "");
            if (!File.Exists(pfad)) return new ImportLeseErgebnis(false, null!, new CecFortschritt(nameof(Resource.CEC_MSG_DATEI_FEHLT), datei));
            Dictionary<string, object?>? satz;
            try { satz = PanDateiLeser.Datei(pfad); }
            catch (IOException) { satz = null; }
            catch (UnauthorizedAccessException) { satz = null; }
            if (satz == null) return new ImportLeseErgebnis(false, null!, new CecFortschritt(nameof(Resource.PAN_MSG_LESEFEHLER), datei));
            satz["QUELLE"] = PanDateiLeser.QUELLE + ": " + datei;
            return new ImportLeseErgebnis(true, new object[] { satz }, new CecFortschritt(nameof(Resource.PAN_MSG_GELESEN), datei, "1"));
        }

        /// <summary>
        /// Die Vorprüfung eines gelesenen Moduls: ohne Namen oder Leistung gesperrt (der Katalog rechnet
        /// mit der Leistung), sonst die Prüfung gegen den Bestandssatz gleichen Namens (Vergleichsform
        /// <see cref="DublettenPruefung.NormalisiereName"/>) und die vergebenen Namen.
        /// </summary>
        internal static ImportVorpruefung PvVorpruefen(object satz)
        {
            var felder = satz as IReadOnlyDictionary<string, object?>;
            string name = Text(felder?.GetValueOrDefault(ModulImportProfil.NAME)).Trim();
            if (name.Length == 0 || !((PvZahl(felder, "STC") ?? PvZahl(felder, "PMP")) > 0))
                return new ImportVorpruefung { Gesperrt = true, Plausibilitaet = name + ": " + Resource.PAN_MSG_LESEFEHLER };
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_PV_STAMM\" ORDER BY \"ID\"");
            string norm = DublettenPruefung.NormalisiereName(name);
            var gleich = t.Rows.Cast<DataRow>().Where(r => DublettenPruefung.NormalisiereName(Text(r["Bezeichner"])) == norm).ToList();
            var pruefung = new ImportPruefung
            {
                Kandidat = new ImportKandidat { Name = name, Tag = satz },
                Befund = ImportBefund.Neu,
                NameMehrfachInDb = gleich.Count > 1,
                // Die Spalten, in denen der gelesene Satz vom Bestandssatz abweicht; ohne solche gilt er als schon eingelesen.
                AbweichendeSpalten = gleich.Take(1).SelectMany(r => PvWerte(felder!).Where(w => !PvGleich(w.Wert, r[w.Spalte])).Select(w => w.Spalte)).ToList(),
                Vorhanden = gleich.Select(r => new KatalogSatz
                {
                    Id = Ganz(r["ID"]), Name = Text(r["Bezeichner"]), NameNormalisiert = norm, ReadOnly = Ganz(r["ReadOnly"]) != 0, Zeile = r,
                }).FirstOrDefault(),
            };
            return new ImportVorpruefung
            {
                Pruefungen = new[] { pruefung },
                VergebeneNamen = t.Rows.Cast<DataRow>().Select(r => Text(r["Bezeichner"])).Where(n => n.Length > 0).Distinct().ToList(),
            };
        }

        /// <summary>Die ID des Satzes in <c>Tab_PV_STAMM</c> mit dem Namen in Vergleichsform; 0 ohne.</summary>
        private static int PvSatzId(string name)
        {
            string norm = DublettenPruefung.NormalisiereName(name);
            return DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_PV_STAMM\" ORDER BY \"ID\"").Rows.Cast<DataRow>()
                .Where(r => DublettenPruefung.NormalisiereName(Text(r["Bezeichner"])) == norm).Select(r => Ganz(r["ID"])).FirstOrDefault();
        }

        /// <summary>
        /// Schreibt das Modul: mit Namen als neuen eigenen Satz, sonst über den eigenen Satz mit der ID
        /// (ein ausgelieferter wird nicht überschrieben). Die Felder gehen in die Spalten, die das
        /// Stammblatt des Katalogs zeigt: Leistung (STC, sonst Pmp) in W, Wirkungsgrad in %, Spannungen,
        /// Ströme, Temperaturbeiwerte in %/K, Maße in m, NOCT, Technologie; die Quelle in die Beschreibung.
        /// </summary>
        internal static bool PvSchreiben(object satz, string? name, int id)
        {
            if (satz is not IReadOnlyDictionary<string, object?> f) return false;
            var werte = PvWerte(f);
            var parameter = werte.Select((w, i) => new DbParam("@w" + i, w.Wert ?? DBNull.Value)).ToList();
            if (name != null)
            {
                name = name.Trim();
                if (name.Length == 0 || PvSatzId(name) > 0) return false;
                parameter.Insert(0, new DbParam("@name", name));
                return DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV_STAMM\" (\"Bezeichner\", " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\""))
                    + ", \"ReadOnly\") VALUES (?, " + string.Join(", ", werte.Select(_ => "?")) + ", 0)", parameter.ToArray()) > 0;
            }
            parameter.Add(new DbParam("@id", id));
            return DataRepository.ExecuteNonQuery("UPDATE \"Tab_PV_STAMM\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                + " WHERE \"ID\" = ? AND COALESCE(\"ReadOnly\", 0) = 0", parameter.ToArray()) > 0;
        }

        /// <summary>Die Spalten von <c>Tab_PV_STAMM</c> mit ihren Werten aus den Feldern des gelesenen Satzes.</summary>
        private static (string Spalte, object? Wert)[] PvWerte(IReadOnlyDictionary<string, object?> f) =>
            new (string Spalte, object? Wert)[]
            {
                ("Firma", Text(f.GetValueOrDefault("HERSTELLER"))),
                ("Leistung", PvZahl(f, "STC") ?? PvZahl(f, "PMP")),
                ("Flaeche", PvZahl(f, "FLAECHE")),
                ("Wirkungsgrad", PvZahl(f, "EFFIZIENZ")),
                ("U_Mpp", PvZahl(f, "VMP")),
                ("U_Leerlauf", PvZahl(f, "VOC")),
                ("I_Mpp", PvZahl(f, "IMP")),
                ("I_Kurzschluss", PvZahl(f, "ISC")),
                ("gamma_PMP", PvZahl(f, "GAMMA_PMP")),
                ("alpha_SC", PvZahl(f, "ALPHA_ISC")),
                ("beta_OC", PvZahl(f, "BETA_VOC")),
                ("Laenge", PvZahl(f, "LAENGE")),
                ("Breite", PvZahl(f, "BREITE")),
                ("T_NOCT", PvZahl(f, "TNOCT")),
                ("Technologie", Text(f.GetValueOrDefault("TECHNOLOGIE"))),
                ("Beschreibung", Text(f.GetValueOrDefault("QUELLE"))),
            };

        /// <summary>Ob der gelesene Wert dem gespeicherten gleicht: leer wie leer, Zahlen bis auf Rundung, Text wörtlich.</summary>
        private static bool PvGleich(object? neu, object alt) => (neu, alt) switch
        {
            (null, DBNull) => true,
            (string a, _) => a == Text(alt),
            (double a, not DBNull) => Math.Abs(a - Convert.ToDouble(alt, CultureInfo.InvariantCulture)) <= 1e-9 * Math.Max(1.0, Math.Abs(a)),
            _ => false,
        };

        private static double? PvZahl(IReadOnlyDictionary<string, object?>? f, string schluessel) =>
            f != null && f.TryGetValue(schluessel, out object? w) && w is double d && double.IsFinite(d) ? d : null;
    }
}
