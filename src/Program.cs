/*
 * Runs the linking screen as the application's main form on an STA thread.
 */
using System;
using System.Windows.Forms;
using Easilys_x_Orcadia.FORMS;

namespace Easilys_x_Orcadia
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.Run(new MealTypePrestationForm());
        }
    }
}
