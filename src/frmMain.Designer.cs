namespace PlumGen
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shapeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapInfoFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wMSLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postGISLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rasterLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.googleEarthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modellingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gaussianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rajzolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tesztekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.teszt01ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wGS84ToUTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateShapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gaussToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coordsdbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conCalcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plum01ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.farmsKMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plum02ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringformatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mapImage1 = new SharpMap.Forms.MapImage();
            this.demosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.gaussianModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapImage1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.modellingToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.tesztekToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(707, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.databaseToolStripMenuItem,
            this.openMapToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.compressToolStripMenuItem});
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.databaseToolStripMenuItem.Text = "Database";
            // 
            // compressToolStripMenuItem
            // 
            this.compressToolStripMenuItem.Name = "compressToolStripMenuItem";
            this.compressToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.compressToolStripMenuItem.Text = "Compress";
            this.compressToolStripMenuItem.Click += new System.EventHandler(this.compressToolStripMenuItem_Click);
            // 
            // openMapToolStripMenuItem
            // 
            this.openMapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shapeFileToolStripMenuItem,
            this.mapInfoFileToolStripMenuItem,
            this.wMSLayerToolStripMenuItem,
            this.postGISLayerToolStripMenuItem,
            this.rasterLayerToolStripMenuItem});
            this.openMapToolStripMenuItem.Name = "openMapToolStripMenuItem";
            this.openMapToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.openMapToolStripMenuItem.Text = "Open Map";
            // 
            // shapeFileToolStripMenuItem
            // 
            this.shapeFileToolStripMenuItem.Name = "shapeFileToolStripMenuItem";
            this.shapeFileToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.shapeFileToolStripMenuItem.Text = "Shape file";
            this.shapeFileToolStripMenuItem.Click += new System.EventHandler(this.shapeFileToolStripMenuItem_Click);
            // 
            // mapInfoFileToolStripMenuItem
            // 
            this.mapInfoFileToolStripMenuItem.Name = "mapInfoFileToolStripMenuItem";
            this.mapInfoFileToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.mapInfoFileToolStripMenuItem.Text = "MapInfo file";
            this.mapInfoFileToolStripMenuItem.Click += new System.EventHandler(this.mapInfoFileToolStripMenuItem_Click);
            // 
            // wMSLayerToolStripMenuItem
            // 
            this.wMSLayerToolStripMenuItem.Name = "wMSLayerToolStripMenuItem";
            this.wMSLayerToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.wMSLayerToolStripMenuItem.Text = "WMS layer";
            this.wMSLayerToolStripMenuItem.Click += new System.EventHandler(this.wMSLayerToolStripMenuItem_Click);
            // 
            // postGISLayerToolStripMenuItem
            // 
            this.postGISLayerToolStripMenuItem.Name = "postGISLayerToolStripMenuItem";
            this.postGISLayerToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.postGISLayerToolStripMenuItem.Text = "PostGIS layer";
            // 
            // rasterLayerToolStripMenuItem
            // 
            this.rasterLayerToolStripMenuItem.Name = "rasterLayerToolStripMenuItem";
            this.rasterLayerToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.rasterLayerToolStripMenuItem.Text = "Raster layer";
            this.rasterLayerToolStripMenuItem.Visible = false;
            this.rasterLayerToolStripMenuItem.Click += new System.EventHandler(this.rasterLayerToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.googleEarthToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // googleEarthToolStripMenuItem
            // 
            this.googleEarthToolStripMenuItem.Name = "googleEarthToolStripMenuItem";
            this.googleEarthToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.googleEarthToolStripMenuItem.Text = "Google Earth";
            this.googleEarthToolStripMenuItem.Click += new System.EventHandler(this.googleEarthToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(131, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // modellingToolStripMenuItem
            // 
            this.modellingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gaussianToolStripMenuItem,
            this.rajzolToolStripMenuItem});
            this.modellingToolStripMenuItem.Name = "modellingToolStripMenuItem";
            this.modellingToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.modellingToolStripMenuItem.Text = "Modelling";
            // 
            // gaussianToolStripMenuItem
            // 
            this.gaussianToolStripMenuItem.Name = "gaussianToolStripMenuItem";
            this.gaussianToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.gaussianToolStripMenuItem.Text = "Gaussian";
            this.gaussianToolStripMenuItem.Click += new System.EventHandler(this.gaussianToolStripMenuItem_Click);
            // 
            // rajzolToolStripMenuItem
            // 
            this.rajzolToolStripMenuItem.Name = "rajzolToolStripMenuItem";
            this.rajzolToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.rajzolToolStripMenuItem.Text = "rajzol";
            this.rajzolToolStripMenuItem.Visible = false;
            this.rajzolToolStripMenuItem.Click += new System.EventHandler(this.rajzolToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.demosToolStripMenuItem,
            this.toolStripSeparator3,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // tesztekToolStripMenuItem
            // 
            this.tesztekToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.teszt01ToolStripMenuItem,
            this.wGS84ToUTMToolStripMenuItem,
            this.generateShapeToolStripMenuItem,
            this.gaussToolStripMenuItem,
            this.coordsdbToolStripMenuItem,
            this.conCalcToolStripMenuItem,
            this.plum01ToolStripMenuItem,
            this.farmsKMLToolStripMenuItem,
            this.plum02ToolStripMenuItem,
            this.unionToolStripMenuItem,
            this.stringformatToolStripMenuItem});
            this.tesztekToolStripMenuItem.Name = "tesztekToolStripMenuItem";
            this.tesztekToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.tesztekToolStripMenuItem.Text = "Tesztek";
            this.tesztekToolStripMenuItem.Visible = false;
            // 
            // teszt01ToolStripMenuItem
            // 
            this.teszt01ToolStripMenuItem.Name = "teszt01ToolStripMenuItem";
            this.teszt01ToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.teszt01ToolStripMenuItem.Text = "UTM kereső";
            this.teszt01ToolStripMenuItem.Click += new System.EventHandler(this.teszt01ToolStripMenuItem_Click);
            // 
            // wGS84ToUTMToolStripMenuItem
            // 
            this.wGS84ToUTMToolStripMenuItem.Name = "wGS84ToUTMToolStripMenuItem";
            this.wGS84ToUTMToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.wGS84ToUTMToolStripMenuItem.Text = "WGS84 to UTM";
            this.wGS84ToUTMToolStripMenuItem.Click += new System.EventHandler(this.wGS84ToUTMToolStripMenuItem_Click);
            // 
            // generateShapeToolStripMenuItem
            // 
            this.generateShapeToolStripMenuItem.Name = "generateShapeToolStripMenuItem";
            this.generateShapeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.generateShapeToolStripMenuItem.Text = "Generate shape";
            this.generateShapeToolStripMenuItem.Click += new System.EventHandler(this.generateShapeToolStripMenuItem_Click);
            // 
            // gaussToolStripMenuItem
            // 
            this.gaussToolStripMenuItem.Name = "gaussToolStripMenuItem";
            this.gaussToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.gaussToolStripMenuItem.Text = "Gauss";
            this.gaussToolStripMenuItem.Click += new System.EventHandler(this.gaussToolStripMenuItem_Click);
            // 
            // coordsdbToolStripMenuItem
            // 
            this.coordsdbToolStripMenuItem.Name = "coordsdbToolStripMenuItem";
            this.coordsdbToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.coordsdbToolStripMenuItem.Text = "coordsdb";
            this.coordsdbToolStripMenuItem.Click += new System.EventHandler(this.coordsdbToolStripMenuItem_Click);
            // 
            // conCalcToolStripMenuItem
            // 
            this.conCalcToolStripMenuItem.Name = "conCalcToolStripMenuItem";
            this.conCalcToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.conCalcToolStripMenuItem.Text = "ConCalc";
            this.conCalcToolStripMenuItem.Click += new System.EventHandler(this.conCalcToolStripMenuItem_Click);
            // 
            // plum01ToolStripMenuItem
            // 
            this.plum01ToolStripMenuItem.Name = "plum01ToolStripMenuItem";
            this.plum01ToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.plum01ToolStripMenuItem.Text = "plum01";
            this.plum01ToolStripMenuItem.Click += new System.EventHandler(this.plum01ToolStripMenuItem_Click);
            // 
            // farmsKMLToolStripMenuItem
            // 
            this.farmsKMLToolStripMenuItem.Name = "farmsKMLToolStripMenuItem";
            this.farmsKMLToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.farmsKMLToolStripMenuItem.Text = "Farms KML";
            this.farmsKMLToolStripMenuItem.Click += new System.EventHandler(this.farmsKMLToolStripMenuItem_Click);
            // 
            // plum02ToolStripMenuItem
            // 
            this.plum02ToolStripMenuItem.Name = "plum02ToolStripMenuItem";
            this.plum02ToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.plum02ToolStripMenuItem.Text = "plum02";
            this.plum02ToolStripMenuItem.Click += new System.EventHandler(this.plum02ToolStripMenuItem_Click);
            // 
            // unionToolStripMenuItem
            // 
            this.unionToolStripMenuItem.Name = "unionToolStripMenuItem";
            this.unionToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.unionToolStripMenuItem.Text = "union";
            this.unionToolStripMenuItem.Click += new System.EventHandler(this.unionToolStripMenuItem_Click);
            // 
            // stringformatToolStripMenuItem
            // 
            this.stringformatToolStripMenuItem.Name = "stringformatToolStripMenuItem";
            this.stringformatToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.stringformatToolStripMenuItem.Text = "string.format";
            this.stringformatToolStripMenuItem.Click += new System.EventHandler(this.stringformatToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton6,
            this.toolStripSeparator2,
            this.toolStripButton5});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(707, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Full Extents";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.ToolTipText = "Zoom In";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.ToolTipText = "Zoom Out";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "toolStripButton4";
            this.toolStripButton4.ToolTipText = "Pan";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton6.Text = "toolStripButton6";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "toolStripButton5";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 406);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(707, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // mapImage1
            // 
            this.mapImage1.ActiveTool = SharpMap.Forms.MapImage.Tools.None;
            this.mapImage1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.mapImage1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.mapImage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapImage1.ErrorImage = null;
            this.mapImage1.FineZoomFactor = 10;
            this.mapImage1.InitialImage = null;
            this.mapImage1.Location = new System.Drawing.Point(0, 49);
            this.mapImage1.Name = "mapImage1";
            this.mapImage1.QueryLayerIndex = 0;
            this.mapImage1.Size = new System.Drawing.Size(707, 357);
            this.mapImage1.TabIndex = 4;
            this.mapImage1.TabStop = false;
            this.mapImage1.WaitOnLoad = true;
            this.mapImage1.WheelZoomMagnitude = 2;
            this.mapImage1.MouseUp += new SharpMap.Forms.MapImage.MouseEventHandler(this.mapImage1_MouseUp);
            // 
            // demosToolStripMenuItem
            // 
            this.demosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gaussianModelToolStripMenuItem});
            this.demosToolStripMenuItem.Name = "demosToolStripMenuItem";
            this.demosToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.demosToolStripMenuItem.Text = "Demos";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // gaussianModelToolStripMenuItem
            // 
            this.gaussianModelToolStripMenuItem.Name = "gaussianModelToolStripMenuItem";
            this.gaussianModelToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.gaussianModelToolStripMenuItem.Text = "Gaussian model";
            this.gaussianModelToolStripMenuItem.Click += new System.EventHandler(this.gaussianModelToolStripMenuItem_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(707, 428);
            this.Controls.Add(this.mapImage1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PlumGen";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapImage1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem googleEarthToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modellingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gaussianToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shapeFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripMenuItem rajzolToolStripMenuItem;
        public SharpMap.Forms.MapImage mapImage1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripMenuItem wMSLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rasterLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tesztekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem teszt01ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripMenuItem wGS84ToUTMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateShapeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gaussToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem coordsdbToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conCalcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plum01ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem farmsKMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapInfoFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plum02ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stringformatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem postGISLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compressToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem demosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gaussianModelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
