using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Status bar of the main window.
    /// </summary>
    public sealed class StatusBarControl : StatusStrip
    {
    }
}
