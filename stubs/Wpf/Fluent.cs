// Stand-in for Fluent.ComboBox of the Fluent.Ribbon library: a plain WPF combo box, which is all
// MainWindowVM.cmbThemes_SelectionChanged reads of it (SelectedIndex).
namespace Fluent
{
    public class ComboBox : System.Windows.Controls.ComboBox
    {
    }
}
