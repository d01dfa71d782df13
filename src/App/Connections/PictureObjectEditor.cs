/*
 * A modal designer dialog that edits one report picture object through three overlapping pages:
 * picture settings, layout, and content. On Load the object's values are copied into the controls.
 * Each picture-setting change rebuilds a separate preview object, which the preview box paints. On
 * OK, each page writes back only if it reports a change, and the designer is then marked modified
 * once. The loading flag is shared by all handlers and stops them from reacting while the code
 * itself fills controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using FastReport.Designer;
using App.Designer;
using App.Export;
using ComponentEditor = App.Export.ComponentEditor;
using Resources;

namespace App.Connections
{
    /// <summary>
    /// Owns working copies of the image and the preview object, and writes nothing to the edited
    /// object until OK.
    /// </summary>
    internal class PictureObjectEditor : PersistentForm
    {  
        /// <summary>
        /// The picture object being edited, taken from the selected designer item in the
        /// constructor. When it is null, Load and OK do nothing.
        /// </summary>
        private PictureObject obj;
        private Panel pnlButtons;
        private Panel pnlPicture;
        private Button btnOk;
        private Button btnCancel;
        private ImageRadioButton rbPicture;
        private ImageRadioButton rbLayout;
        private ComponentEditor componentEditor;
        private ImageRadioButton rbContent;
        private ContentDesigner contentDesigner;
        private ImageList imageList;
        private CheckBox chkTile;
        private CheckBox chkErrorImage;
        private PictureBox imagePicture;
        private CheckBox chkGrayscale;
        private ComboBox cbImageFormat;
        private Label lblImageFormat;
        private ComboBox cbImageAlign;
        private Label lblImageAlign;
        private ComboBox cbSizeMode;
        private Label lblSizeMode;
        private ComboBox cbShape;
        private Label lblShape;
        private AngleSelector numAngle;
        private Label lblAngle;
        private LegendGroupBox gbSource;
        private RadioButton rbDataCol;
        private RadioButton rbImageFromFile;
        private RadioButton rbImageFromDB;
        private Panel panel4;
        private ActionButton btPaste;
        private ActionButton btImageLoad;
        private Panel panel2;
        private Label lblDataCol;
        private StyledTextBox tbDataCol;
        private Panel panel3;
        private Label lblImageSourceExpression;
        private StyledTextBox tbImageSourceExpression;
        private Label lblImageLocation;
        private StyledTextBox tbImageLocation;
        private ColorPicker colrbtnTransparentColor;
        private UnitNumericBox numMaxHeight;
        private Label lblMaxWidth;
        private UnitNumericBox numMaxWidth;
        private Label lblMaxHeight;
        private Label lblTransparentColor;
        private BorderWidthBox numTransparency;
        private Label lblTransparency;
        /// <summary>
        /// Designer item wrapping the edited object. OK uses its designer for refresh and modified
        /// marking.
        /// </summary>
        private IReportComponent FSelectedObj = null;
        /// <summary>
        /// Placeholder image loaded from resources, shown whenever no real picture is available.
        /// UpdateObject compares against it by reference so that the placeholder is never stored on
        /// the object.
        /// </summary>
        private Image initialImage = null;
        /// <summary>
        /// Embedded image being edited: a clone of the object's image, or one loaded from a file or
        /// the clipboard. It is written to the object only on OK.
        /// </summary>
        private Image imageLoaded = null;
        /// <summary>
        /// Preview-only object, created lazily by preview and drawn by paintImageBackground. It is
        /// never written to the report.
        /// </summary>
        private PictureObject pictObj = null;
        /// <summary>
        /// While true, change handlers return at once, so programmatic control filling neither
        /// rebuilds the preview nor toggles source panels.
        /// </summary>
        private bool loading = false;
        /// <summary>
        /// Set when the location text changes, so that the next successful file load also selects
        /// that file's format in the combo. It is cleared only after such a load.
        /// </summary>
        private bool loadingAltImage = false;
        /// <summary>
        /// Set once a new embedded image has been loaded or pasted. IsModified needs it because
        /// image contents are not compared.
        /// </summary>
        private bool imageLoadedFlag = false;
        private System.ComponentModel.IContainer components = null;

        public PictureObjectEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts the selected component to PictureObject, so any other component type throws here.
        /// Enum values fill three combos, and the format combo gets nine fixed format names from
        /// ImageFormatConverter.
        /// </summary>
        public PictureObjectEditor(IReportComponent selectedObject) 
        {
            InitializeComponent();

            // In design mode the controls are built but nothing is bound.
            if (DesignMode)
                return;               

            FSelectedObj = selectedObject;
            obj = (PictureObject)FSelectedObj.GetComponent();
            // InitializeComponent leaves the layout button checked. Checking this one fires
            // radioButton_CheckedChanged, which shows the picture page first.
            rbPicture.Checked = true;
            loading = true;

            cbImageAlign.DataSource = Enum.GetValues(typeof(ImageAlign));
            cbSizeMode.DataSource = Enum.GetValues(typeof(PictureBoxSizeMode));
            cbShape.DataSource = Enum.GetValues(typeof(ShapeKind));
            
            ImageFormatConverter fc = new ImageFormatConverter();
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Png));
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Jpeg));
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Tiff));
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Bmp));
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Emf));
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Wmf));
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Gif));
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Exif));
            cbImageFormat.Items.Add(fc.ConvertToString(ImageFormat.Icon));
            // Index 0 selects the first added entry, Png, until UpdateControls selects the
            // object's own format.
            cbImageFormat.SelectedIndex = 0;

            loading = false;
        }

        /// <summary>
        /// All three pages sit at the same location and size, so all are hidden first and only the
        /// page of the checked button is shown. The handler fires for both the button being
        /// unchecked and the one being checked; the result is the same either way.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {              
            this.componentEditor.Visible = false;
            this.pnlPicture.Visible = false;
            this.contentDesigner.Visible = false;

            if (rbPicture.Checked)
                pnlPicture.Visible = true;
            else if (rbLayout.Checked)
                componentEditor.Visible = true;
            else if (rbContent.Checked)
                contentDesigner.Visible = true;
        }

        /// <summary>
        /// Form Load handler. It fills this page's controls and hands the same object to the layout
        /// and content pages.
        /// </summary>
        private void PictureLoad(object sender, EventArgs e)
        {
            if (obj == null)
                return;

            UpdateControls();
            componentEditor.LoadComponent(obj);
            contentDesigner.LoadComponent(obj);
        }

        /// <summary>
        /// The source is chosen in priority order: a data column wins over a location or
        /// expression, and either of those wins over an embedded image. For example, an object with
        /// both DataColumn and ImageLocation set opens with the data column source.
        /// </summary>
        private void UpdateControls()
        {
            Text = UiStrings.TitlePrefix() + obj.Name + UiStrings.TitleSuffix();

            if (obj == null)
            {
                rbImageFromDB.Checked = true;
            }
            else
            {
                loading = true;

                if (!string.IsNullOrEmpty(obj.DataColumn))
                {
                    rbDataCol.Checked = true;
                    tbDataCol.Text = obj.DataColumn;
                }
                else if (!string.IsNullOrEmpty(obj.ImageLocation) || !string.IsNullOrEmpty(obj.ImageSourceExpression))
                {
                    rbImageFromFile.Checked = true;
                    tbImageLocation.Text = obj.ImageLocation;
                    tbImageSourceExpression.Text = obj.ImageSourceExpression;
                }
                else
                {
                    rbImageFromDB.Checked = true;
                    if (obj.Image != null)
                    {
                        imageLoaded = ImageHelper.CloneBitmap(obj.Image); //create image copy
                    }
                }
                // The three source panels share one position, so only the panel for the chosen
                // source is left visible.
                panel2.Visible = rbDataCol.Checked;
                panel4.Visible = rbImageFromDB.Checked;
                panel3.Visible = rbImageFromFile.Checked;

                numAngle.Angle = obj.Angle;
                cbImageAlign.SelectedItem = obj.ImageAlign;
                cbSizeMode.SelectedItem = obj.SizeMode;
                SelectImageFormat(obj.ImageFormat);
                cbShape.SelectedItem = obj.Shape;
                chkGrayscale.Checked = obj.Grayscale;
                chkTile.Checked = obj.Tile;
                chkErrorImage.Checked = obj.ShowErrorImage;
                initialImage = Res.GetImage(UiStrings.DefaultPictureImage());
                numMaxWidth.Value = obj.MaxWidth;
                numMaxHeight.Value = obj.MaxHeight;
                // Transparency is stored as a fraction and shown as a percentage, for example 0.25
                // becomes 25.
                numTransparency.FloatValue = obj.Transparency * 100;
                colrbtnTransparentColor.SelectedColor = obj.TransparentColor;

                loading = false;
                // Called after loading is cleared, so the preview is built once from the fully
                // filled controls.
                preview();
            }
        }

        /// <summary>
        /// The source checks follow the same priority as UpdateControls. If the user picked a
        /// different source than the object's current one, the answer is true at once. Otherwise
        /// the shared settings are compared one by one, and the first difference returns true.
        /// </summary>
        private bool IsModified()
        {
            if (obj == null)
                return false;
            
            if (!string.IsNullOrEmpty(obj.DataColumn))
            {
                if (!rbDataCol.Checked)
                    return true;
                if (tbDataCol.Text != obj.DataColumn)
                    return true;
            }
            else if (!string.IsNullOrEmpty(obj.ImageLocation) || !string.IsNullOrEmpty(obj.ImageSourceExpression))
            {
                if (!rbImageFromFile.Checked)
                    return true;
                if (tbImageLocation.Text != obj.ImageLocation)
                    return true;
                if (tbImageSourceExpression.Text != obj.ImageSourceExpression)
                    return true;
            }
            else
            {
                if (!rbImageFromDB.Checked)
                    return true;
                // Embedded image contents are not compared, so a load or paste always counts as a
                // change.
                if (imageLoadedFlag)
                    return true;
            }

            if (obj.Angle != numAngle.Angle)
                return true;
            if (obj.ImageAlign != (ImageAlign)cbImageAlign.SelectedItem)
                return true;
            if (obj.SizeMode != (PictureBoxSizeMode)cbSizeMode.SelectedItem)
                return true;
            ImageFormatConverter fc = new ImageFormatConverter();
            // The format is compared by converter text against the combo text, so a null format
            // against an empty selection counts as unchanged only if both give the same string.
            if (fc.ConvertToString(obj.ImageFormat) != cbImageFormat.Text)
                return true;
            if (obj.Shape != (ShapeKind)cbShape.SelectedItem)
                return true;
            if (obj.Grayscale != chkGrayscale.Checked)
                return true;
            if (obj.Tile != chkTile.Checked)
                return true;
            if (obj.ShowErrorImage != chkErrorImage.Checked)
                return true;
            if (obj.MaxWidth != numMaxWidth.Value)
                return true;
            if (obj.MaxHeight != numMaxHeight.Value)
                return true;
            if (obj.Transparency * 100 != numTransparency.FloatValue)
                return true;
            if (obj.TransparentColor != colrbtnTransparentColor.SelectedColor)
                return true;
            return false;            
        }

        /// <summary>
        /// Writes the controls back to the object. The chosen source is kept and the other source
        /// fields are cleared, so only one source stays set afterward.
        /// </summary>
        private void UpdateObject()
        {
            if (rbImageFromDB.Checked)
            {
                // The placeholder is compared by reference and becomes null, so it is never saved
                // as a real image.
                obj.Image = (imageLoaded == initialImage) ? null : imageLoaded;

                obj.ImageLocation = UiStrings.EmptyText();
                obj.DataColumn = UiStrings.EmptyText();
                obj.ImageSourceExpression = UiStrings.EmptyText();
            }
            else
                if (rbImageFromFile.Checked)
                {
                    obj.ImageLocation = tbImageLocation.Text;
                    obj.ImageSourceExpression = tbImageSourceExpression.Text;
                    obj.Image = null;
                    obj.DataColumn = UiStrings.EmptyText();
                }
                else
                {
                    obj.DataColumn = tbDataCol.Text;
                    obj.ImageLocation = UiStrings.EmptyText();
                    obj.ImageSourceExpression = UiStrings.EmptyText();
                    obj.Image = null;
                }

            obj.Angle = numAngle.Angle;
            obj.ImageAlign = (ImageAlign)cbImageAlign.SelectedItem;
            obj.SizeMode = (PictureBoxSizeMode)cbSizeMode.SelectedItem;
            // An empty selection, index −1 as set by SelectImageFormat for a null format, writes a
            // null format.
            if (cbImageFormat.SelectedItem == null)
            {
                obj.ImageFormat = null;
            }
            else
            {
                string str = cbImageFormat.SelectedItem.ToString(); 
                ImageFormatConverter fc = new ImageFormatConverter();
                // Converts the combo text back to an ImageFormat. An item appended by
                // SelectImageFormat gives its ToString text here.
                ImageFormat imageFormat = (ImageFormat)fc.ConvertFromString(str);
                obj.ImageFormat = imageFormat;
            }
            obj.Shape = (ShapeKind)cbShape.SelectedItem;
            obj.Grayscale = chkGrayscale.Checked;
            obj.Tile = chkTile.Checked;
            obj.ShowErrorImage = chkErrorImage.Checked;
            obj.MaxWidth = numMaxWidth.Value;
            obj.MaxHeight = numMaxHeight.Value;
            obj.Transparency = ((float)numTransparency.Value / 100);
            obj.TransparentColor = colrbtnTransparentColor.SelectedColor;
        }

        /// <summary>
        /// Returns the base result unchanged.
        /// </summary>
        protected override bool ApplyProperty(EditorContext.KeyMessage action)
        {
            bool result = base.ApplyProperty(action);
            if (result)
                return true;
            
            return false;
        }

        protected override void StoreWindowState(EditorContext action)
        {
            base.StoreWindowState(action);
        }

        /// <summary>
        /// Saves the content page first, then applies the layout page, then writes picture
        /// settings, and records whether any of them changed. RefreshLayout runs only when
        /// ApplyChanges sets saveCmd. SetModified runs once for all changes. Closing is handled by
        /// the button's DialogResult.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            bool selectItem = false;
            bool saveCmd = false;

            // With no designer there is nowhere to record the change, so nothing is saved.
            if (obj == null || FSelectedObj.GetDesigner() == null)
                return;

            if (contentDesigner.IsModified())
            {
                contentDesigner.Save();
                selectItem = true;
            }
            if (componentEditor.HasChanges())
            {
                componentEditor.ApplyChanges(ref saveCmd);
                selectItem = true;
            }
            if (IsModified())
            {
                UpdateObject();
                selectItem = true;
            }
            if (selectItem)
            {
                if (saveCmd)
                    FSelectedObj.GetDesigner().RefreshLayout();
                    
                FSelectedObj.GetDesigner().SetModified(UiStrings.PictureChangeName());
            }
        }
        
        /// <summary>
        /// Finds the combo item whose text equals the format's ToString and selects it. If none
        /// matches, the format object itself is appended and selected. For example, with the nine
        /// fixed entries, an unmatched format ends the loop with i = 9, is added at index 9, and
        /// becomes selected.
        /// </summary>
        private void SelectImageFormat(ImageFormat format)
        {
            if (format == null)
            {
                // Index −1 clears the selection, which UpdateObject and preview read as a null
                // format.
                cbImageFormat.SelectedIndex = -1;
                return;
            }
            
            string str = format.ToString();
            int i = 0; 

            foreach (object item in cbImageFormat.Items)
            {
                if (item.ToString() == str)
                {
                    cbImageFormat.SelectedIndex = i;
                    return;
                }
                i++;
            }
            cbImageFormat.Items.Add(format);
            cbImageFormat.SelectedIndex = i;            
        }

        /// <summary>
        /// Rebuilds the preview object from the current controls and repaints. A missing,
        /// unreadable or empty file path falls back to the placeholder, so the preview always has
        /// an image.
        /// </summary>
        private void preview()
        {
            if (pictObj == null)
                pictObj = new PictureObject();

            // The previous image is replaced below in every branch, so one loaded from a file is
            // released here to free its memory and the file itself.
            if (pictObj.Image != null && pictObj.Image != initialImage && pictObj.Image != imageLoaded)
                pictObj.Image.Dispose();

            if (rbImageFromDB.Checked)
            {
                if (imageLoaded == null) 
                    pictObj.Image = initialImage;
                else
                    pictObj.Image = imageLoaded;
            }
            else if (rbImageFromFile.Checked)
            {
                if (string.IsNullOrEmpty(tbImageLocation.Text))
                {
                    pictObj.Image = initialImage;
                }
                else
                {
                    if (!File.Exists(tbImageLocation.Text))
                        pictObj.Image = initialImage;
                    else
                    {
                        try
                        {
                            pictObj.Image = Image.FromFile(tbImageLocation.Text);
                            if (loadingAltImage)
                            {
                                // Picks up the format of a newly typed path. Because the flag is
                                // cleared only here, a path that fails to load leaves it set for
                                // the next attempt.
                                SelectImageFormat(pictObj.Image.GetImageFormat());
                                loadingAltImage = false;
                            }
                        }
                        catch
                        {
                            pictObj.Image = initialImage;
                        }
                    }
                }
            }
            else
            {
                pictObj.Image = initialImage;
            }

            pictObj.Angle = numAngle.Angle;
            pictObj.ImageAlign = (ImageAlign)cbImageAlign.SelectedItem;
            pictObj.SizeMode = (PictureBoxSizeMode)cbSizeMode.SelectedItem;
            if (cbImageFormat.SelectedItem == null)
            {
                pictObj.ImageFormat = null;
            }
            else
            {
                string str = cbImageFormat.SelectedItem.ToString();
                ImageFormatConverter fc = new ImageFormatConverter();
                ImageFormat imageFormat = (ImageFormat)fc.ConvertFromString(str);
                pictObj.ImageFormat = imageFormat;
            }
            pictObj.Shape = (ShapeKind)cbShape.SelectedItem;
            pictObj.Grayscale = chkGrayscale.Checked;
            pictObj.Tile = chkTile.Checked;
            pictObj.ShowErrorImage = chkErrorImage.Checked;

            // Invalidate makes the box raise Paint, where paintImageBackground draws pictObj.
            imagePicture.Invalidate();
        }

        /// <summary>
        /// Runs for both the radio button losing its check and the one gaining it. Each call sets
        /// panels from the current state and refreshes the preview.
        /// </summary>
        private void rbSource_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            panel4.Visible = rbImageFromDB.Checked;
            panel3.Visible = rbImageFromFile.Checked;
            panel2.Visible = rbDataCol.Checked;
            preview();
        }

        /// <summary>
        /// Dialog filter text comes from UiStrings. Load errors go to SnapHelper.HandleException
        /// instead of closing the dialog.
        /// </summary>
        private void btImageLoad_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = UiStrings.ImageFileFilter();
                dlg.FilterIndex = 0;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        Image img = Image.FromFile(dlg.FileName);
                        if(img != null)
                        {
                            imageLoaded = img;
                            // Raising loading around SelectImageFormat stops the combo's index
                            // change from rebuilding the preview. preview then runs once below.
                            loading = true;
                            SelectImageFormat(img.GetImageFormat());
                            imageLoadedFlag = true;
                            loading = false;
                        }

                        preview();
                    }
                    catch (Exception ex)
                    {
                        SnapHelper.HandleException(ex);
                    }
                }
            }
        }

        private void btPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // A null clipboard result leaves the current image unchanged but still refreshes
                // the preview.
                Image img = DesignerOperations.GetImageFromClipboard();
                if (img != null)
                {
                    imageLoaded = img;
                    loading = true;
                    SelectImageFormat(img.GetImageFormat());
                    imageLoadedFlag = true;
                    loading = false;
                }

                preview();
            }
            catch (Exception ex)
            {
                SnapHelper.HandleException(ex);
            }
        }

        private void numAngle_ValueChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            preview();
        }

        private void cbImageAlign_SelectedValueChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            
            preview();
        }

        private void cbSizeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            
            preview();
        }

        private void cbImageFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            
            preview();
        }

        private void cbShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            
            preview();
        }

        private void chkGrayscale_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            preview();
        }

        private void chkTile_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            preview();
        }

        private void chkErrorImage_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            preview();
        }

        /// <summary>
        /// Draws pictObj into an off-screen 32-bit bitmap the size of the box, filled with the
        /// control colour, at scale 1, and copies it onto the box. Position and size are reset on
        /// every paint so the preview follows a resized box.
        /// </summary>
        private void paintImageBackground(object sender, PaintEventArgs e)
        {
            Bitmap bitmap = new Bitmap(imagePicture.Width, imagePicture.Height, PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(bitmap);
            GraphicCache gc = new GraphicCache();
            Brush brush = new SolidBrush(SystemColors.Control);
            graphics.FillRectangle(brush, 0, 0, imagePicture.Width, imagePicture.Height);
            FRPaintEventArgs fr_e = new FRPaintEventArgs(graphics, 1, 1, gc);

            pictObj.Left = 0;
            pictObj.Top = 0;
            pictObj.Width = imagePicture.Width;
            pictObj.Height = imagePicture.Height;
            pictObj.Draw(fr_e);

            e.Graphics.DrawImage(bitmap, 0, 0);

            bitmap.Dispose();
            gc.Dispose();
        }

        /// <summary>
        /// Each keystroke in the location box tries to load the typed path through preview.
        /// </summary>
        private void tbImageLocation_TextChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            loadingAltImage = true;
            preview();
        }

        /// <summary>
        /// Disposes the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and wires handlers. Angle, alignment, size mode, format, shape,
        /// grayscale, tile, error image, location and source radios refresh the preview. The
        /// transparency, transparent-colour and max size controls have no handlers, so they take
        /// effect only on OK. The picture panel, layout editor and content designer share location
        /// 105,12 and size 636×416, so visibility alone switches pages. Cancel has no handler, so
        /// closing with it writes nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PictureObjectEditor));
            this.pnlButtons = new Panel();
            this.rbContent = new ImageRadioButton();
            this.rbLayout = new ImageRadioButton();
            this.rbPicture = new ImageRadioButton();
            this.pnlPicture = new Panel();
            this.colrbtnTransparentColor = new ColorPicker();
            this.lblTransparentColor = new Label();
            this.numTransparency = new BorderWidthBox();
            this.lblTransparency = new Label();
            this.numMaxHeight = new UnitNumericBox();
            this.lblMaxWidth = new Label();
            this.numMaxWidth = new UnitNumericBox();
            this.lblMaxHeight = new Label();
            this.chkTile = new CheckBox();
            this.chkErrorImage = new CheckBox();
            this.imagePicture = new PictureBox();
            this.chkGrayscale = new CheckBox();
            this.cbImageFormat = new ComboBox();
            this.lblImageFormat = new Label();
            this.cbImageAlign = new ComboBox();
            this.lblImageAlign = new Label();
            this.cbSizeMode = new ComboBox();
            this.lblSizeMode = new Label();
            this.cbShape = new ComboBox();
            this.lblShape = new Label();
            this.numAngle = new AngleSelector();
            this.lblAngle = new Label();
            this.gbSource = new LegendGroupBox();
            this.rbDataCol = new RadioButton();
            this.rbImageFromFile = new RadioButton();
            this.rbImageFromDB = new RadioButton();
            this.panel4 = new Panel();
            this.btPaste = new ActionButton();
            this.btImageLoad = new ActionButton();
            this.panel2 = new Panel();
            this.lblDataCol = new Label();
            this.tbDataCol = new StyledTextBox();
            this.panel3 = new Panel();
            this.lblImageSourceExpression = new Label();
            this.tbImageSourceExpression = new StyledTextBox();
            this.lblImageLocation = new Label();
            this.tbImageLocation = new StyledTextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.componentEditor = new ComponentEditor();
            this.contentDesigner = new ContentDesigner();
            this.imageList = new ImageList(this.components);
            this.pnlButtons.SuspendLayout();
            this.pnlPicture.SuspendLayout();
            ((ISupportInitialize)this.numTransparency).BeginInit();
            ((ISupportInitialize)this.imagePicture).BeginInit();
            this.gbSource.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.rbContent);
            this.pnlButtons.Controls.Add(this.rbLayout);
            this.pnlButtons.Controls.Add(this.rbPicture);
            this.pnlButtons.Dock = DockStyle.Left;
            this.pnlButtons.Location = new Point(0, 0);
            this.pnlButtons.Name = UiStrings.PanelButtonsName();
            this.pnlButtons.Size = new Size(105, 485);
            this.pnlButtons.TabIndex = 0;
            // 
            // rbContent
            // 
            this.rbContent.Appearance = Appearance.Button;
            this.rbContent.SetResourceName(UiStrings.ContentIconResource());
            this.rbContent.Image = (Image)resources.GetObject(UiStrings.ContentImageKey());
            this.rbContent.ImageAlign = ContentAlignment.TopCenter;
            this.rbContent.Location = new Point(12, 80);
            this.rbContent.Name = UiStrings.ContentButtonName();
            this.rbContent.Size = new Size(84, 62);
            this.rbContent.TabIndex = 3;
            this.rbContent.Text = UiStrings.ContentButtonText();
            this.rbContent.TextAlign = ContentAlignment.BottomCenter;
            this.rbContent.UseVisualStyleBackColor = true;
            this.rbContent.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbLayout
            // 
            this.rbLayout.Appearance = Appearance.Button;
            this.rbLayout.Checked = true;
            this.rbLayout.SetResourceName(UiStrings.LayoutIconResource());
            this.rbLayout.Image = (Image)resources.GetObject(UiStrings.LayoutImageKey());
            this.rbLayout.ImageAlign = ContentAlignment.TopCenter;
            this.rbLayout.Location = new Point(12, 148);
            this.rbLayout.Name = UiStrings.LayoutButtonName();
            this.rbLayout.Size = new Size(84, 62);
            this.rbLayout.TabIndex = 4;
            this.rbLayout.TabStop = true;
            this.rbLayout.Text = UiStrings.LayoutButtonText();
            this.rbLayout.TextAlign = ContentAlignment.BottomCenter;
            this.rbLayout.UseVisualStyleBackColor = true;
            this.rbLayout.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbPicture
            // 
            this.rbPicture.Appearance = Appearance.Button;
            this.rbPicture.BackColor = Color.Transparent;
            this.rbPicture.SetResourceName(UiStrings.PictureIconResource());
            this.rbPicture.Image = (Image)resources.GetObject(UiStrings.PictureImageKey());
            this.rbPicture.ImageAlign = ContentAlignment.TopCenter;
            this.rbPicture.Location = new Point(12, 12);
            this.rbPicture.Name = UiStrings.PictureButtonName();
            this.rbPicture.Size = new Size(84, 62);
            this.rbPicture.TabIndex = 0;
            this.rbPicture.Text = UiStrings.PictureButtonText();
            this.rbPicture.TextAlign = ContentAlignment.BottomCenter;
            this.rbPicture.UseVisualStyleBackColor = false;
            this.rbPicture.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // pnlPicture
            // 
            this.pnlPicture.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlPicture.BorderStyle = BorderStyle.FixedSingle;
            this.pnlPicture.Controls.Add(this.colrbtnTransparentColor);
            this.pnlPicture.Controls.Add(this.lblTransparentColor);
            this.pnlPicture.Controls.Add(this.numTransparency);
            this.pnlPicture.Controls.Add(this.lblTransparency);
            this.pnlPicture.Controls.Add(this.numMaxHeight);
            this.pnlPicture.Controls.Add(this.lblMaxWidth);
            this.pnlPicture.Controls.Add(this.numMaxWidth);
            this.pnlPicture.Controls.Add(this.lblMaxHeight);
            this.pnlPicture.Controls.Add(this.chkTile);
            this.pnlPicture.Controls.Add(this.chkErrorImage);
            this.pnlPicture.Controls.Add(this.imagePicture);
            this.pnlPicture.Controls.Add(this.chkGrayscale);
            this.pnlPicture.Controls.Add(this.cbImageFormat);
            this.pnlPicture.Controls.Add(this.lblImageFormat);
            this.pnlPicture.Controls.Add(this.cbImageAlign);
            this.pnlPicture.Controls.Add(this.lblImageAlign);
            this.pnlPicture.Controls.Add(this.cbSizeMode);
            this.pnlPicture.Controls.Add(this.lblSizeMode);
            this.pnlPicture.Controls.Add(this.cbShape);
            this.pnlPicture.Controls.Add(this.lblShape);
            this.pnlPicture.Controls.Add(this.numAngle);
            this.pnlPicture.Controls.Add(this.lblAngle);
            this.pnlPicture.Controls.Add(this.gbSource);
            this.pnlPicture.Controls.Add(this.panel3);
            this.pnlPicture.Controls.Add(this.panel4);
            this.pnlPicture.Controls.Add(this.panel2);
            this.pnlPicture.Location = new Point(105, 12);
            this.pnlPicture.Name = UiStrings.PanelPictureName();
            this.pnlPicture.Size = new Size(636, 416);
            this.pnlPicture.TabIndex = 1;
            // 
            // colrbtnTransparentColor
            // 
            this.colrbtnTransparentColor.Location = new Point(106, 331);
            this.colrbtnTransparentColor.Name = UiStrings.TransparentColorPickerName();
            this.colrbtnTransparentColor.SelectedColor = Color.Empty;
            this.colrbtnTransparentColor.Size = new Size(118, 29);
            this.colrbtnTransparentColor.TabIndex = 19;
            this.colrbtnTransparentColor.UseVisualStyleBackColor = true;
            // 
            // lblTransparentColor
            // 
            this.lblTransparentColor.AutoSize = true;
            this.lblTransparentColor.Location = new Point(6, 338);
            this.lblTransparentColor.Margin = new Padding(4, 0, 4, 0);
            this.lblTransparentColor.Name = UiStrings.TransparentColorLabelName();
            this.lblTransparentColor.Size = new Size(101, 15);
            this.lblTransparentColor.TabIndex = 18;
            this.lblTransparentColor.Text = UiStrings.TransparentColorLabelText();
            // 
            // numTransparency
            // 
            this.numTransparency.FloatValue = 0f;
            this.numTransparency.Location = new Point(107, 305);
            this.numTransparency.Name = UiStrings.TransparencyBoxName();
            this.numTransparency.Size = new Size(117, 23);
            this.numTransparency.TabIndex = 17;
            // 
            // lblTransparency
            // 
            this.lblTransparency.AutoSize = true;
            this.lblTransparency.Location = new Point(6, 307);
            this.lblTransparency.Margin = new Padding(4, 0, 4, 0);
            this.lblTransparency.Name = UiStrings.TransparencyLabelName();
            this.lblTransparency.Size = new Size(77, 15);
            this.lblTransparency.TabIndex = 16;
            this.lblTransparency.Text = UiStrings.TransparencyLabelText();
            // 
            // numMaxHeight
            // 
            this.numMaxHeight.Location = new Point(107, 274);
            this.numMaxHeight.Margin = new Padding(0);
            this.numMaxHeight.Name = UiStrings.MaxHeightBoxName();
            this.numMaxHeight.Size = new Size(118, 23);
            this.numMaxHeight.TabIndex = 15;
            this.numMaxHeight.UsePixels = false;
            this.numMaxHeight.Value = 0f;
            // 
            // lblMaxWidth
            // 
            this.lblMaxWidth.AutoSize = true;
            this.lblMaxWidth.Location = new Point(6, 251);
            this.lblMaxWidth.Margin = new Padding(4, 0, 4, 0);
            this.lblMaxWidth.Name = UiStrings.MaxWidthLabelName();
            this.lblMaxWidth.Size = new Size(64, 15);
            this.lblMaxWidth.TabIndex = 12;
            this.lblMaxWidth.Text = UiStrings.MaxWidthLabelText();
            // 
            // numMaxWidth
            // 
            this.numMaxWidth.Location = new Point(107, 247);
            this.numMaxWidth.Margin = new Padding(0);
            this.numMaxWidth.Name = UiStrings.MaxWidthBoxName();
            this.numMaxWidth.Size = new Size(118, 23);
            this.numMaxWidth.TabIndex = 13;
            this.numMaxWidth.UsePixels = false;
            this.numMaxWidth.Value = 0f;
            // 
            // lblMaxHeight
            // 
            this.lblMaxHeight.AutoSize = true;
            this.lblMaxHeight.Location = new Point(6, 278);
            this.lblMaxHeight.Margin = new Padding(4, 0, 4, 0);
            this.lblMaxHeight.Name = UiStrings.MaxHeightLabelName();
            this.lblMaxHeight.Size = new Size(68, 15);
            this.lblMaxHeight.TabIndex = 14;
            this.lblMaxHeight.Text = UiStrings.MaxHeightLabelText();
            // 
            // chkTile
            // 
            this.chkTile.AutoSize = true;
            this.chkTile.Location = new Point(126, 366);
            this.chkTile.Margin = new Padding(4, 3, 4, 3);
            this.chkTile.Name = UiStrings.TileCheckName();
            this.chkTile.Size = new Size(45, 19);
            this.chkTile.TabIndex = 21;
            this.chkTile.Text = UiStrings.TileCheckText();
            this.chkTile.UseVisualStyleBackColor = true;
            this.chkTile.CheckedChanged += new EventHandler(this.chkTile_CheckedChanged);
            // 
            // chkErrorImage
            // 
            this.chkErrorImage.AutoSize = true;
            this.chkErrorImage.Location = new Point(7, 391);
            this.chkErrorImage.Margin = new Padding(4, 3, 4, 3);
            this.chkErrorImage.Name = UiStrings.ErrorImageCheckName();
            this.chkErrorImage.Size = new Size(132, 19);
            this.chkErrorImage.TabIndex = 22;
            this.chkErrorImage.Text = UiStrings.ErrorImageCheckText();
            this.chkErrorImage.UseVisualStyleBackColor = true;
            this.chkErrorImage.CheckedChanged += new EventHandler(this.chkErrorImage_CheckedChanged);
            // 
            // imagePicture
            // 
            this.imagePicture.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.imagePicture.BorderStyle = BorderStyle.FixedSingle;
            this.imagePicture.Location = new Point(236, 88);
            this.imagePicture.Margin = new Padding(4, 3, 4, 3);
            this.imagePicture.Name = UiStrings.PreviewBoxName();
            this.imagePicture.Size = new Size(394, 323);
            this.imagePicture.SizeMode = PictureBoxSizeMode.Zoom;
            this.imagePicture.TabIndex = 17;
            this.imagePicture.TabStop = false;
            this.imagePicture.Paint += new PaintEventHandler(this.paintImageBackground);
            // 
            // chkGrayscale
            // 
            this.chkGrayscale.AutoSize = true;
            this.chkGrayscale.Location = new Point(7, 366);
            this.chkGrayscale.Margin = new Padding(4, 3, 4, 3);
            this.chkGrayscale.Name = UiStrings.GrayscaleCheckName();
            this.chkGrayscale.Size = new Size(80, 19);
            this.chkGrayscale.TabIndex = 20;
            this.chkGrayscale.Text = UiStrings.GrayscaleCheckText();
            this.chkGrayscale.UseVisualStyleBackColor = true;
            this.chkGrayscale.CheckedChanged += new EventHandler(this.chkGrayscale_CheckedChanged);
            // 
            // cbImageFormat
            // 
            this.cbImageFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbImageFormat.FormattingEnabled = true;
            this.cbImageFormat.Location = new Point(107, 193);
            this.cbImageFormat.Margin = new Padding(4, 3, 4, 3);
            this.cbImageFormat.Name = UiStrings.ImageFormatComboName();
            this.cbImageFormat.Size = new Size(118, 23);
            this.cbImageFormat.TabIndex = 9;
            this.cbImageFormat.SelectedIndexChanged += new EventHandler(this.cbImageFormat_SelectedIndexChanged);
            // 
            // lblImageFormat
            // 
            this.lblImageFormat.AutoSize = true;
            this.lblImageFormat.Location = new Point(6, 195);
            this.lblImageFormat.Margin = new Padding(4, 0, 4, 0);
            this.lblImageFormat.Name = UiStrings.ImageFormatLabelName();
            this.lblImageFormat.Size = new Size(81, 15);
            this.lblImageFormat.TabIndex = 8;
            this.lblImageFormat.Text = UiStrings.ImageFormatLabelText();
            // 
            // cbImageAlign
            // 
            this.cbImageAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbImageAlign.FormattingEnabled = true;
            this.cbImageAlign.Location = new Point(107, 138);
            this.cbImageAlign.Margin = new Padding(4, 3, 4, 3);
            this.cbImageAlign.Name = UiStrings.ImageAlignComboName();
            this.cbImageAlign.Size = new Size(118, 23);
            this.cbImageAlign.TabIndex = 5;
            this.cbImageAlign.SelectedIndexChanged += new EventHandler(this.cbImageAlign_SelectedValueChanged);
            // 
            // lblImageAlign
            // 
            this.lblImageAlign.AutoSize = true;
            this.lblImageAlign.Location = new Point(6, 141);
            this.lblImageAlign.Margin = new Padding(4, 0, 4, 0);
            this.lblImageAlign.Name = UiStrings.ImageAlignLabelName();
            this.lblImageAlign.Size = new Size(71, 15);
            this.lblImageAlign.TabIndex = 4;
            this.lblImageAlign.Text = UiStrings.ImageAlignLabelText();
            // 
            // cbSizeMode
            // 
            this.cbSizeMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSizeMode.FormattingEnabled = true;
            this.cbSizeMode.Location = new Point(107, 165);
            this.cbSizeMode.Margin = new Padding(4, 3, 4, 3);
            this.cbSizeMode.Name = UiStrings.SizeModeComboName();
            this.cbSizeMode.Size = new Size(118, 23);
            this.cbSizeMode.TabIndex = 7;
            this.cbSizeMode.SelectedIndexChanged += new EventHandler(this.cbSizeMode_SelectedIndexChanged);
            // 
            // lblSizeMode
            // 
            this.lblSizeMode.AutoSize = true;
            this.lblSizeMode.Location = new Point(6, 169);
            this.lblSizeMode.Margin = new Padding(4, 0, 4, 0);
            this.lblSizeMode.Name = UiStrings.SizeModeLabelName();
            this.lblSizeMode.Size = new Size(61, 15);
            this.lblSizeMode.TabIndex = 6;
            this.lblSizeMode.Text = UiStrings.SizeModeLabelText();
            // 
            // cbShape
            // 
            this.cbShape.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbShape.FormattingEnabled = true;
            this.cbShape.Location = new Point(107, 220);
            this.cbShape.Margin = new Padding(4, 3, 4, 3);
            this.cbShape.Name = UiStrings.ShapeComboName();
            this.cbShape.Size = new Size(118, 23);
            this.cbShape.TabIndex = 11;
            this.cbShape.SelectedIndexChanged += new EventHandler(this.cbShape_SelectedIndexChanged);
            // 
            // lblShape
            // 
            this.lblShape.AutoSize = true;
            this.lblShape.Location = new Point(6, 223);
            this.lblShape.Margin = new Padding(4, 0, 4, 0);
            this.lblShape.Name = UiStrings.ShapeLabelName();
            this.lblShape.Size = new Size(39, 15);
            this.lblShape.TabIndex = 10;
            this.lblShape.Text = UiStrings.ShapeLabelText();
            // 
            // numAngle
            // 
            this.numAngle.Angle = 0;
            this.numAngle.Location = new Point(107, 111);
            this.numAngle.Name = UiStrings.AngleSelectorName();
            this.numAngle.Size = new Size(118, 23);
            this.numAngle.TabIndex = 3;
            this.numAngle.AngleChanged += new EventHandler(this.numAngle_ValueChanged);
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new Point(6, 114);
            this.lblAngle.Margin = new Padding(4, 0, 4, 0);
            this.lblAngle.Name = UiStrings.AngleLabelName();
            this.lblAngle.Size = new Size(38, 15);
            this.lblAngle.TabIndex = 2;
            this.lblAngle.Text = UiStrings.AngleLabelText();
            // 
            // gbSource
            // 
            this.gbSource.BorderColor = Color.Black;
            this.gbSource.Controls.Add(this.rbDataCol);
            this.gbSource.Controls.Add(this.rbImageFromFile);
            this.gbSource.Controls.Add(this.rbImageFromDB);
            this.gbSource.FlatStyle = FlatStyle.Flat;
            this.gbSource.Location = new Point(6, 3);
            this.gbSource.Margin = new Padding(4, 3, 4, 3);
            this.gbSource.Name = UiStrings.SourceGroupName();
            this.gbSource.Padding = new Padding(4, 3, 4, 3);
            this.gbSource.Size = new Size(220, 102);
            this.gbSource.TabIndex = 0;
            this.gbSource.TabStop = false;
            this.gbSource.Text = UiStrings.SourceGroupText();
            // 
            // rbDataCol
            // 
            this.rbDataCol.AutoSize = true;
            this.rbDataCol.Location = new Point(8, 74);
            this.rbDataCol.Margin = new Padding(4, 3, 4, 3);
            this.rbDataCol.Name = UiStrings.DataColumnRadioName();
            this.rbDataCol.Size = new Size(85, 19);
            this.rbDataCol.TabIndex = 2;
            this.rbDataCol.TabStop = true;
            this.rbDataCol.Text = UiStrings.DataColumnRadioText();
            this.rbDataCol.UseVisualStyleBackColor = true;
            this.rbDataCol.CheckedChanged += new EventHandler(this.rbSource_CheckedChanged);
            // 
            // rbImageFromFile
            // 
            this.rbImageFromFile.AutoSize = true;
            this.rbImageFromFile.Location = new Point(8, 47);
            this.rbImageFromFile.Margin = new Padding(4, 3, 4, 3);
            this.rbImageFromFile.Name = UiStrings.FileRadioName();
            this.rbImageFromFile.Size = new Size(102, 19);
            this.rbImageFromFile.TabIndex = 1;
            this.rbImageFromFile.TabStop = true;
            this.rbImageFromFile.Text = UiStrings.FileRadioText();
            this.rbImageFromFile.UseVisualStyleBackColor = true;
            this.rbImageFromFile.CheckedChanged += new EventHandler(this.rbSource_CheckedChanged);
            // 
            // rbImageFromDB
            // 
            this.rbImageFromDB.AutoSize = true;
            this.rbImageFromDB.Location = new Point(8, 21);
            this.rbImageFromDB.Margin = new Padding(4, 3, 4, 3);
            this.rbImageFromDB.Name = UiStrings.EmbeddedRadioName();
            this.rbImageFromDB.Size = new Size(118, 19);
            this.rbImageFromDB.TabIndex = 0;
            this.rbImageFromDB.TabStop = true;
            this.rbImageFromDB.Text = UiStrings.EmbeddedRadioText();
            this.rbImageFromDB.UseVisualStyleBackColor = true;
            this.rbImageFromDB.CheckedChanged += new EventHandler(this.rbSource_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btPaste);
            this.panel4.Controls.Add(this.btImageLoad);
            this.panel4.Location = new Point(236, 11);
            this.panel4.Margin = new Padding(4, 3, 4, 3);
            this.panel4.Name = UiStrings.EmbeddedPanelName();
            this.panel4.Size = new Size(394, 70);
            this.panel4.TabIndex = 1;
            // 
            // btPaste
            // 
            this.btPaste.SetResourceName(UiStrings.PasteIconResource());
            this.btPaste.Image = (Image)resources.GetObject(UiStrings.PasteImageKey());
            this.btPaste.ImageAlign = ContentAlignment.MiddleLeft;
            this.btPaste.Location = new Point(149, 9);
            this.btPaste.Margin = new Padding(4, 3, 4, 3);
            this.btPaste.Name = UiStrings.PasteButtonName();
            this.btPaste.Size = new Size(134, 25);
            this.btPaste.TabIndex = 2;
            this.btPaste.Text = UiStrings.PasteButtonText();
            this.btPaste.UseVisualStyleBackColor = true;
            this.btPaste.Click += new EventHandler(this.btPaste_Click);
            // 
            // btImageLoad
            // 
            this.btImageLoad.SetResourceName(UiStrings.LoadIconResource());
            this.btImageLoad.Image = (Image)resources.GetObject(UiStrings.LoadImageKey());
            this.btImageLoad.ImageAlign = ContentAlignment.MiddleLeft;
            this.btImageLoad.Location = new Point(10, 9);
            this.btImageLoad.Margin = new Padding(4, 3, 4, 3);
            this.btImageLoad.Name = UiStrings.LoadButtonName();
            this.btImageLoad.Size = new Size(132, 25);
            this.btImageLoad.TabIndex = 1;
            this.btImageLoad.Text = UiStrings.LoadButtonText();
            this.btImageLoad.UseVisualStyleBackColor = true;
            this.btImageLoad.Click += new EventHandler(this.btImageLoad_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lblDataCol);
            this.panel2.Controls.Add(this.tbDataCol);
            this.panel2.Location = new Point(236, 11);
            this.panel2.Margin = new Padding(4, 3, 4, 3);
            this.panel2.Name = UiStrings.DataColumnPanelName();
            this.panel2.Size = new Size(394, 70);
            this.panel2.TabIndex = 1;
            // 
            // lblDataCol
            // 
            this.lblDataCol.AutoSize = true;
            this.lblDataCol.Location = new Point(16, 13);
            this.lblDataCol.Margin = new Padding(4, 0, 4, 0);
            this.lblDataCol.Name = UiStrings.DataColumnLabelName();
            this.lblDataCol.Size = new Size(77, 15);
            this.lblDataCol.TabIndex = 1;
            this.lblDataCol.Text = UiStrings.DataColumnLabelText();
            // 
            // tbDataCol
            // 
            this.tbDataCol.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbDataCol.SetBorderSize(0);
            this.tbDataCol.SetTextAlign(StyledTextBox.HorizontalAlign.Right);
            this.tbDataCol.SetButtonText(UiStrings.TextBoxButtonText());
            this.tbDataCol.SetCornerRadius(0);
            this.tbDataCol.SetButtonFont(new Font(UiStrings.TextBoxFontName(), 12f));
            this.tbDataCol.SetLeadingText(UiStrings.EmptyText());
            this.tbDataCol.SetTrailingText(UiStrings.EmptyText());
            this.tbDataCol.SetBackgroundColor(Color.White);
            this.tbDataCol.SetFocusColor(Color.Violet);
            this.tbDataCol.Location = new Point(149, 9);
            this.tbDataCol.Margin = new Padding(4, 3, 4, 3);
            this.tbDataCol.Name = UiStrings.DataColumnBoxName();
            this.tbDataCol.Size = new Size(239, 23);
            this.tbDataCol.TabIndex = 0;
            this.tbDataCol.SetButtonStyle(StyledTextBox.ButtonStyle.Standard);
            // 
            // panel3
            // 
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lblImageSourceExpression);
            this.panel3.Controls.Add(this.tbImageSourceExpression);
            this.panel3.Controls.Add(this.lblImageLocation);
            this.panel3.Controls.Add(this.tbImageLocation);
            this.panel3.Location = new Point(236, 11);
            this.panel3.Margin = new Padding(4, 3, 4, 3);
            this.panel3.Name = UiStrings.FilePanelName();
            this.panel3.Size = new Size(394, 70);
            this.panel3.TabIndex = 1;
            // 
            // lblImageSourceExpression
            // 
            this.lblImageSourceExpression.AutoSize = true;
            this.lblImageSourceExpression.Location = new Point(16, 43);
            this.lblImageSourceExpression.Margin = new Padding(4, 0, 4, 0);
            this.lblImageSourceExpression.Name = UiStrings.SourceExpressionLabelName();
            this.lblImageSourceExpression.Size = new Size(98, 15);
            this.lblImageSourceExpression.TabIndex = 3;
            this.lblImageSourceExpression.Text = UiStrings.SourceExpressionLabelText();
            // 
            // tbImageSourceExpression
            // 
            this.tbImageSourceExpression.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbImageSourceExpression.SetBorderSize(0);
            this.tbImageSourceExpression.SetTextAlign(StyledTextBox.HorizontalAlign.Center);
            this.tbImageSourceExpression.SetButtonText(UiStrings.TextBoxButtonText());
            this.tbImageSourceExpression.SetCornerRadius(0);
            this.tbImageSourceExpression.SetButtonFont(new Font(UiStrings.TextBoxFontName(), 12f));
            this.tbImageSourceExpression.SetLeadingText(UiStrings.EmptyText());
            this.tbImageSourceExpression.SetTrailingText(UiStrings.EmptyText());
            this.tbImageSourceExpression.SetBackgroundColor(Color.White);
            this.tbImageSourceExpression.SetFocusColor(Color.Violet);
            this.tbImageSourceExpression.Location = new Point(149, 39);
            this.tbImageSourceExpression.Margin = new Padding(4, 3, 4, 3);
            this.tbImageSourceExpression.Name = UiStrings.SourceExpressionBoxName();
            this.tbImageSourceExpression.Size = new Size(239, 23);
            this.tbImageSourceExpression.TabIndex = 2;
            this.tbImageSourceExpression.SetButtonStyle(StyledTextBox.ButtonStyle.Standard);
            // 
            // lblImageLocation
            // 
            this.lblImageLocation.AutoSize = true;
            this.lblImageLocation.Location = new Point(16, 13);
            this.lblImageLocation.Margin = new Padding(4, 0, 4, 0);
            this.lblImageLocation.Name = UiStrings.LocationLabelName();
            this.lblImageLocation.Size = new Size(89, 15);
            this.lblImageLocation.TabIndex = 1;
            this.lblImageLocation.Text = UiStrings.LocationLabelText();
            // 
            // tbImageLocation
            // 
            this.tbImageLocation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbImageLocation.SetBorderSize(0);
            this.tbImageLocation.SetTextAlign(StyledTextBox.HorizontalAlign.Left);
            this.tbImageLocation.SetButtonText(UiStrings.TextBoxButtonText());
            this.tbImageLocation.SetCornerRadius(0);
            this.tbImageLocation.SetButtonFont(new Font(UiStrings.TextBoxFontName(), 12f));
            this.tbImageLocation.SetLeadingText(UiStrings.EmptyText());
            this.tbImageLocation.SetTrailingText(UiStrings.EmptyText());
            this.tbImageLocation.SetBackgroundColor(Color.White);
            this.tbImageLocation.SetFocusColor(Color.Violet);
            this.tbImageLocation.Location = new Point(149, 9);
            this.tbImageLocation.Margin = new Padding(4, 3, 4, 3);
            this.tbImageLocation.Name = UiStrings.LocationBoxName();
            this.tbImageLocation.Size = new Size(239, 23);
            this.tbImageLocation.TabIndex = 0;
            this.tbImageLocation.SetButtonStyle(StyledTextBox.ButtonStyle.Standard);
            this.tbImageLocation.TextChanged += new EventHandler(this.tbImageLocation_TextChanged);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(551, 443);
            this.btnOk.Margin = new Padding(4, 3, 4, 3);
            this.btnOk.Name = UiStrings.OkButtonName();
            this.btnOk.Size = new Size(92, 30);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = UiStrings.OkButtonText();
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.OnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(649, 443);
            this.btnCancel.Margin = new Padding(4, 3, 4, 3);
            this.btnCancel.Name = UiStrings.CancelButtonName();
            this.btnCancel.Size = new Size(92, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = UiStrings.CancelButtonText();
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // componentEditor
            // 
            this.componentEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.componentEditor.BackColor = Color.FromArgb(207, 214, 229);
            this.componentEditor.BorderStyle = BorderStyle.FixedSingle;
            this.componentEditor.Location = new Point(105, 12);
            this.componentEditor.Name = UiStrings.ComponentEditorName();
            this.componentEditor.SetHeightValue(0f);
            this.componentEditor.SetWidthValue(0f);
            this.componentEditor.Size = new Size(636, 416);
            this.componentEditor.TabIndex = 1;
            // 
            // contentDesigner
            // 
            this.contentDesigner.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.contentDesigner.BackColor = Color.FromArgb(207, 214, 229);
            this.contentDesigner.BorderStyle = BorderStyle.FixedSingle;
            this.contentDesigner.Location = new Point(105, 12);
            this.contentDesigner.Name = UiStrings.ContentDesignerName();
            this.contentDesigner.SetTopEnabled(true);
            this.contentDesigner.SetLeftEnabled(true);
            this.contentDesigner.Size = new Size(636, 416);
            this.contentDesigner.TabIndex = 55;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth24Bit;
            this.imageList.ImageSize = new Size(64, 64);
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // PictureObjectEditor
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(754, 485);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlPicture);
            this.Controls.Add(this.contentDesigner);
            this.Controls.Add(this.componentEditor);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(770, 524);
            this.Name = UiStrings.PictureEditorFormName();
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = UiStrings.PictureEditorFormText();
            this.Load += new EventHandler(this.PictureLoad);
            this.pnlButtons.ResumeLayout(false);
            this.pnlPicture.ResumeLayout(false);
            this.pnlPicture.PerformLayout();
            ((ISupportInitialize)this.numTransparency).EndInit();
            ((ISupportInitialize)this.imagePicture).EndInit();
            this.gbSource.ResumeLayout(false);
            this.gbSource.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
