/*
 * Builds a fixed-size row of two labels: the control's name in bold on the left and the action it
 * performs beside it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VelneTo
{
    /// <summary>
    /// One row of a game's Controls section: which control of the Dallavel does which action.
    /// </summary>
    public class actionControl : UserControl
    {
        private Label label1;
        private Label label2;

        /// <summary>
        /// The arguments come as action, then control, but label1 shows the control, so swapped
        /// arguments swap the columns.
        /// </summary>
        public actionControl(string action, string control)
        {
            this.label1 = new Label();
            this.label2 = new Label();
            // 
            // label1
            // 
            this.label1.Font = new Font(this.Font, FontStyle.Bold);
            this.label1.Location = new Point(0, 2);
            this.label1.Size = new Size(120, 18);
            this.label1.Text = control;
            // 
            // label2
            // 
            this.label2.Location = new Point(124, 2);
            // Starting at 124 leaves a 4-pixel gap after label1's width of 120, and 124 + 420 =
            // 544 fits within the row's width of 548.
            this.label2.Size = new Size(420, 18);
            this.label2.Text = action;
            // 
            // actionControl
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Size = new Size(548, 22);
        }
    }
}
