using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>Die Spalte einer Vorlage als JSON-Text; eine Stunde ohne Wert (NaN) bleibt NaN.</summary>
        private static readonly JsonSerializerOptions SPALTE_JSON = new() { NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };

        /// <summary>
        /// Die Vorlagen einer Größe aus <c>Tab_Konditionierungsvorlage</c>, nach Name; ohne Tabelle keine.
        /// </summary>
        public static IReadOnlyList<KonditionierungVorlageDaten> Vorlagen(KonditionierungGroesse groesse)
        {
            if (!KonditionierungVorlageSchema.Vollstaendig()) return Array.Empty<KonditionierungVorlageDaten>();
            return DataRepository.GetDataTable("SELECT * FROM \"Tab_Konditionierungsvorlage\" WHERE \"Groesse\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                new DbParam("?", groesse.ToString())).Rows.Cast<DataRow>().Select(Vorlage).ToList();
        }

        /// <summary>Die Spalte (Zellen und Kalender) einer Vorlage; <c>null</c> ohne Vorlage oder Spalte.</summary>
        public static KonditionierungSpalte? VorlageLesen(KonditionierungVorlageDaten vorlage)
        {
            if (vorlage == null || !KonditionierungVorlageSchema.Vollstaendig()) return null;
            string? json = StilleDb.Text(DataRepository.ExecuteScalar("SELECT \"Spalte\" FROM \"Tab_Konditionierungsvorlage\" WHERE \"ID\" = ?",
                new DbParam("?", vorlage.Id)));
            return string.IsNullOrEmpty(json) ? null : JsonSerializer.Deserialize<KonditionierungSpalte>(json, SPALTE_JSON);
        }

        /// <summary>
        /// Speichert die Spalte als neue, eigene Vorlage der Größe unter Name, Beschreibung und Nutzung;
        /// ein Name, den eine Vorlage der Größe schon trägt, wird am Namen abgewiesen.
        /// </summary>
        public static KonditionierungVorlageErgebnis VorlageSpeichern(KonditionierungGroesse groesse, KonditionierungVorlageEingabe eingabe, KonditionierungSpalte spalte)
        {
            if (!KonditionierungVorlageSchema.Vollstaendig()) return new KonditionierungVorlageErgebnis(false, Resource.KOND_TXT_GRUND_OHNE_TABELLEN, false, null);
            if (NameVergeben(groesse, eingabe.Name, 0)) return new KonditionierungVorlageErgebnis(false, Resource.KOND_MSG_VORLAGE_NAME_DOPPELT, true, null);
            using DbVorgang v = DataRepository.Vorgang();
            long id = v.EinfuegenUndId("INSERT INTO \"Tab_Konditionierungsvorlage\" (\"Bezeichner\", \"Beschreibung\", \"Nutzung\", \"Groesse\", \"ReadOnly\", \"Spalte\") "
                + "VALUES (?, ?, ?, ?, 0, ?)", new DbParam("?", eingabe.Name), new DbParam("?", eingabe.Beschreibung ?? ""),
                new DbParam("?", (object?)eingabe.Nutzung ?? DBNull.Value), new DbParam("?", groesse.ToString()),
                new DbParam("?", JsonSerializer.Serialize(spalte, SPALTE_JSON)));
            v.Commit();
            return Gelungen(id);
        }

        /// <summary>Benennt eine eigene Vorlage um; eine ausgelieferte bleibt, ein vergebener Name wird am Namen abgewiesen.</summary>
        public static KonditionierungVorlageErgebnis VorlageUmbenennen(long id, string name)
        {
            if (VorlageNach(id) is not { } alt) return new KonditionierungVorlageErgebnis(false, Resource.KOND_MSG_VORLAGE_FEHLT, false, null);
            if (alt.Ausgeliefert) return new KonditionierungVorlageErgebnis(false, Resource.KOND_MSG_VORLAGE_GESPERRT, false, null);
            if (NameVergeben(alt.Groesse, name, id)) return new KonditionierungVorlageErgebnis(false, Resource.KOND_MSG_VORLAGE_NAME_DOPPELT, true, null);
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Konditionierungsvorlage\" SET \"Bezeichner\" = ? WHERE \"ID\" = ?", new DbParam("?", name), new DbParam("?", id));
            return Gelungen(id);
        }

        /// <summary>Legt eine eigene Kopie der Vorlage an, unter ihrem Namen mit der ersten freien Nummer („Büro (2)“).</summary>
        public static KonditionierungVorlageErgebnis VorlageDuplizieren(long id)
        {
            if (VorlageNach(id) is not { } alt || VorlageLesen(alt) is not { } spalte)
                return new KonditionierungVorlageErgebnis(false, Resource.KOND_MSG_VORLAGE_FEHLT, false, null);
            string name = Enumerable.Range(2, int.MaxValue - 2).Select(n => alt.Name + " (" + n + ")").First(n => !NameVergeben(alt.Groesse, n, 0));
            return VorlageSpeichern(alt.Groesse, new KonditionierungVorlageEingabe(name, alt.Beschreibung, alt.Nutzung), spalte);
        }

        /// <summary>Löscht eine eigene Vorlage; eine ausgelieferte bleibt.</summary>
        public static KonditionierungVorlageErgebnis VorlageLoeschen(long id)
        {
            if (VorlageNach(id) is not { } alt) return new KonditionierungVorlageErgebnis(false, Resource.KOND_MSG_VORLAGE_FEHLT, false, null);
            if (alt.Ausgeliefert) return new KonditionierungVorlageErgebnis(false, Resource.KOND_MSG_VORLAGE_GESPERRT, false, null);
            DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Konditionierungsvorlage\" WHERE \"ID\" = ?", new DbParam("?", id));
            return new KonditionierungVorlageErgebnis(true, null, false, alt);
        }

        /// <summary>
        /// Kopiert die Vorlage als neue Vorlage der Zielgröße unter dem Namen nach dem Weg der
        /// <see cref="Vorlagenkopierregel"/>: direkt (Geräte und Personen) unverändert; umgeformt (Heizen zu
        /// Kühlen) wird in Tag, Nacht, Wochenende, Ferien und im Kalender ein genutzter Heizwert (einer, der den
        /// Tageswert erreicht; ohne Tageswert jeder positive) zum Komfortsollwert, jeder andere zum Absenksollwert
        /// (NaN: aus); „aus“ bleibt „aus“, Zeiträume bleiben, Bedingungen fallen weg.
        /// </summary>
        public static KonditionierungVorlageErgebnis VorlageKopieren(long id, KonditionierungGroesse ziel, string name, double? komfort, double? absenkung)
        {
            if (VorlageNach(id) is not { } alt || VorlageLesen(alt) is not { } spalte)
                return new KonditionierungVorlageErgebnis(false, Resource.KOND_MSG_VORLAGE_FEHLT, false, null);
            if (KonditionierungBearbeitung.Kerngroesse(alt.Groesse) is not Konditionierungsgroesse q || KonditionierungBearbeitung.Kerngroesse(ziel) is not Konditionierungsgroesse z)
                return new KonditionierungVorlageErgebnis(false, Resource.KOND_TXT_GRUND_KEIN_KOPIERZIEL, false, null);
            if (Vorlagenkopierregel.Pruefen(q, z, komfort, absenkung) is { } fehler) return new KonditionierungVorlageErgebnis(false, fehler, false, null);
            if (Vorlagenkopierregel.Weg(q, z) == Vorlagenkopierweg.Umformen)
            {
                double? tag = spalte.Tag.Aus ? null : spalte.Tag.Wert;
                double Umformen(double w) => double.IsNaN(w) ? absenkung!.Value : (tag is double t ? w >= t : w > 0) ? komfort!.Value : absenkung!.Value;
                foreach (KonditionierungZelle zelle in new[] { spalte.Tag, spalte.Nacht, spalte.Wochenende, spalte.Ferien })
                {
                    zelle.BedingtK = null;
                    zelle.HeizsollwertBedingung = null;
                    if (zelle.Aus || zelle.Wert is not double w) continue;
                    double neu = Umformen(w);
                    (zelle.Wert, zelle.Aus) = double.IsNaN(neu) ? ((double?)null, true) : (neu, false);
                }
                KonditionierungKalender k = spalte.Kalender;
                if (k.Wert is double kw) k.Wert = Umformen(kw);
                k.Woche = k.Woche?.Select(Umformen).ToArray();
                foreach (KonditionierungPeriode p in k.Perioden)
                {
                    if (p.Wert is double pw) p.Wert = Umformen(pw);
                    p.Woche = p.Woche?.Select(Umformen).ToArray();
                }
                k.Wochen = k.Wochen.Select(wo => wo with { Groesse = ziel, Werte = wo.Werte.Select(Umformen).ToArray() }).ToList();
            }
            return VorlageSpeichern(ziel, new KonditionierungVorlageEingabe(name, alt.Beschreibung, alt.Nutzung), spalte);
        }

        private static KonditionierungVorlageErgebnis Gelungen(long id) => new(true, null, false, VorlageNach(id));

        /// <summary>Die Vorlage mit der Nummer; <c>null</c> ohne.</summary>
        private static KonditionierungVorlageDaten? VorlageNach(long id) => !KonditionierungVorlageSchema.Vollstaendig() ? null
            : DataRepository.GetDataTable("SELECT * FROM \"Tab_Konditionierungsvorlage\" WHERE \"ID\" = ?", new DbParam("?", id))
                .Rows.Cast<DataRow>().Select(Vorlage).FirstOrDefault();

        /// <summary>Ob eine andere Vorlage der Größe den Namen trägt (ohne Rücksicht auf Groß- und Kleinschreibung).</summary>
        private static bool NameVergeben(KonditionierungGroesse groesse, string name, long ausser) =>
            StilleDb.Zahl(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Konditionierungsvorlage\" WHERE \"Groesse\" = ? AND \"Bezeichner\" = ? COLLATE NOCASE AND \"ID\" <> ?",
                new DbParam("?", groesse.ToString()), new DbParam("?", name), new DbParam("?", ausser))) > 0;

        private static KonditionierungVorlageDaten Vorlage(DataRow r) => new()
        {
            Id = StilleDb.Zahl(r["ID"]),
            Name = StilleDb.Text(r["Bezeichner"]) ?? "",
            Beschreibung = StilleDb.Text(r["Beschreibung"]) ?? "",
            Nutzung = StilleDb.Text(r["Nutzung"]),
            Groesse = Enum.TryParse(StilleDb.Text(r["Groesse"]), out KonditionierungGroesse g) ? g : KonditionierungGroesse.Heizen,
            Ausgeliefert = StilleDb.Zahl(r["ReadOnly"]) != 0,
        };
    }
}
