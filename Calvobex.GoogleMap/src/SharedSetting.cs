namespace Calvobex.GoogleMap
{
    /// <summary>
    /// A setting every Map in the process shares (culture, API key, region...). Written from Map's
    /// static fields and Map.Initialize, which sets them; reads and writes are locked.
    /// </summary>
    internal sealed class SharedSetting<T>
    {
        private readonly object syncRoot = new object();
        private T value;

        internal SharedSetting(T value)
        {
            this.value = value;
        }

        internal T Value
        {
            get { lock (syncRoot) return value; }
            set { lock (syncRoot) this.value = value; }
        }
    }
}
