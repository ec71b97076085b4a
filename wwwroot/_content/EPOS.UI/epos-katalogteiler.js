// Der Teiler des Katalograhmens: das Blatt rechts der Teilerkante wird beim Ziehen breiter oder
// schmaler; beim Loslassen geht die Breite an TeilerGezogen(breite, rahmen).

const angemeldet = new WeakMap();

function blatt(wurzel) {
    const teiler = wurzel.querySelector('.epos-katalog-teiler');
    return teiler ? teiler.nextElementSibling : null;
}

export function masse(wurzel) {
    const b = blatt(wurzel);
    return { breite: b ? Math.round(b.getBoundingClientRect().width) : 0, rahmen: Math.round(wurzel.getBoundingClientRect().width) };
}

export function anmelden(wurzel, netz) {
    const teiler = wurzel && wurzel.querySelector('.epos-katalog-teiler');
    if (!teiler || angemeldet.has(wurzel)) return;
    const breite = (e) => Math.round(wurzel.getBoundingClientRect().right - e.clientX);
    const unten = (e) => {
        if (e.button !== 0) return;
        e.preventDefault();
        teiler.setPointerCapture(e.pointerId);
        const weiter = (m) => { const b = blatt(wurzel); if (b) { b.style.width = breite(m) + 'px'; b.style.flex = 'none'; } };
        const los = async (m) => {
            teiler.removeEventListener('pointermove', weiter);
            teiler.removeEventListener('pointerup', los);
            const gesetzt = await netz.invokeMethodAsync('TeilerGezogen', breite(m), Math.round(wurzel.getBoundingClientRect().width));
            const b = blatt(wurzel);
            if (b && gesetzt > 0) b.style.width = gesetzt + 'px';
        };
        teiler.addEventListener('pointermove', weiter);
        teiler.addEventListener('pointerup', los);
    };
    teiler.addEventListener('pointerdown', unten);
    angemeldet.set(wurzel, () => teiler.removeEventListener('pointerdown', unten));
}

export function abmelden(wurzel) {
    const loesen = wurzel && angemeldet.get(wurzel);
    if (loesen) { loesen(); angemeldet.delete(wurzel); }
}
