/*
 * Caches one position finder per type, creating it with Activator on the first request and
 * returning the same instance afterwards. If creation or the cast to IBoardPositionFinder throws,
 * a NullBoardPositionFinder is cached under the requested type, and that type keeps getting the
 * null finder.
 */
using Belsavel.CellBoard.PositionFinders;
using System;
using System.Collections.Generic;

namespace Belsavel.CellBoard
{
    public static class BoardPositionFinderRegistry
    {
        private static Dictionary<Type, IBoardPositionFinder> _finders;

        static BoardPositionFinderRegistry()
        {
            _finders = new Dictionary<Type, IBoardPositionFinder>();
        }

        public static IBoardPositionFinder GetFinder<T>()
        {
            return GetFinder(typeof(T));
        }

        public static IBoardPositionFinder GetFinder(Type type)
        {
            if (!_finders.ContainsKey(type))
            {
                _finders[type] = MakeFinder(type);
            }

            return _finders[type];
        }

        public static IBoardPositionFinder GetNullFinder()
        {
            return GetFinder(typeof(NullBoardPositionFinder));
        }

        private static IBoardPositionFinder MakeFinder(Type type)
        {
            IBoardPositionFinder finder = new NullBoardPositionFinder();

            // Any exception from creation or the cast is swallowed, and the null finder created
            // above is kept.
            try
            {
                finder = (IBoardPositionFinder)Activator.CreateInstance(type);
            }
            catch (Exception)
            {
            }

            return finder;
        }
    }
}
