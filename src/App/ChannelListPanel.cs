using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Settings page with the list of radio channels.
    /// </summary>
    public sealed class ChannelListPanel : UserControl
    {
        private DisplayOptions _itemPresentation;

        public ChannelListPanel(DisplayOptions itemPresentation)
        {
            _itemPresentation = itemPresentation;
        }
    }
}
