/*
 * When help mode is on, this behavior intercepts mouse presses on the attached element before the
 * clicked control sees them. It walks up the visual tree from the clicked visual to the first
 * element that carries a help keyword, then asks the context help view model to load help for that
 * keyword and shows the help window. The main model and the view model are fetched once, on
 * attach, and reused for every click.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ModelInterfaces;
using Lanrilio.Elemental.Cobra.WindowsFrontend.View;
using Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModel;

using System.Windows.Interactivity;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.Behavior
{
    public class LaunchHelpOnClick : Behavior<UIElement>
    {
        private HelpWindow helpWindow;
        private IMainModel mainModel;
        private ContextHelpViewModel contextHelpViewModel;

        /// <summary>
        /// The handler below reads mainModel and contextHelpViewModel on every click, so both must
        /// be set here before any press arrives.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            mainModel = App.GetServiceInstance<IMainModel>();
            ViewModelLocator viewModelLocator = new ViewModelLocator();
            this.contextHelpViewModel = viewModelLocator.ContextHelp;

            // The preview phase lets the keyword lookup run before the clicked control handles the
            // press.
            AssociatedObject.PreviewMouseDown += new MouseButtonEventHandler(associatedObject_PreviewMouseDown);
        }

        private void associatedObject_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = e.OriginalSource as DependencyObject;
            string helpKeyword = string.Empty;

            // With help mode off, or a source that is not a DependencyObject, the press passes
            // through untouched.
            if (mainModel.IsHelpActive && parent is DependencyObject)
            {
                // Checks the current node, then moves to its visual parent, stopping at the first
                // non-empty keyword or at the tree root.
                while (string.IsNullOrEmpty(helpKeyword))
                {
                    if (parent is UIElement)
                    {
                        helpKeyword = (parent as UIElement).GetValue(ContextHelpDependancyProperty.HelpKeywordProperty) as string;
                    }
                    if (VisualTreeHelper.GetParent(parent) != null)
                    {
                        parent = VisualTreeHelper.GetParent(parent);
                    }
                    else
                    {
                        break;
                    }
                }
                // An element tagged HelpButton gets its click normally, and a climb that found no
                // keyword leaves the event unhandled.
                if (helpKeyword != "HelpButton" && !string.IsNullOrEmpty(helpKeyword))
                {
                    contextHelpViewModel.ch.GetHelpForKeyword(helpKeyword);
                    // A closed or hidden window is replaced by a new instance; a visible one is
                    // reused.
                    if (helpWindow == null || !helpWindow.IsVisible)
                    {
                        helpWindow = new HelpWindow();
                    }
                    helpWindow.Visibility = Visibility.Visible;
                    e.Handled = true;
                }
            }

        }

    }
}
