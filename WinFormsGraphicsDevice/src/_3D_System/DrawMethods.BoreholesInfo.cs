/*
 * Draws screen-space text labels for blast holes on top of the 3D view: hole numbers, firing
 * delays with extra-detonator times, per-deck delays, and a stack of hole properties.
 * DrawBoreholesInfo reads the current terrain status and the configuration toggles, then takes one
 * of three paths. The drag-connection status draws numbers only. The renumber status draws the
 * pending numbering sequence and its connecting lines. The general path draws delay labels below
 * each hole and info labels above it. Every label position comes from projecting world points
 * through the control, then centring text with the control's font and a size-derived scale passed
 * to DrawString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Renders all borehole annotations for one frame, using the main form's VisibleHoles,
        /// RenumberList and configuration reached through the control. Some statuses return early
        /// and draw nothing. An exception anywhere in the body is swallowed, so labels drawn before
        /// the failure stay on screen and the rest of the frame's labels are simply missing.
        /// </summary>
        public void DrawBoreholesInfo(XNAControl xnaControl)
        {           
            // The whole body sits in one try block with an empty catch, so any exception thrown
            // inside ends this call without any report.
            try
            {
                // In the click time tool, electronic drag-and-connect and electronic
                // rows-and-holes statuses, no borehole labels are drawn at all for the frame.
                if (xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.TimeToolByClick || xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicDragAndConnect || xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicToolRowsAndHoles)
                {
                    return;
                }

                // Holes refers to the main form's list until the ghost filter further down
                // replaces it with a new list. That filter never alters VisibleHoles itself.
                System.Collections.Generic.List<Borehole> Holes = xnaControl.getMain().VisibleHoles;

                // Drag-connection mode shows only hole numbers, for every hole in the list with no
                // per-hole Visible or ShowInfo check, and then returns before the delay and info
                // passes.
                if (xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DragConnection)
                {
                    for (int i = 0; i < Holes.Count; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 me = Holes[i].Position;
                        // A point half a diameter below the collar, scaled by
                        // ZoomBoreholeDiameter, is projected alongside the collar. The screen
                        // distance between the two gives the hole's on-screen radius, which keeps
                        // labels clear of the hole at any zoom.
                        Microsoft.Xna.Framework.Vector3 interior = Holes[i].Position + new Microsoft.Xna.Framework.Vector3(0, -Holes[i].Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0);
                        me = xnaControl.getProjectedPointFromRealToScreen(me);
                        interior = xnaControl.getProjectedPointFromRealToScreen(interior);
                        // distance is measured in 2D screen units between the projected collar and
                        // the offset point. For example, a collar at (400,300) and an offset point
                        // at (400,310) give distance 10.
                        float distance = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(me.X, me.Y), new Microsoft.Xna.Framework.Vector2(interior.X, interior.Y));
                        string label = "";
                        Microsoft.Xna.Framework.Vector2 measure = new Microsoft.Xna.Framework.Vector2();
                        // Labels are drawn only when the projected Z of the collar is below 1.
                        // Holes projecting at Z of 1 or more get no number.
                        if (me.Z < 1)
                        {
                            if (xnaControl.getMain().getConfiguration().ShowNumber)
                            {
                                label = String.Format("{0:0}", Holes[i].Number);
                                // The text scale is 1 + (BoreholeSizeText - 20) / 20. A size of 20
                                // gives 1.0, 30 gives 1.5 and 10 gives 0.5. The font measurement
                                // is multiplied by the same factor so centring matches the drawn
                                // size.
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                // The number is centred horizontally on the collar. It sits one
                                // unit plus its own height above the collar, then moves up by the
                                // projected radius so it clears the hole.
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                            }
                        }

                    }
                    // This return keeps drag-connection mode from reaching the ghost filter, the
                    // delay labels and the info stack below.
                    return;
                }

                // Renumber mode draws the numbers queued in RenumberList rather than hole numbers
                // from the hole list. It does not return, so the info-label pass below still runs.
                // The delay pass is suppressed by its own status check.
                if (xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Renumber)
                {
                    // Each RenumberList entry pairs a borehole with its new Number. List order is
                    // the numbering order, and it drives the connecting lines drawn below.
                    for (int i = 0; i < xnaControl.getMain().RenumberList.Count; i++)
                    {
                        Class.General_Class.renumberClass b = xnaControl.getMain().RenumberList[i];
                        Microsoft.Xna.Framework.Vector3 me = b.borehole.Position;
                        Microsoft.Xna.Framework.Vector3 interior = b.borehole.Position + new Microsoft.Xna.Framework.Vector3(0, -b.borehole.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0);
                        me = xnaControl.getProjectedPointFromRealToScreen(me);
                        interior = xnaControl.getProjectedPointFromRealToScreen(interior);
                        float distance = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(me.X, me.Y), new Microsoft.Xna.Framework.Vector2(interior.X, interior.Y));
                        // The pending number is drawn below the hole at the delay-label size,
                        // CumulativeDelaySize, not at BoreholeSizeText.
                        string label = b.Number.ToString();
                        Microsoft.Xna.Framework.Vector2 measure = new Microsoft.Xna.Framework.Vector2();
                        measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20) / 20f);
                        float espacoLabeis = me.Y+1;
                        // Placed one unit below the collar plus the projected radius, centred
                        // horizontally, in CumulativeDelayColor.
                        this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, espacoLabeis) + new Microsoft.Xna.Framework.Vector2(0, distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20f) / 20)));
                        espacoLabeis += measure.Y;
                        // Every entry except the last is joined to the next entry by a line of
                        // width 2. Three entries therefore give two segments that trace the
                        // numbering path.
                        if (i < xnaControl.getMain().RenumberList.Count - 1)
                        {
                            Microsoft.Xna.Framework.Vector3 me2 = xnaControl.getMain().RenumberList[i].borehole.Position;
                            Microsoft.Xna.Framework.Vector3 interior2 = xnaControl.getMain().RenumberList[i + 1].borehole.Position;
                            me2 = xnaControl.getProjectedPointFromRealToScreen(me2);
                            interior2 = xnaControl.getProjectedPointFromRealToScreen(interior2);
                            // A segment is drawn only when both projected endpoints have Z below
                            // 1. If either end fails this check, that link is skipped while the
                            // others still draw.
                            if(me2.Z<1 && interior2.Z<1)
                            {
                                this.DrawLines(new Microsoft.Xna.Framework.Vector2(me2.X, me2.Y), new Microsoft.Xna.Framework.Vector2(interior2.X, interior2.Y), xnaControl.getMain().getConfiguration().CumulativeDelayColor, 2, xnaControl);
                            }
                            
                                    }
                    }
                    // With at least one entry queued, a rubber-band line runs from the last
                    // numbered hole to the current mouse position and shows where the next pick
                    // will connect.
                    if(xnaControl.getMain().RenumberList.Count>0)
                    {
                        Microsoft.Xna.Framework.Vector3 me2 = xnaControl.getMain().RenumberList.Last().borehole.Position;                        
                        me2 = xnaControl.getProjectedPointFromRealToScreen(me2);
                        if (me2.Z < 1) { 
                            this.DrawLines(new Microsoft.Xna.Framework.Vector2(me2.X, me2.Y), new Microsoft.Xna.Framework.Vector2(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y), xnaControl.getMain().getConfiguration().CumulativeDelayColor, 2, xnaControl);
                        }

                    }
                }

                // Ghost holes are removed here, before both the delay pass and the info pass, so
                // they receive neither kind of label in the general path.
                if (Holes.Any(x => x.Type == Borehole.typeOfBorehole.Ghost))
                {
                    Holes = Holes.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                }
                // The general pass handles each non-ghost hole in two independent parts. The first
                // draws delay labels stacked downward below the collar. The second draws info
                // labels stacked upward above it.
                for (int i = 0; i < Holes.Count; i++)
                {
                    // The delay branch is entered when the hole has a non-negative DetonatingTime,
                    // or when at least one of its decks has a non-negative detonatingTime.
                    if (Holes[i].DetonatingTime >= 0 || Holes[i].Deck.Count >= 0 && Holes[i].Deck.Any(x => x.detonatingTime >= 0))
                    {
                        // Delay labels also need the hole's ShowDetonatingTime, the global
                        // ShowCumulativeDelay, ShowDecks off, the hole being Visible, and a status
                        // other than add-electronic-by-tool, renumber or edit-label.
                        if (Holes[i].ShowDetonatingTime && xnaControl.getMain().getConfiguration().ShowCumulativeDelay && xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.AddElectronicByTool && !xnaControl.getMain().getConfiguration().ShowDecks && xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.Renumber && Holes[i].Visible && xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.EditLabel)
                        {
                            
                                    Microsoft.Xna.Framework.Vector3 me2 = Holes[i].Position;
                                    Microsoft.Xna.Framework.Vector3 interior2 = Holes[i].Position + new Microsoft.Xna.Framework.Vector3(0,-Holes[i].Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter,0);
                                    me2 = xnaControl.getProjectedPointFromRealToScreen(me2);
                                    interior2 = xnaControl.getProjectedPointFromRealToScreen(interior2);
                                    float distance = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(me2.X, me2.Y), new Microsoft.Xna.Framework.Vector2(interior2.X, interior2.Y));
                                    // The extra 5 units push the delay text a little further from
                                    // the hole than the info labels, which use the bare radius.
                                    distance += 5;
                                    string label = "";
                                    Microsoft.Xna.Framework.Vector2 measure = new Microsoft.Xna.Framework.Vector2();
                                    if (me2.Z < 1)
                                    {
                                        // With ShowNominalDelayOnly on, a hole with no in-hole
                                        // detonator or an electronic one still shows
                                        // DetonatingTime. Only a non-electronic in-hole detonator
                                        // switches to NominalDetonatingTime. With the option off,
                                        // DetonatingTime is always used.
                                        double detonatingTime = xnaControl.getMain().getConfiguration().ShowNominalDelayOnly ? (Holes[i].InholeDetonator == null ? Holes[i].DetonatingTime : Holes[i].InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic ? Holes[i].DetonatingTime : Holes[i].NominalDetonatingTime) : Holes[i].DetonatingTime;
                                        // A negative time gives an empty base label. The label can
                                        // still become non-empty through the "(+n)" suffixes
                                        // below.
                                        label = detonatingTime >= 0 ? String.Format("{0:0}", detonatingTime) : "";
                                        // Extra detonators with position -1 belong to the hole as
                                        // a whole rather than to a deck. The electronic ones each
                                        // append their own in-hole time after a slash. For
                                        // example, a hole at 100 with electronic extras at 120 and
                                        // 140 reads "100/120/140".
                                        if (Holes[i].ExtraDetonators.Any(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && xnaControl.getMain().getConfiguration().ShowExtraDets)
                                        {                                            
                                            System.Collections.Generic.List<ExtraDetonator> ext = Holes[i].ExtraDetonators.Where(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                                            for (int z = 0; z < ext.Count; z++)
                                            {
                                                // An electronic extra with a negative in-hole time
                                                // adds nothing to the label.
                                                if (ext[z].detonator.TimeInhole >= 0)
                                                {
                                                    label += "/" + String.Format("{0:0}", ext[z].detonator.TimeInhole);
                                                }
                                                
                                            }
                                        }
                                        // For non-electronic extras at position -1, the appended
                                        // value depends on whether the hole has an in-hole
                                        // detonator and a firing time.
                                        if (Holes[i].ExtraDetonators.Any(x => x.position == -1 && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)) && xnaControl.getMain().getConfiguration().ShowExtraDets)
                                        {
                                            
                                            System.Collections.Generic.List<ExtraDetonator> ext = Holes[i].ExtraDetonators.Where(x => x.position == -1 && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)).ToList();
                                            if (Holes[i].InholeDetonator != null)
                                            {
                                                // With both an in-hole detonator and a time above
                                                // -1, each extra's time is the hole time shifted by
                                                // the difference in in-hole delays. For example,
                                                // hole time 100 with an extra at 500 against an
                                                // in-hole detonator of 400 gives 100 + (500 - 400) =
                                                // 200, so the label reads "100/200". Negative
                                                // results are left out.
                                                if(Holes[i].DetonatingTime > -1)
                                                {
                                                    for (int z = 0; z < ext.Count; z++)
                                                    {
                                                        double val = Holes[i].DetonatingTime + (ext[z].detonator.TimeInhole - Holes[i].InholeDetonator.TimeInhole);
                                                        if (val >= 0)
                                                        {

                                                            label += "/" + String.Format("{0:0}", val);
                                                        }
                                                    }
                                                } else
                                                {
                                                    // When the hole has no firing time, only the count
                                                    // of these extras is shown. Two extras append
                                                    // "(+2)".
                                                    label += ext.Count >=0 ? "(+" + String.Format("{0:0}", ext.Count) + ")" : "";
                                                }
                                                

                                            } else
                                            {
                                                // Without an in-hole detonator, no relative time can
                                                // be computed, so the count suffix is used here as
                                                // well.
                                                label += ext.Count >= 0 ? "(+" + String.Format("{0:0}", ext.Count)+")" : "";
                                            }
                                        }

                                        // IsValidDetonatorAndCharge holds one flag per label.
                                        // Index 0 is the hole itself, and index w+1 is deck w. The
                                        // hole-level label is drawn only when that first flag is
                                        // true and the label is not empty.
                                        if(Holes[i].IsValidDetonatorAndCharge.Count>0 && Holes[i].IsValidDetonatorAndCharge[0] && label != "")
                                        {
                                            measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20) / 20f);
                                            this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me2.X - measure.X / 2, me2.Y + 1) + new Microsoft.Xna.Framework.Vector2(0, distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20f) / 20)));                                            
                                        }
                                        Borehole b = Holes[i];
                                        // Deck labels stack downward from just below the hole
                                        // label. If the hole label was not drawn, measure is still
                                        // the zero vector, so the first deck label takes the hole
                                        // label's slot.
                                        double espacoLabeis = me2.Y + 1 + measure.Y;
                                        for (int w = 0; w < b.Deck.Count; w++)
                                        {


                                            // Extra detonators are matched to decks by position
                                            // counted from the opposite end. With three decks,
                                            // deck 0 looks for extras at position 2 and deck 2 at
                                            // position 0.
                                            int control_getDeck = b.Deck.Count - 1 - w;
                                            // A deck is labelled only if it also has an entry in
                                            // DecksAux and its own validity flag at index w+1 is
                                            // true.
                                            if (w < b.DecksAux.Count && control_getDeck >= 0 && Holes[i].IsValidDetonatorAndCharge[w+1])
                                            {
                                                // Unlike the hole label, a deck with a negative time
                                                // shows "0" instead of being left blank.
                                                label = b.Deck[w].detonatingTime >= 0 ? String.Format("{0:0}", b.Deck[w].detonatingTime) : "0";
                                                if (Holes[i].ExtraDetonators.Any(x => x.position == control_getDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && xnaControl.getMain().getConfiguration().ShowExtraDets)
                                                {
                                                    
                                                    System.Collections.Generic.List<ExtraDetonator> ext = Holes[i].ExtraDetonators.Where(x => x.position == control_getDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                                                    for (int z = 0; z < ext.Count; z++)
                                                    {
                                                        label += "/" + String.Format("{0:0}", ext[z].detonator.TimeInhole);
                                                    }
                                                }
                                                if (Holes[i].ExtraDetonators.Any(x => x.position == control_getDeck && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)) && xnaControl.getMain().getConfiguration().ShowExtraDets)
                                                {
                                                    System.Collections.Generic.List<ExtraDetonator> ext = Holes[i].ExtraDetonators.Where(x => x.position == control_getDeck && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)).ToList();
                                                    // As at hole level, non-electronic extras on a timed
                                                    // deck are shifted by the in-hole delay difference
                                                    // against the deck's own detonator. An untimed deck
                                                    // gets a "(+n)" count instead.
                                                    if (b.Deck[w].detonatingTime > -1)
                                                    {
                                                        for (int z = 0; z < ext.Count; z++)
                                                        {
                                                            // If computing one offset throws, for example when
                                                            // the deck has no Detonator, only that extra's entry
                                                            // is dropped and the loop continues with the next
                                                            // one.
                                                            try
                                                            {
                                                                label += "/" + String.Format("{0:0}", b.Deck[w].detonatingTime + (ext[z].detonator.TimeInhole - b.Deck[w].Detonator.TimeInhole));

                                                            }catch (Exception)
                                                            {
                                                            }
                                                        }
                                                    } else
                                                    {
                                                        // Here the count is appended even when it is zero,
                                                        // giving "(+0)" only if the matching list is empty,
                                                        // which the surrounding Any check rules out.
                                                        label += "(+" + String.Format("{0:0}", ext.Count)+")";
                                                    }
                                                }
                                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20) / 20f);
                                                // Each deck label is centred on the collar at the
                                                // running vertical offset, pushed down by the same
                                                // radius-plus-5 distance used for the hole label.
                                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me2.X - measure.X / 2, (float)espacoLabeis) + new Microsoft.Xna.Framework.Vector2(0, distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20f) / 20)));
                                                // The running offset grows by each drawn deck
                                                // label's scaled height, so decks stack one per line
                                                // with no extra gap.
                                                espacoLabeis += measure.Y;
                                            }
                                        }
                                    }
                                

                            
                        }
                    }
                    // espacoLabeis2 accumulates the height already used above the hole, so each
                    // enabled info field lands one line above the previous one.
                    float espacoLabeis2 = 0;
                    // Info labels depend on the hole's own ShowInfo and Visible flags, independent
                    // of whether delay labels were drawn.
                    if (Holes[i].ShowInfo && Holes[i].Visible)
                    {
                        Microsoft.Xna.Framework.Vector3 me = Holes[i].Position;
                        // The projected radius is recomputed here without the extra 5 units, so
                        // info labels sit closer to the hole than delay labels do.
                        Microsoft.Xna.Framework.Vector3 interior = Holes[i].Position + new Microsoft.Xna.Framework.Vector3(0, -Holes[i].Diameter / 2*xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0);
                        me = xnaControl.getProjectedPointFromRealToScreen(me);
                        interior = xnaControl.getProjectedPointFromRealToScreen(interior);
                        float distance = Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(me.X, me.Y), new Microsoft.Xna.Framework.Vector2(interior.X, interior.Y));
                        string label = "";
                        Microsoft.Xna.Framework.Vector2 measure = new Microsoft.Xna.Framework.Vector2();
                        // As elsewhere, a collar whose projected Z is 1 or more gets no info
                        // labels.
                        if (me.Z < 1)
                        {
                            // Fields are stacked in a fixed bottom-to-top order: number, diameter,
                            // inclination, azimuth, charge, length, stemming, subdrilling, type,
                            // then the two text IDs. Disabling one closes the gap, since no height
                            // is added for it.
                            if (xnaControl.getMain().getConfiguration().ShowNumber)
                            {
                                label = String.Format("{0:0}", Holes[i].Number);
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                // The number sits lowest in the stack, directly above the hole's
                                // projected radius, at the BoreholeSizeText scale.
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                // Each field adds its scaled height plus 1. Two 12-unit lines
                                // place the second at me.Y - 12 - 1 - 13 - distance, above the
                                // first.
                                espacoLabeis2 += measure.Y + 1;
                            }
                            if (xnaControl.getMain().getConfiguration().ShowDiameter)
                            {
                                // Diameter is stored in metres and shown as whole millimetres, or
                                // as inches with two decimals. For example, 0.1 gives "100mm" or
                                // 100 × 0.03937 = "3.94in".
                                label = String.Format(xnaControl.getMain().getConfiguration().IsMetric ? "{0:0}" : "{0:0.00}", Holes[i].Diameter*1000 * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 0.03937)) + (xnaControl.getMain().getConfiguration().IsMetric ? "mm" : "in");
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            if (xnaControl.getMain().getConfiguration().ShowInclination)
                            {
                                label = String.Format("{0:0}", Holes[i].Angle);
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                label = "o";
                                // A small "o" is drawn as a degree mark just right of the number
                                // and raised by a third of its height. Its scale uses
                                // BoreholeSizeText / 1.25, so a size of 25 draws the mark at 1.0
                                // while the number is at 1.25.
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance) + new Microsoft.Xna.Framework.Vector2(measure.X, -measure.Y / 3), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            if (xnaControl.getMain().getConfiguration().ShowAzimuth)
                            {
                                label = String.Format("{0:0}", Holes[i].Azimuth);
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                label = "o";
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance) + new Microsoft.Xna.Framework.Vector2(measure.X, -measure.Y / 3), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            // After the ghost filter above, every hole reaching this point passes
                            // the type check, so the charge shows whenever ShowCharge is on.
                            if (xnaControl.getMain().getConfiguration().ShowCharge && Holes[i].Type != Borehole.typeOfBorehole.Ghost)
                            {
                                // Charge is shown in whole kilograms, or converted to pounds at
                                // 2.205. For example, 50 gives "50" Kg or "110" Lb.
                                label = String.Format("{0:0}", Holes[i].getCharge * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 2.205));
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                label = xnaControl.getMain().getConfiguration().IsMetric ? "Kg" : "Lb";
                                // Unit suffixes sit to the right of the value and are lowered by a
                                // third of its height, at the same reduced scale as the degree
                                // mark.
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance) + new Microsoft.Xna.Framework.Vector2(measure.X, measure.Y / 3), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            if (xnaControl.getMain().getConfiguration().ShowLength)
                            {
                                // Length, stemming and subdrilling share one pattern: metres with
                                // two decimals, or feet at 3.281 per metre. For example, 10 gives
                                // "10.00" m or "32.81" ft.
                                label = String.Format("{0:0.00}", Holes[i].Length * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281));
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                label = xnaControl.getMain().getConfiguration().IsMetric ? "m" : "ft";
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance) + new Microsoft.Xna.Framework.Vector2(measure.X, measure.Y / 3), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            if (xnaControl.getMain().getConfiguration().ShowStemming)
                            {
                                label = String.Format("{0:0.00}", Holes[i].Stemming * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281));
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                label = xnaControl.getMain().getConfiguration().IsMetric ? "m" : "ft";
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance) + new Microsoft.Xna.Framework.Vector2(measure.X, measure.Y / 3), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            if (xnaControl.getMain().getConfiguration().ShowSubdrilling)
                            {
                                label = String.Format("{0:0.00}", Holes[i].Subdrilling * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281));
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                label = xnaControl.getMain().getConfiguration().IsMetric ? "m" : "ft";
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance) + new Microsoft.Xna.Framework.Vector2(measure.X, measure.Y / 3), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText / 1.25f - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            // The hole type is shown using the enum member's name as text.
                            if (xnaControl.getMain().getConfiguration().ShowTypeHole)
                            {
                                label = Holes[i].Type.ToString();
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            // VisibleLabel is measured and drawn as given, and it occupies a line
                            // in the stack like the numeric fields.
                            if (xnaControl.getMain().getConfiguration().ShowTextID)
                            {
                                label = Holes[i].VisibleLabel;
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }
                            // The second text ID is the last and topmost field in the stack. After
                            // it the running offset is discarded, because every hole starts again
                            // from zero.
                            if (xnaControl.getMain().getConfiguration().ShowTextID2)
                            {
                                label = Holes[i].VisibleLabel2;
                                measure = xnaControl.font.MeasureString(label) * (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20) / 20f);
                                this.DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(me.X - measure.X / 2, me.Y - measure.Y - 1 - espacoLabeis2) + new Microsoft.Xna.Framework.Vector2(0, -distance), label, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Microsoft.Xna.Framework.Vector2((float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20), (float)(1 + (xnaControl.getMain().getConfiguration().BoreholeSizeText - 20f) / 20)));
                                espacoLabeis2 += measure.Y + 1;
                            }

                        }
                    }                   
                   
                }
            }
            catch (Exception)
            {
               
            }
        }
    }
}
