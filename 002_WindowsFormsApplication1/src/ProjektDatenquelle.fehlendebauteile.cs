using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Weg „fehlende Bauteile“ der Projektkopie: die eingeführten Flächen ohne Bauteil
    /// (<see cref="Flaechenluecken.AusGespeichert(int)"/>, <c>Tab_Bauteilflaeche</c>) als Stand des
    /// <see cref="FehlendeBauteileWeg"/>, je Fläche vorbelegt nach <see cref="FehlendeBauteileCtrl.AusFlaeche"/>
    /// (mit dem U-Wert der Datei); Anlegen, Anhängen und Rücknahme gehen an <see cref="FehlendeBauteileCtrl"/>.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Weg des Gebäudes; <c>null</c>, wenn es keine Fläche ohne Bauteil hat.</summary>
        public static FehlendeBauteileWeg? FehlendeBauteile(int idGebaeude)
        {
            if (idGebaeude <= 0 || Flaechenluecken.AusGespeichert(idGebaeude).Count == 0) return null;
            var ctrl = new FehlendeBauteileCtrl(idGebaeude);
            // Der Stand wird einmal je Lesestand gebildet; jeder Schritt des Kerns liest neu.
            int lesestand = 0;
            FehlendeBauteileStand? stand = null;
            Lueckenstand? luecken = null;
            FehlendeBauteileAusgang Ausgang(string? fehler)
            {
                if (fehler is null) { lesestand++; stand = null; luecken = null; }
                return new FehlendeBauteileAusgang(fehler is null, fehler ?? "");
            }
            return new FehlendeBauteileWeg
            {
                Lesen = () => stand ??= FehlendeBauteileStandBilden(idGebaeude),
                Anlegen = liste => Ausgang(ctrl.Anlegen(liste)),
                Anhaengen = (id, flaeche) => Ausgang(ctrl.Anhaengen(id, flaeche)),
                Zuruecknehmen = () => Ausgang(ctrl.Zuruecknehmen()),
                KannZuruecknehmen = () => ctrl.KannZuruecknehmen,
                Lesestand = () => lesestand,
                Lueckenstand = () => luecken ??= Lueckenstand.Lesen(idGebaeude),
            };
        }

        /// <summary>Die Flächen ohne Bauteil mit Zone als Zeilen, vorbelegt mit Art, Fläche, Lage und U-Wert.</summary>
        private static FehlendeBauteileStand FehlendeBauteileStandBilden(int idGebaeude) =>
            FehlendeBauteileStandBilden(Flaechenluecken.AusGespeichert(idGebaeude),
                new GebaeudeZonenCtrl().LesenJeGebaeude(idGebaeude).ToDictionary(z => z.ID, z => z.Bezeichner ?? ""));

        /// <summary>Die Lücken mit einer der Zonen (Nummer und Name) als Zeilen des Stands.</summary>
        private static FehlendeBauteileStand FehlendeBauteileStandBilden(IEnumerable<Flaechenluecke> luecken, IReadOnlyDictionary<int, string> zonen)
        {
            var zeilen = new List<FlaecheOhneBauteilZeile>();
            foreach (Flaechenluecke l in luecken)
            {
                if (l.IdZone is not int idZone || !zonen.TryGetValue(idZone, out string? zone)) continue;
                Bauteilvorbelegung v = FehlendeBauteileCtrl.AusFlaeche(l, idZone, l.Flaechenname ?? l.Typname);
                zeilen.Add(new FlaecheOhneBauteilZeile(
                    l.Quellkennung ?? l.Raumkennung, l.Raumname ?? l.Raumkennung, zone, l.Typname ?? "",
                    v.Flaeche.ToString("0.00", CultureInfo.CurrentCulture) + " m²",
                    v.Neigung?.ToString("0", CultureInfo.CurrentCulture) + "°",
                    v.Azimut is { } a ? a.ToString("0", CultureInfo.CurrentCulture) + "°" : "",
                    BauteilaufbauCtrl.BauteilartText(v.Bauteilart), v.Randbedingung ?? "",
                    v, Array.Empty<FehlbtAnhangziel>(), l.Raumkennung, l.Dreiecke, Rang: l.Rang));
            }
            return new FehlendeBauteileStand(Resource.FBT_TITEL, Array.Empty<HuellLueckenZeile>(), zeilen, true);
        }
    }
}
