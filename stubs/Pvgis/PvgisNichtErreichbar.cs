// Stellvertreter: der Abruf des typischen meteorologischen Jahres beim Webdienst PVGIS (Gemeinsame
// Forschungsstelle der EU), den es hier weder als Server noch als Paket gibt. Er ruft keine Adresse
// auf, sondern meldet ehrlich, dass der Dienst nicht erreichbar ist; das Nachladen der Klimadaten
// führt die Region dann als Quellfehler.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace WindowsFormsApplication1
{
    /// <summary>Stellvertreter für <see cref="IPvgisAbruf"/>: PVGIS ist nicht erreichbar.</summary>
    public sealed class PvgisNichtErreichbar : IPvgisAbruf
    {
        public Task<PvgisAbruf> TmyAbrufen(double latitude, double longitude, CancellationToken abbruch)
        {
            abbruch.ThrowIfCancellationRequested();
            return Task.FromException<PvgisAbruf>(new InvalidOperationException("PVGIS nicht erreichbar"));
        }
    }
}
