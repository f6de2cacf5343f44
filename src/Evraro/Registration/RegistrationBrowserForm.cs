/*
 * Shows a fixed-size dialog whose embedded browser opens the constructor's URL when the form
 * loads. Once a page finishes loading, a token from Registration.EncodeParameters applied to
 * RegistrationLocal.CollectData is written into that page's hidSecurityToken element.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evraro.Registration
{
	public class RegistrationBrowserForm : System.Windows.Forms.Form
	{
		#region Code généré par le Concepteur Windows Form

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.WebBrowser web;
		private string m_Url = "";

		public RegistrationBrowserForm(string url)
		{
			m_Url = url;

			InitializeComponent();
		}
		#endregion

		private void RegistrationBrowserForm_Load(object sender, System.EventArgs e)
		{
			web.Navigate(m_Url);
		}

		/// <summary>
		/// Runs after every completed load, so the token is recomputed and rewritten each time a
		/// page finishes.
		/// </summary>
		private void web_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			string securityToken = Registration.EncodeParameters(RegistrationLocal.CollectData());

			web.Document.GetElementById("hidSecurityToken").SetAttribute("value", securityToken);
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
			this.web = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// web
			// 
			this.web.Dock = System.Windows.Forms.DockStyle.Fill;
			this.web.Location = new System.Drawing.Point(0, 0);
			this.web.MinimumSize = new System.Drawing.Size(20, 20);
			this.web.Name = "web";
			this.web.Size = new System.Drawing.Size(634, 576);
			this.web.TabIndex = 0;
			this.web.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.web_DocumentCompleted);
			// 
			// RegistrationBrowserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 576);
			this.Controls.Add(this.web);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegistrationBrowserForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Evraro Micro inc. Registration";
			this.Load += new System.EventHandler(this.RegistrationBrowserForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
