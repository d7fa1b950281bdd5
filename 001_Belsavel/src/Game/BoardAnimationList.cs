/*
 * Holds the set of board animations that are running. Add starts each animation as it is stored.
 * Animating polls every entry and destroys and removes those whose ShouldDestroy is true, so it
 * must be called repeatedly until it returns false. Clear tears down every entry whether it has
 * finished or not.
 */
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class BoardAnimationList
    {
        List<IBoardAnimation> _animations = new List<IBoardAnimation>();

        public BoardAnimationList()
        {

        }

        public void Add(IBoardAnimation animationToAdd)
        {
            _animations.Add(animationToAdd);
            animationToAdd.StartAnimation();
        }

        public void Add(List<IBoardAnimation> animationsToAdd)
        {
            _animations.AddRange(animationsToAdd);
            foreach (IBoardAnimation ia in animationsToAdd)
            {
                ia.StartAnimation();
            }
        }

        public bool Animating()
        {
            if (_animations.Count == 0)
            {
                return false;
            }

            // The loop runs backwards so that RemoveAt(i) never shifts an entry that has not yet
            // been checked.
            for (int i = _animations.Count - 1; i >= 0; i--)
            {
                IBoardAnimation animation = _animations[i];

                if (animation.ShouldDestroy())
                {
                    animation.Destroy();
                    _animations.RemoveAt(i);
                }
            }

            // This is true while at least one animation has not reported that it is done.
            return _animations.Count > 0;
        }

        public void Clear()
        {
            // Clear calls Destroy even on animations that are still running, so their coroutines
            // stop when their GameObjects go.
            for (int i = _animations.Count - 1; i >= 0; i--)
            {
                IBoardAnimation animation = _animations[i];
                if (animation != null)
                {
                    animation.Destroy();
                }
            }
            _animations.Clear();
        }
    }
}
