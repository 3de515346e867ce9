namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// The deck options of the ribbon's deck buttons, as the deck builder (deck.cs) and the
    /// firing times read them: the mode picks how each deck is initiated, the order the direction
    /// in which the decks fire.
    /// </summary>
    public class MyButton
    {
        public enum buttonStatusBlock
        {
            Pyrotechnical = 0,
            InHolePyrotechnical = 1,
            Electronic = 3
        }

        public enum orderDeck
        {
            down = 0,
            up = 1
        }
    }
}
