/*
 * Handles events of the main form; most of these handlers have empty bodies, and the working ones
 * drive a folder tree and three links. LoadDirectoryNodes fills the tree lazily: a single
 * placeholder child (decoded entry 9857 with a null Tag) stands for subfolders that haven't been
 * read yet. It is swapped for real directory nodes, and each of those gets its own placeholder if
 * it has subfolders. Selecting a node expands it and copies its check state to its direct
 * children, the draw handler treats root nodes apart, and the link handlers start processes from
 * decoded strings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using StringResources;

namespace EMLConverterWizard
{

    public partial class MainWindow : Form
    {

        /// <summary>
        /// Tree whose client width LoadDirectoryNodes widens after a node's children are filled in.
        /// </summary>
        private TreeView folderTree;


        private void OnLinkOneClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void OnLinkTwoClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void OnLinkThreeClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }


        private void OnLoadFormEvent(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Expands the whole subtree first, then, only for nodes that have children, pushes the
        /// node's Checked value down one level.
        /// </summary>
        private void OnTreeNodeSelected(object sender, TreeViewEventArgs e)
        {
            e.Node.ExpandAll();


            // A leaf has nothing to propagate to, so its check state is left alone.
            if (e.Node.Nodes.Count != 0)
            {

                if (e.Node.Checked)
                {

                    PropagateCheckToChildren(e.Node);
                }

                else
                {

                    PropagateCheckToChildrenAlt(e.Node);

                }

            }
        }


        /// <summary>
        /// Sets each direct child to the parent's Checked value; grandchildren change only if their
        /// own parent is later handled the same way.
        /// </summary>
        private void PropagateCheckToChildren(TreeNode parentNode)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                childNode.Checked = parentNode.Checked;
            }
        }

        private void PropagateCheckToChildrenAlt(TreeNode parentNode)
        {
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                childNode.Checked = parentNode.Checked;
            }
        }


        /// <summary>
        /// Turns a placeholder child into real subfolder nodes the first time a node is expanded;
        /// later expansions find real children and skip the rebuild.
        /// </summary>
        private void LoadDirectoryNodes(object sender, TreeViewEventArgs e)
        {

            try
            {

                DirectoryInfo directoryInfo;

                // Only a node whose text matches decoded entry 9842 maps to the Desktop folder;
                // any other node takes its path from Tag.
                if (e.Node.Text == StringTable.DecodeString(9842))
                {

                    directoryInfo = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));

                }

                else
                    directoryInfo = new DirectoryInfo(e.Node.Tag.ToString());


                // The rebuild runs only when the first child is the placeholder, matched both by
                // its decoded text and by a null Tag, so a real folder with the same name isn't
                // mistaken for it.
                if (e.Node.Nodes.Count > 0)

                    if (e.Node.Nodes[0].Text == StringTable.DecodeString(9857) && e.Node.Nodes[0].Tag == null)
                    {
                        e.Node.Nodes.Clear();
                        // The listing reads the path from the node's Tag, so every expandable node
                        // needs a path in Tag. Any failure here jumps to the outer catch and
                        // leaves the node as it was.
                        string[] directories = Directory.GetDirectories(e.Node.Tag.ToString());
                        foreach (string directoryPath in directories)
                        {
                            DirectoryInfo subDirectory = new DirectoryInfo(directoryPath);
                            // Image index 2 serves both as the normal and as the selected image of
                            // a folder node.
                            TreeNode childNode = new TreeNode(subDirectory.Name, 2, 2);

                            try
                            {
                                // Tag is set before the subfolder probe, so a node that fails the
                                // probe still carries its path.
                                childNode.Tag = directoryPath;

                                // The placeholder is added only when subfolders exist, which gives
                                // the node an expand button without reading its contents yet.
                                if (subDirectory.GetDirectories().Length > 0)
                                    childNode.Nodes.Add(null, StringTable.DecodeString(9857), 2, 2);

                            }


                            catch (UnauthorizedAccessException)

                            {

                                // A folder that can't be listed keeps image 2 but shows image 1
                                // when selected, and it gets no placeholder, so it can't be
                                // expanded.
                                childNode.ImageIndex = 2;


                                childNode.SelectedImageIndex = 1;


                            }


                            catch (Exception)
                            {
                            }
                            finally
                            {
                                // Adding the node in finally means it is listed whether the probe
                                // succeeded or threw.
                                e.Node.Nodes.Add(childNode);
                            }


                        }

                    }
            }
            catch (Exception)
            {
            }

            try
            {
                // The width only grows. For example, a client width of 200 and a child whose right
                // edge is at 260 give 260, while children ending at 180 leave it at 200.
                int width = folderTree.ClientSize.Width;

                if (e.Node.Nodes != null)
                    foreach (TreeNode node in e.Node.Nodes)
                    {
                        width = Math.Max(width, node.Bounds.Right);
                    }


                folderTree.ClientSize = new Size(width, folderTree.ClientSize.Height);
            }
            catch { }

        }

        private void OnTreeViewAfterCollapse(object sender, TreeViewEventArgs e)
        {
        }


        private void OnDrawTreeNode(object sender, DrawTreeNodeEventArgs e)
        {

            // Only level-0 nodes are passed to TreeViewExtensions.HideCheckBox; deeper nodes are
            // drawn unchanged.
            if (e.Node.Level == 0)
            {


                TreeViewExtensions.HideCheckBox(e.Node);


            }

            // Lets the control draw every node itself after the root-level adjustment.
            e.DrawDefault = true;
        }

        private void OnStepNextClicked(object sender, System.EventArgs e)
        {
        }

        private void OnStepBackClicked(object sender, System.EventArgs e)
        {
        }

        private void OnCancelClicked(object sender, System.EventArgs e)
        {
        }

        private void OnFinishClicked(object sender, System.EventArgs e)
        {
        }

        private void OnBrowseClicked(object sender, System.EventArgs e)
        {
        }

        private void OnSourceChanged(object sender, System.EventArgs e)
        {
        }

        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnPageShown(object sender, System.EventArgs e)
        {
        }

        private void OnPageLoaded(object sender, System.EventArgs e)
        {
        }

        private void OnHeaderPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnPageActivated(object sender, System.EventArgs e)
        {
        }

        private void OnFooterPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnBackgroundPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnBorderPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnValidateRequested(object sender, System.EventArgs e)
        {
        }

        private void OnOverlayPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnFormClosing(object sender, CancelEventArgs e)
        {
        }

        private void OnResizeEnd(object sender, System.EventArgs e)
        {
        }

        private void OnTimerTick(object sender, System.EventArgs e)
        {
        }

        private void OnIdleTick(object sender, System.EventArgs e)
        {
        }

        private void OnMouseLeaveArea(object sender, System.EventArgs e)
        {
        }

        private void OnMouseEnterArea(object sender, System.EventArgs e)
        {
        }

        private void OnGridPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnSplitterMoved(object sender, System.EventArgs e)
        {
        }

        private void OnLayoutChanged(object sender, System.EventArgs e)
        {
        }

        private void OnEnabledChanged(object sender, System.EventArgs e)
        {
        }

        private void OnVisibleChanged(object sender, System.EventArgs e)
        {
        }

        private void OnTextChanged(object sender, System.EventArgs e)
        {
        }

        private void OnSelectionChanged(object sender, System.EventArgs e)
        {
        }

        private void OnCheckedChanged(object sender, System.EventArgs e)
        {
        }


        /// <summary>
        /// Starts a process from decoded entry 8681; nothing here catches a failure to start it, so
        /// any exception leaves the handler.
        /// </summary>
        private void OnBuyLinkOpened(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(new ProcessStartInfo(StringTable.DecodeString(8681)));
        }

        private void OnSupportLinkOpened(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // Same pattern as the link handler above, using decoded entry 9864.
            System.Diagnostics.Process.Start(new ProcessStartInfo(StringTable.DecodeString(9864)));
        }

        private void OnHelpLinkOpened(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // Same pattern again, using decoded entry 3638.
            System.Diagnostics.Process.Start(new ProcessStartInfo(StringTable.DecodeString(3638)));
        }

        private void OnLoadCompleted(object sender, System.EventArgs e)
        {
        }


    }

}
