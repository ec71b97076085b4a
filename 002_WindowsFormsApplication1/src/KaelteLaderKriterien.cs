using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die maßgeblichen Merkmale, Nachweiswerte und Bemessungsgrößen einer
    /// Speicherladeeinrichtung nach <i>Energieeffiziente Gebäude und
    /// Gebäudetechnik</i>, 16. Auflage 2026, Abschnitt 6.3.4.6 bis 6.3.4.11 —
    /// als erschöpfende Aufzählung aus den Blöcken des Katalogs.
    ///
    /// <para>
    /// <b>Zweck.</b> Die Eingangsartikel (Datenblätter, reale Angebote) sind
    /// unterschiedlich belegt; ohne Normalisierung entstehen ungleiche Massen
    /// für denselben Regelbausteinchen (fehlende Angaben → Default-Annahmen,
    /// Spitzendauer in der Bemerkung statt in der Tabelle, widersprüchliche
    /// Angaben → Konfliktkatalog). Dieser Record ist die einheitliche Form,
    /// in die sie sich übersetzen. Er enthält <i>ausschließlich</i> Kriterien,
    /// die die EmPe-Regel oder die Kompetenzregeln tatsächlich abfragen — jedes
    /// Feld ist dort besetzbar und belegt. Zeitverschiebung ist deterministisch
    /// aus den Kompetenzregeln abgeleitet
    /// (<see cref="WindowsFormsApplication1.KaelteBehaelterNachweis.SchlusszeitnachweisEntfaellt"/>)
    /// und wird hier nicht wiederholt.
    /// </para>
    ///
    /// <para>
    /// <b>Vier Gruppen:</b>
    /// <list type="bullet">
    /// <item><description><b>Die Einrichtung (Blöcke 2–4):</b> <see cref="Lader"/>,
    ///   der Nachweiswert P_min in kW.</description></item>
    /// <item><description><b>Der Lichte-Volumen-Nachweis (Block 6):</b>
    ///   <c>Kk1L</c>/<c>Kk1Weg</c> (Kriterium 1, liegen / fehlt),
    ///   <c>Kk2L</c>/<c>Kk2Weg</c>, <c>LaengsterBlockH</c> (Kriterium 2),
    ///   <c>Kk2Standard*</c> (Standardwerte, bemessender Kennwert für
    ///   Altbestand).</description></item>
    /// <item><description><b>Der Energieeffizienz-Nachweis (Block 8):</b>
    ///   <c>EmpfehlungL</c>/<c>Bemessend</c>, <c>LaengsteSperreH</c>,
    ///   <c>Kk3L</c>/<c>Kk3Weg</c>.</description></item>
    /// <item><description><b>Einschränkungen:</b> <c>Kk3DefizitKwh</c>,
    ///   <c>Kk3DauerH</c>, <c>Hinweise</c>.</description></item>
    /// </list>
    /// Der Katalog bleibt die einzige Quelle des Nachweiswortlauts: jeder
    /// verwendete Textbaustein ist identifiziert
    /// (<see cref="WindowsFormsApplication1.KaelteLaderRegelnachweis"/>,
    /// <see cref="WindowsFormsApplication1.KaelteEnergieeffizienzNachweis"/>),
    /// keine Paraphrase im Berichtstext. Blank belegte Felder stehen an der
    /// genormten Stelle der Tabelle, also wie der Hersteller die Größe
    /// tatsächlich ausgewiesen hat; der Berichtstext nennt den belegenden
    /// Blockpfad.
    /// </para>
    /// </summary>
    public sealed record KaelteLaderKriterien
    {
        // ─────────────────────────────────────────────────────────────────────
        // 1. Die Ladeeinrichtung (Blöcke 2–4)
        // ─────────────────────────────────────────────────────────────────────

        /// <summary>
        /// Der Eingang des Heizungsbau-Ladeverstandes
        /// (<see cref="WindowsFormsApplication1.KaelteLaderEingang"/>) —
        /// Hauptkriterium für die Einordnung in das EmPe-Leistungsraster.
        /// </summary>
        public KaelteLaderEingang Lader { get; init; }

        /// <summary>
        /// Der Wärmepumpen-Nachweiswert P_min in kW
        /// (<see cref="WindowsFormsApplication1.KaelteLaderPumpe"/>), nach der
        /// Summenregel: <c>Pregel + Ph,e,n</c> beziehungsweise die
        /// pumpenlosen Ersätze (Haupteintrag <c>PeMax</c>, Rt13 13.p).
        /// </summary>
        public double? PminKw { get; init; }

        // ─────────────────────────────────────────────────────────────────────
        // 2. Der Lichte-Volumen-Nachweis (6.3.4.6, Blöcke 6.1–6.3)
        // ─────────────────────────────────────────────────────────────────────

        /// <summary>
        /// Lichtes Ladevolumen Kk1 nach Teilbaustein 6.1 in Litern — maßgebend
        /// für EmPe-Kriterium A und Nachweis 6.7. Vom Hersteller ausgewiesen
        /// (<c>null</c> ⇒ <see cref="Kk1Weg"/> = Fehlt).
        /// </summary>
        public double? Kk1L { get; init; }

        /// <summary>
        /// Blockpfad des Kk1 <i>oder</i>, bei <see cref="Kk1L"/> &lt;
        /// <see cref="WindowsFormsApplication1.KaelteLaderRegelnachweis.Kk1MindestL"/>
        /// (150 L), der wegen des Doppelbelegungsverbots ausgewiesene
        /// <i>Zweck</i> des Behälters. Der Band weist für den Zweck kein
        /// Litervolumen aus: steht nur der Zweck im Artikel, bleibt Kk1 leer
        /// — der Vermerk ist Herstellerangabe, keine Bandgröße.
        /// <see cref="Textbaustein.Leer"/>/<see cref="Textbaustein.Fehlt"/>,
        /// solange kein Zweck ausgewiesen ist.
        /// </summary>
        public Textbaustein Kk1Weg { get; init; } = Textbaustein.Leer;

        /// <summary>
        /// Brutto-Speichervolumen Kk2 — das <b>Nennvolumen</b> des Behälters
        /// (Anhang, Bild 33: „Kk2-Wert (Speichervolumen)", „Speichervolumen
        /// von Ladern"). Ausgewiesen wo vorhanden, sonst aus der Geometrie des
        /// Behältermantels berechnet (<see cref="Kk2Weg"/>). <c>null</c>, wenn
        /// beides fehlt.
        /// </summary>
        public double? Kk2L { get; init; }

        /// <summary>
        /// Blockpfad des Kk2 <i>und</i>, bei geometrischer Ermittlung, das von
        /// welcher Form der Mantelmaße ausgegangen wird —
        /// <see cref="Textbaustein.Leer"/>, wenn ein Datenblatt-Nennvolumen
        /// vorliegt.
        /// </summary>
        public Textbaustein Kk2Weg { get; init; } = Textbaustein.Leer;

        /// <summary>
        /// Tatsächliche Heizzeit des längsten Einzelblocks in Stunden, aus
        /// <see cref="WindowsFormsApplication1.KaelteLaderEingang.Heizblöcke"/>.
        /// Teiler von <see cref="Kk2StandardKwh"/> bei der Bildung von
        /// <see cref="Kk2StandardL"/> (Kriterium 2); 0, wenn der
        /// Betriebsplan keinen Block ausweist.
        /// </summary>
        public int LaengsterBlockH { get; init; }

        /// <summary>
        /// Die standardisierte Ladung nach Teilbaustein 6.2 in kWh/Tag
        /// (Pst &lt; 5 kW: 0,45 × Pst; Pst ≥ 5 kW: 0,25 × Pst + 1) — der
        /// Zähler des Kriteriums-2-Ansatzes.
        /// </summary>
        public double? Kk2StandardKwh { get; init; }

        /// <summary>
        /// Standard-Ladevolumen Kk2 nach Teilbaustein 6.2 in Litern: die
        /// standardisierte Ladung geteilt durch die tatsächliche Ladezeit des
        /// längsten Heizblocks — bemessender Kennwert, wenn der Hersteller
        /// Kk1, Kk2 und Kk3 nicht ausweist (Anhang, Bild 34).
        /// </summary>
        public double? Kk2StandardL { get; init; }

        // ─────────────────────────────────────────────────────────────────────
        // 3. Der Energieeffizienz-Nachweis (6.3.4.8, Blöcke 8, 8.1, 8.2)
        // ─────────────────────────────────────────────────────────────────────

        /// <summary>
        /// Längste Zeit mit Beschränkung der Ladung nach Teilbaustein 8.1 in
        /// Stunden — Kriterium D; F erfüllt, wenn die Sperrzeit nicht länger
        /// ist als die tatsächliche Ladezeit des längsten Blocks.
        /// </summary>
        public int LaengsteSperreH { get; init; }

        /// <summary>
        /// Ladevolumen Kk3 in Litern; <c>null</c>, wenn es nicht vorliegt.
        /// </summary>
        public double? Kk3L { get; init; }

        /// <summary>
        /// Blockpfad des Kk3; <see cref="Textbaustein.Leer"/>, solange keiner
        /// belegt ist.
        /// </summary>
        public Textbaustein Kk3Weg { get; init; } = Textbaustein.Leer;

        /// <summary>Fehlbetrag zu Kk3 in kWh.</summary>
        public double Kk3DefizitKwh { get; init; }

        /// <summary>Dauer zu Kk3 in Stunden.</summary>
        public int Kk3DauerH { get; init; }

        /// <summary>
        /// Der EmPe-Neubau-Empfehlungswert 3 L/kW × 35 %P_min (Teilbaustein
        /// 8.2), durch <see cref="WindowsFormsApplication1.KaelteBehaelterNachweis.EMPE_EMPFEHLUNG_L_JE_KW"/>
        /// ×
        /// <see cref="WindowsFormsApplication1.KaelteBehaelterNachweis.EMPE_EMPFEHLUNG_P_ANTEIL"/>
        /// × P_min gebildet, wenn Nachweis oder Herstellerangabe ihn nicht
        /// liefern.
        /// </summary>
        public double? EmpfehlungL { get; init; }

        /// <summary>
        /// Die in Kriterium A/B beziehungsweise C bemessende Ladevolumenangabe
        /// aus dem Vergleich Empfehlungswert/Kk1/Kk2;
        /// <c>null</c>, wenn kein Volumen vorliegt.
        /// </summary>
        public string Bemessend { get; init; }

        /// <summary>Hinweise zum Nachweis als Textbausteine; leer, wenn keine vorliegen.</summary>
        public IReadOnlyList<Textbaustein> Hinweise { get; init; } = Array.Empty<Textbaustein>();
    }
}
