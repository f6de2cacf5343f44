using System;
using System.Windows.Forms;

namespace Evraro.Registration
{
	public class RegistrationForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblProductID;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.Label lblKey;
		public System.Windows.Forms.TextBox txtProductID;
		public System.Windows.Forms.TextBox txtName;
		public System.Windows.Forms.TextBox txtCompany;
		public System.Windows.Forms.TextBox txtKey;
		public System.Windows.Forms.Button btnOK;
		public System.Windows.Forms.Button btnCancel;

		public RegistrationForm(string name, string company)
		{
			InitializeComponent();

			txtProductID.Text = RegistrationLocal.ProductID;
			txtName.Text = name;
			txtCompany.Text = company;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The key is stored only when the licensing service accepts it for this product ID.
			if (RegistrationLocal.IsValid(txtKey.Text))
			{
				RegistrationLocal.ProductKey = txtKey.Text;
				this.DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				MessageBox.Show("The product key is not valid for this product ID.", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		private void InitializeComponent()
		{
			this.lblProductID = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lblKey = new System.Windows.Forms.Label();
			this.txtProductID = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProductID
			// 
			this.lblProductID.AutoSize = true;
			this.lblProductID.Location = new System.Drawing.Point(12, 15);
			this.lblProductID.Name = "lblProductID";
			this.lblProductID.Text = "Product ID :";
			// 
			// txtProductID
			// 
			this.txtProductID.Location = new System.Drawing.Point(110, 12);
			this.txtProductID.Name = "txtProductID";
			this.txtProductID.ReadOnly = true;
			this.txtProductID.TabStop = false;
			this.txtProductID.Size = new System.Drawing.Size(230, 20);
			this.txtProductID.TabIndex = 0;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 41);
			this.lblName.Name = "lblName";
			this.lblName.Text = "Name :";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(110, 38);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(230, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblCompany
			// 
			this.lblCompany.AutoSize = true;
			this.lblCompany.Location = new System.Drawing.Point(12, 67);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Text = "Company :";
			// 
			// txtCompany
			// 
			this.txtCompany.Location = new System.Drawing.Point(110, 64);
			this.txtCompany.Name = "txtCompany";
			this.txtCompany.Size = new System.Drawing.Size(230, 20);
			this.txtCompany.TabIndex = 2;
			// 
			// lblKey
			// 
			this.lblKey.AutoSize = true;
			this.lblKey.Location = new System.Drawing.Point(12, 93);
			this.lblKey.Name = "lblKey";
			this.lblKey.Text = "Product key :";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(110, 90);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(230, 20);
			this.txtKey.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(184, 124);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(265, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			// 
			// RegistrationForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 159);
			this.Controls.Add(this.lblProductID);
			this.Controls.Add(this.txtProductID);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.txtCompany);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegistrationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Evraro Micro inc. Registration";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
