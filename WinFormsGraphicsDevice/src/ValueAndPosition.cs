namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// A value paired with a position (the connection and its projected screen point, when the
    /// path numbers are placed).
    /// </summary>
    public class ValueAndPosition<T, U>
    {
        public T x;
        public U position;

        public ValueAndPosition(T x, U position)
        {
            this.x = x;
            this.position = position;
        }
    }
}
