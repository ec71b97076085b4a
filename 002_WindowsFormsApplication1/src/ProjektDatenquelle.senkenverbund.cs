using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Parallelverbund im Wärmesenkenblatt (<see cref="WaermesenkeDialog"/>): die Kandidaten neben
    /// einem Leitspeicher (Speicher des Projekts gleicher Verwendung), die Summe des Verbunds (was nicht
    /// die Verwendung des Leitspeichers hat, zählt nicht mit), die Rückfrage, wenn der Leitspeicher auf
    /// Rang 1 eine andere Verwendung hat als das Senkenziel, mit der bestätigten Abweichung in
    /// <c>Z_AnlageSenke.Leitspeicher_Abweichung</c> (Schritt 314), und die Verwendung, mit der die
    /// Pufferverwaltung zu einem Ziel öffnet; dazu das Jahresbild des Quellprofils einer Wärmepumpe.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Das Jahresbild eines Quellprofils: die Werte als Jahresgang der Stunden
        /// (<see cref="QuellprofilCtrl.Jahresprofil(string, double[])"/>: Monats- und Tageswerte gelten jede Stunde
        /// ihres Monats bzw. Tages); ohne passende Zahl der Werte kein Bild.
        /// </summary>
        private static Zeichnung.Zeichenmodell Quellprofilbild(string betriebsart, double[] werte) =>
            QuellprofilCtrl.Jahresprofil(betriebsart, werte) is { } jahr
                ? Zeichnung.ChartRenderer.JahresverlaufModell(MyResource.Resource.SIMQ_QUELLE_QUELLPROFIL, jahr, "°C", Zeichnung.Farbrolle.QUELLTEMPERATUR)
                : null!;

        /// <summary>Die Bits der Verwendungen in einer Kombination (Abweichung des Leitspeichers).</summary>
        private static readonly (string Verwendung, int Bits)[] VERWENDUNGSBITS =
        {
            ("Heizung", 1), ("Brauchwasser", 2), ("Kombi", 3), ("Prozess", 4),
        };

        /// <summary>Die Verwendung, mit der die Pufferverwaltung zu einem Senkenziel öffnet; leer beim Heizkreis.</summary>
        private static string SenkenVerwendung(string ziel) => SENKENZIELE.FirstOrDefault(z => z.Ziel == ziel).Verwendung ?? "";

        /// <summary>Die Verwendung eines Speichers des Projekts (wie die Konfiguration sie zeigt); <c>null</c> ohne ihn.</summary>
        private static string? SpeicherVerwendung(int idProjekt, int idPuffer) =>
            Konfigspeicher(idProjekt).FirstOrDefault(s => s.IdPuffer == idPuffer)?.Verwendung;

        /// <summary>Die Kandidaten neben dem Leitspeicher: die übrigen Speicher des Projekts mit seiner Verwendung.</summary>
        private static IReadOnlyList<SenkenPuffer> SenkenVerbundKandidatenLeit(int idProjekt, int leit) =>
            SpeicherVerwendung(idProjekt, leit) is { } verwendung
                ? SenkenPufferListe(idProjekt, verwendung).Where(p => p.Id != leit).ToList()
                : Array.Empty<SenkenPuffer>();

        /// <summary>
        /// Die Summe des Verbunds: Leitspeicher und Mitglieder mit seiner Verwendung zählen mit ihrer
        /// Kapazität (Q_max, kWh); ein Mitglied anderer Verwendung oder ohne Satz im Projekt nennt die Liste.
        /// </summary>
        private static SenkenVerbundsumme? SenkenVerbundanzeige(int idProjekt, int leit, IReadOnlyList<int> mitglieder)
        {
            string? verwendung = SpeicherVerwendung(idProjekt, leit);
            if (verwendung == null) return null;
            double kwh = WaermesenkeClass.PufferLesen(leit)?.Q_max ?? 0;
            int gezaehlt = 1;
            var nicht = new List<string>();
            foreach (int id in mitglieder.Where(m => m > 0 && m != leit).Distinct())
            {
                if (string.Equals(SpeicherVerwendung(idProjekt, id), verwendung, StringComparison.OrdinalIgnoreCase) && WaermesenkeClass.PufferLesen(id) is { } p)
                {
                    kwh += p.Q_max;
                    gezaehlt++;
                }
                else nicht.Add(WaermesenkeClass.PufferName(id) is { Length: > 0 } n ? n : id.ToString(CultureInfo.CurrentCulture));
            }
            return new SenkenVerbundsumme(kwh, gezaehlt, nicht);
        }

        /// <summary>
        /// Die Rückfrage, wenn der Speicher auf Rang 1 eine andere Verwendung hat als sein Senkenziel und die
        /// Abweichung weder in der Zeile noch gespeichert bestätigt ist; die Kombination sind die Bits der
        /// Verwendung des Ziels.
        /// </summary>
        private static SenkenLeitZielFrage? SenkenLeitZielFrage(int idProjekt, int idAnlage, IReadOnlyList<SenkenzeileDaten> zeilen)
        {
            if (zeilen.Count == 0 || zeilen[0].IdPuffer <= 0 || zeilen[0].LeitspeicherAbweichung != null) return null;
            string soll = SenkenVerwendung(zeilen[0].Ziel);
            string? ist = SpeicherVerwendung(idProjekt, zeilen[0].IdPuffer);
            if (soll.Length == 0 || ist == null || string.Equals(soll, ist, StringComparison.OrdinalIgnoreCase)) return null;
            int kombination = VERWENDUNGSBITS.FirstOrDefault(v => v.Verwendung == soll).Bits;
            if (LeitAbweichungGespeichert(idAnlage, zeilen[0].IdPuffer) == kombination) return null;
            string name = WaermesenkeClass.PufferName(zeilen[0].IdPuffer) is { Length: > 0 } n ? n : "";
            return new SenkenLeitZielFrage(string.Format(CultureInfo.CurrentCulture, "{0} ({1}) → {2}?", name, ist,
                SENKENZIELE.FirstOrDefault(z => z.Ziel == zeilen[0].Ziel).Text), kombination);
        }

        /// <summary>Die gespeicherte Abweichung des Leitspeichers auf Rang 1 der Anlage, wenn er dieser Speicher ist; sonst <c>null</c>.</summary>
        private static int? LeitAbweichungGespeichert(int idAnlage, int idPuffer)
        {
            if (!DataRepository.SpalteVorhanden(LeitspeicherAbweichungSchema.TABELLE, LeitspeicherAbweichungSchema.SPALTE)) return null;
            object w = DataRepository.ExecuteScalar("SELECT \"Leitspeicher_Abweichung\" FROM \"Z_AnlageSenke\" WHERE \"ID_Anlage\" = ? AND \"Rang\" = 1 AND \"ID_Puffer\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idPuffer));
            return int.TryParse(Text(w), NumberStyles.Integer, CultureInfo.InvariantCulture, out int k) ? k : null;
        }

        /// <summary>Schreibt die bestätigte Abweichung von Rang 1 (oder leert sie); <c>true</c>, wenn sich etwas änderte.</summary>
        private static bool LeitAbweichungSchreiben(int idAnlage, IReadOnlyList<SenkenzeileDaten> zeilen)
        {
            if (zeilen.Count == 0 || zeilen[0].IdPuffer <= 0 || zeilen[0].LeitspeicherAbweichung is not int k
                || !DataRepository.SpalteVorhanden(LeitspeicherAbweichungSchema.TABELLE, LeitspeicherAbweichungSchema.SPALTE)) return false;
            return DataRepository.ExecuteNonQuery("UPDATE \"Z_AnlageSenke\" SET \"Leitspeicher_Abweichung\" = ? WHERE \"ID_Anlage\" = ? AND \"Rang\" = 1 "
                + "AND IFNULL(\"Leitspeicher_Abweichung\", '') <> ?", new DbParam("?", k.ToString(CultureInfo.InvariantCulture)), new DbParam("?", idAnlage),
                new DbParam("?", k.ToString(CultureInfo.InvariantCulture))) > 0;
        }
    }
}
