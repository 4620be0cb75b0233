// Stand-in for DOTween (DG.Tweening), which no registry serves: src/ only names the namespace in
// using lines, so it stays empty.
namespace DG.Tweening {
}
