/*
 * Handles clicks on a borehole's radial menu by switching on the clicked item's Name. The actions
 * open BoreholeInfo or timing windows, change the borehole's type or first flag, delete it, link
 * decks, start a move, or reset or edit burden and spacing. The delete, deck, type and
 * first-borehole actions save an undo snapshot on the Main instance before they change anything.
 * Recalculating burden and spacing is handed to a lazily created BackgroundWorker. A separate
 * method resets the critical-burden point and offset lists to new empty lists.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.EditBurdenAndSpacing;


namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        void RadialMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                bool foundBoreholeInfo;

                // The sender is cast with "as" to a DotNetBar RadialMenuItem and only its Name is
                // used. A name that matches no case does nothing.
                switch ((sender as DevComponents.DotNetBar.RadialMenuItem).Name)
                {
                    //editHole*
                    case "editHole":
                        foundBoreholeInfo = false;
                        // Closes the first open form named BoreholeInfo and stops searching. A
                        // fresh window then opens holding only this borehole. The "timing" and
                        // "charge" cases use the same pattern.
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == "BoreholeInfo")
                            {
                                ((BoreholeInfo)Application.OpenForms[i]).Close();
                                break;
                            }
                        }

                        if (!foundBoreholeInfo)
                        {
                            BoreholeInfo boreInfo = new BoreholeInfo(Main.GetInstance(), new List<Borehole> { this });
                            // The Name is set so that the lookup by name above can find this
                            // window the next time the menu is clicked.
                            boreInfo.Name = "BoreholeInfo";
                            boreInfo.Show();
                        }
                        break;

                    //delete*
                    case "delete":
                        // The undo snapshot is taken before deleteBorehole, so undo restores the
                        // borehole as it was before deletion.
                        Main.GetInstance().UndoRedoClass.save();
                        deleteBorehole(true);
                        myRadialMenu.Dispose();
                        // The lines of boreholes are recomputed from the Main instance after the
                        // removal. The selection is then refreshed so it no longer counts this
                        // hole.
                        LineBorehole.updateAll(Main.GetInstance());

                        Main.GetInstance().updateSelectedHoles();
                        break;

                    //decks*
                    case "deck":
                        Main.GetInstance().UndoRedoClass.save();
                        // Decks are associated first. DecksAux is only checked afterwards, so the
                        // toast appears only when that list is non-empty. It stays up for 3000 ms.
                        WinFormsGraphicsDevice.Class.Elements_Class.Borehole.deck.associateDecks(this, Main.GetInstance());


                        if (DecksAux.Count > 0)
                            DevComponents.DotNetBar.ToastNotification.Show(Main.GetInstance(), "Deck connected...", 
                                    null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                        break;

                    //Charge Timing*
                    case "timing":
                        foundBoreholeInfo = false;
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == "BoreholeInfo")
                            {
                                ((BoreholeInfo)Application.OpenForms[i]).Close();
                                break;
                            }
                        }

                        if (!foundBoreholeInfo)
                        {
                            BoreholeInfo boreInfo = new BoreholeInfo(Main.GetInstance(), new List<Borehole> { this });
                            boreInfo.Name = "BoreholeInfo";
                            boreInfo.Show();
                            // setTabpage is called after Show, on the new window, and selects tab
                            // index 2. The "charge" case selects index 1 instead.
                            boreInfo.setTabpage(2);
                        }

                        break;

                    //Electronic Timing*
                    case "electronic":


                        // Opens a modeless window for this single borehole, owned by Main and kept
                        // TopMost so it stays above the main form.
                        updateTimeBoreholes upTimes = new updateTimeBoreholes(new List<Borehole> { this }, Main.GetInstance(), null);
                        upTimes.TopMost = true;
                        upTimes.Show(Main.GetInstance());
                        break;

                    //Charges*
                    case "charge":
                        foundBoreholeInfo = false;
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].Name == "BoreholeInfo")
                            {
                                ((BoreholeInfo)Application.OpenForms[i]).Close();
                                break;
                            }
                        }

                        if (!foundBoreholeInfo)
                        {
                            BoreholeInfo boreInfo = new BoreholeInfo(Main.GetInstance(), new List<Borehole> { this });
                            boreInfo.Name = "BoreholeInfo";
                            boreInfo.Show();
                            boreInfo.setTabpage(1);
                        }
                        break;

                    //Production*
                    case "production":
                        Main.GetInstance().UndoRedoClass.save();
                        // The type change follows the same sequence in every type case: save undo,
                        // set the type, call update() so the new type takes effect, then dispose
                        // the radial menu.
                        type = typeOfBorehole.Production;
                        update();
                        myRadialMenu.Dispose();
                        break;

                    //Buffer*
                    case "buffer":
                        Main.GetInstance().UndoRedoClass.save();
                        type = typeOfBorehole.Buffer;
                        update();
                        myRadialMenu.Dispose();
                        break;

                    //Contour*
                    case "contour":
                        Main.GetInstance().UndoRedoClass.save();
                        type = typeOfBorehole.Contour;
                        update();
                        myRadialMenu.Dispose();
                        break;

                    //Ghost*
                    case "ghost":
                        Main.GetInstance().UndoRedoClass.save();
                        type = typeOfBorehole.Ghost;
                        update();
                        myRadialMenu.Dispose();
                        break;

                    //First Borehole*
                    case "first":
                        Main.GetInstance().UndoRedoClass.save();
                        // Toggles the flag after the undo snapshot. Unlike the type cases, the
                        // radial menu is not disposed.
                        FirstBorehole = !FirstBorehole;
                        break;

                    //Move*
                    case "move":

                        // Finds this borehole by reference in the terrain's BoreholesList and
                        // stores its index for the move. For example, if it sits at index 3,
                        // BoreholeToMove becomes 3. If it is not found, no move state is set.
                        for (int i = 0; i < Main.GetInstance().getTerrain().BoreholesList.Count; i++)
                        {
                            if(Main.GetInstance().getTerrain().BoreholesList[i] == this)
                            {
                                Main.GetInstance().getTerrain().BoreholeToMove = i;

                                Main.GetInstance().setMoveHoleButton();
                                // The terrain status is switched to MoveBorehole only after
                                // BoreholeToMove is set.
                                Main.GetInstance().getConfiguration().setStatusTerrain(Configuration.StatusTerrain.MoveBorehole);                              
                                break;
                            }    
                        }
                        break;

                    case "resetBurden":
                        // Clearing the flag drops the user-placed burden vector position. The
                        // recalculation then runs with that flag off.
                        useBurdenVectorPosition = false;
                        calculateBurdenAndSpacing();

                        break;

                    case "sizeBurden":
                        // Opens a modal dialog. The true argument selects the burden variant; the
                        // "sizeSpacing" case passes false for spacing.
                        EditBurdenOrSpacingSize editBurden = new EditBurdenOrSpacingSize(Main.GetInstance(), true, this);
                        editBurden.ShowDialog(Main.GetInstance());
                        break;

                    case "locationBurden":
                        // Opens a modal dialog for placing burden, again selected by true; the
                        // "locationSpacing" case passes false.
                        burdenSpacingLocation burdenSpacingLocationTemp = new burdenSpacingLocation(Main.GetInstance(), this, true);
                        burdenSpacingLocationTemp.ShowDialog(Main.GetInstance());
                        break;

                    //Spacing
                    case "resetSpacing":
                        // Spacing counterpart of "resetBurden": clears the spacing vector-position
                        // flag and recalculates.
                        UseSpacingVectorPostion = false;
                        calculateBurdenAndSpacing();
                        break;

                    case "sizeSpacing":
                        EditBurdenOrSpacingSize editSpacing = new EditBurdenOrSpacingSize(Main.GetInstance(), false, this);
                        editSpacing.ShowDialog(Main.GetInstance());
                        break;

                    case "locationSpacing":
                        burdenSpacingLocation spacingLocationTemp = new burdenSpacingLocation(Main.GetInstance(), this, false);
                        spacingLocationTemp.ShowDialog(Main.GetInstance());

                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Starts the burden and spacing calculation on a BackgroundWorker, whose DoWork and
        /// RunWorkerCompleted handlers do the work.
        /// </summary>
        public void calculateBurdenAndSpacing()
        {
            try
            {
                // Returns without calculating when the Main instance is in HighPerformance mode,
                // or when LineNumber is -1.
                if (Main.GetInstance().HighPerformance)
                    return;

                if (LineNumber == -1)
                    return;

                // The worker is created on the first call only. Its handlers are therefore
                // attached exactly once and never stack up on later calls.
                if (BackgroundWorkerCalculateBurdenSpacing == null)
                {
                    BackgroundWorkerCalculateBurdenSpacing = new BackgroundWorker();
                    BackgroundWorkerCalculateBurdenSpacing.DoWork += new DoWorkEventHandler(BackgroundWorkerCalculateBurdenSpacing_DoWork);
                    BackgroundWorkerCalculateBurdenSpacing.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerCalculateBurdenSpacing_RunWorkerCompleted);
                }

                // A request made while the worker is busy is dropped, not queued. For example, a
                // second call during a running calculation does nothing; a later call starts a new
                // run only after the first one finishes.
                if (!BackgroundWorkerCalculateBurdenSpacing.IsBusy)
                {

                    BackgroundWorkerCalculateBurdenSpacing.RunWorkerAsync();

                }
            }
            catch { }
        }

        /// <summary>
        /// Resets the critical-burden point lists and offset lists.
        /// </summary>
        public void clearCriticalBurdenAndOffSet()
        {
            try
            {
                // New empty lists are assigned instead of clearing the old ones. Any other code
                // still holding the old list references keeps their contents.
                ListPointsCB = new List<Vector3>();
                ListPoints2CB = new List<Vector3>();
                ListPointsStraitCB = new List<Vector3>();
                ListPointsStraitLimitsCB = new List<Vector3>();
                MyOffSetCB = new List<offSet>();
                MyOffSetStreitCB = new List<Borehole.offSet>();

            }
            catch { }
        }
    }   
}
