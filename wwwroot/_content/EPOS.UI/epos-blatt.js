// Der Rollstand eines Blattes: lesen und wiederherstellen. Der Anker ist das Element selbst oder
// liegt in dem Kasten, der rollt.

function rollkasten(anker) {
    let el = anker;
    while (el && el !== document.body) {
        if (el.scrollHeight > el.clientHeight && /(auto|scroll)/.test(getComputedStyle(el).overflowY)) return el;
        el = el.parentElement;
    }
    return anker || document.scrollingElement;
}

export function rollstand(anker) {
    if (!anker) return 0;
    return rollkasten(anker).scrollTop || 0;
}

export function stelleRollstand(anker, stand) {
    if (!anker) return;
    rollkasten(anker).scrollTop = stand || 0;
}
