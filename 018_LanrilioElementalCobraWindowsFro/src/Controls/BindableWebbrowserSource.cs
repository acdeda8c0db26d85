/*
 * Lets a WebBrowser's address be set through data binding: an attached string property whose
 * change callback turns the new value into a Uri and assigns it to the browser's Source, ignoring
 * any other kind of element it is attached to.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Controls
{
    public static class BindableWebbrowserSource
    {
        public static readonly DependencyProperty BindableSourceProperty =
            DependencyProperty.RegisterAttached("BindableSource", typeof(string), typeof(BindableWebbrowserSource),
                new UIPropertyMetadata(null, BindableSourcePropertyChanged));

        public static string GetBindableSource(DependencyObject obj)
        {
            return (string)obj.GetValue(BindableSourceProperty);
        }

        public static void SetBindableSource(DependencyObject obj, string value)
        {
            obj.SetValue(BindableSourceProperty, value);
        }

        public static void BindableSourcePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (o is WebBrowser browser)
            {
                string uri = e.NewValue as string;
                // A null or empty string clears Source; a string that is not an absolute URI makes
                // the Uri constructor throw inside the callback.
                browser.Source = !string.IsNullOrEmpty(uri) ? new Uri(uri) : null;
            }
        }
    }
}
