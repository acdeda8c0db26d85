using System;

namespace Lanrilio.Elemental.Cobra.Common
{
    /// <summary>
    /// Exposes a getter/setter pair taking a key as an indexer, so views can bind to one entry,
    /// e.g. IsChecked="{Binding Map[Key]}". A map made without a setter is only read.
    /// </summary>
    public class PropertyMap<TKey, TValue>
    {
        private readonly Func<TKey, TValue> getter;
        private readonly Action<TKey, TValue> setter;

        public PropertyMap(Func<TKey, TValue> getter, Action<TKey, TValue> setter = null)
        {
            this.getter = getter;
            this.setter = setter;
        }

        public TValue this[TKey key]
        {
            get => getter(key);
            set => setter(key, value);
        }
    }
}
