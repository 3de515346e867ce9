/*
 * Describes the initiation devices of one deck in a borehole, and builds a borehole's deck list
 * from the current selection. associateDecks reads the deck options and the selected detonators
 * from Main, then replaces b.Deck with one new deck per entry of b.DecksAux. Mode decides which
 * device types fill Detonator and Connector. When the options hold matching devices, the first one
 * also becomes b.InholeDetonator. Otherwise the selected detonators are checked instead and must
 * match an expected count and type, or the list is left empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;


namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    [Serializable()]
    public class deck
    {

        /// <summary>
        /// The in-hole device of this deck. getCopy calls its getCopy with no null check, so it
        /// must be set before copying.
        /// </summary>
        public Detonator Detonator = new Detonator();
        /// <summary>
        /// The surface-side device. It may be null, which getCopy preserves; in modes 0 and 1 the
        /// same entry fills both fields.
        /// </summary>
        public Detonator Connector = new Detonator();
        /// <summary>
        /// Set from the deck options' order for every deck that associateDecks builds.
        /// </summary>
        public int Ordem;
        public int Mode;

        /// <summary>
        /// The values of Mode, as associateDecks sets them: 0 a dual delay serving as detonator
        /// and connector, 1 an in-hole delay or cord serving as both, 2 a separate in-hole
        /// detonator and surface connector, 3 a detonator only.
        /// </summary>
        public static class DeckMode
        {
            public const int withConnectorAndDetonator = 0;
            public const int withConnector = 1;
            public const int withSurfaceDetonator = 2;
            public const int withDetonator = 3;
        }

        // Read by Main's deck check; no tool of this edition sets them, so they stay 0. Optional
        // so that designs saved without them still open.
        [System.Runtime.Serialization.OptionalField]
        public double Length;
        [System.Runtime.Serialization.OptionalField]
        public double ShortDeckValue;
        public double detonatingTime = -1;

        /// <summary>
        /// Copies both devices through their own getCopy, keeping a null Connector null, and copies
        /// Mode, Ordem and detonatingTime by value.
        /// </summary>
        public deck getCopy()
        {
            deck dkcopy = new deck();

            dkcopy.Detonator = Detonator.getCopy();
            dkcopy.Connector = Connector == null ? null : Connector.getCopy();
                       
            dkcopy.Mode = Mode;
            dkcopy.Ordem = Ordem;

            dkcopy.detonatingTime = detonatingTime;

            return dkcopy;
        }

        /// <summary>
        /// Rebuilds b.Deck with one entry per item of b.DecksAux, using Main's deck options and
        /// selected detonators. Any exception ends the call silently and keeps whatever decks were
        /// added before it.
        /// </summary>
        public static void associateDecks(WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole b, Main Main)
        {
            try
            {
                // With no auxiliary decks, b.Deck is not touched at all.
                if (b.DecksAux.Count == 0)
                    return;
                //----------------------------------

                b.Deck = new List<deck>();
                // b.Deck has just been replaced by an empty list, so every break below that comes
                // before a loop leaves the borehole with no decks. A mode outside 0–3 does the
                // same.
                List<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator> detonatorsSeted = Main.getSelecterDetonators();
                Main.deckStructMainForm deckStruct = Main.getDeckOptions();


                switch (deckStruct.mode)
                {
                    case 0:
                        // Mode 0 uses dual delays from the connector options. weight starts at 1
                        // because the first dual delay becomes b.InholeDetonator; deck i gets DD[i
                        // + 1], or the last one once the list runs out. With A, B, C and three
                        // decks, the decks get B, C, C and the in-hole detonator is A.
                        if (deckStruct.connectors.Any(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay))
                        {
                            //DualDelay sao em decks
                            int weight = 1;
                            List<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator> DD = deckStruct.connectors.Where(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay).ToList();
                            
                            for (int i = 0; i < b.DecksAux.Count; i++)
                            {
                                b.Deck.Add(new deck
                                {
                                    Connector = DD.Count > weight ? DD[weight] : DD.Last(),
                                    Detonator = DD.Count > weight ? DD[weight] : DD.Last(),
                                    Mode = 0,
                                    Ordem = deckStruct.order
                                });
                                ++weight;
                            }
                            b.InholeDetonator = DD.First();
                        }

                        else
                        {
                            // Without dual delays in the options, the selection must be exactly
                            // one dual delay, which fills every deck; b.InholeDetonator is not
                            // changed then. An empty selection throws on the index, and the catch
                            // ends the call with no decks.
                            if (detonatorsSeted[0].TypeDetonator != Detonator.typeOfDetonator.DualDelay || detonatorsSeted.Count != 1)
                                break;
                            for (int i = 0; i < b.DecksAux.Count; i++)
                            {
                                b.Deck.Add(new deck { Connector = detonatorsSeted[0], Detonator = detonatorsSeted[0], Mode = 0, Ordem = deckStruct.order });
                            }

                        }
                        break;

                    case 1:
                        //InHole ou Corda
                        if (deckStruct.detonators.Any(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay || x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord))
                        {
                            //InHole e corda sao em decks
                            //o 1 q foi recolhido no caso manual eh o superfice e os dois restantes são deck
                            int weight = 0;
                            // Although weight starts at 0, the index weight + 1 skips the first
                            // device just as mode 0 does: InH[0] becomes b.InholeDetonator and
                            // deck i gets InH[i + 1] or the last. With X, Y and three decks, each
                            // deck gets Y.
                            List<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator> InH = deckStruct.detonators.Where(x => (x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay || x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord)).ToList();

                            for (int i = 0; i < b.DecksAux.Count; i++)
                            {
                                b.Deck.Add(new deck
                                {
                                    Connector = InH.Count > weight + 1 ? InH[weight + 1] : InH.Last(),
                                    Detonator = InH.Count > weight + 1 ? InH[weight + 1] : InH.Last(),
                                    Mode = 1,
                                    Ordem = deckStruct.order
                                });
                                ++weight;
                            }
                            b.InholeDetonator = InH.First();
                        }

                        else
                        {
                            // The fallback needs exactly two selected devices, the second an
                            // in-hole delay or cord, and that second device fills both fields of
                            // every deck.
                            if (detonatorsSeted.Count != 2)
                                break;

                            if (detonatorsSeted[1].TypeDetonator != Detonator.typeOfDetonator.InHoleDelay && detonatorsSeted[1].TypeDetonator != Detonator.typeOfDetonator.Cord)
                                break;
                            for (int i = 0; i < b.DecksAux.Count; i++)
                            {
                                b.Deck.Add(new deck { Connector = detonatorsSeted[1], Detonator = detonatorsSeted[1], Mode = 1, Ordem = deckStruct.order });
                            }
                        }
                        break;

                    case 2:

                        // Mode 2 fills the in-hole and surface lists separately. Each comes from
                        // the options when they hold a matching type, or else from the two-item
                        // selection, with index 1 as in-hole and index 0 as surface.
                        List<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator> InHole = new List<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator>();
                        List<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator> Surfice = new List<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator>();



                        if (deckStruct.detonators.Any(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay || x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord))
                        {
                            //InHole e corda sao em decks
                            //o 1 q foi recolhido no caso manual eh o superfice e os dois restantes são deck
                            InHole.AddRange(deckStruct.detonators.Where(x => (x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay || x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord)).ToList());

                            // Only an in-hole list taken from the options sets b.InholeDetonator.
                            b.InholeDetonator = InHole.First();
                        }

                        else
                        {
                            if (detonatorsSeted.Count != 2)
                                break;

                            if (detonatorsSeted[1].TypeDetonator != Detonator.typeOfDetonator.InHoleDelay && detonatorsSeted[1].TypeDetonator != Detonator.typeOfDetonator.Cord)
                                break;

                            InHole.Add(detonatorsSeted[1]);
                        }

                        if (deckStruct.connectors.Any(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector || x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord))
                        {
                            Surfice.AddRange(deckStruct.connectors.Where(x => (x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector || x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord)).ToList());
                        }

                        else
                        {
                            if (detonatorsSeted.Count != 2)
                                break;

                            if (detonatorsSeted[0].TypeDetonator != Detonator.typeOfDetonator.SurfaceConnector && detonatorsSeted[0].TypeDetonator != Detonator.typeOfDetonator.Cord)
                                break;

                            Surfice.Add(detonatorsSeted[0]);
                        }

                        // Surface connectors are indexed from 0 but in-hole devices from 1, so the
                        // first in-hole device is skipped whenever there is more than one. With
                        // in-hole I0, I1 and surface S0, two decks both get S0 and I1. With the
                        // one-item fallback lists, every deck gets the same pair.
                        int w = 0;
                        for (int i = 0; i < b.DecksAux.Count; i++)
                        {
                            b.Deck.Add(new deck
                            {
                                Connector = Surfice.Count > w ? Surfice[w] : Surfice.Last(),
                                Detonator = InHole.Count > w + 1 ? InHole[w + 1] : InHole.Last(),
                                Mode = 2,
                                Ordem = deckStruct.order
                            });

                            ++w;
                        }
                        break;

                    case 3:

                        // Mode 3 adds decks whose devices are the default new Detonator objects
                        // from the field initialisers, and leaves b.InholeDetonator unchanged.
                        for (int i = 0; i < b.DecksAux.Count; i++)
                        {
                            b.Deck.Add(new deck { Mode = 3, Ordem = deckStruct.order });
                        }
                        break;
                }

            }
            catch { }
        }

    }
}
