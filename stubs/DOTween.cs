// Stand-in for the DOTween tweening library (DG.Tweening): plain, since nothing in this code makes a
// tween; it has only the calls that the scripts make.
namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    public static class DOTween
    {
        public static void Init(bool recycleAllByDefault, LogBehaviour logBehaviour) { }

        // Would kill the tweens with that target or id; there are none.
        public static void Kill(object targetOrId) { }
    }
}
