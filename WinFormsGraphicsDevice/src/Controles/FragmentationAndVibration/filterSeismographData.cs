/*
 * A filter dialog over the owner form's ListSeismographShow. The constructor seeds each min/max
 * pair of numeric inputs from the list's current extremes. Apply walks the same list and sets each
 * item's Use flag from the checked criteria. It then asks the owner to redraw through
 * mountServerData(true). The form works on the owner's list in place and keeps no copy of its own.
 */
using System.Linq;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    public partial class filterSeismographData : System.Windows.Forms.Form
    {
        /// <summary>
        /// The owner is stored before InitializeComponent, so both the list and the owner are in
        /// place before any control exists. Any exception in here is swallowed, so inputs set
        /// before the failure keep their seeded values and the rest keep designer defaults.
        /// </summary>
        public filterSeismographData(uploadSeismographData uploadSeismographData)
        {
            try
            {
                this.uploadSeismographData = uploadSeismographData;
                this.Owner = uploadSeismographData;



                var list = uploadSeismographData.ListSeismographShow;
                InitializeComponent();



                // Each pair starts at the column's range across all items, so ticking a box
                // without editing its bounds keeps every item on that criterion.
                doubleInput1.Value = list.Min(x => x.Lat);
                doubleInput2.Value = list.Max(x => x.Lat);

                doubleInput3.Value = list.Min(x => x.Lng);
                doubleInput4.Value = list.Max(x => x.Lng);

                doubleInput5.Value = list.Min(x => x.X);
                doubleInput6.Value = list.Max(x => x.X);

                doubleInput7.Value = list.Min(x => x.Y);
                doubleInput8.Value = list.Max(x => x.Y);

                doubleInput9.Value = list.Min(x => x.Transv);
                doubleInput10.Value = list.Max(x => x.Transv);

                doubleInput11.Value = list.Min(x => x.Long);
                doubleInput12.Value = list.Max(x => x.Long);

                doubleInput13.Value = list.Min(x => x.Vert);
                doubleInput14.Value = list.Max(x => x.Vert);

                doubleInput15.Value = list.Min(x => x.Sum);
                doubleInput16.Value = list.Max(x => x.Sum);
            }
            catch { }
        }

        /// <summary>
        /// The owning upload form, whose list is both read and changed by the Apply handler.
        /// </summary>
        private uploadSeismographData uploadSeismographData;

        /// <summary>
        /// Apply sets no DialogResult, so the dialog stays open and can be applied repeatedly with
        /// different criteria.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                var list = uploadSeismographData.ListSeismographShow;

                for (var i = 0; i < list.Count; i++)
                {
                    var seismographShow = list[i];

                    // Each item starts as passing, and each checked criterion can only turn it
                    // off. Once it is false, every later test is skipped by the "&& visible"
                    // guard, which works as a logical AND of all ticked filters.
                    bool visible = true;

                    if (checkBoxLabel.Checked == true)
                    {
                        // An empty search box with the Label filter ticked keeps only items whose
                        // Label is exactly empty. It does not mean "match everything".
                        if (textBoxLabel.Text == "")
                        {
                            if (seismographShow.Label == "")
                                visible = true;
                            else
                                visible = false;
                        }
                        else
                        {
                            // The match is a case-insensitive substring test. For example, "ab"
                            // matches the label "Slab-2".
                            if (seismographShow.Label.ToLower().Contains(textBoxLabel.Text.ToLower()) == true)
                                visible = true;
                            else
                                visible = false;
                        }
                    }

                    if (checkBoxBlastName.Checked == true && visible)
                    {
                        if (textBoxBlastName.Text == "")
                        {
                            if (seismographShow.BlastName == "")
                                visible = true;
                            else
                                visible = false;
                        }
                        else
                        {
                            if (seismographShow.BlastName.ToLower().Contains(textBoxBlastName.Text.ToLower()) == true)
                                visible = true;
                            else
                                visible = false;
                        }
                    }

                    if (checkBoxLat.Checked && visible)
                    {
                        // Both bounds are inclusive. With bounds 5 and 10, Lat 10 passes and Lat
                        // 10.001 fails. If the lower bound exceeds the upper, no item passes this
                        // criterion.
                        if (seismographShow.Lat >= doubleInput1.Value && seismographShow.Lat <= doubleInput2.Value)
                        { }
                        else
                            visible = false;
                    }

                    if (checkBoxLong.Checked && visible)
                    {
                        if (seismographShow.Lng >= doubleInput3.Value && seismographShow.Lng <= doubleInput4.Value)
                        { }
                        else
                            visible = false;
                    }
                    if (checkBoxX.Checked && visible)
                    {
                        if (seismographShow.X >= doubleInput5.Value && seismographShow.X <= doubleInput6.Value)
                        { }
                        else
                            visible = false;
                    }
                    if (checkBoxY.Checked && visible)
                    {
                        if (seismographShow.Y >= doubleInput7.Value && seismographShow.Y <= doubleInput8.Value)
                        { }
                        else
                            visible = false;
                    }

                    if (checkBoxTransv.Checked && visible)
                    {
                        if (seismographShow.Transv >= doubleInput9.Value && seismographShow.Transv <= doubleInput10.Value)
                        { }
                        else
                            visible = false;
                    }

                    if (checkBoxLon.Checked && visible)
                    {
                        if (seismographShow.Long >= doubleInput11.Value && seismographShow.Long <= doubleInput12.Value)
                        { }
                        else
                            visible = false;
                    }
                    if (checkBoxVert.Checked && visible)
                    {
                        if (seismographShow.Vert >= doubleInput13.Value && seismographShow.Vert <= doubleInput14.Value)
                        { }
                        else
                            visible = false;
                    }
                    if (checkBoxSum.Checked && visible)
                    {
                        if (seismographShow.Sum >= doubleInput15.Value && seismographShow.Sum <= doubleInput16.Value)
                        { }
                        else
                            visible = false;
                    }

                    // With Attach unticked, Use is replaced by the filter result. With it ticked,
                    // only items not yet in use can be switched on, and items already in use stay
                    // in use. The result is the union of the old selection and this filter's
                    // matches.
                    if (checkBoxAttach.Checked == false)
                        seismographShow.Use = visible;
                    else if (seismographShow.Use == false)
                        seismographShow.Use = visible;


                }

                // Runs once after every item is updated, so the owner redraws a single time from
                // the final Use flags.
                uploadSeismographData.mountServerData(true);

            }
            catch { }
        }
    }
}
