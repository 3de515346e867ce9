/*
 * Builds a dynamic object describing a borehole's planned state for an update: its id plus a
 * nested planned block with absolute coordinates, length, charge amounts and top and bottom
 * detonation timings. Any exception while building it returns null instead.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Dynamic;
using System.Linq;

namespace WinFormsGraphicsDevice.Jalberen
{
    public partial class JalberenNewClass
    {
        public dynamic GetHoleJalberenFormatToUpdate(WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole b)
        {
            try
            {

                dynamic holeF = new ExpandoObject();
                holeF.holeId = b.GlobalId;

                dynamic refPosition = new ExpandoObject();
                // Position is stored relative to the configured initial coordinates; adding
                // elements 0 and 1 gives absolute x and y, rounded to three decimals.
                refPosition.x = Math.Round((b.Position.X + Main.GetInstance(null).getConfiguration().getInitialCoordinates()[0]), 3);
                refPosition.y = Math.Round((b.Position.Y + Main.GetInstance(null).getConfiguration().getInitialCoordinates()[1]), 3);
                refPosition.length = b.Length;
                refPosition.chargedMeters = Math.Round(b.ChargeColumn, 3);
                refPosition.emulsionKg = Math.Round(b.getChargeBulk, 2);
                refPosition.cartridgeKg = Math.Round(b.getChargeCartridge, 2);
                double? detonatingTimingTop = null;
                double? detonatingTimingBottom = null;
                // Without decks, the hole's own time is the bottom timing; with decks, it becomes
                // the top timing and the last deck's time is the bottom. Negative times leave a
                // timing null.
                if (b.Deck == null)
                {
                    if (b.DetonatingTime >= 0)
                        detonatingTimingBottom = b.DetonatingTime;
                }
                else if (b.Deck.Count == 0)
                {
                    if (b.DetonatingTime >= 0)
                        detonatingTimingBottom = b.DetonatingTime;
                }
                else
                {
                    if (b.DetonatingTime >= 0)
                        detonatingTimingTop = b.DetonatingTime;

                    if (b.Deck.Last().detonatingTime >= 0)
                        detonatingTimingBottom = b.Deck.Last().detonatingTime;
                }

                refPosition.detonatingTimingTop = detonatingTimingTop;
                refPosition.detonatingTimingBottom = detonatingTimingBottom;


                holeF.planned = refPosition;
                return holeF;
            }
            catch
            {
                // Callers must handle a null result.
                return null;
            }
        }


     }
  }
