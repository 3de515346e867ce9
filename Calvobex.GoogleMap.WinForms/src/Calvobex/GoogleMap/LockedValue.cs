/*
 * Holds one value behind a private lock so that threads can read and write it without racing.
 */
namespace Calvobex.GoogleMap
{
    internal class LockedValue<T>
    {
        private T _Value;
        private readonly object _lock;
        internal T Value
        {
            get
            {
                T value = default(T);
                object @lock = this._lock;
                // Each get or set is locked on its own, so reading and then writing the value is
                // not atomic.
                lock (@lock)
                    value = this._Value;
                return value;
            }
            set
            {
                object @lock = this._lock;
                lock (@lock)
                    this._Value = value;
            }
        }
        internal LockedValue(T _value)
        {
            this._Value = _value;
            this._lock = new object();
        }
    }
}
