// Lanrilio.Windows library: binds a PasswordBox's password,
// as a SecureString, to a view model (PasswordBox.SecurePassword cannot be bound).
using System.Security;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Windows.Controls
{
    public static class SecurePassword
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.RegisterAttached(
            "Value", typeof(SecureString), typeof(SecurePassword),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, onValueChanged));

        public static SecureString GetValue(DependencyObject element) => (SecureString)element.GetValue(ValueProperty);

        public static void SetValue(DependencyObject element, SecureString value) => element.SetValue(ValueProperty, value);

        private static void onValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is PasswordBox passwordBox))
                return;

            // Hooked once; the box hands every change of its password to the bound value.
            passwordBox.PasswordChanged -= onPasswordChanged;
            passwordBox.PasswordChanged += onPasswordChanged;
        }

        private static void onPasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = (PasswordBox)sender;
            SetValue(passwordBox, passwordBox.SecurePassword);
        }
    }
}
