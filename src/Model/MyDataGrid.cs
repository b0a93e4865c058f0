/*
 * Skips the DataGrid's built-in handling of the Return key; every other key reaches the base
 * handler unchanged.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace ControlCameraStabilization.Model
{
    public class MyDataGrid : DataGrid
    {
        #region Protected Methods

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                base.OnKeyDown(e);
        }

        #endregion
    }
}
