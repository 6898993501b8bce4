/*
 * Lets the user open a map file, browse its tags grouped by class in the tree, and list what was
 * found in one tag's meta. Opening reads the header and tag table, then builds the tree. Selecting
 * a tree node rescans that tag and fills the list view. The radio buttons choose which of the
 * three result lists is shown, and switching them only redraws from the last scan without reading
 * the file again. All map state lives in the HaloMap field.
 */
namespace Dependancys_LoneIDs_and_ReflexivesC {
    public partial class Form1 : System.Windows.Forms.Form {

        /// <summary>
        /// HaloMap is a struct field, so its methods update the field itself and the loaded tag
        /// table stays in the form between events; LoadH2Map must run before the tree is built
        /// because the tree reads the tag array it fills.
        /// </summary>
        private void OpenToolStripMenuItem_Click(object sender, System.EventArgs e) {
            var oOpenFileDialog = new System.Windows.Forms.OpenFileDialog();

            oOpenFileDialog.Filter = "Halo 2 Map (*.map)|*.map";

            if (oOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                HaloMap.MapLocation = oOpenFileDialog.FileName;
                HaloMap.LoadH2Map();
                HaloMap.LoadIntoTreeView(TreeView1, ProgressBar1);
            }
        }

        private void ExitToolStripMenuItem_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.Application.Exit();
        }

        private void AboutToolStripMenuItem_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.MessageBox.Show("Dependancy's, LoneID's, & Reflexive's in C# was made by Jordan to help teach others how to load Dependancy's, LongID's, and Reflexives with C# .NET");
        }

        /// <summary>
        /// Node text is looked up as a tag path; when nothing matches, as with the root or class
        /// nodes, index 0 comes back, and its default entry has zero meta size, so the scan finds
        /// nothing and the list comes out empty.
        /// </summary>
        private void TreeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
            int iTagIndex = HaloMap.FindTagIndexByPath(TreeView1.SelectedNode.Text);

            HaloMap.ScanDependancysLoneIDsAndReflexives(iTagIndex, ProgressBar1);

            // Values 1, 2 and 3 select dependencies, lone IDs and reflexives.
            if (RadioButton1.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 1);
            }
            else if (RadioButton2.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 2);
            }
            else if (RadioButton3.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 3);
            }
        }

        /// <summary>
        /// Each of the three handlers checks all buttons, so whichever button raised the event, the
        /// list shows the type now checked; CheckedChanged also fires on the button being
        /// unchecked.
        /// </summary>
        private void RadioButton1_CheckedChanged(object sender, System.EventArgs e) {
            if (RadioButton1.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 1);
            }
            else if (RadioButton2.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 2);
            }
            else if (RadioButton3.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 3);
            }
        }

        private void RadioButton2_CheckedChanged(object sender, System.EventArgs e) {
            if (RadioButton1.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 1);
            }
            else if (RadioButton2.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 2);
            }
            else if (RadioButton3.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 3);
            }
        }

        private void RadioButton3_CheckedChanged(object sender, System.EventArgs e) {
            if (RadioButton1.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 1);
            }
            else if (RadioButton2.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 2);
            }
            else if (RadioButton3.Checked) {
                HaloMap.LoadDepLoneIDAndReflexIntoListView(ListView1, ProgressBar1, 3);
            }
        }
    }
}
