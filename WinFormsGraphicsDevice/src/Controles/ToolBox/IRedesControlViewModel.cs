using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.ToolBox
{
    /// <summary>
    /// Keeps the holes read from IREDES files: the planned holes (DRPPlan) and the quality holes
    /// (DRPQual). Only one kind is in the terrain at a time; SelectHoleByType swaps the terrain's
    /// IREDES holes for the other kind. The save file stores both lists (boreholesIredesPlan,
    /// boreholesIredesQual) and the load fills them back.
    /// </summary>
    public class IRedesControlViewModel
    {
        public List<Borehole> HolesPlan { get; set; } = new List<Borehole>();

        public List<Borehole> HolesQuality { get; set; } = new List<Borehole>();

        /// <summary>
        /// The kind shown in the terrain; None until a kind is chosen.
        /// </summary>
        public PlanOrQual SelectedTypeDrill { get; set; } = PlanOrQual.None;

        /// <summary>
        /// Called when the program starts (new configuration): no IREDES holes are kept.
        /// </summary>
        public void Start()
        {
            HolesPlan = new List<Borehole>();
            HolesQuality = new List<Borehole>();
            SelectedTypeDrill = PlanOrQual.None;
        }

        /// <summary>
        /// Takes the holes an IREDES import has just added to the terrain and adds them to the list
        /// of their kind; that kind becomes the one shown. When that kind was the one shown, its
        /// earlier holes the import deleted from the terrain leave the list; a hidden kind keeps
        /// all its holes.
        /// </summary>
        public void ReceiveHoleData(List<Borehole> holes, PlanOrQual type)
        {
            if (type == PlanOrQual.None)
            {
                return;
            }
            List<Borehole> kept = type == PlanOrQual.Plan ? HolesPlan : HolesQuality;
            if (SelectedTypeDrill == type)
            {
                List<Borehole> terrainHoles = Main.GetInstance().getTerrain().BoreholesList;
                kept = kept.Where(x => terrainHoles.Contains(x)).ToList();
            }
            List<Borehole> all = kept.Concat(holes.Where(x => !kept.Contains(x))).ToList();
            if (type == PlanOrQual.Plan)
            {
                HolesPlan = all;
            }
            else
            {
                HolesQuality = all;
            }
            SelectHoleByType(type);
        }

        /// <summary>
        /// Puts the holes of the given kind in the terrain and takes the holes of the other kind
        /// out of it. Holes without IREDES data stay where they are.
        /// </summary>
        public void SelectHoleByType(PlanOrQual type)
        {
            Main main = Main.GetInstance();
            if (main == null || main.getTerrain() == null)
            {
                return;
            }
            SelectedTypeDrill = type;
            List<Borehole> shown = type == PlanOrQual.Plan ? HolesPlan : type == PlanOrQual.Qual ? HolesQuality : new List<Borehole>();
            List<Borehole> terrainHoles = main.getTerrain().BoreholesList;

            terrainHoles.RemoveAll(x => !shown.Contains(x) && (HolesPlan.Contains(x) || HolesQuality.Contains(x)));
            foreach (Borehole hole in shown)
            {
                hole.IRedesType = type;
                if (!terrainHoles.Contains(hole))
                {
                    terrainHoles.Add(hole);
                }
            }
            main.updateSelectedHoles();

            for (int i = main.getXNA().Controls.Count - 1; i >= 0; i--)
            {
                if (main.getXNA().Controls[i] is IRedesControl control)
                {
                    control.showType(type);
                }
            }
        }

        /// <summary>
        /// The IREDES holes of both kinds; with onlySelected, only those selected in the terrain
        /// (all of them when none is selected).
        /// </summary>
        public List<Borehole> getHoles(bool onlySelected)
        {
            List<Borehole> holes = HolesPlan.Concat(HolesQuality).ToList();
            if (onlySelected && holes.Any(x => x.Selected))
            {
                holes = holes.Where(x => x.Selected).ToList();
            }
            return holes;
        }

        /// <summary>
        /// Opens the panel over the 3D view that switches between planned and quality holes.
        /// </summary>
        public void ShowView()
        {
            Main main = Main.GetInstance();
            for (int i = main.getXNA().Controls.Count - 1; i >= 0; i--)
            {
                if (main.getXNA().Controls[i].GetType() == typeof(IRedesControl))
                {
                    main.getXNA().Controls[i].Dispose();
                }
            }
            if (SelectedTypeDrill == PlanOrQual.None)
            {
                SelectHoleByType(HolesPlan.Count != 0 ? PlanOrQual.Plan : PlanOrQual.Qual);
            }
            IRedesControl control = new IRedesControl(main, this);
            control.Location = new System.Drawing.Point(150, 150);
            main.getXNA().Controls.Add(control);
            control.BringToFront();
            main.getXNA().Focus();
        }
    }
}
