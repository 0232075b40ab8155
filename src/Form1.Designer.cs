namespace RainStat
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.TextBox_filepath = new System.Windows.Forms.TextBox();
            this.Label_filepath = new System.Windows.Forms.Label();
            this.filepreview_title = new System.Windows.Forms.Label();
            this.Label_periodRsrch = new System.Windows.Forms.Label();
            this.Label_rainsCount = new System.Windows.Forms.Label();
            this.Button_Start = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label_sollalio = new System.Windows.Forms.Label();
            this.Label_linesCount = new System.Windows.Forms.Label();
            this.TextBox_savePath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label_statusMessage = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Help_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.About_ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.About_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.оПрограммеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox_status = new System.Windows.Forms.PictureBox();
            this.Button_select_savePath = new System.Windows.Forms.Button();
            this.search = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_status)).BeginInit();
            this.SuspendLayout();
            // 
            // TextBox_filepath
            // 
            this.TextBox_filepath.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.TextBox_filepath, "TextBox_filepath");
            this.TextBox_filepath.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.TextBox_filepath.Name = "TextBox_filepath";
            this.TextBox_filepath.ReadOnly = true;
            // 
            // Label_filepath
            // 
            resources.ApplyResources(this.Label_filepath, "Label_filepath");
            this.Label_filepath.Name = "Label_filepath";
            // 
            // filepreview_title
            // 
            resources.ApplyResources(this.filepreview_title, "filepreview_title");
            this.filepreview_title.Name = "filepreview_title";
            // 
            // Label_periodRsrch
            // 
            resources.ApplyResources(this.Label_periodRsrch, "Label_periodRsrch");
            this.Label_periodRsrch.ForeColor = System.Drawing.Color.Black;
            this.Label_periodRsrch.Name = "Label_periodRsrch";
            // 
            // Label_rainsCount
            // 
            resources.ApplyResources(this.Label_rainsCount, "Label_rainsCount");
            this.Label_rainsCount.ForeColor = System.Drawing.Color.Black;
            this.Label_rainsCount.Name = "Label_rainsCount";
            // 
            // Button_Start
            // 
            resources.ApplyResources(this.Button_Start, "Button_Start");
            this.Button_Start.Name = "Button_Start";
            this.Button_Start.UseVisualStyleBackColor = true;
            this.Button_Start.Click += new System.EventHandler(this.Button_Start_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // label_sollalio
            // 
            resources.ApplyResources(this.label_sollalio, "label_sollalio");
            this.label_sollalio.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label_sollalio.Name = "label_sollalio";
            // 
            // Label_linesCount
            // 
            resources.ApplyResources(this.Label_linesCount, "Label_linesCount");
            this.Label_linesCount.ForeColor = System.Drawing.Color.Black;
            this.Label_linesCount.Name = "Label_linesCount";
            // 
            // TextBox_savePath
            // 
            this.TextBox_savePath.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.TextBox_savePath, "TextBox_savePath");
            this.TextBox_savePath.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.TextBox_savePath.Name = "TextBox_savePath";
            this.TextBox_savePath.ReadOnly = true;
            this.TextBox_savePath.TextChanged += new System.EventHandler(this.TextBox_savePath_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label_statusMessage
            // 
            resources.ApplyResources(this.label_statusMessage, "label_statusMessage");
            this.label_statusMessage.Name = "label_statusMessage";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label5.Name = "label5";
            // 
            // Help_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Help_ToolStripMenuItem, "Help_ToolStripMenuItem");
            this.Help_ToolStripMenuItem.Name = "Help_ToolStripMenuItem";
            this.Help_ToolStripMenuItem.Click += new System.EventHandler(this.Help_ToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Gainsboro;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Help_ToolStripMenuItem,
            this.About_ToolStripMenuItem1,
            this.About_ToolStripMenuItem,
            this.оПрограммеToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // About_ToolStripMenuItem1
            // 
            resources.ApplyResources(this.About_ToolStripMenuItem1, "About_ToolStripMenuItem1");
            this.About_ToolStripMenuItem1.Name = "About_ToolStripMenuItem1";
            this.About_ToolStripMenuItem1.Click += new System.EventHandler(this.About_ToolStripMenuItem1_Click_1);
            // 
            // About_ToolStripMenuItem
            // 
            this.About_ToolStripMenuItem.Name = "About_ToolStripMenuItem";
            resources.ApplyResources(this.About_ToolStripMenuItem, "About_ToolStripMenuItem");
            // 
            // оПрограммеToolStripMenuItem
            // 
            this.оПрограммеToolStripMenuItem.Name = "оПрограммеToolStripMenuItem";
            resources.ApplyResources(this.оПрограммеToolStripMenuItem, "оПрограммеToolStripMenuItem");
            // 
            // pictureBox_status
            // 
            resources.ApplyResources(this.pictureBox_status, "pictureBox_status");
            this.pictureBox_status.Name = "pictureBox_status";
            this.pictureBox_status.TabStop = false;
            // 
            // Button_select_savePath
            // 
            this.Button_select_savePath.BackgroundImage = global::RainStat.Properties.Resources.loupe_search_disabled;
            resources.ApplyResources(this.Button_select_savePath, "Button_select_savePath");
            this.Button_select_savePath.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button_select_savePath.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.Button_select_savePath.FlatAppearance.BorderSize = 0;
            this.Button_select_savePath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.Button_select_savePath.Name = "Button_select_savePath";
            this.Button_select_savePath.UseVisualStyleBackColor = false;
            this.Button_select_savePath.EnabledChanged += new System.EventHandler(this.Button_select_savePath_EnabledChanged);
            this.Button_select_savePath.Click += new System.EventHandler(this.select_savePath_Click);
            // 
            // search
            // 
            this.search.BackColor = System.Drawing.Color.WhiteSmoke;
            this.search.BackgroundImage = global::RainStat.Properties.Resources.loupe_search;
            resources.ApplyResources(this.search, "search");
            this.search.Cursor = System.Windows.Forms.Cursors.Hand;
            this.search.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.search.FlatAppearance.BorderSize = 0;
            this.search.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gainsboro;
            this.search.Name = "search";
            this.search.UseVisualStyleBackColor = false;
            this.search.Click += new System.EventHandler(this.search_Click);
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.pictureBox_status);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label_statusMessage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Button_select_savePath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TextBox_savePath);
            this.Controls.Add(this.Label_linesCount);
            this.Controls.Add(this.label_sollalio);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Button_Start);
            this.Controls.Add(this.Label_rainsCount);
            this.Controls.Add(this.Label_periodRsrch);
            this.Controls.Add(this.filepreview_title);
            this.Controls.Add(this.Label_filepath);
            this.Controls.Add(this.search);
            this.Controls.Add(this.TextBox_filepath);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_status)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox TextBox_filepath;
        private System.Windows.Forms.Button search;
        private System.Windows.Forms.Label Label_filepath;
        private System.Windows.Forms.Label filepreview_title;
        private System.Windows.Forms.Label Label_periodRsrch;
        private System.Windows.Forms.Label Label_rainsCount;
        private System.Windows.Forms.Button Button_Start;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label label_sollalio;
        private System.Windows.Forms.Label Label_linesCount;
        private System.Windows.Forms.TextBox TextBox_savePath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button Button_select_savePath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_statusMessage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ToolStripMenuItem Help_ToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem About_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem оПрограммеToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem About_ToolStripMenuItem1;
        private System.Windows.Forms.PictureBox pictureBox_status;
    }
}
