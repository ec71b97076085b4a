/*
 * Declares the per-instance fields of a Razor component that derives from ComponentBase and
 * implements IDisposable; all are private, so only members of this partial class reach them. Only
 * _deckungArbeit has an initializer, so every other field starts at its type's default: null,
 * false, zero or default(ZapfprofilWeg).
 */
using Microsoft.AspNetCore.Components;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class BedarfsProfileDialog : ComponentBase, IDisposable
{
    private Ganglinienexport? _csvNaht;
    private WindowsFormsApplication1.Kaelteprofilbilder? _grafik;
    /// <summary>
    /// With no initializer this holds null until assigned, even though its declared type is a
    /// non-nullable string.
    /// </summary>
    private string _grafikStand;
    /// <summary>
    /// An ElementReference refers to a real element only after the component has rendered and
    /// captured it; before that it is the default value.
    /// </summary>
    private ElementReference _wurzel;
    private bool _fokusZurueckNoetig;
    private BedarfsProfilZeile? _gewaehlt;
    private WindowsFormsApplication1.Katalogfilterzeile? _katalogzeile;
    private double? _neuVorlauf;
    private double? _neuRuecklauf;
    private double? _jahresverbrauchMWh;
    private double? _neuerWert;
    private bool _namensfrage;
    private bool _loeschfrage;
    private bool _typProfilOffen;
    private IReadOnlyDictionary<string, object>? _ergebnisGaben;
    private IReadOnlyDictionary<string, object>? _typStammGaben;
    private IReadOnlyDictionary<string, object>? _zapfprofilGaben;
    private ZapfprofilWeg _rechenweg;
    private int _zapfprofilZonen;
    private IReadOnlyDictionary<string, object>? _kalenderGaben;
    /// <summary>
    /// Both calendar lists use the same (Jahr, Wert) tuple type, so one can be stored in or
    /// compared with the other without conversion.
    /// </summary>
    private IReadOnlyList<(int Jahr, string Wert)>? _kalenderGelesen;
    private IReadOnlyList<(int Jahr, string Wert)>? _kalenderVorher;
    private bool _satzWiederOeffnen;
    private bool _satzRueckkehr;
    private KiMaskenanmeldung? _kiMaske;
    private BedarfsProfileKiSicht? _kiSicht;
    private Zweispaltenauswahl? _zweispalten;
    private Katalogliste? _katalogliste;
    private int _naechsterSchluessel;
    private bool _typStammNeu;
    private bool _satzGross;
    private string? _satzUeberlagerungFehler;
    private Satzmerker? _merker;
    /// <summary>
    /// The two delegates differ in return type: this one may yield null for a key, while
    /// _vergleichsgabe is declared to return a list.
    /// </summary>
    private Func<string, IReadOnlyList<WindowsFormsApplication1.Parameterwert>?>? _vergleichsgabeQuelle;
    private Func<string, IReadOnlyList<WindowsFormsApplication1.Parameterwert>>? _vergleichsgabe;

    private WindowsFormsApplication1.Bedarfsinhalt? _inhaltArbeit;
    private bool _erneuernArbeit;
    private bool _erneuernFrage;
    private bool _ladeprofilKatalog;
    private string? _eingabeartArbeit;
    /// <summary>
    /// Each month entry is itself nullable, so single months can be empty while the array exists;
    /// _wocheArbeit holds plain doubles instead.
    /// </summary>
    private double?[]? _monateArbeit;
    private bool _monateProzent;
    private bool _monateBearbeitet;
    private double[]? _wocheArbeit;
    private bool _wocheDreiTage;
    private bool _wocheBearbeitet;
    private WindowsFormsApplication1.KaeltetyptagEingabe? _typtageArbeit;
    private bool _typtageBearbeitet;
    private bool _typtageVorbelegt;
    private IReadOnlyDictionary<string, object>? _ladeprofilGaben;
    private IReadOnlyList<EPOS.UI.Dialoge.Erzeuger.Rueckwegvorschlag>? _rueckweg;
    private bool _simulationFrage;
    private double? _kaltwasser;
    private bool _kaltwasserFehler;
    private bool _uebergabeFrage;
    private ZapfprofilDialog? _zapfprofil;
    /// <summary>
    /// Created with the instance, so unlike the other reference fields it starts non-null.
    /// </summary>
    private DeckungsartDaten _deckungArbeit = new();
    private Katalogschloss? _katalogschloss;
}
