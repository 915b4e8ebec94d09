/*
 * Renders a solution's dependency graph as a PNG in a scrollable picture box and saves it as a PNG
 * or Dia file. GenerateAndLoadImage(SolutionInfo) stores the solution, and every later
 * regeneration and save reads it. The two folder checkboxes choose the loader and the flag passed
 * to the diagrammer, and each change to them regenerates the image. The PNG bytes are cached, so
 * Save as Png writes what is on screen, while Save as Dia builds its text anew. AdjustImage and
 * ZoomImage size the picture box from the Auto/Manual radio buttons and the zoom list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace vsslndepvis.Controls
{
    public partial class DependencyChart : UserControl
    {
        #region Data
        /// <summary>
        /// Bytes of the last PNG from GeneratePng; the displayed bitmap is decoded from them and
        /// btnMakePng writes them unchanged.
        /// </summary>
        byte[] rgbPng;

        /// <summary>
        /// Set by GenerateAndLoadImage(SolutionInfo) and read by the regeneration and save paths.
        /// </summary>
        SolutionInfo solutionInfo = null;

        #endregion

        #region Public methods and Event Handlers
        public DependencyChart()
        {
            InitializeComponent();
        }

        internal void Reset()
        {
            EnableButtons(SlnState.None);
            // A 1x1 placeholder keeps imgChart.Image non-null, since ZoomImage reads its Size.
            imgChart.Image = new Bitmap(1, 1);
            // factor100 is the same instance added to the list in DependencyChart_Load, so this
            // selects the 100 entry.
            ddlZoomFactor.SelectedItem = factor100;
        }

        internal void GenerateAndLoadImage(SolutionInfo solutionInfo)
        {
            this.solutionInfo = solutionInfo;

            GenerateAndLoadImage();
            paImage.AutoScroll = true;
            paImage.AutoScrollMinSize = new Size();

            // Solution Folder Support
            chkDispSlnFolders.Enabled = solutionInfo.HasSolutionFolders;
            chkInclSlnFolders.Enabled = solutionInfo.HasSolutionFolders;
        }

        /// <summary>
        /// Only SlnState.Calculated enables the eight chart controls; every other state disables
        /// them all, so saving and zooming are unavailable until a solution is calculated.
        /// </summary>
        internal void EnableButtons(SlnState newState)
        {
            // only enable if solution was loaded successfully
            switch (newState)
            {
                case SlnState.Calculated:
                    chkInclSlnFolders.Enabled = true;
                    chkDispSlnFolders.Enabled = true;
                    chkOpenGeneratedFile.Enabled = true;
                    btnMakePng.Enabled = true;
                    btnMakeDia.Enabled = true;
                    rbAutoFactor.Enabled = true;
                    rbZoomFactor.Enabled = true;
                    ddlZoomFactor.Enabled = true;
                    break;

                default:
                    chkInclSlnFolders.Enabled = false;
                    chkDispSlnFolders.Enabled = false;
                    chkOpenGeneratedFile.Enabled = false;
                    btnMakePng.Enabled = false;
                    btnMakeDia.Enabled = false;
                    rbAutoFactor.Enabled = false;
                    rbZoomFactor.Enabled = false;
                    ddlZoomFactor.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// The 100 entry is the shared factor100 field, so Reset and GenerateAndLoadImage can
        /// reselect it by instance. Selecting it raises SelectedIndexChanged and so AdjustImage;
        /// with Auto checked by default, that path does not read the image.
        /// </summary>
        private void DependencyChart_Load(object sender, EventArgs e)
        {

            // initialize the zoomfactors
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 10 });
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 25 });
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 50 });
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 75 });
            ddlZoomFactor.Items.Add(factor100);
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 150 });
            ddlZoomFactor.Items.Add(new ZoomFactor { Factor = 200 });
            ddlZoomFactor.SelectedItem = factor100;
        }

        /// <summary>
        /// Only manual mode depends on the panel size here; in Auto mode the picture box is
        /// anchored on all sides and follows the panel itself.
        /// </summary>
        private void paImage_Resize(object sender, EventArgs e)
        {
            if (rbZoomFactor.Checked)
            {
                ZoomImage();
            }
        }
        /// <summary>
        /// AdjustImage reads which radio button is checked, so this handler does not test Checked.
        /// </summary>
        void rbZoomFactor_CheckedChanged(object sender, EventArgs e)
        {
            ddlZoomFactor.Enabled = true;
            AdjustImage();
        }

        void rbAutoFactor_CheckedChanged(object sender, EventArgs e)
        {
            ddlZoomFactor.Enabled = false;
            AdjustImage();
        }

        private void ddlZoomFactor_SelectedIndexChanged(object sender, EventArgs e)
        {
            AdjustImage();
        }

        private void chkInclSlnFolders_CheckedChanged(object sender, EventArgs e)
        {
            GenerateAndLoadImage();
        }

        private void chkDispSlnFolders_CheckedChanged(object sender, EventArgs e)
        {
            GenerateAndLoadImage();
        }

        private void btnMakePng_Click(object sender, EventArgs e)
        {
            String Filename;
            // Writes the cached bytes rather than regenerating, so the file matches the current
            // image and checkbox states.
            if (GetSaveAsFilename(solutionInfo.Options.GetMode(), ".png", out Filename))
            {
                File.WriteAllBytes(Filename, rgbPng);

                // Process.Start with a file name hands the file to the program associated with its
                // extension.
                if (chkOpenGeneratedFile.Checked)
                    Process.Start(Filename);
            }
        }

        private void btnMakeDia_Click(object sender, EventArgs e)
        {
            String Filename;
            if (GetSaveAsFilename(solutionInfo.Options.GetMode(), ".dia", out Filename))
            {              
                // Picks the loader the same way as GeneratePng, but DiaDataDiagrammer builds the
                // Dia text fresh from the current checkbox states.
                if (!chkDispSlnFolders.Checked)
                {
                    ProjectInfoLoader pil = new ProjectInfoLoader(solutionInfo, chkInclSlnFolders.Checked);
                    dbscriptlib.DataDiagram.DiaDataDiagrammer ddd = new dbscriptlib.DataDiagram.DiaDataDiagrammer(pil);
                    File.WriteAllText(Filename, ddd.GenerateDiagram());

                    if (chkOpenGeneratedFile.Checked)
                        Process.Start(Filename);
                }
                else
                {
                    SolutionFolderLoader pil = new SolutionFolderLoader(solutionInfo, chkInclSlnFolders.Checked);
                    dbscriptlib.DataDiagram.DiaDataDiagrammer ddd = new dbscriptlib.DataDiagram.DiaDataDiagrammer(pil);

                    File.WriteAllText(Filename, ddd.GenerateDiagram());
                    if (chkOpenGeneratedFile.Checked)
                        Process.Start(Filename);
                }
            }
        }
        #endregion

        #region Private methods and data

        /// <summary>
        /// The new bitmap is assigned before the old one is disposed, so the picture box never
        /// holds a disposed image. The MemoryStream is left open because a Bitmap decoded from a
        /// stream needs that stream for its lifetime.
        /// </summary>
        void GenerateAndLoadImage()
        {
            rgbPng = GeneratePng();
            Image previous = imgChart.Image;
            imgChart.Image = new Bitmap(new MemoryStream(rgbPng));
            if (previous != null)
                previous.Dispose();
            // Resets to 100 on every regeneration; when the selection actually changes,
            // SelectedIndexChanged also calls AdjustImage before the explicit call below.
            ddlZoomFactor.SelectedItem = factor100;
            AdjustImage();
        }

        /// <summary>
        /// chkDispSlnFolders picks the graph: SolutionFolderLoader when checked, ProjectInfoLoader
        /// otherwise; chkInclSlnFolders is passed to either.
        /// </summary>
        private byte[] GeneratePng()
        {
            if (!chkDispSlnFolders.Checked)
            {
                ProjectInfoLoader pil = new ProjectInfoLoader(solutionInfo, chkInclSlnFolders.Checked);
                dbscriptlib.DataDiagram.DataDiagrammer dd = new dbscriptlib.DataDiagram.DataDiagrammer(pil);
                return dd.GeneratePng();
            }
            else
            {
                SolutionFolderLoader pil = new SolutionFolderLoader(solutionInfo, chkInclSlnFolders.Checked);
                dbscriptlib.DataDiagram.DataDiagrammer dd = new dbscriptlib.DataDiagram.DataDiagrammer(pil);
                return dd.GeneratePng();
            }
        }

        private void AdjustImage()
        {
            // Auto fits the image into a picture box the size of the panel, and the empty scroll
            // minimum keeps scrollbars from appearing.
            if (rbAutoFactor.Checked)
            {
                imgChart.SizeMode = PictureBoxSizeMode.Zoom;
                imgChart.Size = paImage.Size;
                paImage.AutoScrollMinSize = new Size();
            }
            else
            {
                ZoomImage();
            }
            // In manual mode this runs ZoomImage again through the resize handler; in Auto mode
            // the handler does nothing.
            paImage_Resize(null, null);
        }

        /// <summary>
        /// Scales the picture box from the bitmap size. For example, 800x600 at 150 becomes
        /// 1200x900 and at 25 becomes 200x150. The scroll minimum follows the scaled size.
        /// </summary>
        private void ZoomImage()
        {
            ZoomFactor zf = ddlZoomFactor.SelectedItem as ZoomFactor;
            // No selection, or a factor of 100, falls to the else branch, which shows the bitmap
            // at its own pixel size.
            if (zf != null && zf.Factor != 100)
            {
                Size zoomSize = imgChart.Image.Size;
                // Width and height are scaled separately and truncated toward zero, so a width of
                // 333 at 75 gives 249.75, stored as 249.
                zoomSize = new Size((int)(zoomSize.Width * zf.Factor / 100.0), (int)(zoomSize.Height * zf.Factor / 100.0));

                imgChart.SizeMode = PictureBoxSizeMode.Zoom;
                // A scroll minimum equal to the scaled size lets the panel scroll across an image
                // larger than itself.
                paImage.AutoScrollMinSize = zoomSize;
                imgChart.Size = zoomSize;
            }
            else
            {
                imgChart.SizeMode = PictureBoxSizeMode.Normal;
                imgChart.Size = imgChart.Image.Size;
                paImage.AutoScrollMinSize = imgChart.Image.Size;
            }
        }
        /// <summary>
        /// Asks the user for the file name to save the chart as
        /// </summary>
        private bool GetSaveAsFilename(string mode, string extension, out string filename)
        {            
            this.saveFileDialog1.InitialDirectory = Path.GetDirectoryName(solutionInfo.SlnName);
            // The proposed name appends the mode and extension to the full solution name, so
            // App.sln with mode Deps gives App.slnDeps.png.
            this.saveFileDialog1.FileName = solutionInfo.SlnName + mode + extension;
            this.saveFileDialog1.DefaultExt = extension;
            // For ".png" this gives the filter "png Files|*.png|All Files|*.*".
            this.saveFileDialog1.Filter = extension.Replace(".", "") + " Files|*" + extension + "|All Files|*.*";

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                filename = this.saveFileDialog1.FileName;
                return true;
            }
            else
            {
                // Cancel yields false with an empty name; the callers act only on true.
                filename = "";
            }

            return false;
        }
        #endregion
    }
}
