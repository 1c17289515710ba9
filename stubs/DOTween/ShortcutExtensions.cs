// Stand-in for DOTween (DG.Tweening): a small working replacement of the one tween the game uses,
// moving a transform's local x to a value over a time, frame by frame through the player loop.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float startValue = target.localPosition.x;
            float passed = 0;
            EngineLoop.AddTween(deltaTime =>
            {
                passed += deltaTime;
                float part = duration <= 0 || passed >= duration ? 1 : passed / duration;
                Vector3 position = target.localPosition;
                position.x = startValue + (endValue - startValue) * part;
                target.localPosition = position;
                return part < 1;
            });
        }
    }
}
