namespace FileCreanUp
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnSearchName = new System.Windows.Forms.Button();
            this.btnSearchCont = new System.Windows.Forms.Button();
            this.btnSearchNullFile = new System.Windows.Forms.Button();
            this.btnSearchNullDir = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lvResult = new System.Windows.Forms.ListView();
            this.colGrp = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDir = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.btnShortCut = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(12, 15);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Text = "フォルダ";
            // 
            // txtFolder
            // 
            this.txtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFolder.Location = new System.Drawing.Point(80, 12);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(600, 19);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(690, 10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(82, 23);
            this.btnBrowse.Text = "参照...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnSearchName
            // 
            this.btnSearchName.Location = new System.Drawing.Point(12, 45);
            this.btnSearchName.Name = "btnSearchName";
            this.btnSearchName.Size = new System.Drawing.Size(150, 23);
            this.btnSearchName.Text = "ファイル名一致検索";
            this.btnSearchName.Click += new System.EventHandler(this.btnSearchName_Click);
            // 
            // btnSearchCont
            // 
            this.btnSearchCont.Location = new System.Drawing.Point(168, 45);
            this.btnSearchCont.Name = "btnSearchCont";
            this.btnSearchCont.Size = new System.Drawing.Size(150, 23);
            this.btnSearchCont.Text = "ファイル内容一致検索";
            this.btnSearchCont.Click += new System.EventHandler(this.btnSearchCont_Click);
            // 
            // btnSearchNullFile
            // 
            this.btnSearchNullFile.Location = new System.Drawing.Point(324, 45);
            this.btnSearchNullFile.Name = "btnSearchNullFile";
            this.btnSearchNullFile.Size = new System.Drawing.Size(150, 23);
            this.btnSearchNullFile.Text = "空ファイル検索";
            this.btnSearchNullFile.Click += new System.EventHandler(this.btnSearchNullFile_Click);
            // 
            // btnSearchNullDir
            // 
            this.btnSearchNullDir.Location = new System.Drawing.Point(480, 45);
            this.btnSearchNullDir.Name = "btnSearchNullDir";
            this.btnSearchNullDir.Size = new System.Drawing.Size(150, 23);
            this.btnSearchNullDir.Text = "空フォルダ検索";
            this.btnSearchNullDir.Click += new System.EventHandler(this.btnSearchNullDir_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(636, 45);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(82, 23);
            this.btnStop.Text = "中断";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lvResult
            // 
            this.lvResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvResult.CheckBoxes = true;
            this.lvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colGrp,
            this.colName,
            this.colDir,
            this.colSize,
            this.colTime});
            this.lvResult.FullRowSelect = true;
            this.lvResult.HideSelection = false;
            this.lvResult.Location = new System.Drawing.Point(12, 80);
            this.lvResult.MultiSelect = false;
            this.lvResult.Name = "lvResult";
            this.lvResult.Size = new System.Drawing.Size(760, 330);
            this.lvResult.View = System.Windows.Forms.View.Details;
            // 
            // colGrp
            // 
            this.colGrp.Text = "グループ";
            this.colGrp.Width = 70;
            // 
            // colName
            // 
            this.colName.Text = "ファイル名";
            this.colName.Width = 160;
            // 
            // colDir
            // 
            this.colDir.Text = "フォルダ";
            this.colDir.Width = 280;
            // 
            // colSize
            // 
            this.colSize.Text = "サイズ";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 80;
            // 
            // colTime
            // 
            this.colTime.Text = "更新日時";
            this.colTime.Width = 140;
            // 
            // btnShortCut
            // 
            this.btnShortCut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnShortCut.Enabled = false;
            this.btnShortCut.Location = new System.Drawing.Point(12, 420);
            this.btnShortCut.Name = "btnShortCut";
            this.btnShortCut.Size = new System.Drawing.Size(150, 23);
            this.btnShortCut.Text = "ショートカット作成";
            this.btnShortCut.Click += new System.EventHandler(this.btnShortCut_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(168, 420);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(150, 23);
            this.btnDelete.Text = "削除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(784, 455);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnSearchName);
            this.Controls.Add(this.btnSearchCont);
            this.Controls.Add(this.btnSearchNullFile);
            this.Controls.Add(this.btnSearchNullDir);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.lvResult);
            this.Controls.Add(this.btnShortCut);
            this.Controls.Add(this.btnDelete);
            this.Name = "Form1";
            this.Text = "ファイルクリーンUPツール";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnSearchName;
        private System.Windows.Forms.Button btnSearchCont;
        private System.Windows.Forms.Button btnSearchNullFile;
        private System.Windows.Forms.Button btnSearchNullDir;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.ListView lvResult;
        private System.Windows.Forms.ColumnHeader colGrp;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colDir;
        private System.Windows.Forms.ColumnHeader colSize;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.Button btnShortCut;
        private System.Windows.Forms.Button btnDelete;
    }
}
