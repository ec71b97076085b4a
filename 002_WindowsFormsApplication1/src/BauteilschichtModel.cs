using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Schicht eines Bauteilaufbaus (Tab_Bauteilschicht): Baustoff, Dicke und die
    /// Stoffwerte, die die Schicht selbst trägt.
    /// </summary>
    public class BauteilschichtModel
    {
        public int ID;
        public int ID_Aufbau;
        /// <summary>Baustoff der Schicht; negativ für einen Katalogbaustoff, null ohne Baustoff.</summary>
        public int? ID_Baustoff;
        /// <summary>Position von außen nach innen, ab 1; 0 ohne Angabe.</summary>
        public int Reihenfolge;
        /// <summary>Dicke in m.</summary>
        public double Dicke;
        /// <summary>Wärmeleitfähigkeit in W/(mK).</summary>
        public double? Lambda;
        /// <summary>Rohdichte in kg/m³.</summary>
        public double? Rho;
        /// <summary>Spezifische Wärmekapazität in J/(kgK).</summary>
        public double? Cp;
        public bool IstLuftschicht;
        /// <summary>Nummer des Abschnitts bei inhomogenen Schichten, sonst null.</summary>
        public int? Abschnitt;
        /// <summary>Zusatzspalten der Zeile; null sind leere Zellen.</summary>
        public Dictionary<string, object?> Zusatz = new Dictionary<string, object?>();

        /// <summary>Kopie mit eigenem Zusatzverzeichnis.</summary>
        public BauteilschichtModel Kopie()
        {
            var k = (BauteilschichtModel)this.MemberwiseClone();
            k.Zusatz = new Dictionary<string, object?>(Zusatz ?? new Dictionary<string, object?>());
            return k;
        }
    }
}
