/*
 * Code-behind for the Header user control, whose constructor builds its content from the markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskSketchScreens
{
    public partial class Header : UserControl
    {
        #region Constructors
        public Header()
        {
            // Required to initialize variables
            InitializeComponent();
        }
        #endregion Constructors
    }
}
