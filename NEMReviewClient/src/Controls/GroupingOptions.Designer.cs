namespace NEM_Review_Client.Controls
{
    partial class GroupingOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbGroup1 = new System.Windows.Forms.ComboBox();
            this.pnlSecondGroupings = new System.Windows.Forms.Panel();
            this.btnGroup2 = new DevExpress.XtraEditors.SimpleButton();
            this.pnlThirdGroupings = new System.Windows.Forms.Panel();
            this.btnGroup3 = new DevExpress.XtraEditors.SimpleButton();
            this.cbGroup3 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbGroup2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ttGroup = new System.Windows.Forms.ToolTip(this.components);
            this.btnGroup1 = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSecondGroupings.SuspendLayout();
            this.pnlThirdGroupings.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbGroup1
            // 
            this.cbGroup1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbGroup1.FormattingEnabled = true;
            this.cbGroup1.Location = new System.Drawing.Point(3, 3);
            this.cbGroup1.Name = "cbGroup1";
            this.cbGroup1.Size = new System.Drawing.Size(121, 21);
            this.cbGroup1.TabIndex = 0;
            this.cbGroup1.Tag = "1";
            this.cbGroup1.SelectedIndexChanged += new System.EventHandler(this.cbGroup1_SelectedIndexChanged);
            // 
            // pnlSecondGroupings
            // 
            this.pnlSecondGroupings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSecondGroupings.Controls.Add(this.btnGroup2);
            this.pnlSecondGroupings.Controls.Add(this.pnlThirdGroupings);
            this.pnlSecondGroupings.Controls.Add(this.cbGroup2);
            this.pnlSecondGroupings.Controls.Add(this.label1);
            this.pnlSecondGroupings.Location = new System.Drawing.Point(154, 0);
            this.pnlSecondGroupings.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSecondGroupings.Name = "pnlSecondGroupings";
            this.pnlSecondGroupings.Size = new System.Drawing.Size(385, 31);
            this.pnlSecondGroupings.TabIndex = 1;
            this.pnlSecondGroupings.Visible = false;
            // 
            // btnGroup2
            // 
            this.btnGroup2.Image = global::NEM_Review_Client.Properties.Resources.group_16x16;
            this.btnGroup2.Location = new System.Drawing.Point(164, 2);
            this.btnGroup2.LookAndFeel.SkinName = "Black";
            this.btnGroup2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGroup2.Name = "btnGroup2";
            this.btnGroup2.Size = new System.Drawing.Size(26, 24);
            this.btnGroup2.TabIndex = 4;
            this.btnGroup2.Click += new System.EventHandler(this.btnGroup2_Click);
            // 
            // pnlThirdGroupings
            // 
            this.pnlThirdGroupings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlThirdGroupings.Controls.Add(this.btnGroup3);
            this.pnlThirdGroupings.Controls.Add(this.cbGroup3);
            this.pnlThirdGroupings.Controls.Add(this.label2);
            this.pnlThirdGroupings.Location = new System.Drawing.Point(192, 0);
            this.pnlThirdGroupings.Margin = new System.Windows.Forms.Padding(0);
            this.pnlThirdGroupings.Name = "pnlThirdGroupings";
            this.pnlThirdGroupings.Size = new System.Drawing.Size(193, 31);
            this.pnlThirdGroupings.TabIndex = 2;
            this.pnlThirdGroupings.Visible = false;
            // 
            // btnGroup3
            // 
            this.btnGroup3.Image = global::NEM_Review_Client.Properties.Resources.group_16x16;
            this.btnGroup3.Location = new System.Drawing.Point(163, 2);
            this.btnGroup3.LookAndFeel.SkinName = "Black";
            this.btnGroup3.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGroup3.Name = "btnGroup3";
            this.btnGroup3.Size = new System.Drawing.Size(26, 24);
            this.btnGroup3.TabIndex = 3;
            this.btnGroup3.Click += new System.EventHandler(this.btnGroup3_Click);
            // 
            // cbGroup3
            // 
            this.cbGroup3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbGroup3.FormattingEnabled = true;
            this.cbGroup3.Location = new System.Drawing.Point(41, 3);
            this.cbGroup3.Name = "cbGroup3";
            this.cbGroup3.Size = new System.Drawing.Size(121, 21);
            this.cbGroup3.TabIndex = 4;
            this.cbGroup3.Tag = "3";
            this.cbGroup3.SelectedIndexChanged += new System.EventHandler(this.cbGroup3_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "then";
            // 
            // cbGroup2
            // 
            this.cbGroup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbGroup2.FormattingEnabled = true;
            this.cbGroup2.Location = new System.Drawing.Point(41, 3);
            this.cbGroup2.Name = "cbGroup2";
            this.cbGroup2.Size = new System.Drawing.Size(121, 21);
            this.cbGroup2.TabIndex = 2;
            this.cbGroup2.Tag = "2";
            this.cbGroup2.SelectedIndexChanged += new System.EventHandler(this.cbGroup2_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "then";
            // 
            // btnGroup1
            // 
            this.btnGroup1.Image = global::NEM_Review_Client.Properties.Resources.group_16x16;
            this.btnGroup1.Location = new System.Drawing.Point(125, 2);
            this.btnGroup1.LookAndFeel.SkinName = "Black";
            this.btnGroup1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGroup1.Name = "btnGroup1";
            this.btnGroup1.Size = new System.Drawing.Size(26, 24);
            this.btnGroup1.TabIndex = 2;
            this.btnGroup1.Click += new System.EventHandler(this.btnGroup1_Click);
            // 
            // GroupingOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnGroup1);
            this.Controls.Add(this.pnlSecondGroupings);
            this.Controls.Add(this.cbGroup1);
            this.Name = "GroupingOptions";
            this.Size = new System.Drawing.Size(539, 28);
            this.pnlSecondGroupings.ResumeLayout(false);
            this.pnlSecondGroupings.PerformLayout();
            this.pnlThirdGroupings.ResumeLayout(false);
            this.pnlThirdGroupings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbGroup1;
        private System.Windows.Forms.Panel pnlSecondGroupings;
        private System.Windows.Forms.ComboBox cbGroup2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlThirdGroupings;
        private System.Windows.Forms.ComboBox cbGroup3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip ttGroup;
        private DevExpress.XtraEditors.SimpleButton btnGroup2;
        private DevExpress.XtraEditors.SimpleButton btnGroup3;
        private DevExpress.XtraEditors.SimpleButton btnGroup1;
    }
}
