namespace Execl
{
    partial class Form_ai_contrast
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_import_one = new System.Windows.Forms.Button();
            this.btn_import_two = new System.Windows.Forms.Button();
            this.cbx_engine = new System.Windows.Forms.ComboBox();
            this.btn_ai_contrast = new System.Windows.Forms.Button();
            this.btn_to_server = new System.Windows.Forms.Button();
            this.dgv_one = new System.Windows.Forms.DataGridView();
            this.dgv_two = new System.Windows.Forms.DataGridView();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbx_info = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_one)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_two)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_import_one
            // 
            this.btn_import_one.Location = new System.Drawing.Point(12, 12);
            this.btn_import_one.Name = "btn_import_one";
            this.btn_import_one.Size = new System.Drawing.Size(100, 27);
            this.btn_import_one.TabIndex = 0;
            this.btn_import_one.Text = "导入对照库";
            this.btn_import_one.UseVisualStyleBackColor = true;
            this.btn_import_one.Click += new System.EventHandler(this.btn_import_one_Click);
            // 
            // btn_import_two
            // 
            this.btn_import_two.Location = new System.Drawing.Point(118, 12);
            this.btn_import_two.Name = "btn_import_two";
            this.btn_import_two.Size = new System.Drawing.Size(100, 27);
            this.btn_import_two.TabIndex = 1;
            this.btn_import_two.Text = "导入待识别";
            this.btn_import_two.UseVisualStyleBackColor = true;
            this.btn_import_two.Click += new System.EventHandler(this.btn_import_two_Click);
            // 
            // cbx_engine
            // 
            this.cbx_engine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_engine.FormattingEnabled = true;
            this.cbx_engine.Items.AddRange(new object[] {
            "全等",
            "记录条",
            "前成词",
            "后成词",
            "全成词",
            "神经判定词",
            "蜈蚣船",
            "蜉蝣",
            "蜉蝣（短词）",
            "蜉蝣（随机）",
            "近义词",
            "近义词（左）",
            "详情"});
            this.cbx_engine.Location = new System.Drawing.Point(224, 14);
            this.cbx_engine.Name = "cbx_engine";
            this.cbx_engine.Size = new System.Drawing.Size(150, 23);
            this.cbx_engine.TabIndex = 2;
            // 
            // btn_ai_contrast
            // 
            this.btn_ai_contrast.Location = new System.Drawing.Point(380, 12);
            this.btn_ai_contrast.Name = "btn_ai_contrast";
            this.btn_ai_contrast.Size = new System.Drawing.Size(100, 27);
            this.btn_ai_contrast.TabIndex = 3;
            this.btn_ai_contrast.Text = "智能对照";
            this.btn_ai_contrast.UseVisualStyleBackColor = true;
            this.btn_ai_contrast.Click += new System.EventHandler(this.btn_ai_contrast_Click);
            // 
            // btn_to_server
            // 
            this.btn_to_server.Location = new System.Drawing.Point(486, 12);
            this.btn_to_server.Name = "btn_to_server";
            this.btn_to_server.Size = new System.Drawing.Size(100, 27);
            this.btn_to_server.TabIndex = 4;
            this.btn_to_server.Text = "入库";
            this.btn_to_server.UseVisualStyleBackColor = true;
            this.btn_to_server.Click += new System.EventHandler(this.btn_to_server_Click);
            // 
            // dgv_one
            // 
            this.dgv_one.AllowUserToAddRows = false;
            this.dgv_one.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_one.Location = new System.Drawing.Point(12, 45);
            this.dgv_one.Name = "dgv_one";
            this.dgv_one.RowTemplate.Height = 23;
            this.dgv_one.Size = new System.Drawing.Size(380, 360);
            this.dgv_one.TabIndex = 5;
            // 
            // dgv_two
            // 
            this.dgv_two.AllowUserToAddRows = false;
            this.dgv_two.AutoGenerateColumns = false;
            this.dgv_two.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_two.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_two.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.name,
            this.result});
            this.dgv_two.Location = new System.Drawing.Point(398, 45);
            this.dgv_two.Name = "dgv_two";
            this.dgv_two.RowTemplate.Height = 23;
            this.dgv_two.Size = new System.Drawing.Size(380, 360);
            this.dgv_two.TabIndex = 6;
            // 
            // name
            // 
            this.name.DataPropertyName = "name";
            this.name.HeaderText = "名称";
            this.name.Name = "name";
            // 
            // result
            // 
            this.result.DataPropertyName = "result";
            this.result.HeaderText = "结果";
            this.result.Name = "result";
            // 
            // lbx_info
            // 
            this.lbx_info.FormattingEnabled = true;
            this.lbx_info.ItemHeight = 15;
            this.lbx_info.Location = new System.Drawing.Point(12, 411);
            this.lbx_info.Name = "lbx_info";
            this.lbx_info.Size = new System.Drawing.Size(766, 124);
            this.lbx_info.TabIndex = 7;
            // 
            // Form_ai_contrast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 547);
            this.Controls.Add(this.btn_import_one);
            this.Controls.Add(this.btn_import_two);
            this.Controls.Add(this.cbx_engine);
            this.Controls.Add(this.btn_ai_contrast);
            this.Controls.Add(this.btn_to_server);
            this.Controls.Add(this.dgv_one);
            this.Controls.Add(this.dgv_two);
            this.Controls.Add(this.lbx_info);
            this.Name = "Form_ai_contrast";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "智能对照";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_one)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_two)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_import_one;
        private System.Windows.Forms.Button btn_import_two;
        private System.Windows.Forms.ComboBox cbx_engine;
        private System.Windows.Forms.Button btn_ai_contrast;
        private System.Windows.Forms.Button btn_to_server;
        private System.Windows.Forms.DataGridView dgv_one;
        private System.Windows.Forms.DataGridView dgv_two;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn result;
        private System.Windows.Forms.ListBox lbx_info;
    }
}
