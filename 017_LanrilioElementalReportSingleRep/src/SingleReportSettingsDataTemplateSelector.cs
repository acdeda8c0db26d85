/*
 * Picks the DataTemplate for a settings section from its string key by looking the template up in
 * the resources visible to the container element. Most keys load a resource of the same name. The
 * four keys templateOptions, reportHeader, content and reportFooter all share the
 * "selectSubcategory" resource. A null or non-string item, or a container that is not a
 * FrameworkElement, gives null.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanrilio.Elemental.Report.SingleReport
{
    /// <summary>
    /// Each settings section can have its specialized DataTemplate.
    /// This DataTemplateSelector chooses the appropriate DataTemplate according to the section's key.
    /// </summary>
    public class SingleReportSettingsDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The `as` cast gives null for containers that are not FrameworkElements, and
            // FindResource is only available on FrameworkElement, so such containers fall through
            // to the null return.
            var element = container as FrameworkElement;

            if (element != null && item != null && item is string)
            {
                var stringItem = item as string;
                // This fresh instance is only returned when the key matches no case. For example,
                // "unknown" yields an empty DataTemplate rather than null.
                var template = new DataTemplate();

                switch (stringItem)
                {
                    case "fileOutput":
                        // FindResource searches up the element tree and then the application
                        // resources, and throws if the key is not found. The `as` cast yields null
                        // if the resource exists but is not a DataTemplate.
                        template = element.FindResource("fileOutput") as DataTemplate;
                        break;


                    case "reportLayout":
                        template = element.FindResource("reportLayout") as DataTemplate;
                        break;

                    case "language":
                        template = element.FindResource("language") as DataTemplate;
                        break;

                    case "addressAndLogo":
                        template = element.FindResource("addressAndLogo") as DataTemplate;
                        break;

                    case "titleAndInstrument":
                        template = element.FindResource("titleAndInstrument") as DataTemplate;
                        break;

                    case "userData":
                        template = element.FindResource("userData") as DataTemplate;
                        break;

                    case "elements":
                        template = element.FindResource("elements") as DataTemplate;
                        break;

                    case "materials":
                        template = element.FindResource("materials") as DataTemplate;
                        break;

                    case "signatureAndFooter":
                        template = element.FindResource("signatureAndFooter") as DataTemplate;
                        break;

                    case "images":
                        template = element.FindResource("images") as DataTemplate;
                        break;

                    // This key and the next three map to the shared "selectSubcategory" resource,
                    // not to a resource named after the key.
                    case "templateOptions":
                        template = element.FindResource("selectSubcategory") as DataTemplate;
                        break;

                    case "reportHeader":
                        template = element.FindResource("selectSubcategory") as DataTemplate;
                        break;

                    case "content":
                        template = element.FindResource("selectSubcategory") as DataTemplate;
                        break;

                    case "reportFooter":
                        template = element.FindResource("selectSubcategory") as DataTemplate;
                        break;
                }

                return template;
            }

            // Reached for a null item, a non-string item, or a missing FrameworkElement container.
            return null;
        }
    }
}
