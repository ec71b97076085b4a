using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest die Gebäude eines Projekts (<c>Tab_Gebaeude</c>) als <see cref="ProjektGebaeudeModel"/>.
    /// </summary>
    internal sealed class ProjektGebaeudeCtrl
    {
        /// <summary>Die gelesenen Gebäude, nach ID.</summary>
        public List<ProjektGebaeudeModel> items = new();

        /// <summary>Die Zahl der gelesenen Gebäude.</summary>
        public int rows => items.Count;

        /// <summary>
        /// Liest alle Gebäude des Projekts; ohne Tabelle oder mit einer Id ≤ 0 bleibt die Liste leer.
        /// Übernommen werden die Spalten, zu denen das Modell eine gleichnamige Eigenschaft hat
        /// (<c>ID</c> als <see cref="ProjektGebaeudeModel.ID_Gebaeude"/>); leere oder unlesbare
        /// Werte lassen die Vorgabe stehen.
        /// </summary>
        public void ReadAll(int idProjekt)
        {
            items = new List<ProjektGebaeudeModel>();
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE_PROJ))
                return;
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                new DbParam("?", idProjekt));
            if (t == null) return;
            foreach (DataRow r in t.Rows)
                items.Add(AusZeile(r));
            foreach (ProjektGebaeudeModel m in items)
                m.Zonen = Zonen(m.ID_Gebaeude);
        }

        /// <summary>
        /// Die Zonen eines Gebäudes aus <c>Tab_Zone</c> mit ihren Bauteilen aus <c>Tab_Bauteil</c>
        /// (gelesen wie <see cref="GebaeudeZonenCtrl.LesenJeGebaeude"/>) und den Schichten ihrer
        /// Projektaufbauten (<see cref="BauteilaufbauCtrl.LesenProjektsatz"/>); <c>null</c> ohne Tabelle
        /// oder ohne Zone, dann rechnet das Gebäude mit seinen eigenen Vorgaben.
        /// </summary>
        internal static IReadOnlyList<GebaeudeZonensatz> Zonen(int idGebaeude)
        {
            if (idGebaeude <= 0 || !DataRepository.TabelleVorhanden("Tab_Zone")) return null;
            List<ZoneModel> zonen = new GebaeudeZonenCtrl().LesenJeGebaeude(idGebaeude);
            if (zonen.Count == 0) return null;
            var aufbauCtrl = new BauteilaufbauCtrl();
            var aufbauten = new Dictionary<int, BauteilaufbauModel>();
            foreach (int idAufbau in zonen.SelectMany(z => z.Bauteile ?? new List<BauteilModel>()).Select(b => b.ID_Aufbau ?? 0).Where(a => a > 0).Distinct())
                if (aufbauCtrl.LesenProjektsatz(idAufbau) is { } aufbau) aufbauten[idAufbau] = aufbau;
            var saetze = new List<GebaeudeZonensatz>();
            for (int i = 0; i < zonen.Count; i++)
            {
                ZoneModel z = zonen[i];
                var eingaben = new Zoneneingaben(
                    Nutzflaeche: z.Nutzflaeche, Raumhoehe: z.Raumhoehe, Volumen: z.Volumen, IstBeheizt: z.IstBeheizt,
                    SollTag: z.Raumsolltemperatur_Tag, SollNacht: z.Raumsolltemperatur_Nachtabsenkung,
                    SollWochenende: z.Raumsolltemperatur_Wochenende, SollFerien: z.Raumsolltemperatur_Ferien,
                    Maximaleraumtemperatur: z.Maximaleraumtemperatur, HeizungStrahlungsanteil: z.Heizung_Strahlungsanteil,
                    HeizleistungMaxKw: z.Heizleistung_Max, LuftwechselInfiltration: z.Luftwechsel_Infiltration,
                    LuftwechselNutzer: z.Luftwechsel_Nutzer, InterneWaermegewinne: z.Interne_Waermegewinne,
                    Bewohner: z.Bewohner, UebergabeArt: z.Uebergabe_Art, UebergabeExponent: z.Uebergabe_Exponent,
                    UebergabeLeistungNennKw: z.Uebergabe_Leistung_Nenn, AuslegungVorlaufC: z.Auslegung_Vorlauf, AuslegungRuecklaufC: z.Auslegung_Ruecklauf,
                    AuslegungRaumtemperaturC: z.Auslegung_Raumtemperatur, ReglerProportionalbandK: z.Regler_Proportionalband, KuehlungAktiv: z.Kuehlung_Aktiv, KuehlSollwert: z.Kuehl_Sollwert,
                    KuehlSollwertNacht: z.Kuehl_Sollwert_Nacht, KuehlleistungMaxKw: z.Kuehlleistung_Max,
                    Waermerueckgewinnung: z.Waermerueckgewinnung, VorheizzeitH: z.Vorheizzeit_H);
                var bauteile = new List<BauteilEingang>();
                foreach (BauteilModel b in z.Bauteile ?? new List<BauteilModel>())
                    bauteile.Add(Bauteil(b, aufbauten));
                saetze.Add(new GebaeudeZonensatz(z.ID, z.Bezeichner, bauteile, z.Nutzflaeche ?? double.NaN, eingaben, i));
            }
            return saetze;
        }

        /// <summary>
        /// Ein Bauteil aus seiner Zeile: Art und Randbedingung nach ihrem Text (unbekannt: sonstiges
        /// Bauteil an Außenluft), Fenster, Türen und Vorhangfassaden in der Fenstergruppe, Innenwände
        /// und Bauteile nach innen in der Innengruppe; die Rechenschichten seines Aufbaus aus
        /// <paramref name="aufbauten"/> (<see cref="GebaeudeZonenabbildung.AlsBauteil"/>), ohne Aufbau
        /// oder mit einer Schicht, die sich nicht rechnen lässt, keine; der U-Wert der eingetragene,
        /// sonst der aus den Schichten (<see cref="Waermebrueckenzuschlag.UWirksam"/>).
        /// </summary>
        internal static BauteilEingang Bauteil(BauteilModel b, IReadOnlyDictionary<int, BauteilaufbauModel> aufbauten = null)
        {
            IReadOnlyList<Schicht> schichten;
            try
            {
                schichten = GebaeudeZonenabbildung.AlsBauteil(b, aufbauten, b.Bezeichner ?? "").Schichten;
            }
            catch (GebaeudeModellException)
            {
                schichten = Array.Empty<Schicht>();
            }
            Bauteilart art = Enum.TryParse((b.Bauteilart ?? "").Trim(), true, out Bauteilart a) ? a : Bauteilart.Sonstiges;
            Bauteilrand rand = Enum.TryParse((b.Randbedingung ?? "").Trim(), true, out Bauteilrand r) ? r : Bauteilrand.Aussenluft;
            Bauteilgruppe gruppe = art is Bauteilart.Fenster or Bauteilart.Vorhangfassade ? Bauteilgruppe.Fenster
                : art == Bauteilart.Innenwand || rand == Bauteilrand.Innen ? Bauteilgruppe.Innen
                : Bauteilgruppe.Aussen;
            return new BauteilEingang
            {
                Schichten = schichten, Art = art, Rand = rand, Gruppe = gruppe, Flaeche_M2 = b.Flaeche, U_WM2K = Waermebrueckenzuschlag.UWirksam(b, aufbauten), GWert = b.g_Wert,
                Rahmenanteil = b.Rahmenanteil, Temperaturfaktor = b.Temperaturfaktor, PsiL_WK = b.Psi_L,
                NeigungGrad = b.Neigung ?? BauteilEingang.VorgabeNeigung(art), AzimutGrad = b.Azimut ?? 0,
                Bezeichnung = b.Bezeichner,
                Sonnenschutz = FensterSonnenschutz.Aus(b.Sonnenschutz_Fc_Direkt, b.Sonnenschutz_Fc_Diffus,
                    b.Sonnenschutz_Steuerung, b.Sonnenschutz_Schwelle_Wm2, b.Sonnenschutz_Heiztag_Offen, b.Sonnenschutz_Automatik),
                Verschattungsfaktor = b.Verschattungsfaktor,
            };
        }

        /// <summary>Ein Gebäude aus einer Zeile von <c>Tab_Gebaeude</c>.</summary>
        internal static ProjektGebaeudeModel AusZeile(DataRow r)
        {
            var m = new ProjektGebaeudeModel();
            foreach (DataColumn c in r.Table.Columns)
            {
                object wert = r[c];
                if (wert == DBNull.Value) continue;
                string name = c.ColumnName == "ID" ? nameof(ProjektGebaeudeModel.ID_Gebaeude) : c.ColumnName;
                PropertyInfo eig = typeof(ProjektGebaeudeModel).GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (eig == null || !eig.CanWrite) continue;
                Type basis = Nullable.GetUnderlyingType(eig.PropertyType) ?? eig.PropertyType;
                if (basis != typeof(string) && !basis.IsPrimitive) continue;
                try
                {
                    eig.SetValue(m, Convert.ChangeType(wert, basis, CultureInfo.InvariantCulture));
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    // An unreadable value keeps the default.
                }
            }
            return m;
        }
    }
}
