/*
 * Drives the sphere that shows one borehole's explosion during a blast replay, rebuilding it from
 * the borehole's detonation time and deck data on each update call. In plain or
 * cumulative-histogram mode the sphere appears at detonation, grows over 10 time units and then
 * stays at full size. In non-cumulative histogram mode it appears at full size only while the
 * detonation falls inside the current time window. Radius and colour come from the borehole's
 * spacing and deck position. The radio field keeps the last radius between calls, so the early
 * exit for long-finished blasts can skip rebuilding the sphere.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class Explosion
    {
        private bool show;
        private Sphere sphere;
        private float transparency = 1;
        private float radio;

        public bool Show
        {
            get { return show; }
            set { show = value; }
        }
        public Sphere Sphere
        {
            get { return sphere; }
            set { sphere = value; }
        }
        public float Transparency
        {
            get { return transparency; }
            set { transparency = value; }
        }
        public Explosion()
        {

        }

        public void update(double actualTime, Borehole borehole, int timeWindowInterval, int minTime, bool continuous)
        {
            // The first branch runs when no histogram is used or the histogram is cumulative; the
            // else branch handles a non-cumulative histogram.
            if(!(Main.GetInstance().UsingHistogram) || ((Main.GetInstance().UsingHistogram) && Main.GetInstance().CumulativeExplosion))
            {
                if (borehole.DetonatingTime < 0)
                {
                    Show = false;
                    return;
                }
                if (actualTime < borehole.DetonatingTime)
                {
                    Show = false;
                    return;
                }
                // More than 20 units after detonation, the sphere is kept as it is once the stored
                // radius has reached min(1, Spacing/2); otherwise it is rebuilt below at full
                // size.
                if (actualTime > borehole.DetonatingTime + 20) 
                {
                    Show = true;
                    if (radio >= Math.Min(1, borehole.Spacing / 2))
                    {
                        return;
                    }
                }
                Show = true;
               
                double diff = actualTime - borehole.DetonatingTime;
                // The radius grows linearly over the first 10 units: with a maximum radius of 1.5,
                // diff 5 gives 0.75 and diff 10 gives the full 1.5.
                if (diff <= 10)
                {
                    Sphere = new Sphere(borehole.Position, (float)((diff / 10) * getRadioMax(borehole)), Main.GetInstance().getXNA(), getColor(borehole));
                    radio = (float)((diff / 10) * getRadioMax(borehole));
                }
                else
                {
                   
                    // When more than 600 boreholes are being simulated, the Sphere constructor
                    // gets an extra true argument; below that count the four-argument form is
                    // used.
                    if (Main.GetInstance().BoreholesToSimulateExplosion.Count > 600)
                    {
                        Sphere = new Sphere(borehole.Position, getRadioMax(borehole), Main.GetInstance().getXNA(), getColor(borehole), true);
                    }
                    else
                    {
                        Sphere = new Sphere(borehole.Position, getRadioMax(borehole), Main.GetInstance().getXNA(), getColor(borehole));
                    }
                    radio = getRadioMax(borehole);
                }
            }
            else
            {
                if (!continuous)
                {
                    // Snaps actualTime down to the start of its window, counted from minTime. For
                    // example, minTime 0, interval 25 and actualTime 60 give offset 10, so the
                    // window is [50, 75). A timeWindowInterval of 0 makes the % throw
                    // DivideByZeroException.
                    int offset = ((int)actualTime - minTime) % timeWindowInterval;
                    if (borehole.DetonatingTime >= actualTime - offset && borehole.DetonatingTime < actualTime - offset + timeWindowInterval)
                    {
                        borehole.Explosion.updateFull(borehole);
                        show = true;
                        return;
                    }
                    show = false;
                    return;
                }
                // In continuous mode the window starts at the truncated actualTime itself and
                // spans timeWindowInterval units forward.
                if (borehole.DetonatingTime >= (int)actualTime && borehole.DetonatingTime < (int)(actualTime + timeWindowInterval))
                {
                    borehole.Explosion.updateFull(borehole);
                    show = true;
                    return;
                }
                show = false;
            }
           
        }

        /// <summary>
        /// Shows the sphere at full radius right away with no growth phase, and applies the same
        /// 600-borehole rule as update.
        /// </summary>
        public void updateFull(Borehole borehole)
        {
            Show = true;
           
            if (Main.GetInstance().BoreholesToSimulateExplosion.Count > 600)
            {
                Sphere = new Sphere(borehole.Position, getRadioMax(borehole), Main.GetInstance().getXNA(), getColor(borehole), true);
            }
            else
            {
                Sphere = new Sphere(borehole.Position, getRadioMax(borehole), Main.GetInstance().getXNA(), getColor(borehole));
            }
            radio = getRadioMax(borehole);
        }

        /// <summary>
        /// Plain holes always get the fixed RGB colour (178, 59, 0). Deck holes cycle through four
        /// colours by DeckPosition % 4. A negative DeckPosition gives a negative remainder in C#
        /// and falls to the default.
        /// </summary>
        private Color getColor(Borehole b)
        {
            if (!b.IsTempUsedForDeck)
            {
                return new Color(178, 59, 0);
            }
            switch (b.DeckPosition % 4)
            {
                case 0:
                    return Color.Blue;
                case 1:
                    return Color.Green;
                case 2:
                    return Color.White;
                case 3:
                    return Color.Yellow;
                default:
                    return new Color(178, 59, 0);
            }
        }
        /// <summary>
        /// Spacing below 2 is raised to 2 before halving or quartering. For example, a plain hole
        /// with spacing 1.5 gets min(1.5, 1) = 1, and one with spacing 5 is capped at 1.5.
        /// </summary>
        private float getRadioMax(Borehole b)
        {
            float proximityToAdd = b.Spacing < 2 ? 2 : b.Spacing;
            if (!b.IsTempUsedForDeck)
            {
                if (b.DecksAux.Count == 0)
                    return Math.Min(1.5f, proximityToAdd / 2);
                else if (b.Deck.Count > 0)
                    return Math.Min(1.5f, proximityToAdd / 4);
                else return Math.Min(1.5f, proximityToAdd / 2);
            }
            // Deck holes stack a base of min(1.5, p/4) plus one step per deck. With spacing 4 and
            // TotalDecksHoleMother 2, the step is 0.5, so deck 0 gets 1.5 and deck 1 gets 2.0.
            float diff = Math.Min(1, proximityToAdd / 4) / b.TotalDecksHoleMother;
            return Math.Min(1.5f, proximityToAdd / 4) + (diff * (b.DeckPosition+1));
        }
        /// <summary>
        /// Plain holes are fully opaque. Deck holes get 0.6 for remainders 0 to 3, and a negative
        /// DeckPosition falls through to 1.
        /// </summary>
        private float getTransparency(Borehole b)
        {
            if (!b.IsTempUsedForDeck)
            {
                return 1;
            }
            int cd = b.DeckPosition % 4;
            switch (cd)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                    return 0.6f;
                default:
                    return 1;
            }
        }
    }
}
