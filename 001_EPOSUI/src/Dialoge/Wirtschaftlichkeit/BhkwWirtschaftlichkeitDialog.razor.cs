using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit;

public partial class BhkwWirtschaftlichkeitDialog : ComponentBase, IDisposable
{

    /// <summary>
    /// Scenario inputs as a read-only name-to-value map; null until a scenario has been supplied.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _szenarioGaben;

    private ElementReference _wurzel;
    private SpeichernLeiste? _leiste;
    private bool _geaendert;
    private bool _gespeichert;
    private bool _vorgabenGeschrieben;
    private bool _vorgabenFehlversuch;
    /// <summary>
    /// Starts null: the results are not loaded yet, and <c>Ergebnisse</c> fills it on first use
    /// (a successful write sets it back to null).
    /// </summary>
    private List<WindowsFormsApplication1.WirtschaftlichkeitErgebnis>? _ergebnisCache;

    private bool _uebOffen;
    /// <summary>
    /// Declared non-null with null! although nothing sets it here; it must be assigned before the
    /// handover view reads it.
    /// </summary>
    private BhkwAnlagenstand _uebA = null!;
    private BhkwVorgabenstand _uebP = null!;
    private double? _uebEinsp, _uebEigen, _uebKontingent, _uebDeckel;
    private bool _uebNurAnlage;

    private string? _ladefehler;

    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
    private BhkwWirtschaftlichkeitKiSicht? _kiSicht;
}
