namespace EPOS.UI.Dialoge.Bedarf;

using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Threading;

/// <summary>
/// Dialog zur Zapfprofil-Auslegung. Die Vorgabe und die Dimensionierungsvorschläge
/// (Stundenprofil, A100, Ecodesign, DIN 4708-2) stehen neben dem Entwurf zur Wahl.
/// </summary>
public partial class ZapfprofilAuslegungDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Selection codes: zero is the default and the proposals and the draft use distinct negative
    /// values, so each code must stay unique.
    /// </summary>
    private const int WAHL_VORGABE = 0;
    private const int WAHL_STUNDENPROFIL = -1;
    private const int WAHL_A100 = -2;
    /// <summary>
    /// The codes do not follow the display order, so never derive one from another's position.
    /// </summary>
    private const int WAHL_ECODESIGN = -5;
    private const int WAHL_DIN4708 = -3;
    private const int WAHL_ENTWURF = -4;

    /// <summary>
    /// Entry mode: automatic or manual.
    /// </summary>
    private const int AUTO = 0;
    private const int MANUELL = 1;

    private ElementReference _wurzel;
    private SpeichernLeiste? _leiste;
    private ZapfprofilAuslegungDaten? _ergebnis;
    private bool _aktuell;
    private bool _konstruktorOffen;
    private bool _rueckfrage;
    /// <summary>
    /// Debouncing and the running calculation each hold their own source, so one can be cancelled
    /// without the other.
    /// </summary>
    private CancellationTokenSource? _entprellung;
    private CancellationTokenSource? _lauf;
    private KiMaskenanmeldung? _kiMaske;
    private ZapfprofilAuslegungKiSicht? _kiSicht;
}
