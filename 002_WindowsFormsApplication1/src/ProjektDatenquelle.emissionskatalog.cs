using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Kosten;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Emissionskatalogs (<see cref="EmissionskatalogDialog"/>), geöffnet aus dem
    /// Energieträgerdialog: die Arten (<c>emissionsart</c> mit GWP und Quelle) und ihre Werte
    /// (<c>emissionswert</c>). Zu einem Träger zeigt und schreibt er dessen Werte; ohne Träger
    /// (Katalogverwaltung) alle Werte einer Art, ein neuer Wert ist dort eine Vorlage ohne Träger.
    /// Die Art CO₂ ist Pflicht: die Rechnung liest sie (<see cref="Emissionsquelle"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Gaben des Emissionskatalogs zu einem Kürzel; <paramref name="idTraeger"/> 0 heißt Katalogverwaltung.</summary>
        private static IReadOnlyDictionary<string, object> EmissionskatalogGaben(string kuerzel, int idTraeger, int idProjekt, EnergietraegerStand? stand)
        {
            return new Dictionary<string, object>
            {
                [nameof(EmissionskatalogDialog.Kuerzel)] = kuerzel ?? "",
                [nameof(EmissionskatalogDialog.Traeger)] = idTraeger > 0 ? Emissionsquelle.TraegerName(idTraeger) : "",
                [nameof(EmissionskatalogDialog.AlsCo2e)] = stand?.ModusCo2e ?? false,
                [nameof(EmissionskatalogDialog.Arten)] = (Func<IReadOnlyList<EmissionsartModel>>)Emissionsarten,
                [nameof(EmissionskatalogDialog.Werte)] = (Func<int, IReadOnlyList<EmissionswertModel>>)(art => Emissionswerte(art, idTraeger)),
                [nameof(EmissionskatalogDialog.ArtSpeichern)] = (Func<EmissionsartModel, string>)EmissionsartSpeichern,
                [nameof(EmissionskatalogDialog.ArtLoeschen)] = (Func<EmissionsartModel, string>)EmissionsartLoeschen,
                [nameof(EmissionskatalogDialog.WertSpeichern)] = (Func<EmissionswertModel, bool, string>)((w, vorlage) => EmissionswertSpeichern(w, vorlage, idTraeger)),
                [nameof(EmissionskatalogDialog.WertLoeschen)] = (Func<EmissionswertModel, string>)(w =>
                    DataRepository.ExecuteNonQuery("DELETE FROM \"emissionswert\" WHERE \"id\" = ?", new DbParam("?", w.ID)) > 0 ? "" : "Der Wert steht nicht mehr im Katalog."),
                // Im Projekt gilt der Ausweis für das Projekt; im Katalog nur für die Anzeige der Karte.
                [nameof(EmissionskatalogDialog.ModusSetzen)] = (Action<bool>)(co2e =>
                {
                    if (idProjekt > 0)
                        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Projekt\" SET \"Emissionsmodus\" = ? WHERE \"ID\" = ?",
                            new DbParam("?", co2e ? EmissionsAusweis.CO2E : EmissionsAusweis.CO2), new DbParam("?", idProjekt));
                    if (stand != null) stand.ModusCo2e = co2e;
                }),
            };
        }

        internal static IReadOnlyList<EmissionsartModel> Emissionsarten() =>
            DataRepository.GetDataTable("SELECT \"id\", \"kuerzel\", \"name\", \"einheit\", \"gwp\", \"gwp_quelle\" FROM \"emissionsart\" ORDER BY \"id\"").Rows.Cast<DataRow>()
                .Select((r, i) => new EmissionsartModel
                {
                    ID = Ganz(r[0]), Kuerzel = Text(r[1]), Name = Text(r[2]), Einheit = Text(r[3]).Length > 0 ? Text(r[3]) : "g/kWh",
                    Co2Aequivalent = Zahl(r[4]) ?? 0, AequivalentQuelle = Text(r[5]),
                    IstPflicht = string.Equals(Text(r[1]).Trim(), EmissionsAusweis.CO2, StringComparison.OrdinalIgnoreCase),
                    Sortierung = i,
                }).ToList();

        /// <summary>Die Werte einer Art: die aktiven eines Trägers, ohne Träger alle.</summary>
        private static IReadOnlyList<EmissionswertModel> Emissionswerte(int idArt, int idTraeger) =>
            DataRepository.GetDataTable(
                    "SELECT w.\"id\", w.\"carrier_id\", w.\"wert\", w.\"ist_aktiv\", w.\"quelle_text\", w.\"ist_co2e\", w.\"ist_vorlage\", c.\"name\" FROM \"emissionswert\" w "
                    + "LEFT JOIN \"energy_carrier\" c ON c.\"id\" = w.\"carrier_id\" WHERE w.\"emissionsart_id\" = ? AND (? = 0 OR w.\"carrier_id\" = ?) ORDER BY w.\"id\"",
                    new DbParam("?", idArt), new DbParam("?", idTraeger), new DbParam("?", idTraeger))
                .Rows.Cast<DataRow>().Select(r => new EmissionswertModel
                {
                    ID = Ganz(r[0]), EmissionsartId = idArt, CarrierId = r[1] is DBNull ? null : Ganz(r[1]), Wert = Zahl(r[2]),
                    IstAktiv = Ganz(r[3]) != 0, IstCo2e = Ganz(r[5]) != 0, IstAuslieferung = Ganz(r[6]) != 0,
                    Quelle = r[1] is DBNull ? "Vorlage" : Text(r[7]),
                    QuelleText = idTraeger > 0 ? Text(r[4]) : (r[1] is DBNull ? "Vorlage" : Text(r[7])) + (Text(r[4]).Length > 0 ? " · " + Text(r[4]) : ""),
                }).ToList();

        /// <summary>Schreibt eine Art (neu bei Id 0). Das Kürzel ist nicht doppelt; die Pflichtart CO₂ behält ihr Kürzel.</summary>
        internal static string EmissionsartSpeichern(EmissionsartModel a)
        {
            string k = (a.Kuerzel ?? "").Trim();
            if (Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"emissionsart\" WHERE UPPER(\"kuerzel\") = ? AND \"id\" <> ?",
                    new DbParam("?", k.ToUpperInvariant()), new DbParam("?", a.ID))) > 0)
                return MyResource.Resource.EMK_GRUND_KUERZEL_VERGEBEN;
            if (a.ID > 0)
            {
                string alt = Text(DataRepository.ExecuteScalar("SELECT \"kuerzel\" FROM \"emissionsart\" WHERE \"id\" = ?", new DbParam("?", a.ID))).Trim();
                if (string.Equals(alt, EmissionsAusweis.CO2, StringComparison.OrdinalIgnoreCase) && !string.Equals(k, alt, StringComparison.OrdinalIgnoreCase))
                    return MyResource.Resource.EMK_GRUND_CO2_PFLICHT_LOESCHEN;
                DataRepository.ExecuteNonQuery("UPDATE \"emissionsart\" SET \"kuerzel\" = ?, \"name\" = ?, \"einheit\" = ?, \"gwp\" = ?, \"gwp_quelle\" = ? WHERE \"id\" = ?",
                    new DbParam("?", k), new DbParam("?", a.Name ?? ""), new DbParam("?", a.Einheit ?? ""), new DbParam("?", a.Co2Aequivalent),
                    new DbParam("?", a.AequivalentQuelle ?? ""), new DbParam("?", a.ID));
            }
            else
                DataRepository.ExecuteNonQuery("INSERT INTO \"emissionsart\" (\"kuerzel\", \"name\", \"einheit\", \"gwp\", \"gwp_quelle\") VALUES (?, ?, ?, ?, ?)",
                    new DbParam("?", k), new DbParam("?", a.Name ?? ""), new DbParam("?", a.Einheit ?? ""), new DbParam("?", a.Co2Aequivalent),
                    new DbParam("?", a.AequivalentQuelle ?? ""));
            return "";
        }

        /// <summary>Löscht eine Art, die keinen Wert mehr trägt; sonst nennt der Grund die Zahl der Werte.</summary>
        internal static string EmissionsartLoeschen(EmissionsartModel a)
        {
            int werte = Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"emissionswert\" WHERE \"emissionsart_id\" = ?", new DbParam("?", a.ID)));
            if (werte > 0)
                return string.Format(CultureInfo.CurrentCulture, "Die Art „{0}“ trägt noch {1} Werte; erst die Werte löschen.", a.Kuerzel, werte);
            return DataRepository.ExecuteNonQuery("DELETE FROM \"emissionsart\" WHERE \"id\" = ?", new DbParam("?", a.ID)) > 0 ? "" : "Die Art steht nicht mehr im Katalog.";
        }

        /// <summary>
        /// Schreibt einen Wert als aktiven Wert: zu einem Träger dessen (ein Träger führt je Art einen
        /// aktiven Wert), ohne Träger bleibt ein bestehender Wert bei seinem Träger und ein neuer ist eine
        /// Vorlage. „Als Vorlage“ kennzeichnet ihn für die Übernahme in Träger ohne Wert.
        /// </summary>
        internal static string EmissionswertSpeichern(EmissionswertModel w, bool vorlage, int idTraeger)
        {
            object traeger = idTraeger > 0 ? idTraeger
                : w.ID > 0 ? DataRepository.ExecuteScalar("SELECT \"carrier_id\" FROM \"emissionswert\" WHERE \"id\" = ?", new DbParam("?", w.ID)) ?? DBNull.Value
                : DBNull.Value;
            using DbVorgang v = DataRepository.Vorgang();
            if (traeger is not DBNull)
                v.Ausfuehren("UPDATE \"emissionswert\" SET \"ist_aktiv\" = 0 WHERE \"emissionsart_id\" = ? AND \"carrier_id\" = ? AND \"id\" <> ?",
                    new DbParam("?", w.EmissionsartId), new DbParam("?", traeger), new DbParam("?", w.ID));
            if (w.ID > 0)
                v.Ausfuehren("UPDATE \"emissionswert\" SET \"wert\" = ?, \"quelle_text\" = ?, \"ist_co2e\" = ?, \"ist_vorlage\" = ?, \"ist_aktiv\" = 1 WHERE \"id\" = ?",
                    new DbParam("?", w.Wert ?? (object)DBNull.Value), new DbParam("?", w.QuelleText ?? ""), new DbParam("?", w.IstCo2e ? 1 : 0),
                    new DbParam("?", vorlage ? 1 : 0), new DbParam("?", w.ID));
            else
                v.Ausfuehren("INSERT INTO \"emissionswert\" (\"emissionsart_id\", \"carrier_id\", \"wert\", \"ist_aktiv\", \"quelle_text\", \"ist_co2e\", \"ist_vorlage\") VALUES (?, ?, ?, 1, ?, ?, ?)",
                    new DbParam("?", w.EmissionsartId), new DbParam("?", traeger), new DbParam("?", w.Wert ?? (object)DBNull.Value),
                    new DbParam("?", w.QuelleText ?? ""), new DbParam("?", w.IstCo2e ? 1 : 0), new DbParam("?", vorlage ? 1 : 0));
            v.Commit();
            return "";
        }
    }
}
