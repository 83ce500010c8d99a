/*
 * Code-behind for the Footer user control, whose constructor builds its visual content by calling
 * InitializeComponent from the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskSketchScreens
{
    public partial class Footer : UserControl
    {
        #region Constructors
        public Footer()
        {
            // Required to initialize variables
            InitializeComponent();
        }
        #endregion Constructors
    }
}
