/*
 * Code-behind for the Screen_2 user control, whose constructor calls InitializeComponent to build
 * the control's content from its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskSketchScreens
{
    public partial class Screen_2 : UserControl
    {
        #region Constructors
        public Screen_2()
        {
            // Required to initialize variables
            InitializeComponent();
        }
        #endregion Constructors
    }
}
