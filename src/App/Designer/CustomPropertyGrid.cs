using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Designer
{
    /// <summary>
    /// Property grid showing the filtered properties tab and the events tab.
    /// </summary>
    class CustomPropertyGrid : PropertyGrid
    {
        public CustomPropertyGrid()
        {
            PropertyTabs.AddTabType(typeof(EventsPropertyTab), PropertyTabScope.Global);
        }

        protected override Type DefaultTabType => typeof(FilteredPropertyTab);
    }
}
