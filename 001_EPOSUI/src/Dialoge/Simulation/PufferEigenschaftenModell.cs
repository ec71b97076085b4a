/*
 * Holds the editable field values of the buffer properties dialog and fills them from three
 * sources: a stored project stand, confirmed inputs, or defaults for a new row. Each path sends
 * its layer data through SchichtdatenUebernehmen, which normalises the layer count, non-positive
 * powers and the standby path into field form. Usages are kept as index lists in which 0, 1 and 2
 * come from the heating, domestic hot water and process flags and 3 from cooling, and both Set and
 * KlassenSetSetzen keep cooling exclusive. The closing record carries the checked inputs with a
 * reason and a flag.
 */
namespace EPOS.UI.Dialoge.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EPOS.UI.Dienste;
    using WindowsFormsApplication1;
    using WindowsFormsApplication1.MyResource;

    /// <summary>
    /// Der Feldbestand des Puffer-Eigenschaften-Dialogs.
    /// </summary>
    public sealed class PufferEigenschaftenStand
    {
        /// <summary>Nutzung-Index der Kälte.</summary>
        public const int NUTZUNG_KAELTE = 3;

        public int Id { get; set; }
        /// <summary>
        /// Starts at -1, the same value AusPufferstand and Neu assign; only AusEingaben takes the
        /// row from the inputs.
        /// </summary>
        public int? Katalogzeile { get; set; } = -1;
        public string Bezeichner { get; set; } = "";
        public string Katalogherkunft { get; set; } = "";
        public PspTrinkwasser Trinkwasser { get; set; }
        /// <summary>
        /// Empty until filled; Set and KlassenSetSetzen keep index 3 on its own, while Neu and
        /// direct assignment store the given list as it is.
        /// </summary>
        public IReadOnlyList<int> KlassenSet { get; set; } = Array.Empty<int>();
        public int? Volumen { get; set; }
        public double? Verluste { get; set; }
        public int? Vorlauf { get; set; }
        public int? Ruecklauf { get; set; }
        public double? SchwelleEin { get; set; }
        public double? SchwelleAus { get; set; }
        public double? SchwelleNachrang { get; set; }
        public double? SchwelleReserve { get; set; }
        public int? Entladeprio { get; set; } = 0;
        public double? Hoehe { get; set; }
        public double? Lambda { get; set; }
        public double? TNutzBW { get; set; }
        public double? EntnahmeHeizung { get; set; }
        public double? EntnahmeBW { get; set; }
        public double? EntnahmeProzess { get; set; }
        public double? Ladeleistung { get; set; }
        public double? Entladeleistung { get; set; }
        public int? Schichten { get; set; } = 1;
        public int? BereitschaftWeg { get; set; } = 0;
        public double? Aufstellraum { get; set; }
        public string Anteile { get; set; } = "";
        public bool Fwm { get; set; }
        public double? FwmGraedigkeit { get; set; }

        /// <summary>
        /// Plain membership test on KlassenSet, so Hat(1) is true for [0, 1] and false for [3].
        /// </summary>
        public bool Hat(int nutzung) => KlassenSet.Contains(nutzung);

        public bool IstKaeltespeicher => Hat(NUTZUNG_KAELTE);
        public bool IstTrinkwasserspeicher => Trinkwasser != null;

        /// <summary>Die geschichteten Felder stehen erst offen, wenn mehr
        /// als eine Schicht gesetzt ist.</summary>
        public bool Erweitert => (Schichten ?? 1) > 1;

        /// <summary>Setzt die Nutzungen: Kälte schließt die übrigen
        /// Nutzungen aus — die zuletzt hinzugekommene Seite gewinnt.</summary>
        public void KlassenSetSetzen(IReadOnlyList<int> set)
        {
            // Only a list that mixes cooling with other usages is rewritten. If the current set
            // lacks 3, cooling was just added and wins, so going from [0, 1] to [0, 1, 3] gives
            // [3]. If the current set already holds 3, other usages were just added and cooling is
            // dropped, so going from [3] to [3, 2] gives [2].
            if (set.Contains(NUTZUNG_KAELTE) && set.Count > 1)
            {
                set = !KlassenSet.Contains(NUTZUNG_KAELTE)
                    ? [NUTZUNG_KAELTE]
                    : set.Where(n => n != NUTZUNG_KAELTE).ToList();
            }
            KlassenSet = set;
        }

        /// <summary>Einen Projektbestand (<see cref="PspPufferstand"/>)
        /// in den Feldbestand tragen.</summary>
        public void AusPufferstand
            (PspPufferstand p)
        {
            Id = p.Id;
            // The catalogue row is reset to -1 rather than taken from the project stand.
            Katalogzeile = -1;
            Bezeichner = p.Bezeichner;
            Katalogherkunft = p.Katalogherkunft ?? "";
            Trinkwasser = p.Trinkwasser;
            Volumen = p.Gesamtvolumen;
            Verluste = p.Bereitschaftsverluste;
            KlassenSet = Set(p.Heizung, p.Brauchwasser,
                p.Prozess, p.Kaelte);
            // Unbesetzte Temperaturen kommen als 0 und stehen leer.
            Vorlauf = p.Vorlauf > 0 ? p.Vorlauf : null;
            Ruecklauf = p.Ruecklauf > 0 ? p.Ruecklauf : null;
            SchwelleEin = p.SchwelleEin;
            SchwelleAus = p.SchwelleAus;
            SchwelleNachrang = p.SchwelleAusNachrang;
            SchwelleReserve = p.SchwelleReserve;
            Entladeprio = p.Entladeprio;
            SchichtdatenUebernehmen(p.Schicht);
        }

        /// <summary>Die bestätigten Eingaben in den Feldbestand.</summary>
        public void AusEingaben(int id, PspEingaben e, PspPufferstand gelesen)
        {
            Id = id;
            Katalogzeile = e.Katalogzeile;
            Bezeichner = e.Bezeichner;
            // Origin and drinking-water data come from the separately read stand and fall back to
            // empty and null when none was read; unlike AusPufferstand, the temperatures are taken
            // unchanged, including 0.
            Katalogherkunft = gelesen?.Katalogherkunft ?? "";
            Trinkwasser = gelesen?.Trinkwasser;
            Volumen = e.Volumen;
            Verluste = e.Verluste;
            KlassenSet = Set(e.Heizung, e.Brauchwasser,
                e.Prozess, e.Kaelte);
            Vorlauf = e.Vorlauf;
            Ruecklauf = e.Ruecklauf;
            SchwelleEin = e.SchwelleEin;
            SchwelleAus = e.SchwelleAus;
            SchwelleNachrang = e.SchwelleNachrang;
            SchwelleReserve = e.SchwelleReserve;
            Entladeprio = e.Entladeprio;
            SchichtdatenUebernehmen(e.Schicht);
        }

        /// <summary>Der Feldbestand einer neuen Zeile mit den Vorgaben
        /// der Einsatzstelle und den übergebenen Schwellen.</summary>
        public void Neu(
            IReadOnlyList<int> nutzung,
            (int? Vorlauf, int? Ruecklauf) systemvorgaben,
            double schwelleEin,
            double schwelleAus,
            double schwelleReserve)
        {
            Id = 0;
            Katalogzeile = -1;
            Bezeichner = "";
            Katalogherkunft = "";
            Trinkwasser = null;
            Volumen = null;
            Verluste = 0;
            // The given usage list is stored without applying the cooling rule of
            // KlassenSetSetzen.
            KlassenSet = nutzung;
            Vorlauf = systemvorgaben.Vorlauf;
            Ruecklauf = systemvorgaben.Ruecklauf;
            SchwelleEin = schwelleEin;
            SchwelleAus = schwelleAus;
            SchwelleNachrang = null;
            SchwelleReserve = schwelleReserve;
            Entladeprio = 0;
            // The default layer data is converted by SchichtdatenUebernehmen exactly like loaded
            // data, so the same normalisation applies to a new row.
            SchichtdatenUebernehmen(new PspSchichtdaten(1,
                null, null, null, null,
                null, null, 0, 0, null, null, null, false, null));
        }

        private void SchichtdatenUebernehmen(PspSchichtdaten d)
        {
            // A layer count below 1, such as 0, is raised to 1, which keeps Erweitert false.
            Schichten = d.Schichten < 1 ? 1 : d.Schichten;
            Hoehe = d.Hoehe;
            Lambda = d.LambdaEff;
            TNutzBW = d.TNutzBW;
            EntnahmeHeizung = d.EntnahmeHeizung;
            EntnahmeBW = d.EntnahmeBW;
            EntnahmeProzess = d.EntnahmeProzess;
            // A maximum power of 0 or below counts as unset and is shown as an empty field (null).
            Ladeleistung = d.LadeleistungMax > 0 ? d.LadeleistungMax : null;
            Entladeleistung = d.EntladeleistungMax > 0
                ? d.EntladeleistungMax : null;
            // The standby path is reduced to a 0/1 choice: 1 when PufferOptionen classifies it as
            // a temperature path, otherwise 0.
            BereitschaftWeg =
                PufferOptionen.IstTemperaturweg(d.BereitschaftWeg) ? 1 : 0;
            Aufstellraum = d.AufstellraumC;
            Anteile = d.SchichtAnteile ?? "";
            Fwm = d.Frischwassermodul;
            FwmGraedigkeit = d.FwmGraedigkeitK;
        }

        private static IReadOnlyList<int> Set(
            bool h, bool b, bool p, bool k)
        {
            // Cooling excludes the rest, so with k set the result is [3] whatever the other flags
            // are; otherwise h and p alone give [0, 2].
            if (k) return [NUTZUNG_KAELTE];
            List<int> menge = [];
            if (h) menge.Add(0);
            if (b) menge.Add(1);
            if (p) menge.Add(2);
            return menge;
        }
    }

    /// <summary>
    /// Das Ergebnis der Prüfung der Puffer-Eingaben.
    /// </summary>
    public sealed record PufferEigenschaftenPruefung(
        PspEingaben Eingaben,
        string Grund = "",
        bool Hart = false);
}
