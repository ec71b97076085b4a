using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Bauteil einer Zone (eine Zeile aus Tab_Bauteil): Art, Randbedingung, Lage, Fläche und
    /// die Kennwerte mit ihrer Herkunft.
    /// </summary>
    public class BauteilModel
    {
        public int ID;
        public int ID_Zone;
        /// <summary>Zugeordneter Aufbau (Tab_Bauteilaufbau), null ohne Aufbau.</summary>
        public int? ID_Aufbau;
        /// <summary>Angrenzende Zone bei Randbedingung ZONE, sonst null.</summary>
        public int? ID_Nachbarzone;
        /// <summary>Reihenfolge des Bauteils in seiner Zone.</summary>
        public int Rang;
        public string? Bezeichner;
        public string? Bauteilart;
        public string? Randbedingung;
        /// <summary>Fläche in m².</summary>
        public double Flaeche;
        /// <summary>Neigung in Grad (0 = waagerecht, 90 = senkrecht).</summary>
        public double? Neigung;
        /// <summary>Azimut in Grad.</summary>
        public double? Azimut;
        /// <summary>U-Wert in W/(m²K).</summary>
        public double? U_Wert;
        public string? U_Herkunft;
        /// <summary>Längenbezogener Wärmebrückenzuschlag in W/K.</summary>
        public double? Psi_L;
        public string? Psi_L_Herkunft;
        public double? Psi_L_Verhaeltnis;
        public double? Psi_L_Oeffnungsanteil;
        public double? Temperaturfaktor;
        public string? Temperaturfaktor_Herkunft;
        public string? Unbeheizt_Art;
        public bool? Keller_Perimeterdaemmung;
        public double? Sonnenschutz_Fc_Direkt;
        public double? Sonnenschutz_Fc_Diffus;
        public string? Sonnenschutz_Steuerung;
        public double? Sonnenschutz_Schwelle_Wm2;
        public string? Sonnenschutz_Herkunft;
        public bool? Sonnenschutz_Automatik;
        public bool? Sonnenschutz_Heiztag_Offen;
        public double? g_Wert;
        public double? Rahmenanteil;
        public double? Verschattungsfaktor;
        public double? Absorptionsgrad_Solar;
        public double? Emissionsgrad;
        public string? Trennflaeche_Zuordnung;
        /// <summary>Herkunft des Bauteils (z. B. MANUELL), null bei Import.</summary>
        public string? Herkunft;
        public string? Flaechenherkunft;
        /// <summary>Schlüssel des Bauteils in der Importquelle.</summary>
        public string? Quellkennung;

        /// <summary>
        /// Eine flache Kopie genügt: jedes Feld ist ein Wert oder eine unveränderliche Zeichenkette.
        /// </summary>
        public BauteilModel Kopie()
        {
            return (BauteilModel)this.MemberwiseClone();
        }
    }
}
