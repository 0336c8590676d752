// Stand-in for DOTween: ChocolateLevelController only has `using DG.Tweening;`. A namespace
// reaches another assembly only through a type, so this one holds an internal one.
namespace DG.Tweening
{
    class DOTween { }
}
