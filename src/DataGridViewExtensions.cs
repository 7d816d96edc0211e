using System.Drawing;
using System.Windows.Forms;

namespace Easilys_x_Orcadia.FORMS
{
    public static class DataGridViewExtensions
    {
        public static void ApplyDefaultStyle(this DataGridView dataGridView)
        {
            // Headers keep the styles set in InitializeComponent instead of the system theme.
            dataGridView.EnableHeadersVisualStyles = false;
            dataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
        }
    }
}
