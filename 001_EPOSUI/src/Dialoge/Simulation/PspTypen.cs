/*
 * Immutable records carrying simulation dialog inputs: drinking-water settings, per-storage inputs
 * with switching thresholds and priorities, and load rows grouped under one combined load; record
 * semantics give value equality.
 */
using System.Collections.Generic;
namespace EPOS.UI.Dialoge.Simulation;

/// <summary>
/// Callers may omit KatalogLeistungKw, which then stays null, and HaltevorgabeC, which falls back
/// to 60.0.
/// </summary>
public sealed record PspTrinkwasser(double KaltwasserC, double? KatalogLeistungKw = null, double HaltevorgabeC = 60.0)
{
}

public sealed record PspEingaben(
    string Bezeichner, int Volumen, double Verluste,
    int? Vorlauf, int? Ruecklauf,
    double SchwelleEin, double SchwelleAus, double? SchwelleNachrang, double SchwelleReserve,
    int Entladeprio, bool Heizung, bool Brauchwasser, bool Prozess,
    PspSchichtdaten Schicht,
    int Katalogzeile,
    bool Kaelte = false);

/// <summary>
/// Every field is held as a string, including the priority and upper limit.
/// </summary>
public sealed record PspLadezeile(
    string Nummer, string Bezeichner, string Erzeuger, string Rolle,
    string Ladeprio, string Obergrenze);

public sealed record PspVerbundladung(
    string Zeile, IReadOnlyList<PspLadezeile> Lader, string Leitspeicher = "");
