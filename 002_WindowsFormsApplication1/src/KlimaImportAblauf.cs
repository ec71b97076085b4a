using System.Collections.Generic;
using System.Globalization;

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
