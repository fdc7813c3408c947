// Stand-in for DOTween (DG.Tweening), Unity's navigation (UnityEngine.AI) and in-app purchasing
// (UnityEngine.Purchasing): src/ files import them but use none of their members, so each namespace holds only an
// empty marker that lets the imports compile.
namespace DG.Tweening { class Imported { } }
namespace UnityEngine.AI { class Imported { } }
namespace UnityEngine.Purchasing { class Imported { } }
