/*
 * Builds a dynamic record describing one borehole for export. The top level holds the hole id, an
 * empty comments list and a null charged field. A nested "planned" record holds the position
 * shifted by the configured initial coordinates, geometry, charge amounts and detonation timings.
 */
using netDxf.Entities;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Jalberen
{
    public partial class JalberenNewClass
    {
        public object GetHoleJalberenFormatToInsert(Borehole b)
        {
            try
            {
                dynamic projectJalberen = new ExpandoObject();

                //INFORMACIÓN SOBRE EL BARRENO
                projectJalberen.holeId = b.GlobalId;                                                                                              //ID ÚNICO
                projectJalberen.comments = new List<object>() { };
                projectJalberen.charged = null;

                dynamic comment = new ExpandoObject();
                // The format string has no zone specifier, so "Z" is appended by hand to mark the
                // time as UTC.
                string formattedDateTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffff");
                formattedDateTime += "Z";
                comment.timestamp = formattedDateTime;
                var comments = new List<object>();
                string commentSelected = b.Comment;
                comments.Add(commentSelected);
                comment.comments = comments;

                comment.rowNumber = "R" + b.LineNumber.ToString();
                comment.holeNumber = b.Number.ToString();
                comment.label = b.Label;
                comment.type = b.Type.ToString();
                // Position is stored without the configured origin, so the first and second
                // initial coordinates are added back before rounding, e.g. 12.3456 + 1000 gives
                // 1012.346.
                comment.x = Math.Round(b.Position.X + Main.GetInstance().getConfiguration().getInitialCoordinates()[0], 3);
                comment.y = Math.Round(b.Position.Y + Main.GetInstance().getConfiguration().getInitialCoordinates()[1], 3);
                // Diameter is scaled by 1000 and rounded to an integer, e.g. 0.0889 becomes 88.9,
                // then 89.
                comment.diameter = (int)Math.Round((double)(b.Diameter * 1000f), 0);
                comment.length = Math.Round((double)b.Length, 3);
                // Sums the lengths of all DecksAux entries; a null or empty list gives 0.
                comment.deck = Math.Round(b.DecksAux != null ? b.DecksAux.Count > 0 ? b.DecksAux.Sum(x => x.length) : 0 : 0, 3);
                comment.chargedMeters = Math.Round(b.ChargeColumn, 3);
                comment.emulsionKg = Math.Round((double)b.getChargeBulk, 2);
                comment.cartridgeKg = Math.Round((double)b.getChargeCartridge, 2);

                //check to catch if it's charged in series
                double? detonatingTimingTop = null;
                double? detonatingTimingButtom = null;

                // With no decks (null or empty), the hole's own time is the bottom timing. With
                // decks, it becomes the top timing and the last deck's time becomes the bottom. A
                // negative time leaves that side null.
                if (b.Deck == null)
                {
                    if (b.DetonatingTime >= 0)
                        detonatingTimingButtom = b.DetonatingTime;

                }
                else if (b.Deck.Count == 0) 
                {
                    if (b.DetonatingTime >= 0)
                        detonatingTimingButtom = b.DetonatingTime;
                }
                else { 
                    if (b.DetonatingTime >= 0)
                        detonatingTimingTop = b.DetonatingTime;
                    if (b.Deck.Last().detonatingTime >= 0)
                        detonatingTimingButtom = b.Deck.Last().detonatingTime;
                }

                comment.detonatingTimingTop = detonatingTimingTop;
                comment.detonatingTimingBottom = detonatingTimingButtom;
                projectJalberen.planned = comment;

                return projectJalberen;

            }
            catch
            {
                // Any failure while building returns null instead of a partial record, so callers
                // must check for null.
                return null;

            }

        }

    }


}
