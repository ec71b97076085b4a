using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Bedarfsseite, die zu Liste und Katalog hinzukommen: die Betriebskalender zur Wahl
    /// (mit dem Kalenderblatt und dem Neulesen danach), die Profilgrafik des Kältebedarfs (<see cref="KaelteprofilgrafikCtrl"/>), beim
    /// Brauchwasser der Rechenweg des Projekts (<c>Tab_TwwProjekt.Weg</c>), die Kaltwassertemperatur
    /// (<see cref="BrauchwasserKaltwasserCtrl"/>) und die Projektzeile eines im Zapfprofil geschriebenen Satzes.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben der Bedarfsseite der Art um die Teile dieser Datei.</summary>
        private static void BedarfsseiteMitKalenderUndWeg(BedarfsArt art, int idProjekt, Dictionary<string, object> gaben)
        {
            if (BetriebskalenderCtrl.TabelleVorhanden())
            {
                gaben[nameof(BedarfsProfileDialog.Betriebskalender)] = Betriebskalenderliste();
                gaben[nameof(BedarfsProfileDialog.BetriebskalenderNeuLesen)] = (Func<IReadOnlyList<(int Nr, string Bezeichner)>>)Betriebskalenderliste;
                // Das Kalenderblatt der Seite ist das des Menüs; nach ihm liest die Seite die Kalender neu.
                gaben[nameof(BedarfsProfileDialog.BetriebskalenderGaben)] = (Func<IReadOnlyDictionary<string, object>>)(() =>
                    new ProjektDatenquelle().BetriebskalenderGaben()!.ToDictionary(g => g.Key, g => g.Value!));
            }
            if (idProjekt <= 0) return;
            if (art != BedarfsArt.Stromverbraucher) BedarfsinhaltGaben(art, gaben);
            if (art == BedarfsArt.Kaelte)
                gaben[nameof(BedarfsProfileDialog.KaelteGrafik)] = (Func<BedarfsProfilZeile, IReadOnlyList<BedarfsProfilZeile>, Kaelteprofilbilder>)((markiert, zeilen) =>
                    KaelteprofilgrafikCtrl.Rechnen(idProjekt, zeilen.Select(Grafikzeile).ToList(), Grafikzeile(markiert)));
            if (art != BedarfsArt.Brauchwasser || !DataRepository.TabelleVorhanden("Tab_TwwProjekt")) return;
            gaben[nameof(BedarfsProfileDialog.RechenwegBrauchwasser)] = TwwZonenbedarf.Zapfprofilweg(idProjekt) ? ZapfprofilWeg.Generator : ZapfprofilWeg.Bestand;
            gaben[nameof(BedarfsProfileDialog.RechenwegGesetzt)] = (Action<ZapfprofilWeg>)(weg => BrauchwasserwegSchreiben(idProjekt, weg));
            if (BrauchwasserKaltwasserCtrl.Lesen(idProjekt) is double kalt) gaben[nameof(BedarfsProfileDialog.Kaltwassertemperatur)] = kalt;
            gaben[nameof(BedarfsProfileDialog.KaltwasserGesetzt)] = (Func<double?, string>)(wert => BrauchwasserKaltwasserCtrl.Schreiben(idProjekt, wert));
            gaben[nameof(BedarfsProfileDialog.ZapfprofilProjektzeile)] = (Func<int, BedarfsProfilZeile>)(id => Bedarfszeilen(BedarfsArt.Brauchwasser, idProjekt, id).FirstOrDefault()!);
        }

        /// <summary>
        /// Außerhalb des Assistenten: der Inhalt der Projektkopie einer Zeile (Typ, Beschreibung, Monate, Temperaturen)
        /// neben dem ihres Katalogsatzes, damit die Seite Abweichungen zeigt und den Inhalt bearbeiten lässt, und die
        /// Typen der Art zur Wahl.
        /// </summary>
        private static void BedarfsinhaltGaben(BedarfsArt art, Dictionary<string, object> gaben)
        {
            var (kopie, _, _, _) = BedarfStammCtrl.ProjektTabellen(art);
            string stamm = BedarfStammCtrl.KopfTabelle(art);
            if (!DataRepository.TabelleVorhanden(kopie) || !DataRepository.TabelleVorhanden(stamm)) return;
            gaben[nameof(BedarfsProfileDialog.KatalogstandLaden)] = (Action<BedarfsProfilZeile>)(z =>
            {
                DataRow? k = DataRepository.GetDataTable("SELECT * FROM \"" + kopie + "\" WHERE \"ID\" = ?", new DbParam("?", z.IdStamm)).Rows.Cast<DataRow>().FirstOrDefault();
                z.Inhalt = k == null ? null : Bedarfsinhalt(k);
                // Die Temperaturen der Zeile sind die ihrer Kopie; die Liste liest sie nur bei der Prozesswärme.
                if (z.Inhalt != null && z.Vorlauf == null && z.Ruecklauf == null) (z.Vorlauf, z.Ruecklauf) = (z.Inhalt.Vorlauf, z.Inhalt.Ruecklauf);
                DataRow? s = k == null ? null : DataRepository.GetDataTable("SELECT * FROM \"" + stamm + "\" WHERE \"ID\" = ? OR (\"Bezeichner\" = ? AND ? IS NULL) ORDER BY \"ID\" = ? DESC, \"ID\" LIMIT 1",
                    new DbParam("?", StilleDb.Feld(k, "ID_Stamm") ?? DBNull.Value), new DbParam("?", Text(k["Bezeichner"])),
                    new DbParam("?", StilleDb.Feld(k, "ID_Stamm") ?? DBNull.Value), new DbParam("?", StilleDb.Feld(k, "ID_Stamm") ?? DBNull.Value)).Rows.Cast<DataRow>().FirstOrDefault();
                z.Stamminhalt = s == null ? null : Bedarfsinhalt(s);
            });
            gaben[nameof(BedarfsProfileDialog.ProjektTypen)] = (Func<IReadOnlyList<string>>)(() => Bedarfstypen(art));
            // Der Vergleich stellt Projektzeile und Katalogsatz mit denselben Angaben nebeneinander.
            gaben[nameof(BedarfsProfileDialog.VergleichsparameterProjekt)] = (Func<BedarfsProfilZeile, IReadOnlyList<Parameterwert>>)(z =>
                Vergleichswerte(DataRepository.GetDataTable("SELECT * FROM \"" + kopie + "\" WHERE \"ID\" = ?", new DbParam("?", z.IdStamm)).Rows.Cast<DataRow>()
                    .Select(Bedarfsinhalt).FirstOrDefault(), z.Summe));
            gaben[nameof(BedarfsProfileDialog.Vergleichsparameter)] = (Func<string, IReadOnlyList<Parameterwert>>)(name =>
                DataRepository.GetDataTable("SELECT * FROM \"" + stamm + "\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", name ?? "")).Rows.Cast<DataRow>()
                    .Select(r => Vergleichswerte(Bedarfsinhalt(r), Katalogsumme(r))).FirstOrDefault() ?? new List<Parameterwert>());
        }

        /// <summary>Die Angaben eines Inhalts für den Vergleich: Typ, Beschreibung, Jahressumme und die Monate [MWh].</summary>
        private static IReadOnlyList<Parameterwert> Vergleichswerte(Bedarfsinhalt? inhalt, double summe)
        {
            var werte = new List<Parameterwert>();
            if (inhalt == null) return werte;
            var k = System.Globalization.CultureInfo.CurrentCulture;
            void Dazu(string spalte, string text, string einheit, string wert) =>
                werte.Add(new Parameterwert(new ParameterEintrag(spalte, text, einheit, Array.Empty<Verwendung>(), ""), wert));
            Dazu("Typ", MyResource.Resource.BPF_ZF_TYP, "", inhalt.Typ);
            Dazu("Beschreibung", MyResource.Resource.BPF_ZF_BESCHREIBUNG, "", inhalt.Beschreibung);
            Dazu("Summe", MyResource.Resource.BPF_ZF_JAHRESSUMME, "MWh", summe.ToString("N2", k));
            for (int m = 0; m < 12; m++)
                Dazu("Monat_" + (m + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), k.DateTimeFormat.GetMonthName(m + 1), "MWh",
                    inhalt.Monat.ElementAtOrDefault(m)?.ToString("N2", k) ?? "");
            return werte;
        }

        /// <summary>Der Inhalt einer Kopf- oder Kopiezeile: Typ, Beschreibung, die zwölf Monate und, wo geführt, Vor- und Rücklauf.</summary>
        private static Bedarfsinhalt Bedarfsinhalt(DataRow r) => new()
        {
            Typ = Text(StilleDb.Feld(r, "Typ")),
            Beschreibung = Text(StilleDb.Feld(r, "Beschreibung")),
            Monat = Enumerable.Range(1, 12).Select(m => Zahl(StilleDb.Feld(r, "Monat_" + m.ToString(System.Globalization.CultureInfo.InvariantCulture)) ?? DBNull.Value)).ToArray(),
            Vorlauf = Zahl(StilleDb.Feld(r, "Vorlauf") ?? DBNull.Value),
            Ruecklauf = Zahl(StilleDb.Feld(r, "Ruecklauf") ?? DBNull.Value),
        };

        /// <summary>
        /// Schreibt den bearbeiteten Inhalt der Zeilen in ihre Projektkopie: Typ, Beschreibung und Monate; ein neuer
        /// Typ bringt seine Woche aus dem Typkatalog in die Typzeile der Kopie. Danach gilt die Zeile als ungeändert.
        /// </summary>
        private static void BedarfsinhalteSchreiben(BedarfsArt art, IEnumerable<BedarfsProfilZeile> zeilen)
        {
            var (kopie, typKopie, _, bezug) = BedarfStammCtrl.ProjektTabellen(art);
            var (typStamm, typSpalte) = BedarfStammCtrl.TypKatalog(art);
            foreach (BedarfsProfilZeile z in zeilen.Where(z => z.InhaltGeaendert && z.Inhalt != null && z.IdStamm > 0).ToList())
            {
                Bedarfsinhalt i = z.Inhalt!;
                string alterTyp = Text(DataRepository.ExecuteScalar("SELECT \"Typ\" FROM \"" + kopie + "\" WHERE \"ID\" = ?", new DbParam("?", z.IdStamm)));
                using DbVorgang v = DataRepository.Vorgang();
                v.Ausfuehren("UPDATE \"" + kopie + "\" SET \"Typ\" = ?, \"Beschreibung\" = ?, " + Monatsspalten().Replace("\", \"", "\" = ?, \"") + " = ? WHERE \"ID\" = ?",
                    new[] { new DbParam("?", i.Typ ?? ""), new DbParam("?", i.Beschreibung ?? "") }
                        .Concat(Enumerable.Range(0, 12).Select(m => new DbParam("?", (object?)i.Monat.ElementAtOrDefault(m) ?? DBNull.Value)))
                        .Append(new DbParam("?", z.IdStamm)).ToArray());
                if (!string.Equals(alterTyp, i.Typ, StringComparison.Ordinal) && DataRepository.TabelleVorhanden(typStamm) && DataRepository.TabelleVorhanden(typKopie)
                    && v.Lese("SELECT * FROM \"" + typStamm + "\" WHERE \"" + typSpalte + "\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", i.Typ ?? "")).Rows.Cast<DataRow>().FirstOrDefault() is DataRow typ)
                    v.Ausfuehren("UPDATE \"" + typKopie + "\" SET \"Typname\" = ?, " + Wochenspalten().Replace("\", \"", "\" = ?, \"") + " = ? WHERE \"" + bezug + "\" = ?",
                        new[] { new DbParam("?", i.Typ ?? "") }
                            .Concat(Enumerable.Range(1, 168).Select(h => new DbParam("?", StilleDb.Feld(typ, h.ToString(System.Globalization.CultureInfo.InvariantCulture)) ?? DBNull.Value)))
                            .Append(new DbParam("?", z.IdStamm)).ToArray());
                v.Commit();
                z.InhaltGeaendert = false;
            }
        }

        /// <summary>Die Betriebskalender (Nummer, Bezeichner) nach Bezeichner.</summary>
        private static IReadOnlyList<(int Nr, string Bezeichner)> Betriebskalenderliste() =>
            DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"" + BetriebskalenderCtrl.TABLE + "\" ORDER BY \"Bezeichner\", \"ID\"").Rows
                .Cast<DataRow>().Select(r => (Ganz(r[0]), Text(r[1]))).ToList();

        /// <summary>Die Zeile der Bedarfsseite, wie die Profilgrafik des Kältebedarfs sie liest (ihre Kopie, wenn sie gespeichert ist).</summary>
        private static Kaeltegrafikzeile Grafikzeile(BedarfsProfilZeile z) => new(z.Name, z.Summe, z.KalenderId,
            z.ProfilGeaendert ? z.Monatsanteile : null, z.ProfilGeaendert ? z.Wochenprofil : null, z.Eingabeart,
            z.TyptageGeaendert ? z.Typtage : null, z.IdZ > 0 ? z.IdStamm : 0, z.GebaeudeFerienId);

        /// <summary>
        /// Schreibt den Rechenweg des Trinkwarmwassers: <c>GENERATOR</c> für das Zapfprofil, ohne Wert für den
        /// Bestand der Profile (so lesen ihn Vorbelegung und Simulation).
        /// </summary>
        private static void BrauchwasserwegSchreiben(int idProjekt, ZapfprofilWeg weg)
        {
            object wert = weg == ZapfprofilWeg.Generator ? "GENERATOR" : DBNull.Value;
            using DbVorgang v = DataRepository.Vorgang();
            if (v.Ausfuehren("UPDATE \"Tab_TwwProjekt\" SET \"Weg\" = ? WHERE \"ID_Projekt\" = ?", new DbParam("?", wert), new DbParam("?", idProjekt)) == 0
                && weg == ZapfprofilWeg.Generator)
                v.Ausfuehren("INSERT INTO \"Tab_TwwProjekt\" (\"ID_Projekt\", \"Weg\") VALUES (?, ?)", new DbParam("?", idProjekt), new DbParam("?", wert));
            v.Commit();
        }
    }
}
