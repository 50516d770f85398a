using System;
using System.Linq;
using System.Windows.Forms;
using DrawToolLib;
using WeifenLuo.WinFormsUI.Docking;

namespace DockForms
{
    /// <summary>
    /// The properties of the selected element, or of the page when nothing is selected. The grid edits a clone;
    /// each edit hands the clone to PropertyChangeEvent("EditSelection", clone), which applies it as one undo step.
    /// </summary>
    public class PropertyWindow : DockContent
    {
        public delegate void ApplyPropertyEventHandler(string toolName, object data);
        public delegate void NavigationEventHandler();
        public event ApplyPropertyEventHandler PropertyChangeEvent;
        public event NavigationEventHandler OnNavigation;

        PropertyGrid propertyGrid = new PropertyGrid();
        bool navigated;

        public PropertyWindow()
        {
            Name = "PropertyWindow";
            Text = TabText = "Properties";
            HideOnClose = true;
            propertyGrid.Name = "propertyGrid";
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.ToolbarVisible = false;
            propertyGrid.PropertyValueChanged += OnPropertyValueChanged;
            Controls.Add(propertyGrid);
        }

        /// <summary>
        /// Shows what the draw area has selected: the one selected element, the page when nothing is selected,
        /// nothing for several elements or no draw area.
        /// </summary>
        public void SetProperty(DrawArea drawArea)
        {
            object shown = null;
            if (drawArea != null && drawArea.GraphicsList.SelectionCount == 1)
                shown = drawArea.GraphicsList.Selection.First().Clone();
            else if (drawArea != null && drawArea.GraphicsList.SelectionCount == 0)
                shown = drawArea.PictureArea.PageSetting.Clone();
            string row = propertyGrid.SelectedGridItem == null ? null : propertyGrid.SelectedGridItem.Label;
            propertyGrid.SelectedObject = shown;
            // The row being edited stays selected when the values come back after an edit.
            GridItem root = propertyGrid.SelectedGridItem;
            while (root != null && root.Parent != null)
                root = root.Parent;
            GridItem same = row == null ? null : Find(root, row);
            if (same != null)
                propertyGrid.SelectedGridItem = same;
            if (shown is DrawObject && !navigated)
            {
                navigated = true;
                if (OnNavigation != null)
                    OnNavigation();
            }
        }

        /// <summary>
        /// Shows the current values again (after a move with the arrow keys, or a change of selection).
        /// </summary>
        public void SetPropertyGrid(DrawArea drawArea)
        {
            SetProperty(drawArea);
        }

        static GridItem Find(GridItem item, string label)
        {
            if (item == null || item.Label == label)
                return item;
            foreach (GridItem child in item.GridItems)
            {
                GridItem found = Find(child, label);
                if (found != null)
                    return found;
            }
            return null;
        }

        // A value the object refuses (its setter throws) never gets here: the grid keeps the old value.
        void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            if (PropertyChangeEvent != null && propertyGrid.SelectedObject != null)
                PropertyChangeEvent("EditSelection", propertyGrid.SelectedObject);
        }
    }
}
