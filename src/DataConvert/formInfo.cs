/*
 * Fills an about dialog from the running assembly's file version data. The constructor builds the
 * fixed-size layout, then the Load handler replaces the title, labels and button text with Lang
 * strings formatted with the product name and version. OK is both accept and cancel button and
 * returns DialogResult.OK, so Enter, Escape or a click close the dialog.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace DataConvert
{
    /// <summary>
    /// Info dialog opened by Hilfe > Info. Shows the product name and version of the running exe.
    /// </summary>
    public class formInfo : Form
    {
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// Designer layout. The German texts here are defaults that formInfo_Load overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.Location = new System.Drawing.Point(12, 15);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(90, 13);
            this.lblProduct.TabIndex = 0;
            this.lblProduct.Text = "Data Converter";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 38);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(45, 13);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "Version";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(162, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 27);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // formInfo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(264, 107);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProduct);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Info";
            this.Load += new System.EventHandler(this.formInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public formInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Product name and version come from the running assembly's file version resource, as in
        /// formMain.mnuHelpEMail_Click.
        /// </summary>
        private void formInfo_Load(object sender, EventArgs e)
        {
            FileVersionInfo assFileVerInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            this.Text = Lang.GetStr("Info.Title", "Info über {0}", assFileVerInfo.ProductName);
            // The product name is shown as read, without a Lang lookup.
            this.lblProduct.Text = assFileVerInfo.ProductName;
            this.lblVersion.Text = Lang.GetStr("Info.lblVersion", "Version {0}", assFileVerInfo.ProductVersion);
            this.btnOK.Text = Lang.GetStr("Info.btnOK", "OK");
        }
    }
}
