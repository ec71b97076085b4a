using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Emissionswert pro Stoff.
    /// </summary>
    public class EmissionswertModel
    {
        /// <summary>ID des Emissionswert-Datensatzes.</summary>
        public int ID;

        /// <summary>FK → EmissionsartModel.ID.</summary>
        public int EmissionsartId;

        /// <summary>Energieträger-ID. NULL ⇒ projektweit gültig.</summary>
        public int? CarrierId;

        /// <summary>Wert; NULL möglich.</summary>
        public double? Wert;

        /// <summary>Quelle: "EIGENER_WERT" (Standard) oder eine andere Kennung der Herkunft.</summary>
        public string Quelle = "EIGENER_WERT";

        /// <summary>IstCo2e: false = direkter CO2-Ausstoß, true = CO2-Äquivalent.</summary>
        public bool IstCo2e;

        /// <summary>Aktiv-Flag der Emissionsart im Projekt.</summary>
        public bool IstAktiv;

        /// <summary>ID der Herkunft des Werts.</summary>
        public int? HerkunftId;

        /// <summary>Auslieferungs-Flag.</summary>
        public bool IstAuslieferung;

        /// <summary>Wann der Wert gültig wurde. NULL möglich.</summary>
        public System.Nullable<System.DateTime> GueltigAb;

        /// <summary>Anzeigetext der Herkunft — QuelleText, falls belegt, sonst Quelle, sonst "—".</summary>
        public string Herkunftstext => !string.IsNullOrEmpty(QuelleText) ? QuelleText
                                     : !string.IsNullOrEmpty(Quelle)    ? Quelle
                                     : "—";
        /// <summary>Textuelle Quelle des Werts; wird in Anzeige und Export genutzt.</summary>
        public string QuelleText = "";

    }
}
