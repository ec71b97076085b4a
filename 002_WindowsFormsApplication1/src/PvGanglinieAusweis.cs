using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Herkunft einer gemessenen PV-Ganglinie, wie sie das Ergebnis der Photovoltaik ausweist:
    /// der Name der Ganglinie, ihr Zeitraster und ob die Nennleistung aus der Spitze der Werte
    /// stammt statt aus dem Kopf der Datei.
    /// </summary>
    public sealed record PvGanglinieAusweis(string Bezeichnung, bool Viertelstunden, bool NennleistungAusSpitze)
    {
        /// <summary>Der Text der Herkunft in der gegebenen Kultur.</summary>
        public string Text(CultureInfo kultur)
        {
            var raster = Resource.ResourceManager.GetString(
                Viertelstunden ? "PVG_AUSWEIS_VIERTEL" : "PVG_AUSWEIS_STUNDE", kultur) ?? "";
            var vorlage = Resource.ResourceManager.GetString(
                NennleistungAusSpitze ? "PVG_AUSWEIS_QUELLE_SPITZE" : "PVG_AUSWEIS_QUELLE", kultur) ?? "{0}";
            return string.Format(kultur, vorlage, Bezeichnung, raster);
        }

        /// <summary>Der Platzhalter für Werte, die bei einer gemessenen Ganglinie nicht gelten.</summary>
        public static string Entfaellt(CultureInfo kultur)
            => Resource.ResourceManager.GetString("PVG_AUSWEIS_ENTFAELLT", kultur) ?? "";
    }
}
