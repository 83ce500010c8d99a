/*
 * Code-behind for the Page1 user control, whose constructor calls InitializeComponent to build the
 * control's content from its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace KioskSketchScreens
{
    public partial class Page1 : UserControl
    {
        #region Constructors
        public Page1()
        {
            // Required to initialize variables
            InitializeComponent();
        }
        #endregion Constructors
    }
}
