using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Chooses, from the detonator catalogue, the connectors (dual-delay units and surface connectors)
    /// offered for the decks; OK stores them and refills the ribbon's deck connector list.
    /// </summary>
    public class addDeckConnector : addDeckDetonator
    {
        public addDeckConnector(Main Main)
            : base(Main, "Deck connectors", new[] { Detonator.typeOfDetonator.DualDelay, Detonator.typeOfDetonator.SurfaceConnector },
                   Main.DecksConnectors, chosen => Main.DecksConnectors = chosen, 1)
        {
        }
    }
}
