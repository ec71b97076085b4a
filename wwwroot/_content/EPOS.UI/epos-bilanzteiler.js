// Der Teiler der Energiebilanzkarte: die erste Spalte des Rasters wird beim Ziehen breiter oder
// schmaler; beim Loslassen geht ihre Breite an TeilerGezogen(breite, rahmen), das den
// geklemmten Anteil in Promille zurückgibt.

const angemeldet = new WeakMap();
const MIN = 0.15, MAX = 0.85;

export function masse(spalten) {
    const r = spalten.getBoundingClientRect();
    const erste = spalten.firstElementChild;
    return {
        breite: erste ? Math.round(erste.getBoundingClientRect().width) : 0,
        rahmen: Math.round(r.width),
        min: Math.round(r.width * MIN),
        max: Math.round(r.width * MAX)
    };
}

export function anmelden(spalten, netz) {
    const teiler = spalten && spalten.querySelector('.epos-energiebilanz-teiler');
    if (!teiler || angemeldet.has(spalten)) return;
    const breite = (e) => {
        const r = spalten.getBoundingClientRect();
        return Math.round(Math.max(r.width * MIN, Math.min(r.width * MAX, e.clientX - r.left)));
    };
    const unten = (e) => {
        if (e.button !== 0) return;
        e.preventDefault();
        teiler.setPointerCapture(e.pointerId);
        // Während des Ziehens folgt der Anteil der Variablen, die auch der Stil der Karte setzt.
        const weiter = (m) => {
            const r = spalten.getBoundingClientRect();
            spalten.style.setProperty('--epos-energiebilanz-zahlenanteil', (breite(m) * 100 / r.width).toFixed(1) + '%');
        };
        const los = (m) => {
            teiler.removeEventListener('pointermove', weiter);
            teiler.removeEventListener('pointerup', los);
            netz.invokeMethodAsync('TeilerGezogen', breite(m), Math.round(spalten.getBoundingClientRect().width));
        };
        teiler.addEventListener('pointermove', weiter);
        teiler.addEventListener('pointerup', los);
    };
    teiler.addEventListener('pointerdown', unten);
    angemeldet.set(spalten, () => teiler.removeEventListener('pointerdown', unten));
}

export function abmelden(spalten) {
    const loesen = spalten && angemeldet.get(spalten);
    if (loesen) { loesen(); angemeldet.delete(spalten); }
}
