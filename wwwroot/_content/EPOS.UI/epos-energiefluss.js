// Das Energieflussbild: ein Fluss unter dem Zeiger oder im Fokus wird hervorgehoben, die übrigen
// treten zurück (Klassen epos-fluss-hervor am Pfad und epos-fluss--hervor an der Figur).
// aufheben nimmt eine Hervorhebung zurück, wenn dieselbe Figur ein neues Bild zeigt.

const gebunden = new WeakMap();

function aufhebenIn(figur) {
    figur.classList.remove('epos-fluss--hervor');
    figur.querySelectorAll('.epos-fluss-hervor').forEach(el => el.classList.remove('epos-fluss-hervor'));
}

export function binden(figur) {
    if (!figur) return;
    const alt = gebunden.get(figur);
    if (alt) alt();
    const ueber = (e) => {
        const pfad = e.target.closest && e.target.closest('path, line, polyline');
        aufhebenIn(figur);
        if (!pfad || !figur.contains(pfad)) return;
        pfad.classList.add('epos-fluss-hervor');
        figur.classList.add('epos-fluss--hervor');
    };
    const weg = () => aufhebenIn(figur);
    figur.addEventListener('pointerover', ueber);
    figur.addEventListener('focusin', ueber);
    figur.addEventListener('pointerleave', weg);
    figur.addEventListener('focusout', weg);
    gebunden.set(figur, () => {
        figur.removeEventListener('pointerover', ueber);
        figur.removeEventListener('focusin', ueber);
        figur.removeEventListener('pointerleave', weg);
        figur.removeEventListener('focusout', weg);
    });
}

export function aufheben(figur) {
    if (figur) aufhebenIn(figur);
}
