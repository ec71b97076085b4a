using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Das Ergebnis einer Bedarfsvorschau: ob sie gerechnet hat und der Kältebedarf je Stunde.</summary>
    /// <param name="Erfolgreich">Die Vorschau hat für alle genannten Zeilen gerechnet.</param>
    /// <param name="KaelteStunde">Die Summe der Zeilen je Jahresstunde (8760 Werte) in kWh; ohne Erfolg <c>null</c>.</param>
    internal sealed record BedarfsVorschauergebnis(bool Erfolgreich, double[] KaelteStunde);

    /// <summary>
    /// Die Vorschau des Bedarfs eines Projekts für einzelne Zeilen, mit dem ungespeicherten Stand
    /// der Eingabe: Jahressumme und Arbeitsstand je Zeilenname gelten vor den gespeicherten Angaben
    /// der Zeile. Gerechnet wird mit den Tagesformen der <see cref="Typtagschicht"/> im
    /// Kalenderraster des Projekts.
    /// </summary>
    internal static class BedarfsVorschauCtrl
    {
        private const int STUNDEN = 8760;

        /// <summary>
        /// Rechnet das Stundenprofil der Zeilen <paramref name="namen"/> und zählt sie zusammen.
        /// Je Zeile: die Jahressumme (MWh) aus <paramref name="summen"/>, sonst die gespeicherte;
        /// Eingabeart, Kalender, Gebäude-Ferien, Monatsanteile, Wochenprofil und Typtage aus
        /// <paramref name="staende"/>, wo der Arbeitsstand sie trägt, sonst gespeichert. Mit der
        /// Eingabeart "typtag" verteilen die Typtage und ihre Matrix die Summe; sonst geht das
        /// Wochenprofil (Werktag, Samstag, Sonntag) über den Betriebskalender und die Monatsanteile
        /// teilen die Summe auf die Monate.
        /// </summary>
        /// <param name="meldungen">Nimmt die Gründe auf, aus denen die Vorschau nicht rechnet; <c>null</c>: keine.</param>
        /// <returns>Ohne Erfolg, wenn die Bedarfsart nicht Kälte ist, keine Zeile genannt ist oder
        /// eine Zeile keine Jahressumme hat oder ihre Summe nicht verteilen kann.</returns>
        internal static BedarfsVorschauergebnis ProjektVorschau(BedarfsArt art, int idProjekt,
            IReadOnlyCollection<string> namen, IList<string> meldungen,
            IReadOnlyDictionary<string, double> summen, IReadOnlyDictionary<string, ProfilArbeitsstand> staende)
        {
            if (art != BedarfsArt.Kaelte)
                return Fehlschlag(meldungen, "Die Bedarfsvorschau rechnet nur den Kältebedarf.");
            if (namen == null || namen.Count == 0)
                return Fehlschlag(meldungen, "Die Bedarfsvorschau hat keine Zeile.");

            var raster = Konditionierungdatenweg.Raster(idProjekt);
            int[] moAnfang = new int[12], moEnde = new int[12];
            new Classes.Simulation.Monatsgrenzen().Monatswerte_berechnen(moAnfang, moEnde);
            var gesamt = new double[STUNDEN];
            foreach (string name in namen)
            {
                if (string.IsNullOrEmpty(name))
                    return Fehlschlag(meldungen, "Die Bedarfsvorschau hat eine Zeile ohne Namen.");
                var gespeichert = Gespeichert(idProjekt, name);
                ProfilArbeitsstand stand = null;
                staende?.TryGetValue(name, out stand);
                double? mwh = summen != null && summen.TryGetValue(name, out double s) ? s : gespeichert?.SummeMwh;
                // A negative or NaN sum is no sum to distribute.
                if (!(mwh >= 0))
                    return Fehlschlag(meldungen, "Die Zeile " + name + " hat keine Jahressumme.");
                var jahr = Zeilenprofil(idProjekt, raster, moAnfang, mwh.Value, stand, gespeichert, name, meldungen);
                if (jahr == null) return new BedarfsVorschauergebnis(false, null);
                for (int h = 0; h < STUNDEN; h++) gesamt[h] += jahr[h];
            }
            return new BedarfsVorschauergebnis(true, gesamt);
        }

        /// <summary>Die gespeicherten Angaben einer Kältezeile des Projekts.</summary>
        private sealed record Zeile(int IdKopie, double? SummeMwh, int? KalenderId, int? GebaeudeFerienId, string Eingabeart);

        /// <summary>
        /// Das Stundenprofil einer Zeile in kWh; <c>null</c>, wenn eine positive Summe keine Stunde
        /// findet, auf die sie fällt.
        /// </summary>
        private static double[] Zeilenprofil(int idProjekt, Gemeinjahrkalender raster, int[] moAnfang, double mwh,
            ProfilArbeitsstand stand, Zeile gespeichert, string name, IList<string> meldungen)
        {
            int idKopie = gespeichert?.IdKopie ?? 0;
            var (kopie, typKopie, _, bezug) = BedarfStammCtrl.ProjektTabellen(BedarfsArt.Kaelte);
            var tabellen = new Bedarfsprofilkopie.Tabellen(kopie, typKopie, bezug);
            string eingabeart = stand?.Eingabeart
                ?? KaeltebedarfsprofilVorlagenSchema.Eingabeart(gespeichert?.Eingabeart);
            int? kalenderId = stand != null && stand.KalenderGesetzt ? stand.KalenderId : gespeichert?.KalenderId;
            int? gebaeude = stand != null && stand.GebaeudeFerienGesetzt ? stand.GebaeudeFerienId : gespeichert?.GebaeudeFerienId;
            // The same calendar the profile charts take: the chosen one, else the standard calendar
            // of a saved row, else none.
            var kal = NormkalenderCtrl.Wirksam(idProjekt, idKopie, kalenderId, gebaeude);

            bool typtag = eingabeart == KaeltebedarfsprofilVorlagenSchema.EINGABE_TYPTAG;
            KaeltetyptagEingabe form = typtag
                ? stand?.Typtage ?? KaeltetyptagCtrl.Lies(idKopie)
                : Kaeltetyptageingabe.AusWoche(stand?.Wochenwerte ?? Bedarfsprofilkopie.Woche(tabellen, idKopie, idProjekt), null);
            var jahr = new double[STUNDEN];
            var erg = Typtagschicht.TyptageZuJahr(form, mwh, jahr, moAnfang, raster.W0, kal?.Tagesarten(raster),
                kal?.Ferienfaktor ?? 1.0, kal?.FerienKuerzen ?? false, kal?.FerienWieSonntag ?? false);
            if (!erg.Gerechnet)
            {
                // A zero sum is a valid row without load.
                if (mwh == 0) return jahr;
                Melden(meldungen, "Die Zeile " + name + " hat keine Stunde mit Last"
                    + (erg.FehlendeZellen.Count > 0 ? " (ohne Typtag: " + string.Join(", ", erg.FehlendeZellen) + ")." : "."));
                return null;
            }
            if (!typtag)
                Monatsanteile(jahr, stand?.Monatswerte ?? Bedarfsprofilkopie.Monate(tabellen, idKopie, idProjekt), moAnfang);
            return jahr;
        }

        /// <summary>
        /// Das Stundenprofil [kWh] einer Jahressumme nach Wochenprofil und Monatsanteilen über den
        /// Kalender <paramref name="kal"/> im Raster des Projekts, wie eine Kältezeile ohne Typtage;
        /// <c>null</c>, wenn die Summe keine Stunde findet.
        /// </summary>
        internal static double[] Kalenderprofil(int idProjekt, double mwh, double[] monate, double[] woche, Betriebskalender kal)
        {
            var raster = Konditionierungdatenweg.Raster(idProjekt);
            int[] moAnfang = new int[12], moEnde = new int[12];
            new Classes.Simulation.Monatsgrenzen().Monatswerte_berechnen(moAnfang, moEnde);
            var jahr = new double[STUNDEN];
            if (!Typtagschicht.TyptageZuJahr(Kaeltetyptageingabe.AusWoche(woche, null), mwh, jahr, moAnfang, raster.W0, kal.Tagesarten(raster),
                    kal.Ferienfaktor, kal.FerienKuerzen, kal.FerienWieSonntag).Gerechnet) return null;
            Monatsanteile(jahr, monate, moAnfang);
            return jahr;
        }

        /// <summary>
        /// Teilt die Summe des Jahres nach den Monatsanteilen auf die Monate; innerhalb des Monats
        /// bleibt die Form der Tage. Ein Monat ohne Last gibt seinen Anteil an die übrigen ab, so
        /// bleibt die Summe des Jahres. Ohne zwölf Anteile oder ohne positiven bleibt das Jahr, wie es ist.
        /// </summary>
        private static void Monatsanteile(double[] jahr, double[] anteile, int[] moAnfang)
        {
            if (anteile == null || anteile.Length != 12) return;
            var ist = new double[12];
            double gesamt = 0, anteilSumme = 0;
            for (int m = 0; m < 12; m++)
            {
                for (int h = moAnfang[m]; h < Ende(moAnfang, m); h++) ist[m] += jahr[h];
                gesamt += ist[m];
            }
            for (int m = 0; m < 12; m++)
                if (ist[m] > 0 && anteile[m] > 0) anteilSumme += anteile[m];
            if (!(anteilSumme > 0)) return;
            for (int m = 0; m < 12; m++)
            {
                double faktor = ist[m] > 0 && anteile[m] > 0 ? gesamt * anteile[m] / anteilSumme / ist[m] : 0;
                for (int h = moAnfang[m]; h < Ende(moAnfang, m); h++) jahr[h] *= faktor;
            }
        }

        private static int Ende(int[] moAnfang, int m) => m < 11 ? moAnfang[m + 1] : STUNDEN;

        /// <summary>
        /// Die gespeicherte Kältezeile des Projekts mit dem Namen (Bezeichner ihrer Projektkopie);
        /// bei mehreren die mit der kleinsten ID der Zuordnung, <c>null</c> ohne eine.
        /// </summary>
        private static Zeile Gespeichert(int idProjekt, string name)
        {
            var (kopie, _, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(BedarfsArt.Kaelte);
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(zuordnung) || !DataRepository.TabelleVorhanden(kopie))
                return null;
            DataTable t = DataRepository.GetDataTable(
                "SELECT z.* FROM \"" + zuordnung + "\" z INNER JOIN \"" + kopie + "\" k ON k.\"ID\" = z.\"" + bezug + "\""
                + " WHERE z.\"ID_Projekt\" = ? AND k.\"Bezeichner\" = ? ORDER BY z.\"ID\" LIMIT 1",
                new DbParam("?", idProjekt), new DbParam("?", name));
            if (t == null || t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            object Feld(string spalte) => t.Columns.Contains(spalte) ? r[spalte] : DBNull.Value;
            int? Zahl(string spalte) => Feld(spalte) is object w && w != DBNull.Value ? Convert.ToInt32(w, CultureInfo.InvariantCulture) : null;
            return new Zeile(
                Zahl(bezug) ?? 0,
                Feld("Summe") is object s && s != DBNull.Value ? Convert.ToDouble(s, CultureInfo.InvariantCulture) : null,
                Zahl(BetriebskalenderCtrl.SPALTE_KALENDER),
                Zahl(BetriebskalenderGebaeudeferienSchema.SPALTE),
                Feld(KaeltebedarfsprofilVorlagenSchema.SPALTE_EINGABEART) as string);
        }

        private static BedarfsVorschauergebnis Fehlschlag(IList<string> meldungen, string grund)
        {
            Melden(meldungen, grund);
            return new BedarfsVorschauergebnis(false, null);
        }

        private static void Melden(IList<string> meldungen, string text) => meldungen?.Add(text);
    }
}
