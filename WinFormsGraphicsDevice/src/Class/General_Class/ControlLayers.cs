/*
 * Keeps three copies of the same display flags in step: a tree of layer check boxes, the Show*
 * flags on Main's configuration object, and a string of digits stored under the configuration name
 * "sideBarInfo". Loading runs from stored string to configuration to tree: updateCheck calls
 * databaseToConfigurations, copies every flag onto a fixed child node, then works out each group
 * node's three-state box from its children. A click runs the other way: updateStatus toggles a
 * whole group when a group node was clicked, copies every child node back into the configuration
 * and saves it with configurationsToDatabase. It then calls updateCheck, which reloads from what
 * was stored and redraws the tree. The allow field is the only state the two paths share. Many
 * flags sit at a tree index that differs from their digit position, so the node mapping and the
 * digit mapping have to be edited as two separate tables.
 */
using DevComponents.AdvTree;
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Controles.ToolBox;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// One instance is built for a Main, and the instance methods use it. The three static methods
    /// take Main as a parameter and touch only its configuration and the database.
    /// </summary>
    public class ControlLayers
    {
        /// <summary>
        /// The form whose AdvTree, configuration and XNA control every instance method reads and
        /// writes.
        /// </summary>
        private Main Main;
        /// <summary>
        /// False only while updateCheck is rewriting node states. In that window updateStatus does
        /// nothing but refocus, so it cannot copy a half-refreshed tree back into the
        /// configuration.
        /// </summary>
        private bool allow = true;
        public ControlLayers(Main Main)
        {
            this.Main = Main;
        }
        /// <summary>
        /// Rebuilds the tree from the database rather than from the flags in memory, because
        /// databaseToConfigurations runs first and overwrites every flag it can read. It expects
        /// top-level nodes 0 to 4 with at least 20, 3, 13, 5 and 3 children; with fewer children
        /// the fixed indexes below fail, and nothing here catches the exception.
        /// </summary>
        public void updateCheck()
        {
            // Cleared before any Checked assignment and set again only at the end. There is no
            // try/finally, so an exception in between leaves it false, and after that updateStatus
            // only refocuses.
            allow = false;
            // If the sideBarInfo lookup or a digit parse fails, this returns quietly with some or
            // none of the flags updated. The nodes below then show the configuration as it stands.
            databaseToConfigurations(Main);
            // Group 0 children in tree order, which is not digit order: node [0][6]
            // (ShowBoretrack) comes from digit 15. Node [0][7] mirrors ShowBoreholes, which has no
            // digit in the stored string, so it shows only the value held in memory.
            Main.AdvTree.Nodes[0].Nodes[0].Checked = Main.getConfiguration().ShowNumber;
            Main.AdvTree.Nodes[0].Nodes[1].Checked = Main.getConfiguration().ShowTextID;
            Main.AdvTree.Nodes[0].Nodes[2].Checked = Main.getConfiguration().ShowDiameter;
            Main.AdvTree.Nodes[0].Nodes[3].Checked = Main.getConfiguration().ShowInclination;
            Main.AdvTree.Nodes[0].Nodes[4].Checked = Main.getConfiguration().ShowAzimuth;
            Main.AdvTree.Nodes[0].Nodes[5].Checked = Main.getConfiguration().ShowCharge;
            Main.AdvTree.Nodes[0].Nodes[6].Checked = Main.getConfiguration().ShowBoretrack;
            Main.AdvTree.Nodes[0].Nodes[7].Checked = Main.getConfiguration().ShowBoreholes;
            Main.AdvTree.Nodes[0].Nodes[8].Checked = Main.getConfiguration().ShowWaterColumn;
            Main.AdvTree.Nodes[0].Nodes[9].Checked = Main.getConfiguration().ShowLength;
            Main.AdvTree.Nodes[0].Nodes[10].Checked = Main.getConfiguration().ShowBurden;
            Main.AdvTree.Nodes[0].Nodes[11].Checked = Main.getConfiguration().ShowSpacing;
            Main.AdvTree.Nodes[0].Nodes[12].Checked = Main.getConfiguration().ShowFloatingHoles;
            Main.AdvTree.Nodes[0].Nodes[13].Checked = Main.getConfiguration().ShowStemming;
            Main.AdvTree.Nodes[0].Nodes[14].Checked = Main.getConfiguration().ShowBurdenToe;
            Main.AdvTree.Nodes[0].Nodes[15].Checked = Main.getConfiguration().ShowSpacingToe;
            Main.AdvTree.Nodes[0].Nodes[16].Checked = Main.getConfiguration().ShowSubdrilling;
            Main.AdvTree.Nodes[0].Nodes[17].Checked = Main.getConfiguration().ShowTypeHole;
            Main.AdvTree.Nodes[0].Nodes[18].Checked = Main.getConfiguration().ShowTextID2;
            Main.AdvTree.Nodes[0].Nodes[19].Checked = Main.getConfiguration().ShowProximityRing;
            Main.AdvTree.Nodes[1].Nodes[0].Checked = Main.getConfiguration().ShowRowsLines;
            Main.AdvTree.Nodes[1].Nodes[1].Checked = Main.getConfiguration().ShowRowsNumber;
            Main.AdvTree.Nodes[1].Nodes[2].Checked = Main.getConfiguration().ShowRowWarning;
            Main.AdvTree.Nodes[2].Nodes[0].Checked = Main.getConfiguration().ShowNominalDelay;
            Main.AdvTree.Nodes[2].Nodes[1].Checked = Main.getConfiguration().ShowCumulativeDelay;
            Main.AdvTree.Nodes[2].Nodes[2].Checked = Main.getConfiguration().ShowWireConnections;
            Main.AdvTree.Nodes[2].Nodes[3].Checked = Main.getConfiguration().ShowCylinderConnections;
            Main.AdvTree.Nodes[2].Nodes[4].Checked = Main.getConfiguration().ShowFirstBorehole;
            Main.AdvTree.Nodes[2].Nodes[5].Checked = Main.getConfiguration().ShowIsolinesText;
            Main.AdvTree.Nodes[2].Nodes[6].Checked = Main.getConfiguration().ShowWarnings;
            Main.AdvTree.Nodes[2].Nodes[7].Checked = Main.getConfiguration().ShowIsolineArrow;
            Main.AdvTree.Nodes[2].Nodes[8].Checked = Main.getConfiguration().ShowDeckTimes;
            Main.AdvTree.Nodes[2].Nodes[9].Checked = Main.getConfiguration().ShowExtraDets;
            Main.AdvTree.Nodes[2].Nodes[10].Checked = Main.getConfiguration().ShowElectronicDifference;
            Main.AdvTree.Nodes[2].Nodes[11].Checked = Main.getConfiguration().ShowDragConnect;
            Main.AdvTree.Nodes[2].Nodes[12].Checked = Main.getConfiguration().ShowPath;
            Main.AdvTree.Nodes[3].Nodes[0].Checked = Main.getConfiguration().ShowGeometricShapes;
            Main.AdvTree.Nodes[3].Nodes[1].Checked = Main.getConfiguration().ShowGeometricTexts;
            Main.AdvTree.Nodes[3].Nodes[2].Checked = Main.getConfiguration().ShowZone;
            Main.AdvTree.Nodes[3].Nodes[3].Checked = Main.getConfiguration().ShowZoneWires;
            Main.AdvTree.Nodes[3].Nodes[4].Checked = Main.getConfiguration().ShowZoneLabel;
            Main.AdvTree.Nodes[4].Nodes[0].Checked = Main.getConfiguration().ShowRulerLabel;
            Main.AdvTree.Nodes[4].Nodes[1].Checked = Main.getConfiguration().ShowRuler;
            Main.AdvTree.Nodes[4].Nodes[2].Checked = Main.getConfiguration().ShowVerticalLine;

            // Derives each group's three-state box from its children, for any number of top-level
            // nodes.
            for (int i = 0; i < Main.AdvTree.Nodes.Count; i++)
            {
                int control = 0;
                for (int e = 0; e < Main.AdvTree.Nodes[i].Nodes.Count; e++)
                {
                    // Convert.ToInt32 turns true into 1 and false into 0, so control counts the
                    // checked children; a group of 3 with 2 checked gives 2.
                    control += Convert.ToInt32(Main.AdvTree.Nodes[i].Nodes[e].Checked);
                }
                // A count of 0 gives Unchecked, all checked gives Checked, and anything between
                // gives Indeterminate, so the 2-of-3 case is Indeterminate. A group with no
                // children has count 0 and takes the first branch as Unchecked.
                if (control == 0) Main.AdvTree.Nodes[i].CheckState = CheckState.Unchecked;
                else if (control == Main.AdvTree.Nodes[i].Nodes.Count) Main.AdvTree.Nodes[i].CheckState = CheckState.Checked;
                else Main.AdvTree.Nodes[i].CheckState = CheckState.Indeterminate;
            }


            // Set again only after every child and group state is in place.
            allow = true;
        }
        /// <summary>
        /// Handles a mouse event on a tree node. It applies group toggling, copies node states into
        /// the configuration, saves and reloads them, then restarts the tool control hosted in the
        /// XNA control. From the event it uses only the clicked node, its index and whether it has
        /// a parent.
        /// </summary>
        public void updateStatus(DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {

            // While updateCheck is rewriting nodes, this keeps focus on the XNA control and leaves
            // the configuration and database alone.
            if (!allow)
            {
                Main.getXNA().Focus();
                return;
            }

            // A node without a parent is a group node. Clicks on child nodes skip this block and
            // keep the state the tree gave them.
            if (e.Node.Parent is null)
            {
                // Set to true at the first checked child found, and the loop stops there.
                bool allNodesChecked = false;

                for (int j = 0; j < Main.AdvTree.Nodes[e.Node.Index].Nodes.Count; j++)
                {
                    if (Main.AdvTree.Nodes[e.Node.Index].Nodes[j].Checked)
                    {
                        // Se encontrarmos pelo menos um nó filho marcado, deixamos de verificar os outros nó filhos.
                        allNodesChecked = true;
                        break;
                    }
                }

                // Toggle rule: any checked child clears the whole group, and no checked child
                // fills it. So [on, off, off] becomes [off, off, off], and [off, off, off] becomes
                // [on, on, on]. The group's own box is worked out again later in updateCheck.
                if (allNodesChecked)
                {
                    // Se algum nó filho estiver checked, deixamos os nós filhos desmarcados.
                    foreach (Node child in Main.AdvTree.Nodes[e.Node.Index].Nodes)
                    {
                        child.Checked = false;
                    }
                }
                else
                {
                    // Se nenhum nó filho estiver checked, marcamos todos os outros nós filhos.
                    foreach (Node child in Main.AdvTree.Nodes[e.Node.Index].Nodes)
                    {
                        child.Checked = true;
                    }
                }
            }

            // Reads each child node through the same fixed indexes updateCheck writes. The two
            // blocks must stay mirror images, or a flag would be set from one node and shown on
            // another.
            Main.getConfiguration().ShowNumber = Main.AdvTree.Nodes[0].Nodes[0].Checked;
            Main.getConfiguration().ShowTextID = Main.AdvTree.Nodes[0].Nodes[1].Checked;
            Main.getConfiguration().ShowDiameter = Main.AdvTree.Nodes[0].Nodes[2].Checked;
            Main.getConfiguration().ShowInclination = Main.AdvTree.Nodes[0].Nodes[3].Checked;
            Main.getConfiguration().ShowAzimuth = Main.AdvTree.Nodes[0].Nodes[4].Checked;
            Main.getConfiguration().ShowCharge = Main.AdvTree.Nodes[0].Nodes[5].Checked;
            Main.getConfiguration().ShowBoretrack = Main.AdvTree.Nodes[0].Nodes[6].Checked;
            Main.getConfiguration().ShowBoreholes = Main.AdvTree.Nodes[0].Nodes[7].Checked;
            Main.getConfiguration().ShowWaterColumn = Main.AdvTree.Nodes[0].Nodes[8].Checked;
            Main.getConfiguration().ShowLength = Main.AdvTree.Nodes[0].Nodes[9].Checked;
            Main.getConfiguration().ShowBurden = Main.AdvTree.Nodes[0].Nodes[10].Checked;
            Main.getConfiguration().ShowSpacing = Main.AdvTree.Nodes[0].Nodes[11].Checked;
            Main.getConfiguration().ShowFloatingHoles = Main.AdvTree.Nodes[0].Nodes[12].Checked;
            Main.getConfiguration().ShowStemming = Main.AdvTree.Nodes[0].Nodes[13].Checked;
            Main.getConfiguration().ShowBurdenToe = Main.AdvTree.Nodes[0].Nodes[14].Checked;
            Main.getConfiguration().ShowSpacingToe = Main.AdvTree.Nodes[0].Nodes[15].Checked;
            Main.getConfiguration().ShowSubdrilling = Main.AdvTree.Nodes[0].Nodes[16].Checked;
            Main.getConfiguration().ShowTypeHole = Main.AdvTree.Nodes[0].Nodes[17].Checked;
            Main.getConfiguration().ShowTextID2 = Main.AdvTree.Nodes[0].Nodes[18].Checked;
            Main.getConfiguration().ShowProximityRing = Main.AdvTree.Nodes[0].Nodes[19].Checked;
            Main.getConfiguration().ShowRowsLines = Main.AdvTree.Nodes[1].Nodes[0].Checked;
            Main.getConfiguration().ShowRowsNumber = Main.AdvTree.Nodes[1].Nodes[1].Checked;
            Main.getConfiguration().ShowRowWarning = Main.AdvTree.Nodes[1].Nodes[2].Checked;
            Main.getConfiguration().ShowNominalDelay = Main.AdvTree.Nodes[2].Nodes[0].Checked;
            Main.getConfiguration().ShowCumulativeDelay = Main.AdvTree.Nodes[2].Nodes[1].Checked;
            Main.getConfiguration().ShowWireConnections = Main.AdvTree.Nodes[2].Nodes[2].Checked;
            Main.getConfiguration().ShowCylinderConnections = Main.AdvTree.Nodes[2].Nodes[3].Checked;
            Main.getConfiguration().ShowFirstBorehole = Main.AdvTree.Nodes[2].Nodes[4].Checked;
            Main.getConfiguration().ShowIsolinesText = Main.AdvTree.Nodes[2].Nodes[5].Checked;
            Main.getConfiguration().ShowWarnings = Main.AdvTree.Nodes[2].Nodes[6].Checked;
            Main.getConfiguration().ShowIsolineArrow = Main.AdvTree.Nodes[2].Nodes[7].Checked;
            Main.getConfiguration().ShowDeckTimes = Main.AdvTree.Nodes[2].Nodes[8].Checked;
            Main.getConfiguration().ShowExtraDets = Main.AdvTree.Nodes[2].Nodes[9].Checked;
            Main.getConfiguration().ShowElectronicDifference = Main.AdvTree.Nodes[2].Nodes[10].Checked;
            Main.getConfiguration().ShowDragConnect = Main.AdvTree.Nodes[2].Nodes[11].Checked;
            Main.getConfiguration().ShowPath = Main.AdvTree.Nodes[2].Nodes[12].Checked;
            Main.getConfiguration().ShowGeometricShapes = Main.AdvTree.Nodes[3].Nodes[0].Checked;
            Main.getConfiguration().ShowGeometricTexts = Main.AdvTree.Nodes[3].Nodes[1].Checked;
            Main.getConfiguration().ShowZone = Main.AdvTree.Nodes[3].Nodes[2].Checked;
            Main.getConfiguration().ShowZoneWires = Main.AdvTree.Nodes[3].Nodes[3].Checked;
            Main.getConfiguration().ShowZoneLabel = Main.AdvTree.Nodes[3].Nodes[4].Checked;
            Main.getConfiguration().ShowRulerLabel = Main.AdvTree.Nodes[4].Nodes[0].Checked;
            Main.getConfiguration().ShowRuler = Main.AdvTree.Nodes[4].Nodes[1].Checked;
            Main.getConfiguration().ShowVerticalLine = Main.AdvTree.Nodes[4].Nodes[2].Checked;

            // Must run before updateCheck, because updateCheck reloads the flags from the stored
            // string. If this save is skipped during startup or fails quietly, the reload replaces
            // the click with the stored values; ShowBoreholes is the exception, since it has no
            // digit.
            configurationsToDatabase(Main);
            updateCheck();

            // Gives keyboard focus back to the XNA control after the tree click.
            Main.getXNA().Focus();

            // Calls startConditions on the first child of the XNA control whose exact type is
            // HoleControl or TimingControl, then stops, so at most one control is called. The
            // GetType() equality test does not match subclasses, and if neither type is present
            // nothing is called.
            for (int i = 0; i < Main.getXNA().Controls.Count; i++)
            {
                if(Main.getXNA().Controls[i].GetType() == typeof(HoleControl))
                {
                    ((HoleControl)Main.getXNA().Controls[i]).startConditions();
                    break;
                }
                else if (Main.getXNA().Controls[i].GetType() == typeof(TimingControl))
                {
                    ((TimingControl)Main.getXNA().Controls[i]).startConditions();
                    break;
                }
            }
        }
        /// <summary>
        /// Parses the stored sideBarInfo string into the configuration flags, one character per
        /// flag at a fixed position: '0' gives false and any other digit gives true. A null Main or
        /// configuration returns before any change. A missing entry, a non-digit character or a
        /// position past the end throws, which the empty catch absorbs; flags assigned before that
        /// point keep their new values and the rest keep their old ones.
        /// </summary>
        public static void databaseToConfigurations(Main Main)
        {
            try
            {
                // Only this reader checks Main for null; the writers would throw on it and swallow
                // the exception.
                if (Main == null)
                    return;
                if (Main.getConfiguration() == null)
                    return;

                // First throws InvalidOperationException when no entry is named sideBarInfo.
                string pstrVal = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "sideBarInfo").stringValue;
                // Appends 32 '0' characters so a short stored string reads missing flags as false.
                // With 20 stored digits the result has 52 characters, so every position up to 42
                // exists. A null stored value concatenates as empty, so every flag reads false.
                pstrVal = pstrVal + "00000000000000000000000000000000";

                // Positions 0 to 42 match the order the two writers produce. The assignments are
                // grouped by tree section, not by position, so one failing read stops the update
                // partway through a section.
                Main.getConfiguration().ShowNumber = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(0, 1)));
                Main.getConfiguration().ShowTextID = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(1, 1)));
                Main.getConfiguration().ShowDiameter = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(2, 1)));
                Main.getConfiguration().ShowInclination = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(3, 1)));
                Main.getConfiguration().ShowAzimuth = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(4, 1)));
                Main.getConfiguration().ShowCharge = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(5, 1)));
                // Position 15 is the one configurationsToDatabaseFinal always writes as '1'.
                Main.getConfiguration().ShowBoretrack = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(15, 1)));
                Main.getConfiguration().ShowWaterColumn = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(18, 1)));
                Main.getConfiguration().ShowLength = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(21, 1)));
                Main.getConfiguration().ShowBurden = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(23, 1)));
                Main.getConfiguration().ShowSpacing = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(24, 1)));
                Main.getConfiguration().ShowFloatingHoles = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(34, 1)));
                Main.getConfiguration().ShowStemming = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(35, 1)));
                Main.getConfiguration().ShowBurdenToe = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(36, 1)));
                Main.getConfiguration().ShowSpacingToe = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(37, 1)));
                Main.getConfiguration().ShowSubdrilling = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(38, 1)));
                Main.getConfiguration().ShowTypeHole = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(39, 1)));
                Main.getConfiguration().ShowTextID2 = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(40, 1)));
                Main.getConfiguration().ShowProximityRing = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(41, 1)));
                Main.getConfiguration().ShowRowsLines = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(6, 1)));
                Main.getConfiguration().ShowRowsNumber = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(7, 1)));
                Main.getConfiguration().ShowRowWarning = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(20, 1)));
                Main.getConfiguration().ShowNominalDelay = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(8, 1)));
                Main.getConfiguration().ShowCumulativeDelay = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(9, 1)));
                Main.getConfiguration().ShowWireConnections = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(10, 1)));
                Main.getConfiguration().ShowCylinderConnections = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(11, 1)));
                Main.getConfiguration().ShowFirstBorehole = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(12, 1)));
                Main.getConfiguration().ShowIsolinesText = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(13, 1)));
                Main.getConfiguration().ShowWarnings = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(14, 1)));
                Main.getConfiguration().ShowIsolineArrow = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(19, 1)));
                Main.getConfiguration().ShowDeckTimes = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(27, 1)));
                Main.getConfiguration().ShowExtraDets = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(28, 1)));
                Main.getConfiguration().ShowElectronicDifference = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(31, 1)));
                Main.getConfiguration().ShowDragConnect = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(32, 1)));
                // Index 42 is the highest position read, so at least 11 stored digits are needed
                // once the padding is added. With 10 digits the string has 42 characters and this
                // line throws, leaving the eight flags assigned after it unchanged.
                Main.getConfiguration().ShowPath = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(42, 1)));
                Main.getConfiguration().ShowGeometricShapes = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(16, 1)));
                Main.getConfiguration().ShowGeometricTexts = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(17, 1)));
                Main.getConfiguration().ShowZone = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(22, 1)));
                Main.getConfiguration().ShowZoneWires = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(25, 1)));
                Main.getConfiguration().ShowZoneLabel = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(26, 1)));
                Main.getConfiguration().ShowRuler = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(29, 1)));
                Main.getConfiguration().ShowRulerLabel = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(30, 1)));
                Main.getConfiguration().ShowVerticalLine = Convert.ToBoolean(Convert.ToInt32(pstrVal.Substring(33, 1)));
                
            }
            catch
            {
            }
        }
        /// <summary>
        /// Encodes the flags as a 43-character string of '0' and '1', in positions 0 to 42, and
        /// stores it through DatabaseUpdate.tryUpdateSideBarInfo. It swallows any exception,
        /// including a missing sideBarInfo entry, and then saves nothing.
        /// </summary>
        public static void configurationsToDatabase(Main Main)
        {
            try
            {
                // Skips saving while Main reports it is still initialising, so flags set during
                // startup do not overwrite the stored string.
                if (Main.startingInitializationComponentes)
                    return;

                // Read only so that characters past position 42 in the stored string can be
                // carried over below.
                string pstrVal = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "sideBarInfo").stringValue;

                string vari = "";
                // Convert.ToInt32 gives 0 or 1, and the {0:0} format prints it as one digit, so
                // each line adds exactly one character. The order of these lines is the position
                // map that databaseToConfigurations reads.
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowNumber));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowTextID));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowDiameter));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowInclination));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowAzimuth));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowCharge));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRowsLines));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRowsNumber));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowNominalDelay));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowCumulativeDelay));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowWireConnections));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowCylinderConnections));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowFirstBorehole));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowIsolinesText));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowWarnings));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowBoretrack));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowGeometricShapes));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowGeometricTexts));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowWaterColumn));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowIsolineArrow));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRowWarning));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowLength));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowZone));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowBurden));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowSpacing));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowZoneWires));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowZoneLabel));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowDeckTimes));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowExtraDets));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRuler));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRulerLabel));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowElectronicDifference));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowDragConnect));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowVerticalLine));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowFloatingHoles));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowStemming));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowBurdenToe));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowSpacingToe));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowSubdrilling));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowTypeHole));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowTextID2));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowProximityRing));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowPath));

                // Keeps any stored tail beyond the 43 digits written here. A stored string of 50
                // characters gives the 43 new digits plus the old characters 43 to 49. A stored
                // string of 43 characters or fewer is replaced outright.
                if (vari.Length < pstrVal.Length)
                    vari += pstrVal.Substring(vari.Length);

                // The whole string is passed in one call, after every flag has been encoded.
                DatabaseUpdate.tryUpdateSideBarInfo(vari);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same encoding, guards and storage as configurationsToDatabase, except that position 15,
        /// which databaseToConfigurations reads as ShowBoretrack, is always written as '1' whatever
        /// the current flag.
        /// </summary>
        public static void configurationsToDatabaseFinal(Main Main)
        {
            try
            {
                if (Main.startingInitializationComponentes)
                    return;

                string pstrVal = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "sideBarInfo").stringValue;

                string vari = "";
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowNumber));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowTextID));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowDiameter));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowInclination));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowAzimuth));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowCharge));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRowsLines));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRowsNumber));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowNominalDelay));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowCumulativeDelay));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowWireConnections));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowCylinderConnections));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowFirstBorehole));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowIsolinesText));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowWarnings));
                // Fixed to '1' here, so a later reload turns ShowBoretrack on.
                vari += String.Format("{0:0}", Convert.ToInt32(true));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowGeometricShapes));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowGeometricTexts));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowWaterColumn));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowIsolineArrow));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRowWarning));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowLength));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowZone));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowBurden));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowSpacing));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowZoneWires));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowZoneLabel));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowDeckTimes));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowExtraDets));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRuler));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowRulerLabel));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowElectronicDifference));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowDragConnect));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowVerticalLine));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowFloatingHoles));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowStemming));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowBurdenToe));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowSpacingToe));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowSubdrilling));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowTypeHole));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowTextID2));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowProximityRing));
                vari += String.Format("{0:0}", Convert.ToInt32(Main.getConfiguration().ShowPath));

                // Keeps the stored tail past position 42, as configurationsToDatabase does.
                if (vari.Length < pstrVal.Length)
                    vari += pstrVal.Substring(vari.Length);

                DatabaseUpdate.tryUpdateSideBarInfo(vari);
            }
            catch
            {
            }
        }
    }
}
