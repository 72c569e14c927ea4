/*
 * Builds an About dialog that lists component names and versions in a two-column list view sorted
 * by name. The rows are the product from the assembly holding this class, the .NET runtime, the
 * Windows version and the MDAC version read from the registry, plus any name/version pairs a
 * caller supplies. Copy Info puts the list on the clipboard as tab-separated lines. System Info
 * launches MSInfo32.exe from the system directory, and its button is shown only when that file
 * exists. InitializeComponent must run before Initialize, since the rows go into the list view it
 * creates.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;

namespace Melretro.Newsfeed.Shared.Dialogs
{
    public class AboutBox : Form
    {
        /// <summary>
        /// Set by GetMsinfo32Path to the system-directory path even when the file is missing.
        /// </summary>
        private string msInfoPath;

        public AboutBox()
        {
            InitializeComponent();

            // An assembly with no product attribute gives the title "About ".
            this.Text = String.Format("About {0}", AssemblyProduct);
            Initialize();

            systemInfoButton.Visible = GetMsinfo32Path(out msInfoPath);
        }

        /// <summary>
        /// Runs the default constructor first, so the standard rows are already present; extra
        /// pairs are appended, and a null sequence adds nothing.
        /// </summary>
        public AboutBox(IEnumerable<KeyValuePair<string, string>> dictionary) : this()
        {
            if (dictionary == null)
                return;

            foreach (var item in dictionary)
            {
                var li = new ListViewItem(item.Key);
                // The value becomes the Version column of a row whose text is the key.
                li.SubItems.Add(item.Value);
                this.componentListView.Items.Add(li);
            }

            // Reorders all rows, standard and supplied, by component name.
            componentListView.Sort();

            systemInfoButton.Visible = GetMsinfo32Path(out msInfoPath);
        }

        #region Assembly Attribute Accessors
        /// <summary>
        /// The attribute properties read the assembly containing AboutBox, which need not be the
        /// program's executable.
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Description attribute, return its value
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Supplies both the window title and the first list row; it is empty when the attribute is
        /// missing.
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Company attribute, return its value
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        /// Adds the four standard rows; their on-screen order follows the list view's ascending
        /// sort, not the order of this array.
        /// </summary>
        private void Initialize()
        {
            ListViewItem productItem = new ListViewItem(AssemblyProduct);
            productItem.SubItems.Add(AssemblyVersion);

            Version mdacVersion = GetMDACVersion();
            ListViewItem mdacItem = new ListViewItem("Microsoft Data Access Components");
            // A missing registry key, an empty value or a value that is not a string shows
            // "Unknown".
            mdacItem.SubItems.Add((mdacVersion != null) ? mdacVersion.ToString() : "Unknown");

            ListViewItem frameworkItem = new ListViewItem("Microsoft .Net Framework");
            frameworkItem.SubItems.Add(Environment.Version.ToString());

            ListViewItem osItem = new ListViewItem("Microsoft Windows Operating System");
            osItem.SubItems.Add(Environment.OSVersion.ToString());

            componentListView.Items.AddRange(new ListViewItem[]
                                                 {
                                                     productItem,
                                                     frameworkItem,
                                                     osItem,
                                                     mdacItem
                                                 });
        }

        public static Version GetMDACVersion()
        {
            var local = Registry.LocalMachine;

            if (local != null)
            {
                RegistryKey mdac = local.OpenSubKey(@"SOFTWARE\Microsoft\DataAccess");

                if (mdac != null)
                {
                    string mdacVersion = mdac.GetValue("FullInstallVer", "0.0.0.0") as string;
                    mdac.Close();

                    if (!String.IsNullOrEmpty(mdacVersion))
                    {
                        return new Version(mdacVersion);
                    }
                }
            }

            return null;
        }

        private void systemInfoButton_Click(object sender, EventArgs e)
        {
            ShowSystemInfoDialog();
        }

        /// <summary>
        /// Launches the Windows System Info application (MSInfo32.exe), which
        /// shows detailed systen information.
        /// </summary>
        private void ShowSystemInfoDialog()
        {
            // Any exception from Process.Start is reported in a message box instead of propagating
            // out of the click handler.
            try
            {
                if (msInfoPath != null)
                {
                    System.Diagnostics.Process.Start(msInfoPath);
                }
                else
                {
                    MessageBox.Show("The system information tool (MSInfo32.exe) is not installed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An exception occurred: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary> 
        /// Returns the path to MSInfo32.exe 
        /// </summary> 
        /// <param name="path"></param> 
        /// <returns>True if successful, false 
        /// if it fails</returns> 
        private static bool GetMsinfo32Path(out string path)
        {
            // The out value is set whether or not the file exists; the return value tells the
            // caller whether to show the button.
            path = Path.Combine(Environment.SystemDirectory, "MSInfo32.exe");
            return File.Exists(path);
        }

        /// <summary>
        /// Builds one line per row, with component, a tab, then version, joined by CRLF and with no
        /// trailing break. Rows A 1.0 and B 2.0 give A, tab, 1.0, CRLF, B, tab, 2.0. Each row must
        /// have a second column, which every row added by this class has.
        /// </summary>
        private void copyInfoButton_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();

            for (int i = 0; i < componentListView.Items.Count; i++)
            {
                ListViewItem li = componentListView.Items[i];

                sb.Append(li.Text);
                sb.Append("\t");
                sb.Append(li.SubItems[1].Text);

                if (i < componentListView.Items.Count - 1)
                    sb.Append("\r\n");
            }

            Clipboard.SetText(sb.ToString());
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container, if there is one, before the base form releases its
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.copyInfoButton = new System.Windows.Forms.Button();
            this.componentListView = new System.Windows.Forms.ListView();
            this.componentHeader = new System.Windows.Forms.ColumnHeader();
            this.versionHeader = new System.Windows.Forms.ColumnHeader();
            this.okButton = new System.Windows.Forms.Button();
            this.systemInfoButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(476, 59);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(476, 54);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(228, 108, 10);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 54);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(476, 5);
            this.panel2.TabIndex = 2;
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.copyrightLabel.Location = new System.Drawing.Point(12, 256);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new System.Drawing.Size(359, 18);
            this.copyrightLabel.TabIndex = 36;
            this.copyrightLabel.Text = "Copyright © 2003-2013 Melretro, Inc., all rights reserved.";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(12, 282);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(452, 2);
            this.label1.TabIndex = 35;
            // 
            // copyInfoButton
            // 
            this.copyInfoButton.Location = new System.Drawing.Point(377, 252);
            this.copyInfoButton.Name = "copyInfoButton";
            this.copyInfoButton.Size = new System.Drawing.Size(87, 23);
            this.copyInfoButton.TabIndex = 2;
            this.copyInfoButton.Text = "Copy Info";
            this.copyInfoButton.UseVisualStyleBackColor = true;
            this.copyInfoButton.Click += new System.EventHandler(this.copyInfoButton_Click);
            // 
            // componentListView
            // 
            this.componentListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.componentHeader,
            this.versionHeader});
            this.componentListView.FullRowSelect = true;
            this.componentListView.GridLines = true;
            this.componentListView.Location = new System.Drawing.Point(12, 73);
            this.componentListView.MultiSelect = false;
            this.componentListView.Name = "componentListView";
            this.componentListView.Size = new System.Drawing.Size(452, 173);
            this.componentListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.componentListView.TabIndex = 1;
            this.componentListView.UseCompatibleStateImageBehavior = false;
            this.componentListView.View = System.Windows.Forms.View.Details;
            // 
            // componentHeader
            // 
            this.componentHeader.Text = "Component";
            this.componentHeader.Width = 219;
            // 
            // versionHeader
            // 
            this.versionHeader.Text = "Version";
            this.versionHeader.Width = 229;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(377, 290);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(87, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "&OK";
            // 
            // systemInfoButton
            // 
            this.systemInfoButton.Location = new System.Drawing.Point(377, 319);
            this.systemInfoButton.Name = "systemInfoButton";
            this.systemInfoButton.Size = new System.Drawing.Size(87, 23);
            this.systemInfoButton.TabIndex = 4;
            this.systemInfoButton.Text = "System Info...";
            this.systemInfoButton.UseVisualStyleBackColor = true;
            this.systemInfoButton.Click += new System.EventHandler(this.systemInfoButton_Click);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 354);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.copyInfoButton);
            this.Controls.Add(this.componentListView);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.systemInfoButton);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutBox";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Controls created by InitializeComponent; the constructors and handlers reach the list
        /// view and the System Info button through these fields.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button copyInfoButton;
        private System.Windows.Forms.ListView componentListView;
        private System.Windows.Forms.ColumnHeader componentHeader;
        private System.Windows.Forms.ColumnHeader versionHeader;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button systemInfoButton;

    }
}
