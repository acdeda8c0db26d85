/*
 * Contract for an image overlay, opened with ShowImage and closed by HideImage or the bindable
 * HideImageCommand.
 */
using GalaSoft.MvvmLight.CommandWpf;
using System.Windows.Media;

namespace Lanrilio.Elemental.Cobra.WindowsFrontend.ViewModelInterfaces
{
    public interface IImageViewer
    {
        bool ImageVisible { get;  }
        ImageSource Image { get;  }
        RelayCommand HideImageCommand { get; }
        void ShowImage(ImageSource image);
        void HideImage();
    }
}
