namespace TaltaVel
{
    partial class frm_main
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_main));
            this.stgdulieu = new System.Windows.Forms.DataGridView();
            this.cmbtenbang = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chphanlucnut = new System.Windows.Forms.CheckBox();
            this.chspandrel = new System.Windows.Forms.CheckBox();
            this.chvach = new System.Windows.Forms.CheckBox();
            this.chbrace = new System.Windows.Forms.CheckBox();
            this.chcot = new System.Windows.Forms.CheckBox();
            this.chdam = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chtkcot = new System.Windows.Forms.CheckBox();
            this.chtkdam = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lsttohoptaitrong = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbtang2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbtang1 = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lsttaitrong = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnmoetab = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnthoat = new System.Windows.Forms.Button();
            this.lbthongbao = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnghitext = new System.Windows.Forms.Button();
            this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
            this.btndocdulieu = new System.Windows.Forms.Button();
            this.BTNGHITEXT2 = new System.Windows.Forms.Button();
            this.chchuyenvilechtang = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.stgdulieu)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // stgdulieu
            // 
            this.stgdulieu.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.stgdulieu.Location = new System.Drawing.Point(6, 33);
            this.stgdulieu.Name = "stgdulieu";
            this.stgdulieu.Size = new System.Drawing.Size(743, 603);
            this.stgdulieu.TabIndex = 1;
            // 
            // cmbtenbang
            // 
            this.cmbtenbang.FormattingEnabled = true;
            this.cmbtenbang.Location = new System.Drawing.Point(261, 6);
            this.cmbtenbang.Name = "cmbtenbang";
            this.cmbtenbang.Size = new System.Drawing.Size(489, 21);
            this.cmbtenbang.TabIndex = 2;
            this.cmbtenbang.SelectedIndexChanged += new System.EventHandler(this.cmbtenbang_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chchuyenvilechtang);
            this.groupBox1.Controls.Add(this.chphanlucnut);
            this.groupBox1.Controls.Add(this.chspandrel);
            this.groupBox1.Controls.Add(this.chvach);
            this.groupBox1.Controls.Add(this.chbrace);
            this.groupBox1.Controls.Add(this.chcot);
            this.groupBox1.Controls.Add(this.chdam);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbtang2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbtang1);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(756, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(166, 632);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ghi dữ liệu";
            // 
            // chphanlucnut
            // 
            this.chphanlucnut.AutoSize = true;
            this.chphanlucnut.Checked = true;
            this.chphanlucnut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chphanlucnut.Location = new System.Drawing.Point(20, 197);
            this.chphanlucnut.Name = "chphanlucnut";
            this.chphanlucnut.Size = new System.Drawing.Size(117, 17);
            this.chphanlucnut.TabIndex = 26;
            this.chphanlucnut.Text = "Phản lực nút (Joint)";
            this.chphanlucnut.UseVisualStyleBackColor = true;
            // 
            // chspandrel
            // 
            this.chspandrel.AutoSize = true;
            this.chspandrel.Checked = true;
            this.chspandrel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chspandrel.Location = new System.Drawing.Point(20, 174);
            this.chspandrel.Name = "chspandrel";
            this.chspandrel.Size = new System.Drawing.Size(131, 17);
            this.chspandrel.TabIndex = 25;
            this.chspandrel.Text = "Tấm ngang (Spandrel)";
            this.chspandrel.UseVisualStyleBackColor = true;
            // 
            // chvach
            // 
            this.chvach.AutoSize = true;
            this.chvach.Checked = true;
            this.chvach.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chvach.Location = new System.Drawing.Point(20, 151);
            this.chvach.Name = "chvach";
            this.chvach.Size = new System.Drawing.Size(78, 17);
            this.chvach.TabIndex = 24;
            this.chvach.Text = "Vách (Pier)";
            this.chvach.UseVisualStyleBackColor = true;
            // 
            // chbrace
            // 
            this.chbrace.AutoSize = true;
            this.chbrace.Checked = true;
            this.chbrace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbrace.Location = new System.Drawing.Point(20, 128);
            this.chbrace.Name = "chbrace";
            this.chbrace.Size = new System.Drawing.Size(121, 17);
            this.chbrace.TabIndex = 23;
            this.chbrace.Text = "Thanh chéo (Brace)";
            this.chbrace.UseVisualStyleBackColor = true;
            // 
            // chcot
            // 
            this.chcot.AutoSize = true;
            this.chcot.Checked = true;
            this.chcot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chcot.Location = new System.Drawing.Point(20, 105);
            this.chcot.Name = "chcot";
            this.chcot.Size = new System.Drawing.Size(86, 17);
            this.chcot.TabIndex = 22;
            this.chcot.Text = "Cột (Column)";
            this.chcot.UseVisualStyleBackColor = true;
            // 
            // chdam
            // 
            this.chdam.AutoSize = true;
            this.chdam.Checked = true;
            this.chdam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chdam.Location = new System.Drawing.Point(20, 82);
            this.chdam.Name = "chdam";
            this.chdam.Size = new System.Drawing.Size(84, 17);
            this.chdam.TabIndex = 21;
            this.chdam.Text = "Dầm (Beam)";
            this.chdam.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chtkcot);
            this.groupBox4.Controls.Add(this.chtkdam);
            this.groupBox4.Location = new System.Drawing.Point(14, 559);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(141, 63);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Kết qua thiết kế";
            // 
            // chtkcot
            // 
            this.chtkcot.AutoSize = true;
            this.chtkcot.Checked = true;
            this.chtkcot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chtkcot.Location = new System.Drawing.Point(14, 42);
            this.chtkcot.Name = "chtkcot";
            this.chtkcot.Size = new System.Drawing.Size(86, 17);
            this.chtkcot.TabIndex = 17;
            this.chtkcot.Text = "Cột (Column)";
            this.chtkcot.UseVisualStyleBackColor = true;
            // 
            // chtkdam
            // 
            this.chtkdam.AutoSize = true;
            this.chtkdam.Checked = true;
            this.chtkdam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chtkdam.Location = new System.Drawing.Point(14, 19);
            this.chtkdam.Name = "chtkdam";
            this.chtkdam.Size = new System.Drawing.Size(84, 17);
            this.chtkdam.TabIndex = 16;
            this.chtkdam.Text = "Dầm (Beam)";
            this.chtkdam.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lsttohoptaitrong);
            this.groupBox3.Location = new System.Drawing.Point(14, 406);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(149, 145);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tổ hợp tải trọng";
            // 
            // lsttohoptaitrong
            // 
            this.lsttohoptaitrong.FormattingEnabled = true;
            this.lsttohoptaitrong.Location = new System.Drawing.Point(6, 19);
            this.lsttohoptaitrong.Name = "lsttohoptaitrong";
            this.lsttohoptaitrong.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsttohoptaitrong.Size = new System.Drawing.Size(135, 121);
            this.lsttohoptaitrong.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Đến tầng";
            // 
            // cmbtang2
            // 
            this.cmbtang2.FormattingEnabled = true;
            this.cmbtang2.Location = new System.Drawing.Point(75, 46);
            this.cmbtang2.Name = "cmbtang2";
            this.cmbtang2.Size = new System.Drawing.Size(89, 21);
            this.cmbtang2.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Từ tầng";
            // 
            // cmbtang1
            // 
            this.cmbtang1.FormattingEnabled = true;
            this.cmbtang1.Location = new System.Drawing.Point(75, 19);
            this.cmbtang1.Name = "cmbtang1";
            this.cmbtang1.Size = new System.Drawing.Size(89, 21);
            this.cmbtang1.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lsttaitrong);
            this.groupBox2.Location = new System.Drawing.Point(14, 243);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(149, 157);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tải trọng";
            // 
            // lsttaitrong
            // 
            this.lsttaitrong.FormattingEnabled = true;
            this.lsttaitrong.Location = new System.Drawing.Point(6, 19);
            this.lsttaitrong.Name = "lsttaitrong";
            this.lsttaitrong.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lsttaitrong.Size = new System.Drawing.Size(135, 134);
            this.lsttaitrong.TabIndex = 21;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "edb file|*.edb";
            // 
            // btnmoetab
            // 
            this.btnmoetab.ImageList = this.imageList1;
            this.btnmoetab.Location = new System.Drawing.Point(6, 4);
            this.btnmoetab.Name = "btnmoetab";
            this.btnmoetab.Size = new System.Drawing.Size(75, 23);
            this.btnmoetab.TabIndex = 7;
            this.btnmoetab.Text = "Mở Etabs";
            this.btnmoetab.UseVisualStyleBackColor = true;
            this.btnmoetab.Click += new System.EventHandler(this.btnmoetab_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "11-28-2012 2-53-54 PM.bmp");
            this.imageList1.Images.SetKeyName(1, "11-28-2012 2-54-14 PM.bmp");
            this.imageList1.Images.SetKeyName(2, "11-28-2012 2-54-42 PM.bmp");
            this.imageList1.Images.SetKeyName(3, "11-28-2012 2-55-06 PM.bmp");
            this.imageList1.Images.SetKeyName(4, "11-28-2012 2-55-27 PM.bmp");
            this.imageList1.Images.SetKeyName(5, "12-11-2012 10-32-13 PM.bmp");
            this.imageList1.Images.SetKeyName(6, "12-11-2012 11-22-43 PM.bmp");
            this.imageList1.Images.SetKeyName(7, "12-11-2012 11-23-31 PM.bmp");
            this.imageList1.Images.SetKeyName(8, "12-11-2012 11-32-35 PM.bmp");
            this.imageList1.Images.SetKeyName(9, "About.bmp");
            this.imageList1.Images.SetKeyName(10, "Add.bmp");
            this.imageList1.Images.SetKeyName(11, "Apply.bmp");
            this.imageList1.Images.SetKeyName(12, "calculator copy.bmp");
            this.imageList1.Images.SetKeyName(13, "Cancel.bmp");
            this.imageList1.Images.SetKeyName(14, "Check boxes.bmp");
            this.imageList1.Images.SetKeyName(15, "Curve points.bmp");
            this.imageList1.Images.SetKeyName(16, "ma.bmp");
            this.imageList1.Images.SetKeyName(17, "Ok.bmp");
            this.imageList1.Images.SetKeyName(18, "Open v2.bmp");
            this.imageList1.Images.SetKeyName(19, "Play.bmp");
            this.imageList1.Images.SetKeyName(20, "Save as.bmp");
            this.imageList1.Images.SetKeyName(21, "Save.bmp");
            this.imageList1.Images.SetKeyName(22, "Selection.bmp");
            this.imageList1.Images.SetKeyName(23, "settings-icon.png");
            this.imageList1.Images.SetKeyName(24, "z.bmp");
            this.imageList1.Images.SetKeyName(25, "z1.bmp");
            this.imageList1.Images.SetKeyName(26, "z3.bmp");
            this.imageList1.Images.SetKeyName(27, "Zoom auto.bmp");
            this.imageList1.Images.SetKeyName(28, "Zoom in.bmp");
            this.imageList1.Images.SetKeyName(29, "Zoom out.bmp");
            this.imageList1.Images.SetKeyName(30, "Zoom.bmp");
            // 
            // btnthoat
            // 
            this.btnthoat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnthoat.Location = new System.Drawing.Point(847, 642);
            this.btnthoat.Name = "btnthoat";
            this.btnthoat.Size = new System.Drawing.Size(75, 23);
            this.btnthoat.TabIndex = 8;
            this.btnthoat.Text = "Thoát";
            this.btnthoat.UseVisualStyleBackColor = true;
            this.btnthoat.Click += new System.EventHandler(this.btnthoat_Click);
            // 
            // lbthongbao
            // 
            this.lbthongbao.AutoSize = true;
            this.lbthongbao.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbthongbao.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbthongbao.Location = new System.Drawing.Point(12, 645);
            this.lbthongbao.Name = "lbthongbao";
            this.lbthongbao.Size = new System.Drawing.Size(46, 17);
            this.lbthongbao.TabIndex = 9;
            this.lbthongbao.Text = "label3";
            this.lbthongbao.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(763, 642);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(78, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "Ghi Excels";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "xls file|*.xls";
            // 
            // btnghitext
            // 
            this.btnghitext.Location = new System.Drawing.Point(55, 391);
            this.btnghitext.Name = "btnghitext";
            this.btnghitext.Size = new System.Drawing.Size(75, 23);
            this.btnghitext.TabIndex = 21;
            this.btnghitext.Text = "Ghi Text";
            this.btnghitext.UseVisualStyleBackColor = true;
            this.btnghitext.Visible = false;
            this.btnghitext.Click += new System.EventHandler(this.btnghitext_Click);
            // 
            // saveFileDialog2
            // 
            this.saveFileDialog2.Filter = "RDS file|*.rds";
            // 
            // btndocdulieu
            // 
            this.btndocdulieu.Location = new System.Drawing.Point(87, 4);
            this.btndocdulieu.Name = "btndocdulieu";
            this.btndocdulieu.Size = new System.Drawing.Size(75, 23);
            this.btndocdulieu.TabIndex = 22;
            this.btndocdulieu.Text = "Đọc dữ liệu";
            this.btndocdulieu.UseVisualStyleBackColor = true;
            this.btndocdulieu.Click += new System.EventHandler(this.btndocdulieu_Click);
            // 
            // BTNGHITEXT2
            // 
            this.BTNGHITEXT2.ImageList = this.imageList1;
            this.BTNGHITEXT2.Location = new System.Drawing.Point(682, 642);
            this.BTNGHITEXT2.Name = "BTNGHITEXT2";
            this.BTNGHITEXT2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.BTNGHITEXT2.Size = new System.Drawing.Size(75, 23);
            this.BTNGHITEXT2.TabIndex = 23;
            this.BTNGHITEXT2.Text = "Ghi Text";
            this.BTNGHITEXT2.UseVisualStyleBackColor = true;
            this.BTNGHITEXT2.Click += new System.EventHandler(this.BTNGHITEXT2_Click);
            // 
            // chchuyenvilechtang
            // 
            this.chchuyenvilechtang.AutoSize = true;
            this.chchuyenvilechtang.Checked = true;
            this.chchuyenvilechtang.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chchuyenvilechtang.Location = new System.Drawing.Point(20, 220);
            this.chchuyenvilechtang.Name = "chchuyenvilechtang";
            this.chchuyenvilechtang.Size = new System.Drawing.Size(75, 17);
            this.chchuyenvilechtang.TabIndex = 27;
            this.chchuyenvilechtang.Text = "Story drifts";
            this.chchuyenvilechtang.UseVisualStyleBackColor = true;
            // 
            // frm_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnthoat;
            this.ClientSize = new System.Drawing.Size(929, 666);
            this.Controls.Add(this.BTNGHITEXT2);
            this.Controls.Add(this.btndocdulieu);
            this.Controls.Add(this.btnghitext);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lbthongbao);
            this.Controls.Add(this.btnthoat);
            this.Controls.Add(this.btnmoetab);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbtenbang);
            this.Controls.Add(this.stgdulieu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RD Etabs - Đọc dữ liệu Etabs2016";
            this.Load += new System.EventHandler(this.frm_main_Load);
            this.Shown += new System.EventHandler(this.frm_main_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.stgdulieu)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView stgdulieu;
        private System.Windows.Forms.ComboBox cmbtenbang;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbtang1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbtang2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnmoetab;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnthoat;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chtkcot;
        private System.Windows.Forms.CheckBox chtkdam;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbthongbao;
        private System.Windows.Forms.ListBox lsttohoptaitrong;
        private System.Windows.Forms.ListBox lsttaitrong;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox chspandrel;
        private System.Windows.Forms.CheckBox chvach;
        private System.Windows.Forms.CheckBox chbrace;
        private System.Windows.Forms.CheckBox chcot;
        private System.Windows.Forms.CheckBox chdam;
        private System.Windows.Forms.Button btnghitext;
        private System.Windows.Forms.SaveFileDialog saveFileDialog2;
        private System.Windows.Forms.Button btndocdulieu;
        private System.Windows.Forms.Button BTNGHITEXT2;
        private System.Windows.Forms.CheckBox chphanlucnut;
        private System.Windows.Forms.CheckBox chchuyenvilechtang;
    }
}
