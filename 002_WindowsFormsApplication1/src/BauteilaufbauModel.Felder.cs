using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Bauteilaufbau (Tab_Bauteilaufbau im Projekt, Tab_Bauteilaufbau_STAMM im Katalog): Kopf,
    /// Schichten von außen nach innen und die Abschnitte inhomogener Schichten.
    /// </summary>
    public partial class BauteilaufbauModel
    {
        public BauteilaufbauModel() { }

        /// <summary>Die Aufbau- und Stoffdokumente, mit denen ein Laufzeitmodell gebaut wurde; sonst null.</summary>
        private XDocument? _aufbauXml, _stoffXml;

        public int ID;
        /// <summary>Projekt des Aufbaus; null für einen Katalogaufbau.</summary>
        public int? ID_Projekt;
        public string? Bezeichner;
        public string? Beschreibung;
        public string? Bauteilart;
        public string? Quelle;
        public string? Herkunft;
        public string? Quellkennung;
        public string? Typaufbau;
        public string? GruppeCode;
        public string? KlasseCode;
        /// <summary>Für die Simulation nicht geeignet (gespeicherter Befund).</summary>
        public bool SimulationUngeeignet;
        /// <summary>Ausgelieferter Katalogaufbau, nicht änderbar.</summary>
        public bool ReadOnly;
        public string? Randbedingung;
        public string? Bauweise;
        public string? KlasseVon;
        public string? KlasseBis;
        public string? BaualterHerkunft;
        public List<BauteilschichtModel> Schichten = new List<BauteilschichtModel>();
        public List<BauteilabschnittModel> Abschnitte = new List<BauteilabschnittModel>();
        /// <summary>Zusatzspalten der Zeile; null sind leere Zellen.</summary>
        public Dictionary<string, object?> Zusatz = new Dictionary<string, object?>();

        /// <summary>
        /// Tiefe Kopie: Schichten, Abschnitte und Zusatzwerte werden kopiert, damit Änderungen an
        /// der Kopie das Original nicht berühren.
        /// </summary>
        public BauteilaufbauModel Kopie()
        {
            var k = (BauteilaufbauModel)this.MemberwiseClone();
            k.Schichten = (Schichten ?? new List<BauteilschichtModel>()).Select(s => s?.Kopie()).ToList()!;
            k.Abschnitte = (Abschnitte ?? new List<BauteilabschnittModel>()).Select(a => a?.Kopie()).ToList()!;
            k.Zusatz = new Dictionary<string, object?>(Zusatz ?? new Dictionary<string, object?>());
            return k;
        }
    }
}
