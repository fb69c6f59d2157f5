/*
 * Declares one navigation hook that is handed the previous WinForms control.
 */
namespace NetworkManager.Layout
{
    using System.Windows.Forms;

    public interface IChrome
    {
        void Navigate(Control previous);
    }
}
