/*
 * Immutable display records: one overall verdict record holds its text fields, two string lists
 * and one RegelpruefungDaten entry per rule check.
 */
using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Anzeigemodell der Nachweisfreiheitsprüfung mit Gesamturteil und den einzelnen Regelprüfungen.
/// </summary>
public sealed record NachweisfreiheitDaten(
    string Urteil,
    string Urteiltext,
    string Bauteilart,
    string Massgebend,
    string Fundstelle,
    IReadOnlyList<string> Fehlwerte,
    IReadOnlyList<string> Vorbehalte,
    IReadOnlyList<RegelpruefungDaten> Pruefungen,
    bool PeriodenbilanzUngeeignet,
    string Grund)
{
    /// <summary>
    /// Shared empty instance in which every string is empty, every list is an empty array and the
    /// flag is false, so no member is null.
    /// </summary>
    public static NachweisfreiheitDaten Leer { get; } = new(
        "", "", "", "", "",
        Array.Empty<string>(), Array.Empty<string>(), Array.Empty<RegelpruefungDaten>(),
        false, "");
}

/// <summary>
/// One rule check row, where Schicht is the only nullable field and may stay unset.
/// </summary>
public sealed record RegelpruefungDaten(
    string Regel,
    string Fundstelle,
    string Stand,
    string Standtext,
    string Grund,
    string Wert,
    string Grenze,
    int? Schicht,
    string Fehlwert);
