/*
 * Chooses the WPF DataTemplate for a settings section from the section's string key, looking the
 * template up in the resources visible from the container. Only string items inside a
 * FrameworkElement get a template; anything else returns null.
 */
using NLog;
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Report.TableReport
{
    public class TableReportSettingsDataTemplateSelector : DataTemplateSelector
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (container is FrameworkElement element && item != null && item is string)
            {
                // Returned as is when the lookup for an unregistered key fails; a FindResource
                // miss on a registered key still throws to the caller.
                var template = new DataTemplate();
                switch (item)
                {
                    // Most keys map to a resource of the same name; a found resource that is not a
                    // DataTemplate becomes null through the as cast.
                    case "reportLayout": template = element.FindResource("reportLayout") as DataTemplate; break;
                    case "language": template = element.FindResource("language") as DataTemplate; break;
                    case "addressAndLogo": template = element.FindResource("addressAndLogo") as DataTemplate; break;
                    case "title": template = element.FindResource("title") as DataTemplate; break;
                    case "userData": template = element.FindResource("userData") as DataTemplate; break;
                    case "elements": template = element.FindResource("elements") as DataTemplate; break;
                    case "tableLayout": template = element.FindResource("tableLayout") as DataTemplate; break;
                    case "signatureAndFooter": template = element.FindResource("signatureAndFooter") as DataTemplate; break;
                    // Four group keys share the selectSubcategory template.
                    case "templateOptions": template = element.FindResource("selectSubcategory") as DataTemplate; break;
                    case "reportHeader": template = element.FindResource("selectSubcategory") as DataTemplate; break;
                    case "content": template = element.FindResource("selectSubcategory") as DataTemplate; break;
                    case "reportFooter": template = element.FindResource("selectSubcategory") as DataTemplate; break;
                    case "readingData": template = element.FindResource("readingData") as DataTemplate; break;
                    // Unregistered keys are still tried under their own name after a debug log;
                    // FindResource throws when nothing is found, which is logged as an error and
                    // leaves the empty template from above.
                    default:
                        try
                        {
                            logger.Debug($"{item} is not registered in {nameof(TableReportSettingsDataTemplateSelector)}!");
                            template = element.FindResource(item) as DataTemplate;
                        }
                        catch (System.Exception e)
                        {
                            logger.Error(e, "Could not load unknown data template in table report template.");
                        }
                        break;
                }
                return template;
            }
            return null;
        }
    }
}
