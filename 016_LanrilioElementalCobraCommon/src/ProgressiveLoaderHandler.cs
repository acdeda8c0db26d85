/*
 * Declares a generic handler signature receiving progressive-loader arguments typed by T.
 */
namespace Lanrilio.Elemental.Cobra.Common
{
    public delegate void ProgressiveLoaderHandler<T>(object sender, ProgressiveLoaderEventArgs<T> e);
}
