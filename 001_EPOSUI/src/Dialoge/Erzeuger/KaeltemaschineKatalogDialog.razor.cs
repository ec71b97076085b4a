using System;
using System.Collections.Generic;
using SpeicherEngine;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Der Kaeltemaschinenkatalog als modales Dialog-Fenster.
    /// </summary>
    public partial class KaeltemaschineKatalogDialog : ComponentBase, IDisposable
    {
        /// <summary>Das Wurzelelement des Fensters.</summary>
        private ElementReference _wurzel;

        /// <summary>Das Filterprofil dieses Blattes.</summary>
        private WindowsFormsApplication1.Katalogfilterprofil? _profil;

        /// <summary>
        /// Whether the sheet is in delivery rather than incoming state.
        /// </summary>
        private bool _auslieferung;

        /// <summary>Ob das Blatt veraendert wurde.</summary>
        private bool _geaendert;

        private bool _neuOffen;

        /// <summary>Ob die Duplizier-Sicherheitsfrage sichtbar ist.</summary>
        private bool _duplizierfrage;

        /// <summary>Ob die Loesch-Sicherheitsfrage sichtbar ist.</summary>
        private bool _loeschfrage;

        private int _loeschBleiben;

        /// <summary>
        /// The comparison headers stay null until assigned, which is distinct from an empty list.
        /// </summary>
        private IReadOnlyList<string>? _vergleichskoepfe;

        private IReadOnlyList<Vergleichszeile>? _vergleichszeilen;

        /// <summary>Ob der Blattkopf rot stehen soll.</summary>
        private bool _statusFehler;

        /// <summary>
        /// EventCallback is a struct, so this field and the five below it hold no delegate until
        /// assigned, and invoking one in that state completes without doing anything.
        /// </summary>
        private EventCallback _vergleichen;

        private EventCallback _duplizieren;

        private EventCallback _schlossHandlung;

        private EventCallback _loeschen;

        private EventCallback _blattOeffnen;

        private EventCallback _blattSchliessen;

        /// <summary>Die aktuelle Maskenanmeldung.</summary>
        private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;

        /// <summary>Die fertig uebersetzte Sicht der aktuellen Anmeldung.</summary>
        private KaeltemaschineKatalogKiSicht? _kiSicht;

        private KaeltemaschineKatalogDialog.Typwahl _typwahl;

        /// <summary>Die noch schwebende Typenwahl.</summary>
        private System.Nullable<int> _typwahlPlatz;

        /// <summary>
        /// The scaling values are nullable doubles, so null can stand apart from a set value of
        /// zero.
        /// </summary>
        private System.Nullable<double> _skalierLeistung;

        private System.Nullable<double> _skalierEer;

        private bool _auskunftOffen;

        /// <summary>Die Zeilen der aktuell geoeffneten Auskunft.</summary>
        private System.Collections.Generic.IReadOnlyList<KaeltemaschineAuskunftZeile>? _auskunftZeilen;

        /// <summary>
        /// The import values are keyed by name, and the type lets an entry exist with a null value,
        /// so a present key does not guarantee a usable value.
        /// </summary>
        private System.Collections.Generic.IReadOnlyDictionary<string, object?>? _importGaben;

        private bool _typfrage;
    }
}
