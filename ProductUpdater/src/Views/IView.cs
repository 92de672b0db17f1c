/*
 * Abstracts a window-like view with an owner Window, a data context, and Show and Close.
 */
using System.Windows;

namespace ProductUpdater.Views
{
    public interface IView
    {
        Window Owner { get; set; }
        object DataContext { get; set; }

        void Show();
        void Close();
    }
}
