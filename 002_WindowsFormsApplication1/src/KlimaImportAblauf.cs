using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace WindowsFormsApplication1
{
    /// <summary>Wie eine Vorschau oder Übernahme eines Klimadatensatzes ausging.</summary>
    public enum KlimaImportAusgang
    {
        /// <summary>Gelungen; die Vorgabe eines Lesesatzes, der ohne Fehler gelesen wurde.</summary>
        Erfolg,
        /// <summary>Abgebrochen oder gescheitert; die Meldung nennt den Grund.</summary>
        Abgebrochen,
    }

    /// <summary>Eine Region der Testreferenzjahre des DWD.</summary>
    public sealed class TryRegion
    {
    }

    /// <summary>Eine Ausführung eines Testreferenzjahres: Bezugsjahr und Szenario.</summary>
    public sealed record TryAusfuehrung(int Jahr, TrySzenario Szenario);

    /// <summary>
    /// Der Ablauf eines Klimaimports: die Schlüssel, unter denen eine Vorschau ihrem Auftrag
    /// zugeordnet wird, und der Lesesatz, den ein Auftrag liefert.
    /// </summary>
    public static class KlimaImportAblauf
    {
        /// <summary>Was das Lesen eines Auftrags liefert: die Stunden des Jahres.</summary>
        public sealed class Lesesatz
        {
            public List<TmyHourlyData> Stunden = new List<TmyHourlyData>();
            /// <summary>Erfolg, wenn die Quelle gelesen werden konnte; sonst nennt <see cref="Meldung"/> den Fehler.</summary>
            public KlimaImportAusgang Ausgang;
            public string Meldung = "";
            /// <summary>Die Quelle lieferte einen Datensatz; sonst nennt <see cref="Grund"/>, warum nicht.</summary>
            public bool Gefunden;
            public string Grund = "";
            /// <summary>Das Szenario des Datensatzes (Schlüssel wie in der Klimaregion), leer, wenn keines.</summary>
            public string Szenario = "";
            public int? Bezugsjahr;
            /// <summary>Die Rohwerte, die der Dateileser mitliefert; leer bei einem Abruf.</summary>
            public KlimaRohreihe Rohwerte;
        }

        /// <summary>
        /// Liest den Datensatz eines Auftrags: PVGIS über den Abruf zu den Koordinaten, EPW- und
        /// Exportdateien über ihre Leser. Ein Lese- oder Abruffehler setzt den Ausgang auf Abgebrochen;
        /// eine Quelle ohne Datensatz liefert Gefunden = false mit Grund. Ein Abbruch wirft.
        /// </summary>
        public static async Task<Lesesatz> DatensatzLesen(KlimaImportAuftrag auftrag, double longitude, double latitude,
            IPvgisAbruf pvgis, INetzbereich bereich, IProgress<double> fortschritt, CancellationToken abbruch)
        {
            if (auftrag == null) throw new ArgumentNullException(nameof(auftrag));
            abbruch.ThrowIfCancellationRequested();
            var satz = new Lesesatz();
            try
            {
                switch (auftrag.Quelle)
                {
                    case KlimaQuelle.Pvgis:
                        // Without a fetch service or with network access barred, the source counts as failed.
                        if (pvgis == null || (bereich != null && !bereich.AbrufErlaubt))
                            return Fehlschlag(satz, MyResource.Resource.KLIMA_IMPORT_NETZ_GESPERRT);
                        PvgisAbruf abruf = await pvgis.TmyAbrufen(latitude, longitude, abbruch).ConfigureAwait(false);
                        if (abruf?.Stunden != null) satz.Stunden = abruf.Stunden;
                        if (abruf?.JahrVon != null && abruf.JahrVon == abruf.JahrBis) satz.Bezugsjahr = abruf.JahrVon;
                        break;
                    case KlimaQuelle.EpwDatei:
                        satz.Stunden = EpwLeser.LesenDatei(auftrag.EpwPfad, out EpwKopf epw);
                        satz.Rohwerte = epw?.Rohwerte;
                        break;
                    case KlimaQuelle.ExportDatei:
                        satz.Stunden = KlimaExportLeser.LesenDatei(auftrag.ExportPfad, out KlimaExportKopf kopf);
                        satz.Rohwerte = kopf?.Rohwerte;
                        satz.Szenario = kopf?.Szenario ?? "";
                        satz.Bezugsjahr = kopf?.Bezugsjahr;
                        break;
                    default:
                        // The build has no reader for TRY files or TRY packages yet, so such an order
                        // finds no data set and says why.
                        satz.Szenario = auftrag.Szenario.ToString().ToUpperInvariant();
                        satz.Bezugsjahr = auftrag.TryJahr;
                        satz.Grund = MyResource.Resource.KLIMA_IMPORT_KEIN_TRY_LESER;
                        return satz;
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                return Fehlschlag(satz, ex.Message);
            }

            satz.Gefunden = satz.Stunden != null && satz.Stunden.Count > 0;
            if (!satz.Gefunden) satz.Grund = MyResource.Resource.KLIMA_IMPORT_LEER;
            fortschritt?.Report(1.0);
            return satz;
        }

        /// <summary>
        /// Die Rohreihe eines gelesenen Satzes: die Rohwerte des Dateilesers, sonst die Stunden wie ein
        /// PVGIS-Export.
        /// </summary>
        public static KlimaRohreihe RohreiheBilden(KlimaQuelle quelle, Lesesatz satz)
        {
            if (satz?.Rohwerte != null && satz.Rohwerte.Stunden.Count > 0) return satz.Rohwerte;
            KlimaRohreihe reihe = KlimaRohreihe.AusPvgis(satz?.Stunden);
            // PVGIS hours are in UTC, and so are the hours of an export file, which KlimaExportLeser puts
            // on the UTC axis; the test reference years of the DWD are in MEZ.
            if (quelle != KlimaQuelle.Pvgis && quelle != KlimaQuelle.ExportDatei) reihe.Zeitbezug = "MEZ";
            return reihe;
        }

        private static Lesesatz Fehlschlag(Lesesatz satz, string meldung)
        {
            satz.Ausgang = KlimaImportAusgang.Abgebrochen;
            satz.Meldung = meldung ?? "";
            return satz;
        }

        /// <summary>Der Schlüssel einer Quelle, wie ihn Kopf und Klimaregion führen (PVGIS, TRY_DATEI, …).</summary>
        public static string Quellenschluessel(KlimaQuelle quelle) => quelle switch
        {
            KlimaQuelle.Pvgis => "PVGIS",
            KlimaQuelle.TryDatei => "TRY_DATEI",
            KlimaQuelle.TryRegional => "TRY_REGIONAL",
            KlimaQuelle.EpwDatei => "EPW_DATEI",
            _ => "EXPORT_DATEI",
        };

        /// <summary>
        /// Der Schlüssel einer Vorschau: woher (Datei oder Koordinaten) und der <see cref="Quellenteil"/>.
        /// Zwei Aufträge mit gleichem Schlüssel liefern denselben Datensatz.
        /// </summary>
        public static string Vorschauschluessel(KlimaImportAuftrag auftrag)
        {
            if (auftrag == null) return "";
            string ort = auftrag.Art == KlimaImportArt.AusKoordinaten
                ? "ORT|" + auftrag.Latitude.ToString("R", CultureInfo.InvariantCulture) + "/"
                  + auftrag.Longitude.ToString("R", CultureInfo.InvariantCulture)
                : "DATEI|" + Pfad(auftrag);
            return ort + Quellenteil(auftrag);
        }

        /// <summary>
        /// Der Teil des Schlüssels, der die Quelle nennt; bei den Testreferenzjahren mit Jahr und Szenario,
        /// beim TRY-Paket auch mit dessen Pfad.
        /// </summary>
        public static string Quellenteil(KlimaImportAuftrag auftrag)
        {
            if (auftrag == null) return "";
            string teil = "|" + Quellenschluessel(auftrag.Quelle);
            if (auftrag.Quelle == KlimaQuelle.TryRegional || auftrag.Quelle == KlimaQuelle.TryDatei)
                teil += "|" + auftrag.TryJahr.ToString(CultureInfo.InvariantCulture) + "|" + auftrag.Szenario;
            if (auftrag.Quelle == KlimaQuelle.TryRegional) teil += "|" + auftrag.TryPaketPfad;
            return teil;
        }

        /// <summary>Der Pfad der Datei, aus der ein Dateiauftrag liest.</summary>
        private static string Pfad(KlimaImportAuftrag auftrag) => auftrag.Quelle switch
        {
            KlimaQuelle.TryDatei => auftrag.TryPfad,
            KlimaQuelle.TryRegional => auftrag.TryPaketPfad,
            KlimaQuelle.EpwDatei => auftrag.EpwPfad,
            _ => auftrag.ExportPfad,
        } ?? "";
    }
}
