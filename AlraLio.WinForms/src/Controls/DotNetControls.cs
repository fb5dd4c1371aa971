/*
 * Names WinForms control types by string constants in the namespace-plus-class form that
 * Type.FullName produces for top-level types. Code can then test a type name held as a string
 * without loading the type. Since these are const, their values are copied into each assembly that
 * uses them at compile time.
 */
namespace AlraLio.WinForms.Controls
{
    public static class DotNetControls
    {
        public const string Button = "System.Windows.Forms.Button";
        public const string BindingNavigator = "System.Windows.Forms.BindingNavigator";
        public const string Label = "System.Windows.Forms.Label";
        public const string MenuStrip = "System.Windows.Forms.MenuStrip";
        public const string Panel = "System.Windows.Forms.Panel";
        public const string TabPage = "System.Windows.Forms.TabPage";
        public const string TreeView = "System.Windows.Forms.TreeView";
        public const string ToolBarButton = "System.Windows.Forms.ToolBarButton";
        public const string ToolBar = "System.Windows.Forms.ToolBar";
        public const string ToolStripMenuItem = "System.Windows.Forms.ToolStripMenuItem";
        public const string ToolStripTextBox = "System.Windows.Forms.ToolStripTextBox";
        public const string ToolStripButton = "System.Windows.Forms.ToolStripButton";
        public const string ToolStrip = "System.Windows.Forms.ToolStrip";
        public const string TextBox = "System.Windows.Forms.TextBox";
        public const string TreeNode = "System.Windows.Forms.TreeNode";
        public const string CheckBox = "System.Windows.Forms.CheckBox";
        public const string ComboBox = "System.Windows.Forms.ComboBox";
        /// <summary>
        /// Unlike the other entries, this value carries no namespace, so it matches only a string
        /// that is exactly ComboBoxItemData.
        /// </summary>
        public const string ComboBoxItemData = "ComboBoxItemData";
        public const string ListView = "System.Windows.Forms.ListView";
        public const string ListViewItem = "System.Windows.Forms.ListViewItem";
        public const string RadioButton = "System.Windows.Forms.RadioButton";
        public const string DataGridView = "System.Windows.Forms.DataGridView";
        public const string StatusStrip = "System.Windows.Forms.StatusStrip";
        public const string DataGridViewCell = "System.Windows.Forms.DataGridViewCell";
        public const string ListBox = "System.Windows.Forms.ListBox";
        /// <summary>
        /// Type.FullName writes nested types with a plus sign, so this dotted value only matches
        /// strings built in this same dotted form.
        /// </summary>
        public const string ListBoxItemData = "System.Windows.Forms.ListBox.ListBoxItemData";
        public const string DateTimePicker = "System.Windows.Forms.DateTimePicker";
        public const string LinkLabel = "System.Windows.Forms.LinkLabel";
    }
}
