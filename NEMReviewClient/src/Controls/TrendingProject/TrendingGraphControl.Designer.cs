namespace NEM_Review_Client.Controls.TrendingProject
{
    partial class TrendingGraphControl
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // trendingTChart
            // 
            _teeChart.Aspect.View3D = false;
            _teeChart.Aspect.ZOffset = 0D;
            _teeChart.Header.Font.Brush.Color = System.Drawing.Color.Black;
            _teeChart.Header.Font.Size = 9;
            _teeChart.Header.Font.SizeFloat = 9F;
            _teeChart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
            _teeChart.Legend.CheckBoxes = true;
            _teeChart.Panel.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            _teeChart.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            _teeChart.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            _teeChart.Panel.Brush.Gradient.UseMiddle = false;
            _teeChart.Panel.MarginBottom = 0D;
            _teeChart.Panel.MarginLeft = 0D;
            _teeChart.Panel.MarginRight = 6D;
            _teeChart.Panel.MarginTop = 0D;
            _teeChart.Size = new System.Drawing.Size(746, 511);
            _teeChart.Walls.Visible = false;
            // 
            // TrendingGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "TrendingGraphControl";
            this.Size = new System.Drawing.Size(792, 557);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
