using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der <i>Entwurf</i> des Bauteils im Aufbaueditor: der Aufbau samt Schichten, baustoffbezogener Spalten
    /// und Schichtnamen, der vor dem Speichern geändert wird — als eigene Kopie, getrennt von der Zeile.
    /// (forderung.md: @fa:aufbauaenderung-in-den-zeilen)
    /// </summary>
    // forderung.md: @fa:aufbauaenderung-in-den-zeilen
    internal sealed class Aufbauentwurf
    {
        private Aufbauentwurf(BauteilaufbauModel aufbau, List<int?> stamm, List<BaustoffModel> pd, List<string> namen, List<bool> hand)
        {
            Aufbau = aufbau;
            Stamm = stamm;
            Projektstoffe = pd;
            Namen = namen;
            VonHand = hand;
        }

        /// <summary>Der Entwurfsaufbau, ungebunden.</summary>
        internal BauteilaufbauModel Aufbau { get; }
        /// <summary>Je Schicht die gewählte ID_Baustoff der Stammliste, sonst nichts.</summary>
        internal List<int?> Stamm { get; }
        /// <summary>Je Schicht gegebenenfalls ein Projektbaustoff.</summary>
        internal List<BaustoffModel> Projektstoffe { get; }
        /// <summary>Je Schicht der angegebene Name.</summary>
        internal List<string> Namen { get; }
        /// <summary>Je Schicht, ob der Benutzer sie angefasst hat.</summary>
        internal List<bool> VonHand { get; }
        /// <summary>Ob der Aufbau seitdem geändert ist.</summary>
        internal bool Geaendert { get; private set; }

        /// <summary>Der Entwurf einer Zeile — eine eigene Kopie des Aufbaus, die Listen je Schicht auf Länge gebracht.</summary>
        internal static Aufbauentwurf Aus(GebaeudeAufbauzeile z)
        {
            if (z == null) throw new ArgumentNullException(nameof(z));
            // The buildup is copied so edits in the draft do not reach the row until Zeile is
            // called.
            var aufbau = z.Aufbau.Kopie();
            var n = aufbau.Schichten.Count;
            // Each per-layer list is padded or cut to the layer count; missing names become empty
            // strings and missing hand marks become false.
            return new Aufbauentwurf(aufbau,
                Enumerable.Range(0, n).Select(i => i < z.Stammbaustoffe.Count ? z.Stammbaustoffe[i] : null).ToList(),
                Enumerable.Range(0, n).Select(i => i < z.Projektstoffe.Count ? z.Projektstoffe[i] : null).ToList(),
                Enumerable.Range(0, n).Select(i => i < z.Schichtnamen.Count ? z.Schichtnamen[i] ?? "" : "").ToList(),
                Enumerable.Range(0, n).Select(i => i < z.SchichtenVonHand.Count && z.SchichtenVonHand[i]).ToList());
        }

        /// <summary>
        /// Die Zeile aus dem Entwurf, stets mit manueller Herkunft. Eine <i>neu</i> angelegte Zeile erbt Quelltyp,
        /// Kennung und Baustoffquellen der Vorlage nicht (forderung.md: @fa:manuelle-aenderung-an-zeilen-herkunft).
        /// </summary>
        internal GebaeudeAufbauzeile Zeile(GebaeudeAufbauzeile vorlage, bool neu)
        {
            if (vorlage == null) throw new ArgumentNullException(nameof(vorlage));
            // A copy of the draft buildup and the lists' arrays go into the new row, so further
            // draft edits to the buildup itself are not seen by that row.
            return new GebaeudeAufbauzeile(Aufbau.Kopie(), neu ? null : vorlage.Quelltyp, neu ? null : vorlage.Kennung, vorlage.Gegenseite,
                vorlage.RichtungAngenommen, Importherkunft.Manuell, Stamm.ToArray(), neu ? null : vorlage.Baustoffquellen)
            {
                Weggelassen = vorlage.Weggelassen,
                Projektstoffe = Projektstoffe.ToArray(),
                AusProjektdatei = vorlage.AusProjektdatei,
                Schichtnamen = Namen.ToArray(),
                SchichtenVonHand = VonHand.ToArray(),
                Bearbeitet = true,
            };
        }

        /// <summary>
        /// Wendet eine Aufbauänderung an. Eine nicht ausführbare kommt mit ihrem Grund zurück — und der Aufbau,
        /// die Stoffe und die Handmarkierungen bleiben unverändert (forderung.md: @fa:schichtaenderung-unwirksam).
        /// </summary>
        internal Aufbauaenderungsgrund? Anwenden(Aufbauaenderung a, Func<Baustoffquellart, int, BaustoffModel> baustoff)
        {
            if (a == null) throw new ArgumentNullException(nameof(a));
            var schichten = Aufbau.Schichten;
            var mitIndex = a.Schicht >= 0 && a.Schicht < schichten.Count;

            switch (a.Art)
            {
                case Aufbauaenderungsart.BaustoffSetzen:
                {
                    if (!mitIndex) return Aufbauaenderungsgrund.SchichtFehlt;
                    // An ID of zero or a missing lookup both end as a missing material.
                    var m = a.IdBaustoff != 0 && baustoff != null ? baustoff(a.Quelle, a.IdBaustoff) : null;
                    if (m == null) return Aufbauaenderungsgrund.BaustoffFehlt;
                    StoffSetzen(a.Schicht, m, a.Quelle);
                    break;
                }

                case Aufbauaenderungsart.DickeSetzen:
                {
                    if (!mitIndex) return Aufbauaenderungsgrund.SchichtFehlt;
                    // The pattern rejects null, zero, negative, NaN and positive infinity in one
                    // test.
                    if (!(a.Wert is > 0 and < double.PositiveInfinity)) return Aufbauaenderungsgrund.WertUngueltig;
                    schichten[a.Schicht].Dicke = a.Wert.Value;
                    VonHand[a.Schicht] = true;
                    break;
                }

                case Aufbauaenderungsart.AnteilSetzen:
                {
                    // Null entries are dropped here so the count of two only counts real sections;
                    // the lookup below still tolerates nulls.
                    var abschnitte = Aufbau.Abschnitte.Where(x => x != null).ToList();
                    var ab = Aufbau.Abschnitte.FirstOrDefault(x => x?.Nummer == a.Abschnitt);
                    if (ab == null) return Aufbauaenderungsgrund.AbschnittFehlt;
                    // The share must lie in (0, 1]; a null value fails this pattern and is
                    // rejected as well.
                    if (!(a.Wert is > 0 and <= 1)) return Aufbauaenderungsgrund.WertUngueltig;
                    ab.Flaechenanteil = a.Wert.Value;
                    // Zwei Abschnitte ergänzen einander auf 1 — der andere bekommt den Rest, auf die neunte Stelle gerundet
                    // (forderung.md: @fa:wikine-neuer-abschnitt-anteil).
                    if (abschnitte.Count == 2)
                    {
                        // Example: setting one of two sections to 0.7 gives the other Math.Round(1
                        // - 0.7, 9) = 0.3, so floating residue such as 0.30000000000000004 does
                        // not linger.
                        abschnitte.First(x => x != ab).Flaechenanteil = Math.Round(1 - a.Wert.Value, 9);
                    }
                    for (var i = 0; i < schichten.Count; i++)
                    {
                        // A layer counts for the section when it belongs to it, or, with exactly
                        // two sections, when it belongs to any section at all, since the other
                        // section's share changed too; layers without a section are skipped.
                        if ((schichten[i] is not { Abschnitt: not null } || abschnitte.Count != 2) && schichten[i]?.Abschnitt != ab.Nummer) continue;
                        VonHand[i] = true;
                    }
                    break;
                }

                case Aufbauaenderungsart.BelueftetSetzen:
                {
                    if (!mitIndex) return Aufbauaenderungsgrund.SchichtFehlt;
                    // Ventilation applies only to air layers; any other layer is rejected.
                    if (!schichten[a.Schicht].IstLuftschicht) return Aufbauaenderungsgrund.WertUngueltig;
                    // Dasselbe Zusatzfeld wie AfB-Hohlraumzeile.Belueftet (forderung.md: @fa:hinterlueftet)
                    if (a.Schalter) schichten[a.Schicht].Zusatz["Hinterlueftet"] = 1L;
                    else schichten[a.Schicht].Zusatz.Remove("Hinterlueftet");
                    VonHand[a.Schicht] = true;
                    break;
                }

                case Aufbauaenderungsart.SchichtHinzufuegen:
                {
                    // A negative target appends at the end; a target equal to the count also
                    // appends, anything beyond is rejected.
                    var ziel = a.Ziel < 0 ? schichten.Count : a.Ziel;
                    if (ziel > schichten.Count) return Aufbauaenderungsgrund.SchichtFehlt;
                    if (!(a.Wert is > 0 and < double.PositiveInfinity)) return Aufbauaenderungsgrund.WertUngueltig;
                    if (a.Abschnitt is { } nr && !Aufbau.Abschnitte.Any(x => x?.Nummer == nr)) return Aufbauaenderungsgrund.AbschnittFehlt;
                    // zuerst der Baustoff — scheitert er, ist die Schicht nicht eingefügt, und Stamm/Projektstoff/Name/Hand wären verschoben
                    BaustoffModel m = null;
                    // ID zero means a layer without a material, which then may become an air
                    // layer.
                    if (a.IdBaustoff != 0)
                    {
                        m = baustoff != null ? baustoff(a.Quelle, a.IdBaustoff) : null;
                        if (m == null) return Aufbauaenderungsgrund.BaustoffFehlt;
                    }
                    schichten.Insert(ziel, new BauteilschichtModel
                    {
                        ID_Aufbau = Aufbau.ID,
                        Dicke = a.Wert.Value,
                        // eine Luftschicht nur ohne Baustoff
                        IstLuftschicht = a.Luftschicht && m == null,
                        Abschnitt = a.Abschnitt,
                    });
                    // The parallel lists must stay the same length and order as the layers, so
                    // each gets an empty slot at the same position before the material is set.
                    Stamm.Insert(ziel, null);
                    Projektstoffe.Insert(ziel, null);
                    Namen.Insert(ziel, "");
                    VonHand.Insert(ziel, true);
                    // StoffSetzen reads the layer and writes the lists by index, so it must run
                    // only after all inserts.
                    if (m != null) StoffSetzen(ziel, m, a.Quelle);
                    break;
                }

                case Aufbauaenderungsart.SchichtEntfernen:
                {
                    if (!mitIndex) return Aufbauaenderungsgrund.SchichtFehlt;
                    // All five lists are removed at the same index so the per-layer entries stay
                    // aligned.
                    schichten.RemoveAt(a.Schicht);
                    Stamm.RemoveAt(a.Schicht);
                    Projektstoffe.RemoveAt(a.Schicht);
                    Namen.RemoveAt(a.Schicht);
                    VonHand.RemoveAt(a.Schicht);
                    break;
                }

                case Aufbauaenderungsart.SchichtVerschieben:
                {
                    // The target is checked against the current count because removing and
                    // reinserting keeps the length; moving 0 to 2 in five layers puts the layer at
                    // index 2.
                    if (!mitIndex || a.Ziel < 0 || a.Ziel >= schichten.Count) return Aufbauaenderungsgrund.SchichtFehlt;
                    Verschieben(schichten, a.Schicht, a.Ziel);
                    Verschieben(Stamm, a.Schicht, a.Ziel);
                    Verschieben(Projektstoffe, a.Schicht, a.Ziel);
                    Verschieben(Namen, a.Schicht, a.Ziel);
                    Verschieben(VonHand, a.Schicht, a.Ziel);
                    // Only the moved layer is marked as touched; the layers it passes keep their
                    // marks.
                    VonHand[a.Ziel] = true;
                    break;
                }

                // An unknown kind changes nothing and is reported as an invalid value.
                default:
                    return Aufbauaenderungsgrund.WertUngueltig;
            }
            // This point is reached only after a change was applied; every rejection returns
            // earlier, leaving the sort numbers untouched. Sort numbers are 1-based, so the first
            // layer gets 1.
            for (var i = 0; i < schichten.Count; i++)
            {
                if (schichten[i] != null) schichten[i].Reihenfolge = i + 1;
            }
            // Any applied change detaches the buildup from its type buildup and marks it as
            // manual.
            Aufbau.Typaufbau = null;
            Aufbau.Herkunft = "MANUELL";
            Geaendert = true;
            return null;
        }

        /// <summary>Einen Baustoff in eine Aufbauschicht setzen.</summary>
        private void StoffSetzen(int i, BaustoffModel m, Baustoffquellart quelle)
        {
            var s = Aufbau.Schichten[i];
            s.Lambda = m.Lambda;
            s.Rho = m.Rho;
            s.Cp = m.Cp;
            s.IstLuftschicht = false;
            s.ID_Baustoff = m.ID;
            // mit dem Baustoff verlässt die Schicht die Luftschicht — und „Hinterlüftet" ist Zusatz der Luftschicht
            s.Zusatz.Remove("Hinterlueftet");
            // nur ein Stoff aus der Stammliste hinterlässt eine Stammbaustoff-ID
            Stamm[i] = quelle != default(Baustoffquellart) ? null : (int?)m.ID;
            Projektstoffe[i] = null;
            Namen[i] = (m.Bezeichner ?? "").Trim();
            VonHand[i] = true;
        }

        private static void Verschieben<T>(List<T> liste, int von, int nach)
        {
            // Removing first and then inserting at the target index gives the final position equal
            // to nach for moves in either direction.
            var x = liste[von];
            liste.RemoveAt(von);
            liste.Insert(nach, x);
        }
    }
}
