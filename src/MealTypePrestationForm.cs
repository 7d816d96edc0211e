/*
 * Lets the user link a selected meal type to a selected prestation and remove existing links,
 * using three read-only grids filled from the shared ViewControlerEasilys instance. The
 * constructor builds the controls, binds the data, then lays out the columns. Each button handler
 * reads the current row of the relevant grid and calls the controller to add or remove a mapping.
 * After that change it re-reads the mapping list so the right-hand grid shows the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Easilys_x_Orcadia.MappingForm.ViewControler;
using Easilys_x_Orcadia.ViewControler;
using Easilys.Transport;

namespace Easilys_x_Orcadia.FORMS
{
    public class MealTypePrestationForm : Form
    {
        private IContainer components = null;
        private Panel panelMealTypePrestation;
        private Panel panel1;
        private Button BT_LIER;
        private Button BT_SUPP;
        private Label label2;
        private Label label1;
        private Panel panel2;
        private DataGridView dataGridViewMealTypes;
        private Panel panel4;
        private DataGridView dataGridViewPrestation;
        private Panel panel3;
        private DataGridView dataGridViewMealTypePrestation;

        /// <summary>
        /// The order matters: the grids must exist before Bind assigns data sources, and column
        /// layout runs after binding because the grid columns come from the bound data.
        /// </summary>
        public MealTypePrestationForm()
        {
            InitializeComponent();
            Bind();
            DefineDefaultCellColor();
        }

        private void Bind()
        {
            ViewControlerEasilys viewControlerEasilys = ViewControlerEasilys.geViewControlerInstance();
            dataGridViewMealTypes.DataSource = viewControlerEasilys.GetMealTypes();
            dataGridViewPrestation.DataSource = viewControlerEasilys.GetPrestation();
            dataGridViewMealTypePrestation.DataSource = viewControlerEasilys.GetMealTypesPrestation();
        }

        private void DefineDefaultCellColor()
        {
            dataGridViewMealTypes.ApplyDefaultStyle();
            dataGridViewPrestation.ApplyDefaultStyle();
            dataGridViewMealTypePrestation.ApplyDefaultStyle();

            // Meal-type columns exist only if binding produced them. The code then expects columns
            // named Id, ExtId, Label and IsActive, and shows them in the order Id, Label, ExtId,
            // IsActive.
            if (dataGridViewMealTypes.Columns.Count > 0)
            {
                dataGridViewMealTypes.Columns["Id"].Visible = true;
                dataGridViewMealTypes.Columns["ExtId"].DisplayIndex = 2;
                dataGridViewMealTypes.Columns["Label"].DisplayIndex = 1;
                dataGridViewMealTypes.Columns["IsActive"].DisplayIndex = 3;
                dataGridViewMealTypes.Columns["Id"].DisplayIndex = 0;
            }
            dataGridViewMealTypes.AutoResizeColumns();
            dataGridViewPrestation.AutoResizeColumns();
            dataGridViewMealTypePrestation.AutoResizeColumns();
        }

        /// <summary>
        /// Does nothing unless both the meal-type grid and the prestation grid have a current row
        /// whose bound item has the expected type.
        /// </summary>
        private void BT_LIER_Click(object sender, EventArgs e)
        {
            ViewControlerEasilys viewControlerEasilys = ViewControlerEasilys.geViewControlerInstance();
            IType easilysType = dataGridViewMealTypes.CurrentRow?.DataBoundItem as IType;
            if(easilysType != null)
            {
                PrestationOrcadiaTransport prestationOrcadiaTransport = dataGridViewPrestation.CurrentRow?.DataBoundItem as PrestationOrcadiaTransport;
                if(prestationOrcadiaTransport != null)
                {
                    // The prestation id comes first and the meal-type id second. The removal call
                    // follows the same order, Orcadia id then Easilys id.
                    viewControlerEasilys.AddMealTypePrestation(prestationOrcadiaTransport.PrestationId, easilysType.id);
                    // Assigning a freshly fetched list as DataSource is what makes the new link
                    // appear in the grid.
                    dataGridViewMealTypePrestation.DataSource = viewControlerEasilys.GetMealTypesPrestation();
                }
            }
        }

        private void BT_SUPP_Click(object sender, EventArgs e)
        {
            // If no mapping row is selected, the handler returns early and nothing is removed.
            IMapping mapping = dataGridViewMealTypePrestation.CurrentRow?.DataBoundItem as IMapping;
            if(mapping == null)
            {
                return;
            }
            ViewControlerEasilys viewControlerEasilys = ViewControlerEasilys.geViewControlerInstance();
            viewControlerEasilys.RemoveMealTypePrestation(mapping.IdOrcadia,mapping.Id_Easilys);
            dataGridViewMealTypePrestation.DataSource = viewControlerEasilys.GetMealTypesPrestation();
        }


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
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            panelMealTypePrestation = new Panel();
            dataGridViewMealTypes = new DataGridView();
            panel4 = new Panel();
            dataGridViewPrestation = new DataGridView();
            panel3 = new Panel();
            dataGridViewMealTypePrestation = new DataGridView();
            panel2 = new Panel();
            panel1 = new Panel();
            label2 = new Label();
            label1 = new Label();
            BT_SUPP = new Button();
            BT_LIER = new Button();
            panelMealTypePrestation.SuspendLayout();
            ((ISupportInitialize)dataGridViewMealTypes).BeginInit();
            ((ISupportInitialize)dataGridViewPrestation).BeginInit();
            ((ISupportInitialize)dataGridViewMealTypePrestation).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panelMealTypePrestation
            // 
            panelMealTypePrestation.BackColor = Color.DarkGray;
            panelMealTypePrestation.Controls.Add(dataGridViewMealTypes);
            panelMealTypePrestation.Controls.Add(panel4);
            panelMealTypePrestation.Controls.Add(dataGridViewPrestation);
            panelMealTypePrestation.Controls.Add(panel3);
            panelMealTypePrestation.Controls.Add(dataGridViewMealTypePrestation);
            panelMealTypePrestation.Controls.Add(panel2);
            panelMealTypePrestation.Controls.Add(panel1);
            panelMealTypePrestation.Dock = DockStyle.Fill;
            panelMealTypePrestation.Location = new Point(0, 0);
            panelMealTypePrestation.Name = "panelMealTypePrestation";
            panelMealTypePrestation.Size = new Size(1282, 772);
            panelMealTypePrestation.TabIndex = 0;
            // 
            // dataGridViewMealTypes
            // 
            dataGridViewMealTypes.AllowUserToAddRows = false;
            dataGridViewMealTypes.AllowUserToDeleteRows = false;
            dataGridViewMealTypes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewMealTypes.BackgroundColor = SystemColors.Desktop;
            dataGridViewMealTypes.BorderStyle = BorderStyle.None;
            dataGridViewMealTypes.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridViewMealTypes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle2.ForeColor = Color.Sienna;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridViewMealTypes.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewMealTypes.Dock = DockStyle.Fill;
            dataGridViewMealTypes.Location = new Point(0, 79);
            dataGridViewMealTypes.MultiSelect = false;
            dataGridViewMealTypes.Name = "dataGridViewMealTypes";
            dataGridViewMealTypes.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Calibri", 14.25F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle3.ForeColor = Color.OrangeRed;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridViewMealTypes.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewMealTypes.RowTemplate.Height = 25;
            dataGridViewMealTypes.Size = new Size(564, 593);
            dataGridViewMealTypes.TabIndex = 12;
            // 
            // panel4
            // 
            panel4.BackColor = Color.Transparent;
            panel4.Dock = DockStyle.Right;
            panel4.Location = new Point(564, 79);
            panel4.Name = "panel4";
            panel4.Size = new Size(106, 593);
            panel4.TabIndex = 11;
            // 
            // dataGridViewPrestation
            // 
            dataGridViewPrestation.AllowUserToAddRows = false;
            dataGridViewPrestation.AllowUserToDeleteRows = false;
            dataGridViewPrestation.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewPrestation.BackgroundColor = SystemColors.Desktop;
            dataGridViewPrestation.BorderStyle = BorderStyle.None;
            dataGridViewPrestation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle4.ForeColor = Color.Sienna;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            dataGridViewPrestation.DefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewPrestation.Dock = DockStyle.Right;
            dataGridViewPrestation.Location = new Point(670, 79);
            dataGridViewPrestation.MultiSelect = false;
            dataGridViewPrestation.Name = "dataGridViewPrestation";
            dataGridViewPrestation.ReadOnly = true;
            dataGridViewPrestation.RowTemplate.Height = 25;
            dataGridViewPrestation.Size = new Size(224, 593);
            dataGridViewPrestation.TabIndex = 10;
            // 
            // panel3
            // 
            panel3.BackColor = Color.Transparent;
            panel3.Dock = DockStyle.Right;
            panel3.Location = new Point(894, 79);
            panel3.Name = "panel3";
            panel3.Size = new Size(103, 593);
            panel3.TabIndex = 9;
            // 
            // dataGridViewMealTypePrestation
            // 
            dataGridViewMealTypePrestation.AllowUserToAddRows = false;
            dataGridViewMealTypePrestation.AllowUserToDeleteRows = false;
            dataGridViewMealTypePrestation.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewMealTypePrestation.BackgroundColor = SystemColors.Desktop;
            dataGridViewMealTypePrestation.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle5.ForeColor = Color.Sienna;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            dataGridViewMealTypePrestation.DefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewMealTypePrestation.Dock = DockStyle.Right;
            dataGridViewMealTypePrestation.Location = new Point(997, 79);
            dataGridViewMealTypePrestation.MultiSelect = false;
            dataGridViewMealTypePrestation.Name = "dataGridViewMealTypePrestation";
            dataGridViewMealTypePrestation.ReadOnly = true;
            dataGridViewMealTypePrestation.RowTemplate.Height = 25;
            dataGridViewMealTypePrestation.Size = new Size(285, 593);
            dataGridViewMealTypePrestation.TabIndex = 8;
            // 
            // panel2
            // 
            panel2.BackColor = Color.Transparent;
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 672);
            panel2.Name = "panel2";
            panel2.Size = new Size(1282, 100);
            panel2.TabIndex = 8;
            // 
            // panel1
            // 
            panel1.BackColor = Color.DarkGray;
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(BT_SUPP);
            panel1.Controls.Add(BT_LIER);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1282, 79);
            panel1.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Calibri", 20.25F, FontStyle.Bold, GraphicsUnit.Point);
            label2.Location = new Point(378, 13);
            label2.Name = "label2";
            label2.Size = new Size(214, 33);
            label2.TabIndex = 8;
            label2.Text = "Prestaion Orcadia";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Calibri", 20.25F, FontStyle.Bold, GraphicsUnit.Point);
            label1.Location = new Point(45, 13);
            label1.Name = "label1";
            label1.Size = new Size(207, 33);
            label1.TabIndex = 8;
            label1.Text = "MealType Easilys";
            // 
            // BT_SUPP
            // 
            BT_SUPP.FlatAppearance.BorderSize = 0;
            BT_SUPP.FlatStyle = FlatStyle.Flat;
            BT_SUPP.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point);
            BT_SUPP.ForeColor = Color.FromArgb(176, 102, 49);
            BT_SUPP.Location = new Point(694, 6);
            BT_SUPP.Name = "BT_SUPP";
            BT_SUPP.Size = new Size(245, 40);
            BT_SUPP.TabIndex = 0;
            BT_SUPP.Text = "Supprimer le lien";
            BT_SUPP.UseVisualStyleBackColor = true;
            BT_SUPP.Click += BT_SUPP_Click;
            // 
            // BT_LIER
            // 
            BT_LIER.FlatAppearance.BorderSize = 0;
            BT_LIER.FlatStyle = FlatStyle.Flat;
            BT_LIER.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point);
            BT_LIER.ForeColor = Color.FromArgb(176, 102, 49);
            BT_LIER.Location = new Point(208, 3);
            BT_LIER.Name = "BT_LIER";
            BT_LIER.Size = new Size(215, 50);
            BT_LIER.TabIndex = 0;
            BT_LIER.Text = "--- Lier ---";
            BT_LIER.UseVisualStyleBackColor = true;
            BT_LIER.Click += BT_LIER_Click;
            // 
            // MealTypePrestationForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1282, 772);
            Controls.Add(panelMealTypePrestation);
            Name = "MealTypePrestationForm";
            Text = "MealTypePrestationForm";
            panelMealTypePrestation.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewMealTypes).EndInit();
            ((ISupportInitialize)dataGridViewPrestation).EndInit();
            ((ISupportInitialize)dataGridViewMealTypePrestation).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);

        }
    }
}
