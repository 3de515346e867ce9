/*
 * Wraps one value behind a private lock object, so each get and each set is serialized and sees
 * the latest stored value. A read followed by a write is two separate locked steps, so a compound
 * update is not atomic.
 */
namespace Calvobex.GoogleMap
{
    internal class ThreadSafeValue<T>
    {
        #region Attributes

        private T current;
        private readonly object syncRoot;

        #endregion // Attributes

        #region Properties

        internal T Value
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.current;
                }
            }
            set
            {
                lock (this.syncRoot)
                {
                    this.current = value;
                }
            }
        }

        #endregion // Properties

        #region Constructors

        internal ThreadSafeValue(T value)
        {
            this.current = value;
            this.syncRoot = new object();
        }

        #endregion // Constructors
    }
}
