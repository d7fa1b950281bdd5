using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Hooks that adjust a property's value of an object; Apply returns the adjusted value.
    /// </summary>
    public abstract class HookList<TObject, TProperty>
    {
        protected readonly List<IHook<TObject, TProperty>> _hooks = new List<IHook<TObject, TProperty>>();

        public void AddHook(IHook<TObject, TProperty> hook)
        {
            _hooks.Add(hook);
        }

        public abstract TProperty Apply(TObject target, TProperty baseValue);
    }

    /// <summary>
    /// Leaves the value as it is, whatever hooks it holds.
    /// </summary>
    public class NullHookList<TObject, TProperty> : HookList<TObject, TProperty>
    {
        public override TProperty Apply(TObject target, TProperty baseValue)
        {
            return baseValue;
        }
    }

    /// <summary>
    /// Adds up the adjustments of all hooks: each hook's value minus the base value.
    /// </summary>
    public class SummatedIntHookList<TObject> : HookList<TObject, int>
    {
        public override int Apply(TObject target, int baseValue)
        {
            int result = baseValue;
            foreach (IHook<TObject, int> hook in _hooks)
            {
                result += hook.GetValue(target, baseValue) - baseValue;
            }
            return result;
        }
    }

    public class SummatedLongHookList<TObject> : HookList<TObject, long>
    {
        public override long Apply(TObject target, long baseValue)
        {
            long result = baseValue;
            foreach (IHook<TObject, long> hook in _hooks)
            {
                result += hook.GetValue(target, baseValue) - baseValue;
            }
            return result;
        }
    }

    public class NullHook<TObject, TProperty> : IHook<TObject, TProperty>
    {
        public TProperty GetValue(TObject target, TProperty baseValue)
        {
            return baseValue;
        }
    }
}
